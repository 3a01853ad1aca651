/// <summary>The NPC quest dialog and the walk to a quest's NPC.</summary>
public static class NpcQuestUI
{

    /// <summary>
    /// Walks to the quest's NPC: the NPC that ends it once the player has the quest, else the NPC
    /// that gives it.
    /// </summary>
    public static void AutoMoveTo(QuestReference quest)
    {
        if (quest == null)
            return;
        bool accepted = MainPlayer.Instance.CurrentQuestList_Find(quest.ID) != null;
        int npc = accepted ? quest.EndNpcTypeId : quest.StartNpcTypeId;
        MapAndPos pos;
        MapRolePositionTable.GetRolePositionIfInSingleMap(npc, out pos);
        AutoMove.GotoNpc(pos.MapId, npc, false);
        close();
    }

    public static void close()
    {
        WindowControl.HideWindow((int)WindowControl.ID.WND_NPC_QUEST);
    }
}
