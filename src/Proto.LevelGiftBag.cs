/*
 * Declares libproto P/Invoke bindings for the LevelGiftBag message, whose single field is a
 * repeated list of flags. The flags are stored as ints natively and exposed to callers as bools.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the LevelGiftBag message handle: the level gifts received (ExtData.level_gift_bag), one flag per level gift in the order of the misc rows.
	/// </summary>
	public class LevelGiftBag
	{
		[DllImport("libproto", EntryPoint = "create_Proto_LevelGiftBag", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_LevelGiftBag", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_LevelGiftBag", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_LevelGiftBag", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_LevelGiftBag_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_LevelGiftBag_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// flag_size gives the list length. Valid indexes for get_flag run from 0 to that length
		/// minus 1, and nothing checks them on the managed side.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_LevelGiftBag_size_flag", CallingConvention = CallingConvention.Cdecl)]
		public static extern int flag_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_LevelGiftBag_add_flag", CallingConvention = CallingConvention.Cdecl)]
		private static extern void _add_flag(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_LevelGiftBag_get_flag", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _get_flag(IntPtr obj, int index);
		/// <summary>
		/// Appends 1 for true and 0 for false. A bag built with add_flag(true) then add_flag(false)
		/// stores 1, 0, and flag_size returns 2.
		/// </summary>
		public static void add_flag(IntPtr obj, bool val)
		{
			_add_flag(obj, val ? 1 : 0);
		}
		/// <summary>
		/// Only a stored 1 reads as true, and any other native value at that index reads as false.
		/// </summary>
		public static bool get_flag(IntPtr obj, int index)
		{
			return _get_flag(obj, index) == 1;
		}
	}
}
