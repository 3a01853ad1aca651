using System;
using System.Collections.Generic;
using QuestCompleteCondition;

/// <summary>
/// A quest the main player holds, as the server sent it (a Proto.Quest): its table row, its
/// completion conditions with their progress, the award the server set for it, the tracker slot it
/// is shown in (TraceIndex, 0: not tracked) and the server tick it times out at (0: never).
/// The server's status field: 0 in progress, 1 completed, 2 failed. A quest is completed when the
/// server says so or when every condition is met (a quest without conditions only waits to be
/// handed in); a failed quest is never completed.
/// </summary>
class PlayerCurrentQuest : IComparable<PlayerCurrentQuest>
{
    const int STATUS_COMPLETED = 1;
    const int STATUS_FAILED = 2;

    public readonly int questId_;
    private readonly QuestReference ref_;
    private readonly QuestCompleteCondition.List conditions_;
    private readonly ItemList awardItems_;
    private readonly int awardMoney_;
    private readonly int awardExp_;
    private readonly uint timeout_;
    private bool serverCompleted_;
    private bool failed_;
    private Quest.Status status_ = Quest.Status.Unknown;

    public int TraceIndex;

    private PlayerCurrentQuest(int questId, QuestReference qr, QuestCompleteCondition.List conditions,
                               ItemList awardItems, int money, int exp, uint timeout, int status, int traceIndex)
    {
        questId_ = questId;
        ref_ = qr;
        conditions_ = conditions;
        awardItems_ = awardItems;
        awardMoney_ = money;
        awardExp_ = exp;
        timeout_ = timeout;
        serverCompleted_ = status == STATUS_COMPLETED;
        failed_ = status == STATUS_FAILED;
        TraceIndex = traceIndex;
    }

    /// <summary>
    /// Reads a quest of the server (Proto.Quest). Its conditions are the message's; a message
    /// without any takes the table's conditions, none counted yet. Null for a quest the quest
    /// table does not have.
    /// </summary>
    public static PlayerCurrentQuest Create(MainPlayer player, IntPtr pcq)
    {
        int questId = Proto.Quest.get_questid(pcq);
        QuestReference qr = Global.quest_mgr.GetReference(questId);
        if (qr == null)
            return null;

        QuestCompleteCondition.List conditions = Proto.Quest.condition_size(pcq) > 0
            ? QuestCompleteCondition.List.Create(pcq, qr)
            : QuestCompleteCondition.List.Create(qr);

        ItemList awardItems = null;
        int awardCount = Math.Min(Proto.Quest.itemref_size(pcq), Proto.Quest.itemcount_size(pcq));
        for (int i = 0; i < awardCount; ++i)
        {
            if (awardItems == null)
                awardItems = new ItemList(awardCount);
            awardItems.Add(Proto.Quest.get_itemref(pcq, i), Proto.Quest.get_itemcount(pcq, i));
        }

        PlayerCurrentQuest quest = new PlayerCurrentQuest(questId, qr, conditions, awardItems,
            Proto.Quest.get_money(pcq), Proto.Quest.get_exp(pcq), Proto.Quest.get_timeout(pcq),
            Proto.Quest.get_status(pcq), Proto.Quest.get_trace_index(pcq));
        quest.UpdateStatus(player);
        return quest;
    }

    public int QuestId
    {
        get { return questId_; }
    }

    public QuestReference Ref
    {
        get { return ref_; }
    }

    public QuestReference Reference
    {
        get { return ref_; }
    }

    public bool WasCompleted
    {
        get { return status_ == Quest.Status.Completed; }
    }

    public bool WasFailed
    {
        get { return failed_; }
    }

    /// <summary>The server tick the quest fails at if not handed in; 0: no time limit.</summary>
    public uint Timeout
    {
        get { return timeout_; }
    }

    /// <summary>The items the server awards for this quest; null when none.</summary>
    public ItemList AwardItems
    {
        get { return awardItems_; }
    }

    /// <summary>The bag grids the award needs (one per kind of item).</summary>
    public int AwardItemCount
    {
        get { return awardItems_ == null ? 0 : awardItems_.Count; }
    }

    public Quest.Status CheckStatus(MainPlayer player)
    {
        if (failed_)
            return Quest.Status.Unknown;
        if (serverCompleted_)
            return Quest.Status.Completed;
        foreach (Base condition in conditions_)
        {
            if (condition.CheckStatus(player) != Quest.Status.Completed)
                return Quest.Status.Unknown;
        }
        return Quest.Status.Completed;
    }

    /// <summary>Checks the conditions again; true when the quest's status changed.</summary>
    public bool UpdateStatus(MainPlayer player)
    {
        Quest.Status old = status_;
        status_ = CheckStatus(player);
        return old != status_;
    }

