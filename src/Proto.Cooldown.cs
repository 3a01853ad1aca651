/*
 * Binds the native Cooldown message, a flat record of three int fields reached through a handle
 * from Create. Each setter and getter makes one call into libproto with that handle. Nothing is
 * cached on the managed side, so a value read after Parse comes straight from the native object.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the Cooldown message handle.
	/// </summary>
	public class Cooldown
	{
		[DllImport("libproto", EntryPoint = "create_Proto_Cooldown", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_Cooldown", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_Cooldown", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_Cooldown", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// Parse and Serialize work on raw unmanaged memory. The caller supplies both the pointer
		/// and its byte size, and the int they return is handed back untouched.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Cooldown_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_Cooldown_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_Cooldown_set_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_type(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Cooldown_get_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_type(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Cooldown_set_kind", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_kind(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Cooldown_get_kind", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_kind(IntPtr obj);

		/// <summary>
		/// remain is a plain 32-bit int passed across unchanged, with no unit or range applied by
		/// these bindings.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Cooldown_set_remain", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_remain(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Cooldown_get_remain", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_remain(IntPtr obj);
	}
}
