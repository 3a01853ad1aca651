/*
 * Adds to the partial Store class the action and request codes used by its messages, scalar
 * accessors on a Store handle, and nested classes whose bindings act on handles of parts of a
 * Store message. Every binding is a cdecl call into libproto that takes an IntPtr handle first.
 * Strings, bools and presence checks get small managed wrappers that convert the native int or
 * byte-pointer results. StoreUpdate carries a version and a repeated list of stores, whose element
 * handles come from add_stores or get_stores. Timestamps and versions are uint; all other numbers
 * are int.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	public partial class Store
	{
		/// <summary>
		/// Numbered from 1 with no zero member, so default(Action), which is 0, matches no named
		/// value. By name, the values pair with the nested parts below: STORE_UPDATE with
		/// StoreUpdate, SYNC_COUNT with SyncCount, PERSONAL_LIMIT_UPDATE with PersonalLimitUpdate,
		/// and the VIP_DISCOUNT pair with VipDiscountEvent.
		/// </summary>
		public enum Action
		{
			SYNC_AMOUNT = 1,
			STORE_UPDATE = 2,
			SYNC_COUNT = 3,
			MYSTERY_SHOP_OPEN = 4,
			MYSTERY_SHOP_CLOSE = 5,
			MYSTERYSHOP_UPDATE = 6,
			PERSONAL_LIMIT_UPDATE = 7,
			VIP_DISCOUNT_OPEN = 8,
			VIP_DISCOUNT_CLOSE = 9,
		}

		/// <summary>
		/// Client requests carried in subid (MsgPacket); the server answers with its own kinds.
		/// </summary>
		public enum Request
		{
			/// <summary>
			/// Starts at 1 like Action, so casting 0 to Request yields an unnamed value.
			/// </summary>
			StoreList = 1,
			MysteryShopList = 2,
			Buy = 3,
			QuickBuyItem = 4,
		}

		/// <summary>
		/// version is unsigned, so values above int.MaxValue pass through intact. For example,
		/// 3000000000 survives as a uint, but casting it to int on the managed side would give
		/// -1294967296.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Store_set_version", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_version(IntPtr obj, uint val);
		[DllImport("libproto", EntryPoint = "Proto_Store_get_version", CallingConvention = CallingConvention.Cdecl)]
		public static extern uint get_version(IntPtr obj);

		/// <summary>
		/// store_id, count and item_id are signed ints on the top-level Store handle. The nested
		/// SyncCount and PersonalLimitUpdate parts carry their own store_id and count, reached only
		/// through their own handles.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Store_set_store_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_store_id(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Store_get_store_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_store_id(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Store_set_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_count(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Store_get_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_count(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Store_set_item_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_item_id(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Store_get_item_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_item_id(IntPtr obj);

		/// <summary>
		/// Bindings for the StoreOne part of a Store message; its handle is owned by the parent message.
		/// </summary>
		public class StoreOne
		{
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_set_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_id(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_get_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_id(IntPtr obj);

			/// <summary>
			/// The string crosses as a null-terminated UTF-16 buffer that the marshaller provides
			/// for the duration of the call. get_name, by contrast, reads stored bytes back and
			/// decodes them as UTF-8.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_set_name", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_get_name", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr _get_name(IntPtr obj, ref int len);
			/// <summary>
			/// Reads in two steps: the native call returns a pointer and fills len with a byte
			/// count, then exactly len bytes are copied into a managed array and decoded as UTF-8,
			/// so no terminator is needed. For example, len 6 holding two three-byte UTF-8
			/// characters gives a two-character string. A negative len makes the array allocation
			/// throw OverflowException.
			/// </summary>
			public static string get_name(IntPtr obj)
			{
				int len = 0;
				IntPtr p = _get_name(obj, ref len);
				byte[] bs = new byte[len];
				Marshal.Copy(p, bs, 0, len);
				return System.Text.Encoding.UTF8.GetString(bs);
			}

			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_set_item_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_item_id(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_get_item_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_item_id(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_set_item_cnt", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_item_cnt(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_get_item_cnt", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_item_cnt(IntPtr obj);

			/// <summary>
			/// These private raw bindings exchange the flag as an int. The public set_hot and
			/// get_hot below convert to and from bool.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_set_hot", CallingConvention = CallingConvention.Cdecl)]
			private static extern void _set_hot(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_get_hot", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _get_hot(IntPtr obj);
			public static void set_hot(IntPtr obj, bool val)
			{
				_set_hot(obj, val ? 1 : 0);
			}
			/// <summary>
			/// Only exactly 1 counts as true. A native 0 gives false, and so would 2 or -1, so the
			/// flag reads back as true only when the native side reports 1.
			/// </summary>
			public static bool get_hot(IntPtr obj)
			{
				return _get_hot(obj) == 1;
			}

			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_set_vip", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_vip(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_get_vip", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_vip(IntPtr obj);

			/// <summary>
			/// Same int-to-bool scheme as hot: the setter sends 1 or 0, and the getter treats only
			/// 1 as true.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_set_mystery", CallingConvention = CallingConvention.Cdecl)]
			private static extern void _set_mystery(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_get_mystery", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _get_mystery(IntPtr obj);
			public static void set_mystery(IntPtr obj, bool val)
			{
				_set_mystery(obj, val ? 1 : 0);
			}
			public static bool get_mystery(IntPtr obj)
			{
				return _get_mystery(obj) == 1;
			}

			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_set_main_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_main_type(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_get_main_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_main_type(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_set_sub_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_sub_type(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_get_sub_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_sub_type(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_set_cost_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_cost_type(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_get_cost_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_cost_type(IntPtr obj);

			/// <summary>
			/// price and discount_price are separate signed ints. Nothing here relates them, so any
			/// comparison or fallback between the two is up to the caller.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_set_price", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_price(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_get_price", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_price(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_set_discount_price", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_discount_price(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_get_discount_price", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_discount_price(IntPtr obj);

			/// <summary>
			/// Same string handling as name: UTF-16 goes in on set, and a pointer plus byte count
			/// decoded as UTF-8 comes out on get.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_set_comment", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_comment(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_get_comment", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr _get_comment(IntPtr obj, ref int len);
			public static string get_comment(IntPtr obj)
			{
				int len = 0;
				IntPtr p = _get_comment(obj, ref len);
				byte[] bs = new byte[len];
				Marshal.Copy(p, bs, 0, len);
				return System.Text.Encoding.UTF8.GetString(bs);
			}

			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_set_sort", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_sort(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_get_sort", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_sort(IntPtr obj);

			/// <summary>
			/// limited_count and current_count are two independent ints. Any relation between them
			/// is kept by whoever fills them, not by these bindings.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_set_limited_count", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_limited_count(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_get_limited_count", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_limited_count(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_set_current_count", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_current_count(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_get_current_count", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_current_count(IntPtr obj);

			/// <summary>
			/// begin_time and end_time are uint, like version. They are passed through unconverted,
			/// so their unit and epoch are whatever the native side stores.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_set_begin_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_begin_time(IntPtr obj, uint val);
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_get_begin_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern uint get_begin_time(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_set_end_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_end_time(IntPtr obj, uint val);
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_get_end_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern uint get_end_time(IntPtr obj);

			/// <summary>
			/// Presence check for personal_limit_count, using the same rule that only 1 means true.
			/// It is a separate entry point from get_personal_limit_count, so reading the count
			/// alone does not tell what this returns.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_has_personal_limit_count", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _has_personal_limit_count(IntPtr obj);
			public static bool has_personal_limit_count(IntPtr obj)
			{
				return _has_personal_limit_count(obj) == 1;
			}
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_set_personal_limit_count", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_personal_limit_count(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreOne_get_personal_limit_count", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_personal_limit_count(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the StoreUpdate part of a Store message; its handle is owned by the parent message.
		/// </summary>
		public class StoreUpdate
		{
			/// <summary>
			/// This version is a separate uint from the top-level Store version. It is read through
			/// a StoreUpdate handle, not a Store handle.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreUpdate_set_version", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_version(IntPtr obj, uint val);
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreUpdate_get_version", CallingConvention = CallingConvention.Cdecl)]
			public static extern uint get_version(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Store_StoreUpdate_size_stores", CallingConvention = CallingConvention.Cdecl)]
			public static extern int stores_size(IntPtr obj);
			/// <summary>
			/// Appends a store entry and returns its handle, whose fields are then set through
			/// StoreOne, the only per-store part in this class. get_stores returns an existing
			/// entry by position, unchecked here, so callers bound it with stores_size.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreUpdate_add_stores", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr add_stores(IntPtr obj);
			[DllImport("libproto", EntryPoint = "Proto_Store_StoreUpdate_get_stores", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_stores(IntPtr obj, int index);
		}

		/// <summary>
		/// Bindings for the SyncCount part of a Store message; its handle is owned by the parent message.
		/// </summary>
		public class SyncCount
		{
			/// <summary>
			/// Carries a store_id and count pair through its own handle, kept apart from the
			/// Store-level fields of the same names.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Store_SyncCount_set_store_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_store_id(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Store_SyncCount_get_store_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_store_id(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Store_SyncCount_set_count", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_count(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Store_SyncCount_get_count", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_count(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the PersonalLimitUpdate part of a Store message; its handle is owned by the parent message.
		/// </summary>
		public class PersonalLimitUpdate
		{
			/// <summary>
			/// Same store_id and count shape as SyncCount, but bound to distinct native entry
			/// points, so pass each only a handle of its own part.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Store_PersonalLimitUpdate_set_store_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_store_id(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Store_PersonalLimitUpdate_get_store_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_store_id(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Store_PersonalLimitUpdate_set_count", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_count(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Store_PersonalLimitUpdate_get_count", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_count(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the VipDiscountEvent part of a Store message; its handle is owned by the parent message.
		/// </summary>
		public class VipDiscountEvent
		{
			/// <summary>
			/// Holds only a begin_time and end_time pair, both uint. No ordering between the two is
			/// checked here.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Store_VipDiscountEvent_set_begin_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_begin_time(IntPtr obj, uint val);
			[DllImport("libproto", EntryPoint = "Proto_Store_VipDiscountEvent_get_begin_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern uint get_begin_time(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Store_VipDiscountEvent_set_end_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_end_time(IntPtr obj, uint val);
			[DllImport("libproto", EntryPoint = "Proto_Store_VipDiscountEvent_get_end_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern uint get_end_time(IntPtr obj);
		}
	}
}
