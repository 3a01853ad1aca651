using System.Collections.Generic;

/// <summary>The activity cooldowns that are kept on a schedule by kind.</summary>
public enum CDScheduleType
{
	/// <summary>The maze gem hunt (ClearCD.CDKind.MAZE_FIND_GEM).</summary>
	MazeFindGem,
}

/// <summary>
/// The running cooldown of each scheduled kind. A kind holds the last cooldown the server set for
/// it; a new one replaces the old.
/// </summary>
public static class CDScheduleManager
{
	static readonly Dictionary<CDScheduleType, CDObject> schedules_ = new Dictionary<CDScheduleType, CDObject>();

	public static void Add(CDScheduleType type, CDObject cd)
	{
		schedules_[type] = cd;
	}
}
