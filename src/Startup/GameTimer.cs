using UnityEngine;

/// <summary>
/// Game time since start, as the frame loop drives it: seconds (time) and milliseconds (mtime).
/// </summary>
public static class GameTimer
{
    public static float time
    {
        get { return Time.time; }
    }

    public static int mtime
    {
        get { return (int)(Time.time * 1000); }
    }

    /// <summary>
    /// True while less than duration seconds have passed since start (a time read from
    /// GameTimer.time).
    /// </summary>
    public static bool Within(float start, float duration)
    {
        return time - start < duration;
    }

    /// <summary>
    /// Seconds as "mm:ss", or "hh:mm:ss" from one hour on; below 0 counts as 0.
    /// </summary>
    public static string GetTimeString(int seconds)
    {
        if (seconds < 0)
        {
            seconds = 0;
        }
        int h = seconds / 3600;
        int m = seconds % 3600 / 60;
        int s = seconds % 60;
        if (h > 0)
        {
            return string.Format("{0:D2}:{1:D2}:{2:D2}", h, m, s);
        }
        return string.Format("{0:D2}:{1:D2}", m, s);
    }
}
