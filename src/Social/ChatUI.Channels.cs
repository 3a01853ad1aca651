/// <summary>
/// The chat window's channels (its buttons and setting boxes), the same numbers as Chat's.
/// </summary>
public partial class ChatUI
{
    public const int CHANNEL_WORLD = Chat.WORLD;
    public const int CHANNEL_CAMP = Chat.CAMP;
    public const int CHANNEL_NATION = Chat.GROUP;
    public const int CHANNEL_TEAM = Chat.TEAM;
    public const int CHANNEL_PRIVATE = Chat.PRIVATE;
    public const int CHANNEL_SYSTEM = Chat.SYSTEM;
}
