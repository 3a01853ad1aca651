using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	public partial class CountryWarData
	{
		// Native behind the has_war_info wrapper in Proto.CountryWarLogsAndRanks.cs.
		[DllImport("libproto", EntryPoint = "Proto_CountryWarData_has_war_info", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_war_info(IntPtr obj);
	}
}
