/// <summary>
/// GameManager: AsyncLevelLoader.LoadLevel holds the received messages while a scene loads; they
/// are let go when the new scene is up.
/// </summary>
public partial class GameManager
{
    partial void LevelReady()
    {
        NetworkManager.SetHolding(false);
    }
}
