/*
 * Binds the native EnterCount message: three int fields (id, count, type) behind a handle from
 * Create. Each field is set or read with one native call. Parse and Serialize move the whole
 * message to or from a raw buffer.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the EnterCount message handle.
	/// </summary>
	public class EnterCount
	{
		[DllImport("libproto", EntryPoint = "create_Proto_EnterCount", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_EnterCount", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_EnterCount", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_EnterCount", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_EnterCount_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_EnterCount_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// In this message id is an int, unlike the string id of Compensate, so the two setters are
		/// not interchangeable.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_EnterCount_set_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_id(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_EnterCount_get_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_id(IntPtr obj);

		/// <summary>
		/// count crosses as a 32-bit int, so values above int.MaxValue (2,147,483,647) cannot be
		/// expressed through this binding.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_EnterCount_set_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_count(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_EnterCount_get_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_count(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_EnterCount_set_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_type(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_EnterCount_get_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_type(IntPtr obj);
	}
}
