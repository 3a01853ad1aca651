/*
 * Declares cdecl P/Invoke bindings into libproto for the Stars message and its list form
 * StarsArray, both handled as opaque IntPtr values. A handle from Create is the first argument of
 * every other call in its class. Parse and Serialize move a message between that handle and a raw
 * byte buffer, and the typed accessors read or write one field per call. StarsArray has the same
 * shape as SoulArray: a repeated int index next to a repeated list of element handles.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the Stars message handle.
	/// </summary>
	public class Stars
	{
		[DllImport("libproto", EntryPoint = "create_Proto_Stars", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_Stars", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_Stars", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_Stars", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// Both pass the buffer as a raw pointer plus a length in bytes. The returned int is not
		/// interpreted here and goes straight back to the caller.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Stars_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_Stars_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// type_id, level and exp are each plain signed 32-bit ints, read and written one field per
		/// call. get_ returns whatever int the native side reports, with no conversion.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Stars_set_type_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_type_id(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Stars_get_type_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_type_id(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Stars_set_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_level(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Stars_get_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_level(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Stars_set_exp", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_exp(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Stars_get_exp", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_exp(IntPtr obj);
	}

	/// <summary>
	/// Bindings for the StarsArray message handle.
	/// </summary>
	public class StarsArray
	{
		[DllImport("libproto", EntryPoint = "create_Proto_StarsArray", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_StarsArray", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_StarsArray", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_StarsArray", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_StarsArray_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_StarsArray_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// index_size and stars_size are separate counts. Nothing in these bindings ties the two
		/// lists to the same length, so each list is walked using its own size call.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_StarsArray_size_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int index_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_StarsArray_add_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_StarsArray_get_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_index(IntPtr obj, int index);

		[DllImport("libproto", EntryPoint = "Proto_StarsArray_size_stars", CallingConvention = CallingConvention.Cdecl)]
		public static extern int stars_size(IntPtr obj);
		/// <summary>
		/// Returns a handle to the appended Stars element, to be filled with the Stars setters.
		/// get_stars takes its position unchecked here, so bound it with stars_size.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_StarsArray_add_stars", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr add_stars(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_StarsArray_get_stars", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_stars(IntPtr obj, int index);
	}
}
