using System;
using System.Collections;
using System.Collections.Generic;
using QuestCompleteCondition;

/// <summary>
/// The quests the main player holds, in the slots the server numbers them by (the index of an
/// accept answer, the quest index sent with an item use or a map object). An empty slot holds
/// nothing; enumerating gives the quests held, in slot order. The server's notices of what the
/// player did go to the quest they name and its conditions; those answering bool say whether a
/// condition changed, so the player raises its status event.
/// </summary>
class PlayerCurrentQuestList : IEnumerable<PlayerCurrentQuest>
{
    private readonly List<PlayerCurrentQuest> slots_ = new List<PlayerCurrentQuest>();

    /// <summary>How many quests are held.</summary>
    public int Count
    {
        get
        {
            int count = 0;
            foreach (PlayerCurrentQuest quest in slots_)
            {
                if (quest != null)
                    count++;
            }
            return count;
        }
    }

    /// <summary>The quests run by the system (hidden from the quest windows, see TaskVisible).</summary>
    public int CountOfSys
    {
        get { return Count - CountExceptInvisibleTask(); }
    }

    public int CountExceptInvisibleTask()
    {
        int count = 0;
        foreach (PlayerCurrentQuest quest in this)
        {
            if (quest.Ref != null && TaskVisible.IsTaskUIVisible(quest.Ref))
                count++;
        }
        return count;
    }

