/*
 * Wraps two libproto message types as static P/Invoke stubs that take the native object as a raw
 * IntPtr handle instead of a managed instance. A handle comes from Create and is passed as the
 * first argument to every other stub, so one pointer threads through Clear, CopyFrom, Parse,
 * Serialize and the field accessors until Free. MysteryshopPersonalLimitData holds a repeated
 * one_data element that is reached only through handles. MysteryShopPersonalLimitOneData carries
 * two int fields, read and written through setter and getter pairs.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the MysteryshopPersonalLimitData message handle.
	/// </summary>
	public class MysteryshopPersonalLimitData
	{
		/// <summary>
		/// Returns an unmanaged handle that no managed object tracks, so the garbage collector
		/// never reclaims it; Free is the only release stub bound for this type.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_MysteryshopPersonalLimitData", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_MysteryshopPersonalLimitData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_MysteryshopPersonalLimitData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		/// <summary>
		/// The destination handle comes first and the source second, so argument order decides
		/// which object gets overwritten.
		/// </summary>
		[DllImport("libproto", EntryPoint = "copyfrom_Proto_MysteryshopPersonalLimitData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// buf is an IntPtr, so a managed byte array has to be pinned or copied to unmanaged memory
		/// before the call, with size as its length; the int result comes back unchanged.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_MysteryshopPersonalLimitData_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_MysteryshopPersonalLimitData_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_MysteryshopPersonalLimitData_size_one_data", CallingConvention = CallingConvention.Cdecl)]
		public static extern int one_data_size(IntPtr obj);
		/// <summary>
		/// Takes no value and returns a handle, so a new element's fields are written through the
		/// returned pointer rather than passed in here.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_MysteryshopPersonalLimitData_add_one_data", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr add_one_data(IntPtr obj);
		/// <summary>
		/// index goes to native code with no managed bounds check; one_data_size gives the count
		/// that a loop over this getter can use as its limit.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_MysteryshopPersonalLimitData_get_one_data", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_one_data(IntPtr obj, int index);
	}

	/// <summary>
	/// Bindings for the MysteryShopPersonalLimitOneData message handle.
	/// </summary>
	public class MysteryShopPersonalLimitOneData
	{
		[DllImport("libproto", EntryPoint = "create_Proto_MysteryShopPersonalLimitOneData", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_MysteryShopPersonalLimitOneData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_MysteryShopPersonalLimitOneData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_MysteryShopPersonalLimitOneData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_MysteryShopPersonalLimitOneData_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_MysteryShopPersonalLimitOneData_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_MysteryShopPersonalLimitOneData_set_store_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_store_id(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_MysteryShopPersonalLimitOneData_get_store_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_store_id(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_MysteryShopPersonalLimitOneData_set_buy_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_buy_count(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_MysteryShopPersonalLimitOneData_get_buy_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_buy_count(IntPtr obj);
	}
}
