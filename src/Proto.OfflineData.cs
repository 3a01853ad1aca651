/*
 * Binds the libproto message holding avail_hours as one int field, with the usual lifecycle:
 * Create, then every other stub using the IntPtr handle, and Free at the end.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the OfflineData message handle: the offline time (ExtData.offline_data): the hours that can still be exchanged for experience.
	/// </summary>
	public class OfflineData
	{
		[DllImport("libproto", EntryPoint = "create_Proto_OfflineData", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_OfflineData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_OfflineData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		/// <summary>
		/// Copies from the second handle into the first, the same order every CopyFrom stub in
		/// these bindings uses.
		/// </summary>
		[DllImport("libproto", EntryPoint = "copyfrom_Proto_OfflineData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_OfflineData_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_OfflineData_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// avail_hours is an int, so a fractional hour can't be stored; any value, negative
		/// included, is handed to native code unchanged.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_OfflineData_set_avail_hours", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_avail_hours(IntPtr obj, int val);
		/// <summary>
		/// Returns whatever int native code holds for the field.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_OfflineData_get_avail_hours", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_avail_hours(IntPtr obj);
	}
}
