using System;

/// <summary>
/// A buff on a role, read from a Proto.Buff message.
/// </summary>
public class ClientBuff
{
	public int refid;
	public BuffReference reference;
	public int level;
	/// <summary>Tick the buff was set at.</summary>
	public int tick;
	public int casterSn;
	public int stack = 1;

	public static ClientBuff Create(IntPtr ptr)
	{
		ClientBuff buff = new ClientBuff();
		buff.Read(ptr);
		return buff;
	}

	public void Read(IntPtr ptr)
	{
		refid = Proto.Buff.get_refid(ptr);
		reference = Global.buff_r_mgr.GetReference(refid);
		if (Proto.Buff.has_level(ptr)) level = Proto.Buff.get_level(ptr);
		if (Proto.Buff.has_tick(ptr)) tick = Proto.Buff.get_tick(ptr);
		if (Proto.Buff.has_castersn(ptr)) casterSn = Proto.Buff.get_castersn(ptr);
		if (Proto.Buff.has_stack(ptr)) stack = Proto.Buff.get_stack(ptr);
	}
}
