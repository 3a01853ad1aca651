/*
 * Binds the native Wing message. Create, Parse, Serialize and Free manage a handle, and subid
 * carries a Type value as a plain int. apprid is optional, so has_apprid tells whether it is
 * present before get_apprid is read, as MainPlayer.OnWing does.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the Wing message handle.
	/// </summary>
	public class Wing
	{
		/// <summary>
		/// Values start at 1. Because set_subid and get_subid use int, callers cast these values
		/// with (int) to compare them.
		/// </summary>
		public enum Type
		{
			Advance = 1,
			LevelUp = 2,
		}

		[DllImport("libproto", EntryPoint = "create_Proto_Wing", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_Wing", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_Wing", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_Wing", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_Wing_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_Wing_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_Wing_set_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_subid(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Wing_get_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_subid(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Wing_has_apprid", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_apprid(IntPtr obj);
		/// <summary>
		/// True only when the native call returns exactly 1; any other value reads as not present.
		/// </summary>
		public static bool has_apprid(IntPtr obj)
		{
			return _has_apprid(obj) == 1;
		}
		[DllImport("libproto", EntryPoint = "Proto_Wing_set_apprid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_apprid(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Wing_get_apprid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_apprid(IntPtr obj);
	}
}
