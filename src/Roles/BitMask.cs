using System;

/// <summary>
/// A fixed number of flags (claimed rewards, gifts, days...). Bits outside 0..Count-1 read as
/// unset and are not stored.
/// </summary>
public class BitMask
{
	readonly bool[] bits_;

	public BitMask(int count)
	{
		bits_ = new bool[count < 0 ? 0 : count];
	}

	public int Count { get { return bits_.Length; } }

	public bool IsSet(int index)
	{
		if (index < 0 || index >= bits_.Length)
			return false;
		return bits_[index];
	}

	public void Set(int index, bool value)
	{
		if (index < 0 || index >= bits_.Length)
			return;
		bits_[index] = value;
	}

	public void Reset()
	{
		for (int i = 0; i < bits_.Length; ++i)
			bits_[i] = false;
	}

	/// <summary>
	/// Sets the flags a server flag list names (index, flag pairs); flags it leaves out keep
	/// their value.
	/// </summary>
	public void Read(IntPtr flagInfo)
	{
		int n = Proto.C2SActivity.CostAmount.FlagInfo.flag_size(flagInfo);
		for (int i = 0; i < n; ++i)
		{
			Set(Proto.C2SActivity.CostAmount.FlagInfo.get_index(flagInfo, i),
				Proto.C2SActivity.CostAmount.FlagInfo.get_flag(flagInfo, i));
		}
	}
}
