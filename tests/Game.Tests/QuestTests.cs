using System;
using System.IO;
using Xunit;

public class QuestTests
{
    [Fact]
    public void ActionConditionFromQuestMessageCompletesTheHeldQuest()
    {
        IntPtr msg = Proto.Quest.Create();
        try
        {
            // The shipped quest 5001 (res/table), its conditions as the server's message gives them.
            Global.quest_mgr.Load(ConfigTests.TableFolder());

            // The server's quest: shake the money tree (action 6) twice; awards two of item 1001.
            Proto.Quest.set_questid(msg, 5001);
            Proto.Quest.set_trace_index(msg, 1);
            IntPtr cond = Proto.Quest.add_condition(msg);
            Proto.Quest.Condition.set_type(cond, QuestConditionCfg.QCT_ACTION);
            Proto.Quest.Condition.add_data(cond, QuestConditionAction.CQA_MONEY_TREE);
            Proto.Quest.Condition.add_data(cond, 2);
            Proto.Quest.Condition.add_data(cond, 0);
            Proto.Quest.add_itemref(msg, 1001);
            Proto.Quest.add_itemcount(msg, 2);

            PlayerCurrentQuest pcq = PlayerCurrentQuest.Create(null, msg);
            PlayerCurrentQuestList list = new PlayerCurrentQuestList();
            list.Set(3, pcq);
            Assert.Equal(1, list.Count);
            Assert.Same(pcq, list.FindWithIndex(3));
            Assert.Equal(1, pcq.TraceIndex);
            Assert.Equal(1, pcq.AwardItemCount);
            Assert.False(list.IsQuestCompleted(5001));

            // A kill-player notice or another action does not count for the action condition.
            Assert.False(list.OnServerNotifyQuestKillPlayer(5001, QuestConditionAction.CQA_MONEY_TREE));
            Assert.False(list.OnServerNotifyQuestAction(5001, QuestConditionAction.CQA_STAR));
            Assert.True(list.OnServerNotifyQuestAction(5001, QuestConditionAction.CQA_MONEY_TREE));
            Assert.False(pcq.WasCompleted);
            Assert.True(list.OnServerNotifyQuestAction(5001, QuestConditionAction.CQA_MONEY_TREE));
            Assert.True(list.IsQuestCompleted(5001));
            // Past the count required, nothing more is counted.
            Assert.False(list.OnServerNotifyQuestAction(5001, QuestConditionAction.CQA_MONEY_TREE));

            Assert.Same(pcq, list.RemoveWithQuestId(5001));
            Assert.Equal(0, list.Count);
            Assert.Null(list.FindWithIndex(3));
        }
        finally
        {
            Proto.Quest.Free(msg);
        }
    }
}
