/*
 * Checks chat bookkeeping, the bad-word checker and two readers of server messages without a
 * server. Chat and ActivityData hold static state, so each test resets them and removes its
 * listeners in finally. RoundTrip serializes a Proto message into native memory and parses it into
 * a second instance, so the readers get a message as it would arrive.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Xunit;

public class SocialTests
{
    [Fact]
    public void ChatFilterDropsLinesOfChannelsTheReaderTurnedOff()
    {
        Chat.Reset();
        List<int> told = new List<int>();
        Action<MaintainChat, int> listener = (c, ch) => told.Add(ch);
        Chat.OnChatMessage += listener;
        try
        {
            // TEAM starts enabled.
            Assert.True(Chat.Filter(Chat.TEAM));
            Chat.SetChatFilter(Chat.TEAM, false);
            Assert.False(Chat.Filter(Chat.TEAM));
            // A line on a channel turned off raises no event and adds no unread count.
            Chat.AddChatMsg(Chat.TEAM, "hi", false, 0, 7, "Guan");
            Assert.Empty(told);
            Assert.Equal(0, Chat.Instance.GetUnreadCount(Chat.TEAM));

            Chat.SetChatFilter(Chat.TEAM, true);
            Chat.AddChatMsg(Chat.TEAM, "hi again", false, 0, 7, "Guan");
            // Once turned back on, the next line is told and kept, and the dropped one is not
            // kept: one line in TEAM.
            Assert.Equal(new[] { Chat.TEAM }, told);
            int kept = 0;
            Chat.ForEach((c, ch) => { if (ch == Chat.TEAM) kept++; });
            Assert.Equal(1, kept);
        }
        finally
        {
            Chat.OnChatMessage -= listener;
            Chat.SetChatFilter(Chat.TEAM, true);
            Chat.Reset();
        }
    }

    [Fact]
    public void UnreadCountsAndLastChannelFollowOtherPlayersLines()
    {
        Chat.Reset();
        Chat.AddChatMsg(Chat.GROUP, "a", false, 0, 7, "Guan");
        Chat.AddChatMsg(Chat.GROUP, "b", true, 3, 8, "Zhang");
        Chat.AddChatMsg(Chat.WORLD, "c", false, 0, 9, "Liu");
        Chat.AddChatSystemMsg("notice");
        Assert.Equal(2, Chat.Instance.GetUnreadCount(Chat.GROUP));
        Assert.Equal(1, Chat.Instance.GetUnreadCount(Chat.WORLD));
        Assert.Equal(0, Chat.Instance.GetUnreadCount(Chat.SYSTEM));
        Assert.Equal(Chat.GROUP, Chat.Instance.LastMessageChannel);

        Chat.Instance.ClearUnreadCount(Chat.GROUP);
        Assert.Equal(0, Chat.Instance.GetUnreadCount(Chat.GROUP));
        Chat.Instance.ClearLastMessageChannel();
        // Clearing the last channel falls back to WORLD, the other channel with a line.
        Assert.Equal(Chat.WORLD, Chat.Instance.LastMessageChannel);

        Chat.AddChatMsg(Chat.PRIVATE, "psst", false, 0, 11, "Cao");
        Assert.Equal(Chat.PRIVATE, Chat.Instance.LastMessageChannel);
        // A private line becomes the last channel and files its sender under serial 11.
        Assert.Equal("Cao", Chat.Instance.RecentChatPlayers[11].playerName);
        Chat.Reset();
    }

    [Fact]
    public void BadWordsAreFoundAndMaskedWithoutCase()
    {
        BadWordChecker checker = new BadWordChecker();
        // Lines split on either line ending and empty lines are skipped, so four lines give 3
        // words.
        checker.Load("外挂\r\n\n代练\nCheat\n");
        Assert.Equal(3, checker.Count);
        Assert.True(checker.Match("买外挂吗"));
        Assert.True(checker.Match("no CHEATING"));
        Assert.False(checker.Match("hello"));
        // Case is ignored and each match becomes one star per character: "cheat" becomes 5 stars
        // and "ing" is kept.
        Assert.Equal("买**吗, no *****ing", checker.Replace("买外挂吗, no cheating"));
        Assert.Equal("hello", checker.Replace("hello"));
    }

    [Fact]
    public void QuestCancelResultFromTheServerMessageNamesItsPrompt()
    {
        IntPtr msg = Proto.C2SQuest.Create();
        IntPtr parsed = Proto.C2SQuest.Create();
        try
        {
            Proto.C2SQuest.set_action(msg, Proto.C2SQuest.Action.Cancel);
            // The result travels as an int in the error field and is cast back after parsing.
            Proto.C2SQuest.set_error(msg, (int)CancelQuestResult.CanNotCancel);
            RoundTrip(msg, parsed, Proto.C2SQuest.Serialize, Proto.C2SQuest.Parse);

            CancelQuestResult result = (CancelQuestResult)Proto.C2SQuest.get_error(parsed);
            Assert.Equal(CancelQuestResult.CanNotCancel, result);
            Assert.Equal("此任务不能放弃", EnumDescribe<CancelQuestResult>.Get(result).Name);
        }
        finally
        {
            Proto.C2SQuest.Free(msg);
            Proto.C2SQuest.Free(parsed);
        }
    }

    [Fact]
    public void RidingAloneRankingIsReadFromTheServerMessage()
    {
        IntPtr rank = Proto.RidingRank.Create();
        IntPtr parsed = Proto.RidingRank.Create();
        int told = -1;
        Action<int> listener = mode => told = mode;
        ActivityData.OnRidingAloneRank += listener;
        try
        {
            // One entry goes to the simple list and two to the difficulty list; entry i gets sn
            // 100 + i, level 9 - i and time 300 + i, so entry 1 reads 101, 8 and 301.
            Proto.RidingRank.add_simple(rank);
            for (int i = 0; i < 2; i++)
            {
                IntPtr one = Proto.RidingRank.add_difficulty(rank);
                Proto.RidingRankInfo.set_sn(one, 100 + i);
                Proto.RidingRankInfo.set_name(one, "赵云" + i);
                Proto.RidingRankInfo.set_finish_level(one, 9 - i);
                Proto.RidingRankInfo.set_use_time(one, 300 + i);
            }
            RoundTrip(rank, parsed, Proto.RidingRank.Serialize, Proto.RidingRank.Parse);

            ActivityData.Reset();
            // Mode 1 reads the two difficulty entries and raises OnRidingAloneRank with that mode.
            ActivityData.Instance.ReadRidingAloneRank(1, parsed);
            Assert.Equal(1, told);
            List<RidingAloneRankInfo> list = ActivityData.Instance.GetRidingAloneRankList();
            Assert.Equal(2, list.Count);
            Assert.Equal(101, list[1].sn);
            Assert.Equal("赵云1", list[1].name);
            Assert.Equal(8, list[1].finish_level);
            Assert.Equal(301, list[1].use_time);
        }
        finally
        {
            ActivityData.OnRidingAloneRank -= listener;
            Proto.RidingRank.Free(rank);
            Proto.RidingRank.Free(parsed);
            ActivityData.Reset();
        }
    }

    /// <summary>
    /// Matches the native serialize and parse calls: object, buffer, size.
    /// </summary>
    delegate int Buffer(IntPtr obj, IntPtr buf, int size);

    static void RoundTrip(IntPtr from, IntPtr to, Buffer serialize, Buffer parse)
    {
        // Called with no buffer, serialize returns the size it needs, negated: -24 means 24 bytes.
        int need = -serialize(from, IntPtr.Zero, 0);
        IntPtr buf = Marshal.AllocHGlobal(need);
        try
        {
            Assert.Equal(need, serialize(from, buf, need));
            // Parse returns 1 when it has read the whole buffer.
            Assert.Equal(1, parse(to, buf, need));
        }
        finally
        {
            Marshal.FreeHGlobal(buf);
        }
    }
}
