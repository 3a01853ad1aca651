/*
 * Binds the smallest libproto message here, holding one int refid, with the shared pattern of a
 * Create handle passed as obj to every stub until Free.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the RefID message handle.
	/// </summary>
	public class RefID
	{
		/// <summary>
		/// The returned IntPtr is unmanaged and untracked, so the garbage collector never reclaims
		/// it; release goes through Free.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_RefID", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_RefID", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_RefID", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_RefID", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// Parse returns a bare int that this class never examines.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_RefID_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_RefID_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// refid is passed as a plain int with no check on the managed side.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_RefID_set_refid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_refid(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_RefID_get_refid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_refid(IntPtr obj);
	}
}
