/// <summary>
/// GameManager: the systems that follow the main player. InfoPushSystem listens to the player's
/// static events from the start; the function-open table is read from the player's guide flags
/// each time the game is entered, and the channel is told of the login. Each map scene gets the
/// main player's model (RoleObject.mainPlayer) and the HUD.
/// </summary>
public partial class GameManager
{
    partial void InitSystems()
    {
        InfoPushSystem.Init();
    }

    partial void EnteredGame()
    {
        FuncOpenDefine.Init();
        GamePL.OnPlayerLogin();
    }

    partial void EnteredMap()
    {
        RoleObject.CreateGameObject(MainPlayer.Instance);
        MianFaceUI.CreateMianFace();
    }
}
