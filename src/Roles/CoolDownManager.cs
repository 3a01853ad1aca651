using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One cooldown: set with its length in milliseconds, it counts down against GameTimer.mtime.
/// </summary>
public class CDObject
{
	int total_;
	int endTime_;

	public CDObject(int total)
	{
		total_ = total < 0 ? 0 : total;
		endTime_ = GameTimer.mtime + total_;
	}

	/// <summary>The whole length in milliseconds.</summary>
	public int total { get { return total_; } }

	/// <summary>Milliseconds left, never below 0.</summary>
	public int remain
	{
		get
		{
			int left = endTime_ - GameTimer.mtime;
			return left > 0 ? left : 0;
		}
	}

	/// <summary>Whole seconds left, a started second counting as one.</summary>
	public int remainSecond { get { return (remain + 999) / 1000; } }

	/// <summary>Ends the cooldown at once.</summary>
	public void Reset()
	{
		endTime_ = GameTimer.mtime;
	}
}

/// <summary>
/// Cooldowns by id (skill refid, item kind, ...). An id with no cooldown reads as ZeroCD, so
/// callers never get null.
/// </summary>
public class CoolDownManager : IEnumerable<KeyValuePair<int, CDObject>>
{
	/// <summary>The shared "no cooldown" entry: total and remain are 0.</summary>
	public static readonly CDObject ZeroCD = new CDObject(0);

	readonly Dictionary<int, CDObject> cds_ = new Dictionary<int, CDObject>();

	public CDObject this[int id]
	{
		get
		{
			CDObject cd;
			if (cds_.TryGetValue(id, out cd))
				return cd;
			return ZeroCD;
		}
		set
		{
			if (value == null)
				cds_.Remove(id);
			else
				cds_[id] = value;
		}
	}

	public IEnumerator<KeyValuePair<int, CDObject>> GetEnumerator()
	{
		return cds_.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
