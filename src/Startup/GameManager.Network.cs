/// <summary>
/// GameManager: the network. Received messages are handed to their handlers on the main thread,
/// once a frame; AsyncLevelLoader.LoadLevel holds them while a scene loads, and they are let go
/// when the new scene is up. Going back to Login closes the connection.
/// </summary>
public partial class GameManager
{
    partial void PumpNetwork()
    {
        NetworkManager.Process();
    }

    partial void LevelReady()
    {
        NetworkManager.SetHolding(false);
    }

    partial void LeavingToLogin()
    {
        NetworkManager.Disconnect();
    }
}
