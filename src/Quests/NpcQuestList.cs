using System.Collections.Generic;

/// <summary>
/// The quests of one NPC (by its role id) for the main player: those it gives that the player
/// can take now, and those the player holds that it takes back, finished or not.
/// </summary>
public static class NpcQuestList
{
    /// <summary>Held quests, completed, that the NPC ends.</summary>
    public static List<QuestReference> GetCanSubmitQuestList(int npcId)
    {
        return GetHeldQuestList(npcId, true);
    }

    /// <summary>Held quests, not yet completed, that the NPC ends.</summary>
    public static List<QuestReference> GetUnFinishQuestList(int npcId)
    {
        return GetHeldQuestList(npcId, false);
    }

    /// <summary>Quests the NPC gives that the player can take at his level, in table order.</summary>
    public static List<QuestReference> GetCanAcceptQuestList(int npcId)
    {
        List<QuestReference> ret = new List<QuestReference>();
        Global.quest_mgr.ForEach(delegate(QuestReference qr)
        {
            if (qr.StartNpcTypeId == npcId && CanAccept(qr, false))
                ret.Add(qr);
        });
        return ret;
    }

    /// <summary>
    /// A quest the player can still take: shown in the quest windows, not held, not done as many
    /// times as it may be (once, or RepeatCount times) and, unless anyLevel, not above the
    /// player's level.
    /// </summary>
    public static bool CanAccept(QuestReference qr, bool anyLevel)
    {
        MainPlayer player = MainPlayer.Instance;
        if (!TaskVisible.IsTaskUIVisible(qr))
            return false;
        if (player.CurrentQuestList_Find(qr.ID) != null)
            return false;
        if (player.GetCompleteCount(qr.ID) >= System.Math.Max(1, qr.RepeatCount))
            return false;
        return anyLevel || qr.MinPlayerLevel <= player.Level;
    }

    static List<QuestReference> GetHeldQuestList(int npcId, bool completed)
    {
        List<QuestReference> ret = new List<QuestReference>();
        foreach (PlayerCurrentQuest quest in MainPlayer.Instance.GetSortCurrentQuestList())
        {
            if (quest.Ref != null && quest.Ref.EndNpcTypeId == npcId && quest.WasCompleted == completed)
                ret.Add(quest.Ref);
        }
        return ret;
    }
}