    public IEnumerator<PlayerCurrentQuest> GetEnumerator()
    {
        for (int i = 0; i < slots_.Count; ++i)
        {
            if (slots_[i] != null)
                yield return slots_[i];
        }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    /// <summary>The slot of the first quest held that matches; -1 when none does.</summary>
    public int IndexOf(Predicate<PlayerCurrentQuest> match)
    {
        for (int i = 0; i < slots_.Count; ++i)
        {
            if (slots_[i] != null && match(slots_[i]))
                return i;
        }
        return -1;
    }

    /// <summary>The quest in a slot; null for an empty slot or one out of range.</summary>
    public PlayerCurrentQuest FindWithIndex(int index)
    {
        if (index < 0 || index >= slots_.Count)
            return null;
        return slots_[index];
    }

    public PlayerCurrentQuest FindWithQuestId(int questId)
    {
        return FindWithIndex(IndexOf(delegate(PlayerCurrentQuest q) { return q.QuestId == questId; }));
    }

    public bool Contains(int questId)
    {
        return FindWithQuestId(questId) != null;
    }

    /// <summary>The first quest held (in slot order) of a holiday type; null when none.</summary>
    public PlayerCurrentQuest FindByHolidayType(short nHolidayType)
    {
        return FindWithIndex(IndexOf(delegate(PlayerCurrentQuest q) { return q.Ref != null && q.Ref.HolidayType == nHolidayType; }));
    }

    /// <summary>Puts a quest into its slot (an accepted quest), replacing what was there.</summary>
    public void Set(int index, PlayerCurrentQuest pcq)
    {
        if (index < 0)
            return;
        // A quest held in another slot moves to this one.
        int old = IndexOf(delegate(PlayerCurrentQuest q) { return q.QuestId == pcq.QuestId; });
        if (old >= 0)
            slots_[old] = null;
        while (slots_.Count <= index)
            slots_.Add(null);
        slots_[index] = pcq;
    }

    /// <summary>Replaces the quest of the same id with the server's new state; false when it is not held.</summary>
    public bool Change(PlayerCurrentQuest pcq)
    {
        if (pcq == null)
            return false;
        int index = IndexOf(delegate(PlayerCurrentQuest q) { return q.QuestId == pcq.QuestId; });
        if (index < 0)
            return false;
        slots_[index] = pcq;
        return true;
    }

    /// <summary>Empties the quest's slot; the quest removed, or null when it was not held.</summary>
    public PlayerCurrentQuest RemoveWithQuestId(int questId)
    {
        int index = IndexOf(delegate(PlayerCurrentQuest q) { return q.QuestId == questId; });
        if (index < 0)
            return null;
        PlayerCurrentQuest quest = slots_[index];
        slots_[index] = null;
        return quest;
    }

    public bool IsQuestCompleted(int questId)
    {
        PlayerCurrentQuest quest = FindWithQuestId(questId);
        return quest != null && quest.WasCompleted;
    }

    public bool IsQuestFailed(int questId)
    {
        PlayerCurrentQuest quest = FindWithQuestId(questId);
        return quest != null && quest.WasFailed;
    }

    public void QuestFail(int questId)
    {
        PlayerCurrentQuest quest = FindWithQuestId(questId);
        if (quest != null)
            quest.QuestFail();
    }

    public void OnServerNotifyQuestFailed(int questId)
    {
        QuestFail(questId);
    }

    /// <summary>
    /// Fails each quest whose time ran out (by the server's clock) and tells the player, which
    /// prompts it.
    /// </summary>
    public void CheckTimeout()
    {
        uint now = XYTime.ServerTick;
        List<int> timedOut = null;
        foreach (PlayerCurrentQuest quest in this)
        {
            if (quest.Timeout == 0 || quest.WasFailed || now < quest.Timeout)
                continue;
            quest.QuestFail();
            if (timedOut == null)
                timedOut = new List<int>();
            timedOut.Add(quest.QuestId);
        }
        if (timedOut == null || MainPlayer.Instance == null)
            return;
        foreach (int questId in timedOut)
            MainPlayer.Instance.OnQuestTimeout(questId);
    }

    /// <summary>Asks the server to check each quest waiting for the player to reach a place.</summary>
    public void SendCheckRequestGoto()
    {
        foreach (PlayerCurrentQuest quest in this)
        {
            if (!quest.NeedCheckGoto(MainPlayer.Instance))
                continue;
            using (MsgPacket.Quest pkt = new MsgPacket.Quest(Proto.C2SQuest.Action.GotoCompleted))
            {
                pkt.SetQuestId(quest.QuestId);
                pkt.Send();
            }
        }
    }

    /// <summary>A property of the player changed: true when a quest's status changed with it.</summary>
    public bool OnPlayerPropertyChanged(Quest.PlayerProperty pp, bool onLogin)
    {
        bool changed = false;
        foreach (PlayerCurrentQuest quest in this)
            changed |= quest.OnPlayerPropertyChanged(pp);
        return changed;
    }

    bool Notify(int questId, Func<Base, bool> notice)
    {
        PlayerCurrentQuest quest = FindWithQuestId(questId);
        return quest != null && quest.Notify(notice);
    }

    public void OnServerNotifyQuestMonsterKilled(int questId, int typeId)
    {
        Notify(questId, c => { c.OnServerNotifyQuestMonsterKilled(questId, typeId); return false; });
    }

    public void OnServerNotifyQuestMonsterKilledLevelRange(int questId, int level)
    {
        Notify(questId, c => { c.OnServerNotifyQuestMonsterKilledLevelRange(questId, level); return false; });
    }

    public void OnServerNotifyQuestItemUsed(int questId, int itemId)
    {
        Notify(questId, c => { c.OnServerNotifyQuestItemUsed(questId, itemId); return false; });
    }

    public void OnServerNotifyQuestMapobjTriggered(int questId, int mapObjRefId)
    {
        Notify(questId, c => { c.OnServerNotifyQuestMapobjTriggered(questId, mapObjRefId); return false; });
    }

    public void OnServerNotifyQuestDungeonFinished(int questId, int dungeonId)
    {
        Notify(questId, c => { c.OnServerNotifyQuestDungeonFinished(questId, dungeonId); return false; });
    }

    public void OnServerNotifyJoinActivity(int questId, int act_type)
    {
        Notify(questId, c => { c.OnServerNotifyJoinActivity(questId, act_type); return false; });
    }

    public void OnServerNotifyQuestGotoCompleted(int questId)
    {
        Notify(questId, c => { c.OnServerNotifyQuestGotoCompleted(questId); return false; });
    }

    public bool OnServerNotifyQuestAI(int questId, int count)
    {
        return Notify(questId, c => c.OnServerNotifyQuestAI(questId, count));
    }

    /// <summary>An action the player did: counted by the quest's action conditions.</summary>
    public bool OnServerNotifyQuestAction(int questId, int actionId)
    {
        return Notify(questId, c => c is TriggerAction && c.OnServerNotifyQuestAction(questId, actionId));
    }

    /// <summary>The player killed a player of a camp: counted by the quest's kill-player conditions.</summary>
    public bool OnServerNotifyQuestKillPlayer(int questId, int playerType)
    {
        return Notify(questId, c => c is KillPlayer && c.OnServerNotifyQuestAction(questId, playerType));
    }

    /// <summary>
    /// The other quest actions: an emperor quest completed at once (CompleteEmperor, also after
    /// a refresh) becomes completed. True when a quest changed.
    /// </summary>
    public bool OnServerNotifyQuestAction(int questId, Proto.C2SQuest.Action action, int param1, int param2)
    {
        if (action != Proto.C2SQuest.Action.CompleteEmperor && action != Proto.C2SQuest.Action.RefreshCompleteEmpperor)
            return false;
        PlayerCurrentQuest quest = FindWithQuestId(questId);
        if (quest == null || quest.WasCompleted)
            return false;
        quest.SetCompleted();
        return quest.WasCompleted;
    }
}
