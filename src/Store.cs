/*
 * Exposes a native store message, and two nested message types, to C# as static P/Invoke functions
 * over opaque IntPtr handles. The integer constants share names with the Store accessors, giving
 * callers named numbers to compare or dispatch on. A caller reads subid, uses the has_ wrappers to
 * check which sub-messages are present, and takes the IntPtr from the matching get_ to work on
 * that sub-message through its own class. Amount carries a single integer, and MysteryShopEvent
 * carries a begin and an end time as 64-bit values. Both follow the same create, use and free
 * sequence as Store.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	public partial class Store
	{
		/// <summary>
		/// The constants run 2 through 5, then 7 through 11, then 13 through 17, so 6 and 12 have
		/// no name here. Each is a C# const and is copied into calling assemblies at build time, so
		/// changing a value requires rebuilding those callers.
		/// </summary>
		public const int sync_amount = 2;
		public const int store_update = 3;
		public const int sync_count = 4;
		public const int store_buy = 5;
		public const int mystery_shop_open = 7;
		public const int mystery_shop_close = 8;
		public const int store_list_request = 9;
		public const int mysteryshop_list_request = 10;
		public const int mysteryshop_update = 11;
		/// <summary>
		/// Like its neighbours, this is a plain int with no link enforced by the compiler to
		/// get_quick_buy_item; keeping the number and the accessor in step is left to whoever edits
		/// them.
		/// </summary>
		public const int quick_buy_item = 13;
		public const int personal_limit_update = 14;
		public const int renewal_time_request = 15;
		public const int vip_discount_open = 16;
		public const int vip_discount_close = 17;
		/// <summary>
		/// The IntPtr from Create is not tracked by any member here, so the caller must keep it and
		/// later pass it to Free.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_Store", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();
		/// <summary>
		/// Nothing here records freed handles, so a stale IntPtr can still be passed to every other
		/// function after this call.
		/// </summary>
		[DllImport("libproto", EntryPoint = "free_Proto_Store", CallingConvention = CallingConvention.Cdecl)]
		public static extern void  Free(IntPtr obj);
		[DllImport("libproto", EntryPoint = "clear_Proto_Store", CallingConvention = CallingConvention.Cdecl)]
		public static extern void  Clear(IntPtr obj);
		/// <summary>
		/// Handles are passed as obj then from, with no check that they are distinct, non-zero or
		/// of the Store type.
		/// </summary>
		[DllImport("libproto", EntryPoint = "copyfrom_Proto_Store", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj,IntPtr from);
		/// <summary>
		/// Forwards the caller's buffer pointer and byte count unchanged. The buffer must hold size
		/// readable bytes during the call, and the Int32 result is returned unchecked.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Store_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32  Parse(IntPtr obj, IntPtr buf, Int32 size);
		/// <summary>
		/// No managed bounds check is made: size is trusted as given, and the caller must read the
		/// Int32 result to learn the outcome.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Store_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32  Serialize(IntPtr obj, IntPtr buf, Int32 size);
        [DllImport("libproto", EntryPoint = "Proto_Store_has_subid", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 _has_subid(IntPtr obj);

        /// <summary>
        /// Exact comparison with 1: a native 1 gives true, and 0 or any other value gives false.
        /// </summary>
        public static bool has_subid(IntPtr obj)
        {
            return _has_subid(obj) == 1;
        }
		/// <summary>
		/// subid is the only plain Int32 field on Store. Every other field below is a sub-message
		/// reached by pointer and has no setter in these bindings, so changes to those go through
		/// the returned pointer.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Store_set_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_subid(IntPtr obj,Int32 val);
		[DllImport("libproto", EntryPoint = "Proto_Store_get_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32  get_subid(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_Store_has_sync_amount", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 _has_sync_amount(IntPtr obj);

        /// <summary>
        /// Call this before get_sync_amount when presence matters, since only a native 1 counts as
        /// present.
        /// </summary>
        public static bool has_sync_amount(IntPtr obj)
        {
            return _has_sync_amount(obj) == 1;
        }
		/// <summary>
		/// Returns a pointer to the sub-message rather than its values. Read or change it through
		/// the static functions of that sub-message's own class.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Store_get_sync_amount", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr  get_sync_amount(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_Store_has_store_update", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 _has_store_update(IntPtr obj);

        /// <summary>
        /// Exact-1 presence rule, the same as every other has_ wrapper.
        /// </summary>
        public static bool has_store_update(IntPtr obj)
        {
            return _has_store_update(obj) == 1;
        }
		/// <summary>
		/// The returned IntPtr goes only to functions of the matching sub-message type; nothing
		/// here checks that pairing.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Store_get_store_update", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr  get_store_update(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_Store_has_sync_count", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 _has_sync_count(IntPtr obj);

        public static bool has_sync_count(IntPtr obj)
        {
            return _has_sync_count(obj) == 1;
        }
		/// <summary>
		/// Another pointer into the store message; check has_sync_count first when an absent
		/// sub-message must be detected.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Store_get_sync_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr  get_sync_count(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_Store_has_store_buy", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 _has_store_buy(IntPtr obj);

        /// <summary>
        /// Only a native 1 counts as true.
        /// </summary>
        public static bool has_store_buy(IntPtr obj)
        {
            return _has_store_buy(obj) == 1;
        }
		/// <summary>
		/// Returns a pointer, not a copy, so reading it gives whatever the native object holds at
		/// that moment.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Store_get_store_buy", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr  get_store_buy(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_Store_has_mystery_shop_open", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 _has_mystery_shop_open(IntPtr obj);

        /// <summary>
        /// Exact-1 rule; pair it with get_mystery_shop_open.
        /// </summary>
        public static bool has_mystery_shop_open(IntPtr obj)
        {
            return _has_mystery_shop_open(obj) == 1;
        }
		/// <summary>
		/// Check has_mystery_shop_open first when presence matters; the IntPtr itself is handed
		/// back unchecked.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Store_get_mystery_shop_open", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr  get_mystery_shop_open(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_Store_has_mystery_shop_close", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 _has_mystery_shop_close(IntPtr obj);

        public static bool has_mystery_shop_close(IntPtr obj)
        {
            return _has_mystery_shop_close(obj) == 1;
        }
		/// <summary>
		/// Pairs with the close presence check above.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Store_get_mystery_shop_close", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr  get_mystery_shop_close(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_Store_has_store_list_request", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 _has_store_list_request(IntPtr obj);

        public static bool has_store_list_request(IntPtr obj)
        {
            return _has_store_list_request(obj) == 1;
        }
		/// <summary>
		/// Presence should be checked first with has_store_list_request.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Store_get_store_list_request", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr  get_store_list_request(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_Store_has_mysteryshop_list_request", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 _has_mysteryshop_list_request(IntPtr obj);

        public static bool has_mysteryshop_list_request(IntPtr obj)
        {
            return _has_mysteryshop_list_request(obj) == 1;
        }
		/// <summary>
		/// The pointer is forwarded unchecked from native code.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Store_get_mysteryshop_list_request", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr  get_mysteryshop_list_request(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_Store_has_mysteryshop_update", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 _has_mysteryshop_update(IntPtr obj);

        public static bool has_mysteryshop_update(IntPtr obj)
        {
            return _has_mysteryshop_update(obj) == 1;
        }
		[DllImport("libproto", EntryPoint = "Proto_Store_get_mysteryshop_update", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr  get_mysteryshop_update(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_Store_has_quick_buy_item", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 _has_quick_buy_item(IntPtr obj);

        /// <summary>
        /// Exact-1 rule, as for every sub-message presence check here.
        /// </summary>
        public static bool has_quick_buy_item(IntPtr obj)
        {
            return _has_quick_buy_item(obj) == 1;
        }
		[DllImport("libproto", EntryPoint = "Proto_Store_get_quick_buy_item", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr  get_quick_buy_item(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_Store_has_personal_limit_update", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 _has_personal_limit_update(IntPtr obj);

        public static bool has_personal_limit_update(IntPtr obj)
        {
            return _has_personal_limit_update(obj) == 1;
        }
		/// <summary>
		/// Use with has_personal_limit_update, following the same has-then-get order as the other
		/// sub-messages.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Store_get_personal_limit_update", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr  get_personal_limit_update(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_Store_has_renewal_time_request", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 _has_renewal_time_request(IntPtr obj);

        public static bool has_renewal_time_request(IntPtr obj)
        {
            return _has_renewal_time_request(obj) == 1;
        }
		/// <summary>
		/// Pointer result, forwarded unchecked.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Store_get_renewal_time_request", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr  get_renewal_time_request(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_Store_has_vip_discount_open", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 _has_vip_discount_open(IntPtr obj);

        public static bool has_vip_discount_open(IntPtr obj)
        {
            return _has_vip_discount_open(obj) == 1;
        }
		/// <summary>
		/// Check has_vip_discount_open first when an absent entry must be detected.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Store_get_vip_discount_open", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr  get_vip_discount_open(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_Store_has_vip_discount_close", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 _has_vip_discount_close(IntPtr obj);

        /// <summary>
        /// Only a native 1 reads as present.
        /// </summary>
        public static bool has_vip_discount_close(IntPtr obj)
        {
            return _has_vip_discount_close(obj) == 1;
        }
		/// <summary>
		/// Last sub-message accessor; it follows the same pointer-returning pattern as the rest.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Store_get_vip_discount_close", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr  get_vip_discount_close(IntPtr obj);

		/// <summary>
		/// One-field message holding a single optional Int32, with the usual create, free, parse,
		/// serialize and has/set/get functions.
		/// </summary>
		public class Amount
		{
			/// <summary>
			/// Returns a handle that only the Amount functions expect. Since every signature takes
			/// a bare IntPtr, mixing it with Store handles is not caught here.
			/// </summary>
			[DllImport("libproto", EntryPoint = "create_Proto_Store_Amount", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr Create();
			[DllImport("libproto", EntryPoint = "free_Proto_Store_Amount", CallingConvention = CallingConvention.Cdecl)]
			public static extern void  Free(IntPtr obj);
			[DllImport("libproto", EntryPoint = "clear_Proto_Store_Amount", CallingConvention = CallingConvention.Cdecl)]
			public static extern void  Clear(IntPtr obj);
			[DllImport("libproto", EntryPoint = "copyfrom_Proto_Store_Amount", CallingConvention = CallingConvention.Cdecl)]
			public static extern void CopyFrom(IntPtr obj,IntPtr from);
			[DllImport("libproto", EntryPoint = "Proto_Store_Amount_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
			public static extern Int32  Parse(IntPtr obj, IntPtr buf, Int32 size);
			[DllImport("libproto", EntryPoint = "Proto_Store_Amount_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
			public static extern Int32  Serialize(IntPtr obj, IntPtr buf, Int32 size);
            [DllImport("libproto", EntryPoint = "Proto_Store_Amount_has_amount", CallingConvention = CallingConvention.Cdecl)]
            private static extern Int32 _has_amount(IntPtr obj);

            /// <summary>
            /// Exact comparison with 1 decides presence.
            /// </summary>
            public static bool has_amount(IntPtr obj)
            {
                return _has_amount(obj) == 1;
            }
			[DllImport("libproto", EntryPoint = "Proto_Store_Amount_set_amount", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_amount(IntPtr obj,Int32 val);
			/// <summary>
			/// An Int32 getter, so an unset field and a stored value cannot be told apart without
			/// has_amount.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Store_Amount_get_amount", CallingConvention = CallingConvention.Cdecl)]
			public static extern Int32  get_amount(IntPtr obj);
		}
		public partial class MysteryShopEvent
		{
			/// <summary>
			/// Same handle contract as Store: the caller keeps the IntPtr and must pass it to Free.
			/// </summary>
			[DllImport("libproto", EntryPoint = "create_Proto_Store_MysteryShopEvent", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr Create();
			[DllImport("libproto", EntryPoint = "free_Proto_Store_MysteryShopEvent", CallingConvention = CallingConvention.Cdecl)]
			public static extern void  Free(IntPtr obj);
			[DllImport("libproto", EntryPoint = "clear_Proto_Store_MysteryShopEvent", CallingConvention = CallingConvention.Cdecl)]
			public static extern void  Clear(IntPtr obj);
			[DllImport("libproto", EntryPoint = "copyfrom_Proto_Store_MysteryShopEvent", CallingConvention = CallingConvention.Cdecl)]
			public static extern void CopyFrom(IntPtr obj,IntPtr from);
			/// <summary>
			/// Same unchecked buffer contract as the other Parse bindings.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Store_MysteryShopEvent_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
			public static extern Int32  Parse(IntPtr obj, IntPtr buf, Int32 size);
			[DllImport("libproto", EntryPoint = "Proto_Store_MysteryShopEvent_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
			public static extern Int32  Serialize(IntPtr obj, IntPtr buf, Int32 size);
            [DllImport("libproto", EntryPoint = "Proto_Store_MysteryShopEvent_has_begin_time", CallingConvention = CallingConvention.Cdecl)]
            private static extern Int32 _has_begin_time(IntPtr obj);

            /// <summary>
            /// Presence uses the exact-1 rule.
            /// </summary>
            public static bool has_begin_time(IntPtr obj)
            {
                return _has_begin_time(obj) == 1;
            }
			/// <summary>
			/// Times here are Int64, unlike every Int32 field in this code, so values above
			/// 2,147,483,647 fit. These bindings do not fix the unit.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Store_MysteryShopEvent_set_begin_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_begin_time(IntPtr obj,Int64 val);
			/// <summary>
			/// Returns the full 64-bit value; narrowing it to int in calling code would wrap large
			/// values.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Store_MysteryShopEvent_get_begin_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern Int64  get_begin_time(IntPtr obj);
            /// <summary>
            /// Private, like the other raw has_ entry points; its Int32 result carries meaning only
            /// under the rule that 1 means present.
            /// </summary>
            [DllImport("libproto", EntryPoint = "Proto_Store_MysteryShopEvent_has_end_time", CallingConvention = CallingConvention.Cdecl)]
            private static extern Int32 _has_end_time(IntPtr obj);
			/// <summary>
			/// Takes an Int64 by value, with no managed check on its relation to the begin time.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Store_MysteryShopEvent_set_end_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_end_time(IntPtr obj,Int64 val);
			/// <summary>
			/// When a span is needed, compute end minus begin in Int64. For example, 5,000,000,000
			/// minus 4,999,999,000 gives 1,000, while casting either value to Int32 first would
			/// wrap it.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Store_MysteryShopEvent_get_end_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern Int64  get_end_time(IntPtr obj);
		}
	}
}
