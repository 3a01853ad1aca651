/*
 * Declares bindings for two native libproto messages: Title, one entry with title_id and
 * time_limit, and TitleData, which holds a repeated list of titles. Both follow the same life
 * cycle. Create returns a handle, then either Parse fills it from a buffer or setters fill it
 * before Serialize, and Free is the counterpart of Create. TitleData entries are reached only
 * through handles from add_titles and get_titles, indexed against titles_size.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the Title message handle.
	/// </summary>
	public class Title
	{
		[DllImport("libproto", EntryPoint = "create_Proto_Title", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_Title", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_Title", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_Title", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// Parse and Serialize pass buf and size through and return the native int result as is.
		/// buf must point at size bytes of unmanaged memory.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Title_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_Title_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_Title_set_title_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_title_id(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Title_get_title_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_title_id(IntPtr obj);

		/// <summary>
		/// time_limit passes through as a plain int; no unit conversion or check is applied on this
		/// side.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Title_set_time_limit", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_time_limit(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Title_get_time_limit", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_time_limit(IntPtr obj);
	}

	/// <summary>
	/// Bindings for the TitleData message handle.
	/// </summary>
	public class TitleData
	{
		[DllImport("libproto", EntryPoint = "create_Proto_TitleData", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_TitleData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_TitleData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_TitleData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_TitleData_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_TitleData_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// titles_size gives the entry count. add_titles appends one entry and returns its handle,
		/// and get_titles fetches the entry at an index from 0 to titles_size() - 1.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_TitleData_size_titles", CallingConvention = CallingConvention.Cdecl)]
		public static extern int titles_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_TitleData_add_titles", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr add_titles(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_TitleData_get_titles", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_titles(IntPtr obj, int index);
	}
}
