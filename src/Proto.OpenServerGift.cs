/*
 * Binds the libproto message for opening-event gifts: one int field, pass_day, and a repeated flag
 * list. Native code stores the flags as ints. Private stubs move 1 and 0 across the boundary, and
 * the public add_flag and get_flag turn them into bool; flag_size gives the count that bounds
 * get_flag.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the OpenServerGift message handle: the opening-event gifts (ExtData.open_server_gift): the day of the event and one flag per claimed day.
	/// </summary>
	public class OpenServerGift
	{
		[DllImport("libproto", EntryPoint = "create_Proto_OpenServerGift", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_OpenServerGift", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_OpenServerGift", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_OpenServerGift", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_OpenServerGift_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_OpenServerGift_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_OpenServerGift_set_pass_day", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_pass_day(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_OpenServerGift_get_pass_day", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_pass_day(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_OpenServerGift_size_flag", CallingConvention = CallingConvention.Cdecl)]
		public static extern int flag_size(IntPtr obj);
		/// <summary>
		/// Private because the raw form accepts any int; callers go through add_flag, which sends
		/// only 1 or 0.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_OpenServerGift_add_flag", CallingConvention = CallingConvention.Cdecl)]
		private static extern void _add_flag(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_OpenServerGift_get_flag", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _get_flag(IntPtr obj, int index);
		public static void add_flag(IntPtr obj, bool val)
		{
			// true maps to 1 and false to 0.
			_add_flag(obj, val ? 1 : 0);
		}
		public static bool get_flag(IntPtr obj, int index)
		{
			// Only an exact 1 reads as true, so a stored 2 or -1 comes back false; index goes to
			// native code unchecked.
			return _get_flag(obj, index) == 1;
		}
	}
}
