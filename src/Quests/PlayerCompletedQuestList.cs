using System.Collections.Generic;

/// <summary>
/// How many times the main player has completed each quest (by quest id): what decides whether a
/// repeatable quest can be taken again. A quest given up may count as completed too (see
/// MainPlayer's cancel handling).
/// </summary>
class PlayerCompletedQuestList
{
    private readonly Dictionary<int, int> counts_ = new Dictionary<int, int>();

    /// <summary>0 for a quest never completed, or no quest.</summary>
    public int GetCompleteCount(QuestReference qr)
    {
        if (qr == null)
            return 0;
        int count;
        counts_.TryGetValue(qr.ID, out count);
        return count;
    }

    public void UpdateCompleteCount(QuestReference qr, int add)
    {
        if (qr != null)
            UpdateCompleteCount(qr.ID, add);
    }

    public void UpdateCompleteCount(int questId, int add)
    {
        int count;
        counts_.TryGetValue(questId, out count);
        counts_[questId] = count + add;
    }

    /// <summary>Forgets the completions of one quest (the server cleared it).</summary>
    public void Remove(int questId)
    {
        counts_.Remove(questId);
    }

    public void Clear()
    {
        counts_.Clear();
    }
}
