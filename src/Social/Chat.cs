using System;
using System.Collections.Generic;

/// <summary>
/// One chat line as the chat windows show it: its channel, its text and who sent it (and, for a
/// private line, to whom).
/// </summary>
public class MaintainChat
{
    public int channelType;
    public string content = string.Empty;
    public int senderSN;
    public string senderName = string.Empty;
    public int senderCamp;
    public bool isVip;
    public int vipLevel;
    public int receiverSn;
    public string receiverName = string.Empty;
}

/// <summary>
/// The chat channels' numbers, as the network and MainPlayer name them (the same numbers as Chat's).
/// </summary>
public enum ChatMessaageType
{
    World = Chat.WORLD,
    Camp = Chat.CAMP,
    Group = Chat.GROUP,
    Team = Chat.TEAM,
    Private = Chat.PRIVATE,
    System = Chat.SYSTEM,
}

/// <summary>
/// The chat: the lines received per channel, which channels the player reads (the filter), the
/// unread count of each channel, the players lately spoken to in private, and the last channel a
/// line arrived on. Sends world, private, team, group, camp and GM lines to the server.
/// </summary>
public partial class Chat
{
    // Channels; their order is the order of the channel buttons and of the filter check boxes.
    public const int WORLD = 1;
    public const int CAMP = 2;
    public const int GROUP = 3;
    public const int TEAM = 4;
    public const int PRIVATE = 5;
    public const int SYSTEM = 6;

    // The channels the main screen's chat button names.
    public const int TYPE_ASK = PRIVATE;
    public const int TYPE_TEAM = TEAM;
    public const int TYPE_GROUP = GROUP;
    public const int TYPE_CAMP = CAMP;

    /// <summary>How many players the private-chat list remembers.</summary>
    public const int MAX_RECENT_PLAYERS = 10;

    /// <summary>A player lately spoken to in private.</summary>
    public class RecentPlayer
    {
        public int playerSn;
        public string playerName;
    }

    /// <summary>A line arrived on a channel the player reads (the line, its channel).</summary>
    public static event Action<MaintainChat, int> OnChatMessage;
    /// <summary>A system line (its plain text).</summary>
    public static event Action<string> OnSystemChatMsg;
    /// <summary>A line from another player arrived on the private, team, group or camp channel.</summary>
    public static event Action<int> OnNewChatMessgage;

    static Chat instance_;
    static readonly Dictionary<int, bool> filter_ = new Dictionary<int, bool>();
    // Lines kept per channel, as many as the chat window shows.
    static readonly Dictionary<int, int> keep_ = new Dictionary<int, int>
    {
        { WORLD, 30 }, { CAMP, 15 }, { GROUP, 15 }, { TEAM, 15 }, { PRIVATE, 20 }, { SYSTEM, 30 },
    };
    static readonly List<MaintainChat> records_ = new List<MaintainChat>();

    readonly Dictionary<int, int> unread_ = new Dictionary<int, int>();
    readonly Dictionary<int, RecentPlayer> recent_ = new Dictionary<int, RecentPlayer>();
    int lastMessageChannel_ = WORLD;

    public static Chat Instance
    {
        get
        {
            if (instance_ == null)
            {
                instance_ = new Chat();
                instance_.RegisterHandlers();
            }
            return instance_;
        }
    }

    /// <summary>The players lately spoken to in private, by sn, oldest first.</summary>
    public Dictionary<int, RecentPlayer> RecentChatPlayers
    {
        get { return recent_; }
    }

    /// <summary>The channel of the last line from another player on a private, team, group or camp channel; world when none.</summary>
    public int LastMessageChannel
    {
        get { return lastMessageChannel_; }
    }

    public void ClearLastMessageChannel()
    {
        lastMessageChannel_ = WORLD;
    }

    public int GetUnreadCount(int channel)
    {
        int n;
        return unread_.TryGetValue(channel, out n) ? n : 0;
    }

    public void ClearUnreadCount(int channel)
    {
        unread_.Remove(channel);
    }

    /// <summary>Remembers a player spoken to in private (the newest last; the oldest is forgotten past the limit).</summary>
    public void AddRecentPlayer(int sn, string name)
    {
        if (sn <= 0 || string.IsNullOrEmpty(name))
            return;
        recent_.Remove(sn);
        if (recent_.Count >= MAX_RECENT_PLAYERS)
        {
            foreach (int oldest in recent_.Keys)
            {
                recent_.Remove(oldest);
                break;
            }
        }
        RecentPlayer p = new RecentPlayer();
        p.playerSn = sn;
        p.playerName = name;
        recent_.Add(sn, p);
    }

    /// <summary>Whether the player reads the channel (all channels are read until set otherwise).</summary>
    public static bool Filter(int channel)
    {
        bool on;
        return !filter_.TryGetValue(channel, out on) || on;
    }