    public List<Base.CompleteDescInfo> GetCompleteDesc()
    {
        List<Base.CompleteDescInfo> ret = new List<Base.CompleteDescInfo>(conditions_.Count);
        foreach (Base condition in conditions_)
            ret.Add(condition.GetCompleteDesc(ref_));
        return ret;
    }

    /// <summary>
    /// The first condition not met yet, for the tracker; with every condition met, the first
    /// one; for a quest without conditions, a line with the quest's completion text.
    /// </summary>
    public Base.CompleteDescInfo GetNextUnCompleteDesc()
    {
        Base.CompleteDescInfo first = null;
        foreach (Base condition in conditions_)
        {
            Base.CompleteDescInfo info = condition.GetCompleteDesc(ref_);
            if (!info.IsComplete)
                return info;
            if (first == null)
                first = info;
        }
        return first ?? new Base.CompleteDescInfo(null, WasCompleted, ref_.CompleteDesc ?? string.Empty);
    }

    public bool IsMapObjectCompleteNeed(int mapObjectId)
    {
        foreach (Base condition in conditions_)
        {
            if (condition.IsMapObjectCompleteNeed(mapObjectId))
                return true;
        }
        return false;
    }

    /// <summary>Whether using this item counts for a condition of the quest.</summary>
    public bool IsItemQuestCompleteNeed(int itemId)
    {
        foreach (Base condition in conditions_)
        {
            if (condition.IsItemCompleteNeed(itemId))
                return true;
        }
        return false;
    }

    /// <summary>Whether the quest still needs this item (it is not completed yet).</summary>
    public bool IsQuestNeedItem(int itemId)
    {
        return !WasCompleted && !failed_ && IsItemQuestCompleteNeed(itemId);
    }

    /// <summary>Whether a condition waits for the server to confirm a place reached.</summary>
    public bool NeedCheckGoto(MainPlayer player)
    {
        if (WasCompleted || failed_)
            return false;
        foreach (Base condition in conditions_)
        {
            if (condition.NeedCheckGoto(player))
                return true;
        }
        return false;
    }

    /// <summary>The player gave the quest up: it is no longer tracked nor completed.</summary>
    public void QuestCancel()
    {
        TraceIndex = 0;
        serverCompleted_ = false;
        status_ = Quest.Status.Unknown;
    }

    public void QuestFail()
    {
        failed_ = true;
        status_ = Quest.Status.Unknown;
    }

    /// <summary>The server completed the quest on its own (e.g. an emperor quest finished at once for ingots).</summary>
    public void SetCompleted()
    {
        serverCompleted_ = true;
        UpdateStatus(MainPlayer.Instance);
    }

    /// <summary>Hands a server notice to each condition; true when one of them changed.</summary>
    public bool Notify(Func<Base, bool> notice)
    {
        bool changed = false;
        foreach (Base condition in conditions_)
            changed |= notice(condition);
        UpdateStatus(MainPlayer.Instance);
        return changed;
    }

    public bool OnPlayerPropertyChanged(Quest.PlayerProperty pp)
    {
        bool changed = false;
        foreach (Base condition in conditions_)
            changed |= condition.OnPlayerPropertyChanged(pp);
        return UpdateStatus(MainPlayer.Instance) || changed;
    }

    /// <summary>
    /// The award shown for a quest: the table's money and experience; for a quest the player
    /// holds, the items, money and experience the server set for it instead.
    /// </summary>
    public static void GetAwardFromQuestReference(QuestReference qr, ItemList items, out int money, out int exp)
    {
        money = 0;
        exp = 0;
        if (qr == null)
            return;
        money = qr.AwardMoney;
        exp = qr.AwardExp;

        PlayerCurrentQuest pcq = MainPlayer.Instance == null ? null : MainPlayer.Instance.GetCurrentQuest(qr.QuestId);
        if (pcq == null)
            return;
        if (pcq.awardMoney_ != 0)
            money = pcq.awardMoney_;
        if (pcq.awardExp_ != 0)
            exp = pcq.awardExp_;
        if (pcq.awardItems_ != null && items != null)
        {
            foreach (ItemList.Entry entry in pcq.awardItems_)
                items.Add(entry.ItemId, entry.Count);
        }
    }

    /// <summary>Main quests first, then by quest group, then by quest id.</summary>
    public int CompareTo(PlayerCurrentQuest other)
    {
        if (other == null)
            return -1;
        if (ref_.QuestGroup != other.ref_.QuestGroup)
            return ref_.QuestGroup < other.ref_.QuestGroup ? -1 : 1;
        return questId_.CompareTo(other.questId_);
    }
}
