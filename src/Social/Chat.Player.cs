/// <summary>
/// The main player as the chat sees it: its own lines are not counted unread.
/// </summary>
public partial class Chat
{
    static partial void CheckSelf(int sn, ref bool self)
    {
        self = MainPlayer.Instance != null && sn == MainPlayer.Instance.Sn;
    }
}
