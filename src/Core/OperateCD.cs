using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Cool-downs of named operations (a button, a request, a refresh in Update): an operation may run
/// again only once its cool-down (milliseconds) has passed since the last time it ran.
/// </summary>
public static class OperateCD
{
    /// <summary>The cool-down of operations that name none: one second.</summary>
    public const float DEFAULT_CD = 1000f;

    static readonly Dictionary<string, float> lastTimes_ = new Dictionary<string, float>();

    /// <summary>
    /// True when the operation may run now, which starts its cool-down; false while it is still
    /// cooling down from the last time.
    /// </summary>
    public static bool IsOperate(string name, float cdMilliseconds = DEFAULT_CD)
    {
        float now = Time.realtimeSinceStartup * 1000f;
        float last;
        if (lastTimes_.TryGetValue(name, out last) && now - last < cdMilliseconds)
            return false;
        lastTimes_[name] = now;
        return true;
    }
}