    public static void SetChatFilter(int channel, bool on)
    {
        filter_[channel] = on;
    }

    /// <summary>Calls action with each kept line and its channel, oldest first.</summary>
    public static void ForEach(Action<MaintainChat, int> action)
    {
        foreach (MaintainChat chat in records_.ToArray())
            action(chat, chat.channelType);
    }

    /// <summary>A system line: kept in red and told to the open chat window.</summary>
    public static void AddChatSystemMsg(string content)
    {
        if (!Filter(SYSTEM))
            return;
        MaintainChat chat = new MaintainChat();
        chat.channelType = SYSTEM;
        chat.content = string.Format("[ff0000]{0}[-]", content);
        Keep(chat);
        if (OnSystemChatMsg != null)
            OnSystemChatMsg(content);
    }

    /// <summary>A line that arrived on a channel, from the sender named (sn -1 and no name for the game's own lines).</summary>
    public static void AddChatMsg(int channel, string content, bool isVip, int vipLevel, int senderSn, string senderName)
    {
        MaintainChat chat = new MaintainChat();
        chat.channelType = channel;
        chat.content = content;
        chat.isVip = isVip;
        chat.vipLevel = vipLevel;
        chat.senderSN = senderSn;
        chat.senderName = senderName ?? string.Empty;
        Instance.Receive(chat);
    }

    /// <summary>
    /// Takes in a line: a line on a channel the player does not read is dropped; otherwise it is
    /// kept, counted unread (when another player sent it) and told to the listeners.
    /// </summary>
    public void Receive(MaintainChat chat)
    {
        int channel = chat.channelType;
        if (!Filter(channel))
            return;
        Keep(chat);
        bool fromOther = !IsSelf(chat.senderSN);
        if (channel == PRIVATE)
        {
            if (fromOther)
                AddRecentPlayer(chat.senderSN, chat.senderName);
            else
                AddRecentPlayer(chat.receiverSn, chat.receiverName);
        }
        if (fromOther && channel != SYSTEM)
        {
            unread_[channel] = GetUnreadCount(channel) + 1;
        }
        if (OnChatMessage != null)
            OnChatMessage(chat, channel);
        if (fromOther && (channel == PRIVATE || channel == TEAM || channel == GROUP || channel == CAMP))
        {
            lastMessageChannel_ = channel;
            if (OnNewChatMessgage != null)
                OnNewChatMessgage(channel);
        }
    }

    /// <summary>Says text on a channel (world, camp, group or team).</summary>
    public void SendChat(int channel, string content, int channelType)
    {
        if (string.IsNullOrEmpty(content))
            return;
        SendChatPacket(channel, content, channelType, string.Empty);
    }

    /// <summary>Says text to one player, by name.</summary>
    public void SendPrivateChat(string receiverName, string content)
    {
        if (string.IsNullOrEmpty(receiverName) || string.IsNullOrEmpty(content))
            return;
        SendChatPacket(PRIVATE, content, PRIVATE, receiverName);
    }

    /// <summary>A GM command for the server (the text after '@').</summary>
    public void SendGMMsg(string command)
    {
        if (string.IsNullOrEmpty(command))
            return;
        SendGMPacket(command);
    }

    /// <summary>Asks the server for a player's item by its sn; the answer comes through OnQueryEquip with buttonType.</summary>
    public void sendEquipRequest(int playerSn, long itemSn, int buttonType)
    {
        SendEquipPacket(playerSn, itemSn, buttonType);
    }

    /// <summary>Forgets the lines, the unread counts, the recent players and the last channel (a new login).</summary>
    public static void Reset()
    {
        records_.Clear();
        if (instance_ != null)
        {
            instance_.unread_.Clear();
            instance_.recent_.Clear();
            instance_.lastMessageChannel_ = WORLD;
        }
    }

    static void Keep(MaintainChat chat)
    {
        records_.Add(chat);
        int max;
        if (!keep_.TryGetValue(chat.channelType, out max))
            max = 30;
        int count = 0;
        for (int i = records_.Count - 1; i >= 0; --i)
        {
            if (records_[i].channelType != chat.channelType)
                continue;
            if (++count > max)
            {
                records_.RemoveAt(i);
                break;
            }
        }
    }

    static bool IsSelf(int sn)
    {
        bool self = false;
        CheckSelf(sn, ref self);
        return self;
    }

    // Chat.Player.cs: whether a sender is the main player.
    static partial void CheckSelf(int sn, ref bool self);

    // The server side (Chat.Network.cs): binds the chat messages and sends the packets.
    partial void RegisterHandlers();
    partial void SendChatPacket(int channel, string content, int channelType, string receiverName);
    partial void SendGMPacket(string command);
    partial void SendEquipPacket(int playerSn, long itemSn, int buttonType);
}
