using System;

/// <summary>The player's offline data (from Proto.ExtData and after an exchange).</summary>
public class OfflineData
{
	/// <summary>Offline hours that can still be exchanged for experience.</summary>
	public int AvailHours;

	/// <summary>Reads a Proto.OfflineData message; IntPtr.Zero clears it.</summary>
	public void Read(IntPtr ptr)
	{
		AvailHours = ptr == IntPtr.Zero ? 0 : Proto.OfflineData.get_avail_hours(ptr);
	}
}
