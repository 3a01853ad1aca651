/*
 * Static P/Invoke bindings over a native ActiveData message, which is reached only through an
 * opaque IntPtr handle. A caller gets a handle from Create, reads or writes used_active_value and
 * the repeated active_options through it, and moves bytes with Parse and Serialize. At the end the
 * handle goes to Free.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the ActiveData message handle.
	/// </summary>
	public class ActiveData
	{
		/// <summary>
		/// Each binding is resolved from libproto with the Cdecl convention when it is first
		/// called. If the library or an entry point is missing, .NET throws DllNotFoundException or
		/// EntryPointNotFoundException at that call, not when the class loads.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_ActiveData", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_ActiveData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_ActiveData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		/// <summary>
		/// Argument order is target first and source second, so CopyFrom(dst, src) copies into dst.
		/// </summary>
		[DllImport("libproto", EntryPoint = "copyfrom_Proto_ActiveData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// buf is unmanaged memory of size bytes, so a managed byte array must be pinned or copied
		/// into native memory before the call. The int result comes straight back from native code.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_ActiveData_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_ActiveData_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_ActiveData_set_used_active_value", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_used_active_value(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_ActiveData_get_used_active_value", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_used_active_value(IntPtr obj);

		/// <summary>
		/// active_options is a repeated int. Count it with active_options_size, append with
		/// add_active_options, and read it with indexes from 0 to that count minus one.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_ActiveData_size_active_options", CallingConvention = CallingConvention.Cdecl)]
		public static extern int active_options_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_ActiveData_add_active_options", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_active_options(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_ActiveData_get_active_options", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_active_options(IntPtr obj, int index);
	}
}
