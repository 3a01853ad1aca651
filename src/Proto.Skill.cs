/*
 * Binds the Skill message from libproto. A native handle from Create carries three int fields,
 * refid, level and index, each with a set and get entry point and no managed conversion, while
 * Parse and Serialize move the message to and from caller-owned native buffers. All state lives in
 * the native object, so the handle is passed first to every binding and must stay valid from
 * Create until Free.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the Skill message handle.
	/// </summary>
	public class Skill
	{
		[DllImport("libproto", EntryPoint = "create_Proto_Skill", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_Skill", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_Skill", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_Skill", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_Skill_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_Skill_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// The setters accept any int: no range check on refid, level or index happens here, so
		/// set_level(obj, -1) reaches the native side as -1.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Skill_set_refid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_refid(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Skill_get_refid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_refid(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Skill_set_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_level(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Skill_get_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_level(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Skill_set_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Skill_get_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_index(IntPtr obj);
	}
}
