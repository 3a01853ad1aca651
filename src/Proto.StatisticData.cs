/*
 * Binds a native statistics message, and its nested item-count entry, to C# through P/Invoke, so
 * managed code only ever holds opaque IntPtr handles to native objects. A caller gets a handle
 * from Create, passes it to the setters, getters, Parse, Serialize, Clear or CopyFrom, and finally
 * hands it to Free; no managed state is kept between calls. Each optional scalar field has a has_
 * check, a setter and a getter. The repeated item-count field is instead reached through size, add
 * and indexed get calls, which yield handles for the nested UseItemCount functions.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Holds only static extern entry points and thin static wrappers, so it stores no handle and
	/// has no finalizer. Every native object a caller creates stays alive until the caller passes
	/// its handle to Free.
	/// </summary>
	public class StatisticData
	{
		/// <summary>
		/// Every entry point in this class names libproto with the Cdecl convention. The runtime
		/// loads the library on the first call, so a missing library or export shows up only then,
		/// as DllNotFoundException or EntryPointNotFoundException, rather than at startup.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_StatisticData", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();
		/// <summary>
		/// Pairs with Create. These bindings keep no record of freed handles, so nothing here stops
		/// a stale handle from being passed to the other functions afterwards.
		/// </summary>
		[DllImport("libproto", EntryPoint = "free_Proto_StatisticData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void  Free(IntPtr obj);
		[DllImport("libproto", EntryPoint = "clear_Proto_StatisticData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void  Clear(IntPtr obj);
		/// <summary>
		/// Takes two handles of this same type, obj first and from second, and forwards them to the
		/// native copy in that order. Nothing checks that they differ or are non-zero.
		/// </summary>
		[DllImport("libproto", EntryPoint = "copyfrom_Proto_StatisticData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj,IntPtr from);
		/// <summary>
		/// Passes the caller's raw buffer pointer and byte count straight through. The buffer must
		/// hold at least size readable bytes for the whole call, and the Int32 result comes back
		/// unchecked, so the caller must inspect it.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_StatisticData_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32  Parse(IntPtr obj, IntPtr buf, Int32 size);
		/// <summary>
		/// Like Parse, this forwards buf and size untouched. No managed code compares size with the
		/// buffer's real length, so the caller must keep that memory valid during the call and read
		/// the Int32 result itself.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_StatisticData_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32  Serialize(IntPtr obj, IntPtr buf, Int32 size);
        /// <summary>
        /// Kept private because its raw Int32 result is only exposed through the bool wrapper
        /// below.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_StatisticData_has_kill_npc_count", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 _has_kill_npc_count(IntPtr obj);

        /// <summary>
        /// Maps the native result to bool by exact comparison with 1: a return of 1 gives true,
        /// while 0, 2 or -1 all give false. Call it before the getter when an unset field must be
        /// told apart from a stored value.
        /// </summary>
        public static bool has_kill_npc_count(IntPtr obj)
        {
            return _has_kill_npc_count(obj) == 1;
        }
		/// <summary>
		/// The value is passed as a 32-bit integer by value; no range check happens on the managed
		/// side.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_StatisticData_set_kill_npc_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_kill_npc_count(IntPtr obj,Int32 val);
		/// <summary>
		/// Returns a plain Int32, which alone cannot show whether the field was ever set; use
		/// has_kill_npc_count for that.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_StatisticData_get_kill_npc_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32  get_kill_npc_count(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_StatisticData_has_kill_player_count", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 _has_kill_player_count(IntPtr obj);

        /// <summary>
        /// Same exact-1 rule as the other has_ wrappers: only a native return of 1 counts as
        /// present.
        /// </summary>
        public static bool has_kill_player_count(IntPtr obj)
        {
            return _has_kill_player_count(obj) == 1;
        }
		[DllImport("libproto", EntryPoint = "Proto_StatisticData_set_kill_player_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_kill_player_count(IntPtr obj,Int32 val);
		[DllImport("libproto", EntryPoint = "Proto_StatisticData_get_kill_player_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32  get_kill_player_count(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_StatisticData_has_join_maze_count", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 _has_join_maze_count(IntPtr obj);

        /// <summary>
        /// Exact-1 mapping again; any other native return, including positive values other than 1,
        /// reads as absent.
        /// </summary>
        public static bool has_join_maze_count(IntPtr obj)
        {
            return _has_join_maze_count(obj) == 1;
        }
		[DllImport("libproto", EntryPoint = "Proto_StatisticData_set_join_maze_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_join_maze_count(IntPtr obj,Int32 val);
		[DllImport("libproto", EntryPoint = "Proto_StatisticData_get_join_maze_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32  get_join_maze_count(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_StatisticData_has_join_activity_count", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 _has_join_activity_count(IntPtr obj);

        /// <summary>
        /// Follows the same has, set, get triple as the counters above.
        /// </summary>
        public static bool has_join_activity_count(IntPtr obj)
        {
            return _has_join_activity_count(obj) == 1;
        }
		[DllImport("libproto", EntryPoint = "Proto_StatisticData_set_join_activity_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_join_activity_count(IntPtr obj,Int32 val);
		[DllImport("libproto", EntryPoint = "Proto_StatisticData_get_join_activity_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32  get_join_activity_count(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_StatisticData_has_honour_of_kill_player", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 _has_honour_of_kill_player(IntPtr obj);

        /// <summary>
        /// Uses the exact-1 mapping; pair it with get_honour_of_kill_player to tell an unset field
        /// from a stored value.
        /// </summary>
        public static bool has_honour_of_kill_player(IntPtr obj)
        {
            return _has_honour_of_kill_player(obj) == 1;
        }
		[DllImport("libproto", EntryPoint = "Proto_StatisticData_set_honour_of_kill_player", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_honour_of_kill_player(IntPtr obj,Int32 val);
		[DllImport("libproto", EntryPoint = "Proto_StatisticData_get_honour_of_kill_player", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32  get_honour_of_kill_player(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_StatisticData_has_honour_of_kill_player_today", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 _has_honour_of_kill_player_today(IntPtr obj);

        /// <summary>
        /// This is a separate native field from honour_of_kill_player, with its own presence flag,
        /// so setting one leaves the other's has_ result to the native side.
        /// </summary>
        public static bool has_honour_of_kill_player_today(IntPtr obj)
        {
            return _has_honour_of_kill_player_today(obj) == 1;
        }
		[DllImport("libproto", EntryPoint = "Proto_StatisticData_set_honour_of_kill_player_today", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_honour_of_kill_player_today(IntPtr obj,Int32 val);
		[DllImport("libproto", EntryPoint = "Proto_StatisticData_get_honour_of_kill_player_today", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32  get_honour_of_kill_player_today(IntPtr obj);
		/// <summary>
		/// Read this before looping over get_use_item_count so the loop has a bound; the managed
		/// side checks no index against it.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_StatisticData_size_use_item_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32  use_item_count_size(IntPtr obj);
		/// <summary>
		/// The only result is an IntPtr, so any data for the entry goes in through a second call
		/// that uses that handle, such as the UseItemCount setters.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_StatisticData_add_use_item_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr  add_use_item_count(IntPtr obj);
		/// <summary>
		/// The index is an Int32 passed through unchecked. The result is a raw handle to be read
		/// with the UseItemCount getters.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_StatisticData_get_use_item_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr  get_use_item_count(IntPtr obj,Int32 index);
        [DllImport("libproto", EntryPoint = "Proto_StatisticData_has_achieved_amount", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 _has_achieved_amount(IntPtr obj);

        /// <summary>
        /// Exact-1 mapping as for the other optional scalars.
        /// </summary>
        public static bool has_achieved_amount(IntPtr obj)
        {
            return _has_achieved_amount(obj) == 1;
        }
		[DllImport("libproto", EntryPoint = "Proto_StatisticData_set_achieved_amount", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_achieved_amount(IntPtr obj,Int32 val);
		[DllImport("libproto", EntryPoint = "Proto_StatisticData_get_achieved_amount", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32  get_achieved_amount(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_StatisticData_has_achieved_money", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 _has_achieved_money(IntPtr obj);

        /// <summary>
        /// Exact-1 mapping. The paired getter returns an Int32, so amounts beyond 2,147,483,647
        /// cannot come back through this binding.
        /// </summary>
        public static bool has_achieved_money(IntPtr obj)
        {
            return _has_achieved_money(obj) == 1;
        }
		[DllImport("libproto", EntryPoint = "Proto_StatisticData_set_achieved_money", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_achieved_money(IntPtr obj,Int32 val);
		[DllImport("libproto", EntryPoint = "Proto_StatisticData_get_achieved_money", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32  get_achieved_money(IntPtr obj);

		/// <summary>
		/// Binds the native entry points whose names carry the UseItemCount suffix, matching the
		/// repeated use_item_count field above. It repeats the same create, free, parse, serialize
		/// and has/set/get pattern.
		/// </summary>
		public class UseItemCount
		{
			/// <summary>
			/// Both this class and the outer one take an untyped IntPtr, so nothing here checks
			/// which type a handle belongs to. Passing a UseItemCount handle to outer-class
			/// functions, or the reverse, is not caught on the managed side.
			/// </summary>
			[DllImport("libproto", EntryPoint = "create_Proto_StatisticData_UseItemCount", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr Create();
			[DllImport("libproto", EntryPoint = "free_Proto_StatisticData_UseItemCount", CallingConvention = CallingConvention.Cdecl)]
			public static extern void  Free(IntPtr obj);
			[DllImport("libproto", EntryPoint = "clear_Proto_StatisticData_UseItemCount", CallingConvention = CallingConvention.Cdecl)]
			public static extern void  Clear(IntPtr obj);
			[DllImport("libproto", EntryPoint = "copyfrom_Proto_StatisticData_UseItemCount", CallingConvention = CallingConvention.Cdecl)]
			public static extern void CopyFrom(IntPtr obj,IntPtr from);
			/// <summary>
			/// Same unchecked buffer contract as the outer Parse: the caller supplies at least size
			/// readable bytes and interprets the Int32 result.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_StatisticData_UseItemCount_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
			public static extern Int32  Parse(IntPtr obj, IntPtr buf, Int32 size);
			[DllImport("libproto", EntryPoint = "Proto_StatisticData_UseItemCount_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
			public static extern Int32  Serialize(IntPtr obj, IntPtr buf, Int32 size);
            [DllImport("libproto", EntryPoint = "Proto_StatisticData_UseItemCount_has_item_ref", CallingConvention = CallingConvention.Cdecl)]
            private static extern Int32 _has_item_ref(IntPtr obj);

            /// <summary>
            /// Exact-1 comparison, as in the outer class.
            /// </summary>
            public static bool has_item_ref(IntPtr obj)
            {
                return _has_item_ref(obj) == 1;
            }
			/// <summary>
			/// The item reference is a plain Int32; nothing on the managed side validates it.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_StatisticData_UseItemCount_set_item_ref", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_item_ref(IntPtr obj,Int32 val);
			[DllImport("libproto", EntryPoint = "Proto_StatisticData_UseItemCount_get_item_ref", CallingConvention = CallingConvention.Cdecl)]
			public static extern Int32  get_item_ref(IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_StatisticData_UseItemCount_has_count", CallingConvention = CallingConvention.Cdecl)]
            private static extern Int32 _has_count(IntPtr obj);

            /// <summary>
            /// Presence check for count, using the same rule where only a native 1 is true.
            /// </summary>
            public static bool has_count(IntPtr obj)
            {
                return _has_count(obj) == 1;
            }
			[DllImport("libproto", EntryPoint = "Proto_StatisticData_UseItemCount_set_count", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_count(IntPtr obj,Int32 val);
			/// <summary>
			/// Like the outer getters, this returns an Int32 that cannot by itself signal absence;
			/// pair it with has_count.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_StatisticData_UseItemCount_get_count", CallingConvention = CallingConvention.Cdecl)]
			public static extern Int32  get_count(IntPtr obj);
		}
	}
}
