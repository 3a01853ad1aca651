using System;
using System.Collections.Generic;

/// <summary>
/// The activity table, with the entry checks and the events the activity icons listen to.
/// </summary>
public class ActivityManager : ReferenceManager<ActivityReference>
{
    public override string TableName { get { return "ActivityReference"; } }
    protected override int GetID(ActivityReference r) { return r.ID; }

    /// <summary>
    /// Raised with the new count of daily activities done.
    /// </summary>
    public static Action<int> OnEvent_ActiveDailyCount;

    /// <summary>
    /// Raised with the number of open hot activities.
    /// </summary>
    public static Action<int> OnEvent_ActiveHotCount;

    /// <summary>
    /// Raised with the activity and the seconds left before it opens or closes.
    /// </summary>
    public static Action<ActivityReference, int> OnEvent_ActivityOpen;
    public static Action<ActivityReference, int> OnEvent_ActivityClose;

    /// <summary>
    /// Daily activities done today.
    /// </summary>
    public int ActiveDailyCount;

    public void ForEachDaily(Action<ActivityReference> action)
    {
        foreach (ActivityReference r in list_)
        {
            if (r.IsDaily)
                action(r);
        }
    }

    public void ForEachHot(Action<ActivityReference> action)
    {
        foreach (ActivityReference r in list_)
        {
            if (r.IsHot)
                action(r);
        }
    }

    /// <summary>
    /// Entries left today (free plus paid, less those used); all gets the total.
    /// </summary>
    public int GetCanEnterCount(ActivityReference ar, out int all)
    {
        all = ar.FreeEnterCount + ar.PayEnterCount;
        int left = all - MainPlayer.Instance.GetActEnterCount(ar.ID);
        return left < 0 ? 0 : left;
    }

    public static int CheckEnterCondition(int id)
    {
        return CheckEnterCondition(Global.activity_mgr.GetReference(id), true);
    }

    /// <summary>
    /// ErrorCodes.NONE when the player may enter now: the activity is open, the player's level
    /// reaches MinLevel, and (with check_count, for activities that count entries) entries are
    /// left.
    /// </summary>
    public static int CheckEnterCondition(ActivityReference ar, bool check_count)
    {
        if (ar == null || !ar.IsOpen)
            return ErrorCodes.ACTIVITY_IS_CLOSED;
        if (MainPlayer.Instance.Level < ar.MinLevel)
            return ErrorCodes.ACTIVITY_LEVEL_TOO_LOWER;
        if (check_count && ar.FreeEnterCount + ar.PayEnterCount > 0)
        {
            int all;
            if (Global.activity_mgr.GetCanEnterCount(ar, out all) <= 0)
                return ErrorCodes.OFFLINE_ARENA_NO_COUNT;
        }
        return ErrorCodes.NONE;
    }
}
