/// <summary>
/// GameManager: received messages are handed to their handlers on the main thread, once a frame.
/// </summary>
public partial class GameManager
{
    partial void PumpNetwork()
    {
        NetworkManager.Process();
    }
}
