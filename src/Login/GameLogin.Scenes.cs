/// <summary>
/// GameLogin: the scene switches of the login, through the loading scene
/// (AsyncLevelLoader.LoadLevel, which holds the received messages until the new scene is up).
/// </summary>
public static partial class GameLogin
{
    public const string RoleSelectionLevel = "RoleSelection";

    /// <summary>The scene of the game's maps.</summary>
    public const string GameLevel = "Main";

    static partial void LoadRoleSelection()
    {
        AsyncLevelLoader.LoadLevel(RoleSelectionLevel, new LevelDataLoader());
    }

    static partial void LoadGameLevel()
    {
        AsyncLevelLoader.LoadLevel(GameLevel, new LevelDataLoader());
    }

    static partial void ConnectionLost()
    {
        GameManager.Instance.ReturnToLogin();
    }
}
