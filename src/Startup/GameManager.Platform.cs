/// <summary>
/// GameManager: the sales-channel platform. GamePL calls back when it has set up (at once when
/// there is no channel), and is told when the game quits.
/// </summary>
public partial class GameManager
{
    partial void InitPlatform(ref bool waiting)
    {
        waiting = true;
        GamePL.OnInit(OnPlatformReady);
    }

    void OnApplicationQuit()
    {
        GamePL.OnExit();
    }
}
