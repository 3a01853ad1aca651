/*
 * Binds one libproto message with a single int field, reward_count, using the shared handle
 * pattern: Create yields an IntPtr, every other stub takes it as obj, and Free is the last call
 * made with it.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the OfflineArena message handle.
	/// </summary>
	public class OfflineArena
	{
		[DllImport("libproto", EntryPoint = "create_Proto_OfflineArena", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_OfflineArena", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_OfflineArena", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_OfflineArena", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// Parse and Serialize return a bare int that these stubs never inspect.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_OfflineArena_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_OfflineArena_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// reward_count crosses as a plain 32-bit int in both directions; the managed side does no
		/// range check, so any int value is passed through as given.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_OfflineArena_set_reward_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_reward_count(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_OfflineArena_get_reward_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_reward_count(IntPtr obj);
	}
}
