/*
 * Drives one native MazeFindGem message in libproto through an opaque IntPtr handle. A handle
 * comes from Create, passes through every field accessor, Parse and Serialize, and ends with Free.
 * Clear and CopyFrom work on an existing handle, so one message can be reused without allocating
 * another.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the MazeFindGem message handle.
	/// </summary>
	public class MazeFindGem
	{
		/// <summary>
		/// The returned IntPtr is the only reference the managed side holds, so this same value
		/// must reach Free.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_MazeFindGem", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_MazeFindGem", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_MazeFindGem", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_MazeFindGem", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// buf must point to at least size bytes of unmanaged memory, for instance from
		/// Marshal.AllocHGlobal. The int result comes straight back from the native parser, and
		/// nothing here checks it.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_MazeFindGem_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_MazeFindGem_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_MazeFindGem_set_position", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_position(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_MazeFindGem_get_position", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_position(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_MazeFindGem_set_payreward_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_payreward_count(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_MazeFindGem_get_payreward_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_payreward_count(IntPtr obj);
	}
}
