/*
 * Declares P/Invoke bindings into the native library libproto for two message kinds, Soul and
 * SoulArray, each exposed only as an opaque IntPtr handle. Create yields a handle that every other
 * binding of the same class takes as its obj argument, so managed code never touches the fields
 * directly and reads or writes them one call at a time. Every entry point uses the cdecl
 * convention and an exact EntryPoint name. A native name that does not match surfaces only at the
 * first call of that binding, as an EntryPointNotFoundException, not when the class loads.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the Soul message handle.
	/// </summary>
	public class Soul
	{
		/// <summary>
		/// Returns a fresh handle. That handle is the obj passed to Free, Clear, Parse, Serialize
		/// and the field accessors below, and its value is never inspected on the managed side.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_Soul", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_Soul", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_Soul", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		/// <summary>
		/// Both arguments are handles of this same message type. By the parameter names, obj is the
		/// target written to and from is the source read, so swapping them reverses the direction
		/// of the copy.
		/// </summary>
		[DllImport("libproto", EntryPoint = "copyfrom_Proto_Soul", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// buf is a raw unmanaged pointer, so a managed byte[] must be pinned or copied into native
		/// memory first, with size set to its length in bytes. The int result is passed back
		/// unchanged for the caller to check.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Soul_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_Soul_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Each field has a setter and getter pair over a 32-bit int. No range check happens on
		/// this side, so any int, negatives included, goes straight to the native call.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Soul_set_refid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_refid(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Soul_get_refid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_refid(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Soul_set_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_level(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Soul_get_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_level(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Soul_set_bind_deploy", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_bind_deploy(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Soul_get_bind_deploy", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_bind_deploy(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Soul_set_levelup_lucky", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_levelup_lucky(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Soul_get_levelup_lucky", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_levelup_lucky(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Soul_set_step", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_step(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Soul_get_step", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_step(IntPtr obj);
	}

	/// <summary>
	/// Bindings for the SoulArray message handle.
	/// </summary>
	public class SoulArray
	{
		[DllImport("libproto", EntryPoint = "create_Proto_SoulArray", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_SoulArray", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_SoulArray", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_SoulArray", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_SoulArray_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_SoulArray_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Repeated int field: index_size reports how many entries exist, add_index appends one
		/// value and get_index reads one by position. get_index takes the position without any
		/// check here, so callers bound it by index_size themselves.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_SoulArray_size_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int index_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_SoulArray_add_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_SoulArray_get_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_index(IntPtr obj, int index);

		[DllImport("libproto", EntryPoint = "Proto_SoulArray_size_soul", CallingConvention = CallingConvention.Cdecl)]
		public static extern int soul_size(IntPtr obj);
		/// <summary>
		/// Unlike add_index, this append takes no value and returns a handle to the new element,
		/// whose fields are then set with the Soul setters. get_soul hands back such an element
		/// handle by position, unchecked on this side.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_SoulArray_add_soul", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr add_soul(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_SoulArray_get_soul", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_soul(IntPtr obj, int index);
	}
}
