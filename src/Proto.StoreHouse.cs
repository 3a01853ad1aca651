/*
 * Binds the StoreHouse message in libproto as an opaque handle with lifecycle and byte-buffer
 * calls. It also exposes a subid int, an item index, a success flag with a presence check, and a
 * nested item list reached by handle. The success flag crosses as an int and is turned into a bool
 * by small managed wrappers, which treat only the value 1 as true.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the StoreHouse message handle.
	/// </summary>
	public class StoreHouse
	{
		public enum Action
		{
			ITEM_LIST = 1,
		}

		[DllImport("libproto", EntryPoint = "create_Proto_StoreHouse", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_StoreHouse", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_StoreHouse", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_StoreHouse", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_StoreHouse_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_StoreHouse_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Client requests carried in subid (MsgPacket); the server answers with its own kinds.
		/// </summary>
		public enum Request
		{
			ItemList = 1,
			StoreItem = 2,
			FetchItem = 3,
		}

		[DllImport("libproto", EntryPoint = "Proto_StoreHouse_set_item_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_item_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_StoreHouse_get_item_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_item_index(IntPtr obj);

		/// <summary>
		/// subid is a plain int, so storing a Request value takes a cast; for example,
		/// (int)Request.FetchItem sends 3.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_StoreHouse_set_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_subid(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_StoreHouse_get_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_subid(IntPtr obj);

		/// <summary>
		/// has_success and get_success use different entry points. A false from get_success does
		/// not by itself tell whether has_success is true.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_StoreHouse_has_success", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_success(IntPtr obj);
		public static bool has_success(IntPtr obj)
		{
			return _has_success(obj) == 1;
		}
		[DllImport("libproto", EntryPoint = "Proto_StoreHouse_set_success", CallingConvention = CallingConvention.Cdecl)]
		private static extern void _set_success(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_StoreHouse_get_success", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _get_success(IntPtr obj);
		public static void set_success(IntPtr obj, bool val)
		{
			_set_success(obj, val ? 1 : 0);
		}
		public static bool get_success(IntPtr obj)
		{
			return _get_success(obj) == 1;
		}

		/// <summary>
		/// Returns a handle obtained from obj, with no setter or add call beside it. The list is
		/// therefore reached, and changed, only through this handle.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_StoreHouse_get_item_list", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_item_list(IntPtr obj);
	}
}
