using System;
using System.Collections.Generic;

/// <summary>
/// The activity table, with the open state from its time columns (UpdateOpen, each frame in the
/// game), the entry checks and the events the activity icons listen to.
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

    /// <summary>
    /// Sets each activity's IsOpen and TimeLeft at now (server time, XYTime.Now) and raises
    /// OnEvent_ActivityOpen (with the seconds left) or OnEvent_ActivityClose where it changed.
    /// </summary>
    public void UpdateOpen(DateTime now)
    {
        foreach (ActivityReference r in list_)
        {
            r.TimeLeft = SecondsLeft(r, now);
            if (r.IsOpen == r.TimeLeft > 0)
                continue;
            r.IsOpen = r.TimeLeft > 0;
            Action<ActivityReference, int> raise = r.IsOpen ? OnEvent_ActivityOpen : OnEvent_ActivityClose;
            if (raise != null)
                raise(r, r.TimeLeft);
        }
    }

    /// <summary>
    /// The seconds the activity has left at now, 0 when it is closed. Its time columns: it runs on
    /// the days from BeginMonth/BeginDay to EndMonth/EndDay (BeginMonth 0: every day) that are
    /// BeginWeekDay (1 Monday .. 7 Sunday; 0: any), each from BeginHour:BeginMinute for TimeLimit
    /// seconds, or without one to EndHour:EndMinute (24:00: the day's end). A window may run past
    /// midnight; a row without times is never open.
    /// </summary>
    public static int SecondsLeft(ActivityReference r, DateTime now)
    {
        for (DateTime day = now.Date.AddDays(-1); day <= now.Date; day = day.AddDays(1))
        {
            int date = day.Month * 100 + day.Day, from = r.BeginMonth * 100 + r.BeginDay, to = r.EndMonth * 100 + r.EndDay;
            if (r.BeginMonth > 0 && (from <= to ? date < from || date > to : date < from && date > to))
                continue;
            if (r.BeginWeekDay > 0 && r.BeginWeekDay % 7 != (int)day.DayOfWeek)
                continue;
            DateTime begin = day.AddHours(r.BeginHour).AddMinutes(r.BeginMinute);
            DateTime end = r.TimeLimit > 0 ? begin.AddSeconds(r.TimeLimit) : day.AddHours(r.EndHour).AddMinutes(r.EndMinute);
            if (now >= begin && now < end)
                return (int)Math.Ceiling((end - now).TotalSeconds);
        }
        return 0;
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
