/// <summary>
/// GameManager: the systems that follow the main player. InfoPushSystem listens to the player's
/// static events from the start; the function-open table is read from the player's guide flags
/// each time the game is entered.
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
    }
}
