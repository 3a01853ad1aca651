/*
 * Binds managed code to a native ExtData object inside the libproto library. Every member is
 * either a static P/Invoke entry or a thin wrapper over one, and all field state lives in native
 * memory reached through an IntPtr handle. A caller gets a handle from Create and fills or reads
 * it through the set_, get_ and add_ calls or through Parse from a byte buffer. It can write the
 * object out with Serialize and releases it with Free. Nested records come back as further IntPtr
 * handles rather than managed objects. The private _has_ probes surface as bool through the
 * wrappers at the end of the class.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto {
    public partial class ExtData {
        /// <summary>
        /// Create returns the handle that every other binding takes as obj. DllImport loads
        /// libproto lazily on the first call to any of these methods, so a missing library shows up
        /// as DllNotFoundException at that call rather than at build time. A mistyped EntryPoint
        /// string shows up as EntryPointNotFoundException only when that one method is first
        /// called. Cdecl makes the caller clean the stack, as a plain C export expects.
        /// </summary>
        [DllImport("libproto", EntryPoint = "create_Proto_ExtData", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr Create();

        /// <summary>
        /// The garbage collector does not track native memory behind an IntPtr, so the object from
        /// Create stays alive until its handle is passed here. The handle is passed by value, so
        /// the caller's variable still holds the old address afterwards. Resetting it to
        /// IntPtr.Zero is left to the caller.
        /// </summary>
        [DllImport("libproto", EntryPoint = "free_Proto_ExtData", CallingConvention = CallingConvention.Cdecl)]
        public extern static void Free(IntPtr obj);

        /// <summary>
        /// Clear takes only the handle and returns nothing, so its effect can be seen only through
        /// later get_, _size or has_ calls on that same handle. The handle value itself is not
        /// changed by the call.
        /// </summary>
        [DllImport("libproto", EntryPoint = "clear_Proto_ExtData", CallingConvention = CallingConvention.Cdecl)]
        public extern static void Clear(IntPtr obj);

        /// <summary>
        /// The target handle comes first and the from handle second, in the same order as the
        /// native copyfrom_Proto_ExtData entry. Both are plain IntPtr, so the compiler cannot catch
        /// the two being swapped, and neither is checked or converted on the managed side.
        /// </summary>
        [DllImport("libproto", EntryPoint = "copyfrom_Proto_ExtData", CallingConvention = CallingConvention.Cdecl)]
        public extern static void CopyFrom(IntPtr obj, IntPtr from);

        /// <summary>
        /// Only a raw address and a byte count cross the boundary, so buf has to point at unmanaged
        /// memory or at a pinned array. A managed byte[] is either copied out with
        /// Marshal.AllocHGlobal and Marshal.Copy or pinned with GCHandle or fixed; otherwise the
        /// garbage collector may move it during the call. The int result is returned untouched, and
        /// this class does not interpret it.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
        public extern static int Parse(IntPtr obj, IntPtr buf, int size);

        /// <summary>
        /// The buffer belongs to the caller both before and after the call, and size gives its
        /// length in bytes. Because size is an int, one buffer here is capped at int.MaxValue
        /// bytes. As with Parse, the int result passes straight back without interpretation.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
        public extern static int Serialize(IntPtr obj, IntPtr buf, int size);

        /// <summary>
        /// Scalar fields share one shape: a private _has_ probe returning a native int, plus a set_
        /// and a get_ that pass the value itself. Because the probe is private, outside code can
        /// ask whether such a field is present only through a bool wrapper at the end of the class.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_total_play_time", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_total_play_time(IntPtr obj);
        /// <summary>
        /// int marshals as a 32-bit C int, so every value from int.MinValue to int.MaxValue crosses
        /// unchanged. The managed side applies no range check or clamping.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_set_total_play_time", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_total_play_time(IntPtr obj, int val);
        /// <summary>
        /// The return is a plain int with no presence flag attached. Whether the field was ever set
        /// has to come from the matching _has_ probe instead.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_total_play_time", CallingConvention = CallingConvention.Cdecl)]
        public extern static int get_total_play_time(IntPtr obj);

        /// <summary>
        /// today_play_time uses the same int triple as total_play_time. They are separate entry
        /// points, and nothing in this class links one to the other.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_today_play_time", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_today_play_time(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_set_today_play_time", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_today_play_time(IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_today_play_time", CallingConvention = CallingConvention.Cdecl)]
        public extern static int get_today_play_time(IntPtr obj);

        /// <summary>
        /// last_change_day crosses as a 32-bit int, not as a date type, so any calendar meaning is
        /// applied outside this binding.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_last_change_day", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_last_change_day(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_set_last_change_day", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_last_change_day(IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_last_change_day", CallingConvention = CallingConvention.Cdecl)]
        public extern static int get_last_change_day(IntPtr obj);

        /// <summary>
        /// shortcut is a repeated int field exposed as a count, an append and an indexed read. The
        /// managed method is shortcut_size while the native entry is Proto_ExtData_size_shortcut,
        /// so a search for one spelling will not find the other.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_size_shortcut", CallingConvention = CallingConvention.Cdecl)]
        public extern static int shortcut_size(IntPtr obj);
        /// <summary>
        /// add_shortcut takes the element value and returns void. A caller that needs the count
        /// after adding reads shortcut_size again.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_add_shortcut", CallingConvention = CallingConvention.Cdecl)]
        public extern static void add_shortcut(IntPtr obj, int val);
        /// <summary>
        /// The managed side does no bounds check on index, so callers take the valid range from
        /// shortcut_size before reading.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_shortcut", CallingConvention = CallingConvention.Cdecl)]
        public extern static int get_shortcut(IntPtr obj, int index);

        /// <summary>
        /// guide_flag repeats the shortcut pattern exactly: int elements, a count named
        /// guide_flag_size, an append taking the value, and a read by index.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_size_guide_flag", CallingConvention = CallingConvention.Cdecl)]
        public extern static int guide_flag_size(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_add_guide_flag", CallingConvention = CallingConvention.Cdecl)]
        public extern static void add_guide_flag(IntPtr obj, int val);
        /// <summary>
        /// As with get_shortcut, index goes to native code without any managed-side check.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_guide_flag", CallingConvention = CallingConvention.Cdecl)]
        public extern static int get_guide_flag(IntPtr obj, int index);

        /// <summary>
        /// cd is a repeated field of nested records rather than ints. Its contents are read and
        /// written through handles, not through values passed in this class.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_size_cd", CallingConvention = CallingConvention.Cdecl)]
        public extern static int cd_size(IntPtr obj);
        /// <summary>
        /// Unlike add_shortcut, add_cd takes no element value and returns an IntPtr. Since no
        /// overload here accepts element data, that handle is the caller's route to fill the added
        /// element.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_add_cd", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr add_cd(IntPtr obj);
        /// <summary>
        /// get_cd mirrors get_shortcut but yields a handle instead of a value. index is unchecked
        /// on the managed side, so it is bounded by cd_size.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_cd", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_cd(IntPtr obj, int index);

        /// <summary>
        /// disable_chat_time is UInt32 in both setter and getter, so values from 2,147,483,648 to
        /// 4,294,967,295 pass intact. Routing such a value through an int with an unchecked cast
        /// would wrap it first: 3,000,000,000 becomes -1,294,967,296 before reaching native code.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_disable_chat_time", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_disable_chat_time(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_set_disable_chat_time", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_disable_chat_time(IntPtr obj, UInt32 val);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_disable_chat_time", CallingConvention = CallingConvention.Cdecl)]
        public extern static UInt32 get_disable_chat_time(IntPtr obj);

        /// <summary>
        /// Despite the _data suffix, story_dungeon_data is a plain int with set_ and get_. This
        /// differs from offline_data just below, which is reached through a handle.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_story_dungeon_data", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_story_dungeon_data(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_set_story_dungeon_data", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_story_dungeon_data(IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_story_dungeon_data", CallingConvention = CallingConvention.Cdecl)]
        public extern static int get_story_dungeon_data(IntPtr obj);

        /// <summary>
        /// Nested-record fields such as offline_data get only a has_ probe and a get_ returning
        /// IntPtr. With no set_, the returned handle is the only managed route to the field's
        /// contents. offline_data is one of the fields whose probe is exposed as bool at the end of
        /// the class.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_offline_data", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_offline_data(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_offline_data", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_offline_data(IntPtr obj);

        /// <summary>
        /// riding_alone_data follows the nested-record shape of offline_data: a private probe and a
        /// getter that returns a handle.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_riding_alone_data", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_riding_alone_data(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_riding_alone_data", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_riding_alone_data(IntPtr obj);

        /// <summary>
        /// sign_time is the only Int64 scalar here. Int64 is 64 bits on every platform, whereas
        /// IntPtr's width follows the process, so this field's argument width stays the same in
        /// 32-bit and 64-bit processes.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_sign_time", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_sign_time(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_set_sign_time", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_sign_time(IntPtr obj, Int64 val);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_sign_time", CallingConvention = CallingConvention.Cdecl)]
        public extern static Int64 get_sign_time(IntPtr obj);

        /// <summary>
        /// sign_count is a separate int scalar. No code in this class relates it to sign_time.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_sign_count", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_sign_count(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_set_sign_count", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_sign_count(IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_sign_count", CallingConvention = CallingConvention.Cdecl)]
        public extern static int get_sign_count(IntPtr obj);

        /// <summary>
        /// active_data is a nested record reached by handle, and its presence probe is private.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_active_data", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_active_data(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_active_data", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_active_data(IntPtr obj);

        /// <summary>
        /// hp_bottle is a plain int scalar with the usual set_ and get_ pair and no managed-side
        /// limits.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_hp_bottle", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_hp_bottle(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_set_hp_bottle", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_hp_bottle(IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_hp_bottle", CallingConvention = CallingConvention.Cdecl)]
        public extern static int get_hp_bottle(IntPtr obj);

        /// <summary>
        /// online_arena and offline_arena are two distinct nested records, each with its own probe
        /// and getter. Both handles are IntPtr, so passing one where the other is expected still
        /// compiles.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_online_arena", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_online_arena(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_online_arena", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_online_arena(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_offline_arena", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_offline_arena(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_offline_arena", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_offline_arena(IntPtr obj);

        /// <summary>
        /// The managed names for mazefindgem_data match the suffix of their EntryPoint strings
        /// exactly, so the two can be checked against each other by eye.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_mazefindgem_data", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_mazefindgem_data(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_mazefindgem_data", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_mazefindgem_data(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_title_data", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_title_data(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_title_data", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_title_data(IntPtr obj);

        /// <summary>
        /// statistic is a nested record exposed only as a handle from get_statistic.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_statistic", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_statistic(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_statistic", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_statistic(IntPtr obj);

        /// <summary>
        /// vip_gift_cnt is an int scalar, and set_vip_gift_cnt passes its argument through as
        /// given.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_vip_gift_cnt", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_vip_gift_cnt(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_set_vip_gift_cnt", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_vip_gift_cnt(IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_vip_gift_cnt", CallingConvention = CallingConvention.Cdecl)]
        public extern static int get_vip_gift_cnt(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_deploy_data", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_deploy_data(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_deploy_data", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_deploy_data(IntPtr obj);

        /// <summary>
        /// sky_book, sky_book_store and sky_book_storehouse further down are three separate
        /// nested-record fields with separate entry points. Their handles are all IntPtr, so mixing
        /// them up is not caught at compile time.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_sky_book", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_sky_book(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_sky_book", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_sky_book(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_sky_book_store", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_sky_book_store(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_sky_book_store", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_sky_book_store(IntPtr obj);

        /// <summary>
        /// question_data is one of the nested records whose presence is exposed through the public
        /// has_question_data wrapper at the end of the class.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_question_data", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_question_data(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_question_data", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_question_data(IntPtr obj);

        /// <summary>
        /// level_gift_bag likewise has a public bool probe, has_level_gift_bag, at the end of the
        /// class, next to its handle getter here.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_level_gift_bag", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_level_gift_bag(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_level_gift_bag", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_level_gift_bag(IntPtr obj);

        /// <summary>
        /// enter_count is a repeated field of nested records laid out like cd. It has a count, an
        /// add_ that takes no value and returns a handle, and an indexed get_ that also returns a
        /// handle.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_size_enter_count", CallingConvention = CallingConvention.Cdecl)]
        public extern static int enter_count_size(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_add_enter_count", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr add_enter_count(IntPtr obj);
        /// <summary>
        /// index is passed to native code unchecked, so it is taken from enter_count_size.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_enter_count", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_enter_count(IntPtr obj, int index);

        /// <summary>
        /// group_extdata, group_pray and group_fete_data, and further down group_tree_data and
        /// group_territory, are separate nested records, each with its own probe and handle getter.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_group_extdata", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_group_extdata(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_group_extdata", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_group_extdata(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_group_pray", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_group_pray(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_group_pray", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_group_pray(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_group_fete_data", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_group_fete_data(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_group_fete_data", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_group_fete_data(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_soul_temple_data", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_soul_temple_data(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_soul_temple_data", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_soul_temple_data(IntPtr obj);

        /// <summary>
        /// open_server_gift's presence can be tested from outside through has_open_server_gift at
        /// the end of the class.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_open_server_gift", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_open_server_gift(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_open_server_gift", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_open_server_gift(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_limit_time_levelup", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_limit_time_levelup(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_limit_time_levelup", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_limit_time_levelup(IntPtr obj);

        /// <summary>
        /// In limit_time_gift, the set_ and get_ are private as well as the probe, so code outside
        /// Proto.ExtData cannot call them directly. The value still crosses as a C int.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_limit_time_gift", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_limit_time_gift(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_set_limit_time_gift", CallingConvention = CallingConvention.Cdecl)]
        private extern static void _set_limit_time_gift(IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_limit_time_gift", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _get_limit_time_gift(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_provender_data", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_provender_data(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_provender_data", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_provender_data(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_group_tree_data", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_group_tree_data(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_group_tree_data", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_group_tree_data(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_daily_amount", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_daily_amount(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_daily_amount", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_daily_amount(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_group_territory", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_group_territory(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_group_territory", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_group_territory(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_compensate_data", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_compensate_data(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_compensate_data", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_compensate_data(IntPtr obj);

        /// <summary>
        /// cost_amount_data is a nested record whose probe is exposed publicly as
        /// has_cost_amount_data.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_cost_amount_data", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_cost_amount_data(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_cost_amount_data", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_cost_amount_data(IntPtr obj);

        /// <summary>
        /// first_pay_gift is carried natively as an int, but its public surface is the bool pair
        /// set_first_pay_gift and get_first_pay_gift at the end of the class. That pair encodes
        /// true as 1 and false as 0.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_first_pay_gift", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_first_pay_gift(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_set_first_pay_gift", CallingConvention = CallingConvention.Cdecl)]
        private extern static void _set_first_pay_gift(IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_first_pay_gift", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _get_first_pay_gift(IntPtr obj);

        /// <summary>
        /// pay_amount_data has a public bool probe at the end of the class. tl_pay_amount_data
        /// further down is a different field with its own entry points.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_pay_amount_data", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_pay_amount_data(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_pay_amount_data", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_pay_amount_data(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_soul_levelup_data", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_soul_levelup_data(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_soul_levelup_data", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_soul_levelup_data(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_online_gift_data", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_online_gift_data(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_online_gift_data", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_online_gift_data(IntPtr obj);

        /// <summary>
        /// last_levelup_time is another UInt32 scalar, so values above int.MaxValue are legal.
        /// Storing the getter's result in an int with an unchecked cast turns 4,000,000,000 into
        /// -294,967,296.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_last_levelup_time", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_last_levelup_time(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_set_last_levelup_time", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_last_levelup_time(IntPtr obj, UInt32 val);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_last_levelup_time", CallingConvention = CallingConvention.Cdecl)]
        public extern static UInt32 get_last_levelup_time(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_tl_pay_amount_data", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_tl_pay_amount_data(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_tl_pay_amount_data", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_tl_pay_amount_data(IntPtr obj);

        /// <summary>
        /// tl_vip_lvup_falg keeps this exact spelling in both the managed names and the EntryPoint
        /// strings. Changing one without the other makes the call fail at run time with
        /// EntryPointNotFoundException rather than at compile time. Its probe is exposed as bool at
        /// the end of the class.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_tl_vip_lvup_falg", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_tl_vip_lvup_falg(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_tl_vip_lvup_falg", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_tl_vip_lvup_falg(IntPtr obj);

        /// <summary>
        /// horse and farm are nested records reached only through their handle getters.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_horse", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_horse(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_horse", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_horse(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_farm", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_farm(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_farm", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_farm(IntPtr obj);

        /// <summary>The star souls (a Proto.StarsArray), read by MainPlayer.StarsReadAll.</summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_stars", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_stars(IntPtr obj);

        /// <summary>
        /// horse_train_times and free_horse_train_times further down are two independent int
        /// scalars. Nothing in this class adds or compares them.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_horse_train_times", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_horse_train_times(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_set_horse_train_times", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_horse_train_times(IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_horse_train_times", CallingConvention = CallingConvention.Cdecl)]
        public extern static int get_horse_train_times(IntPtr obj);

        /// <summary>
        /// horse_ride_state is carried as a raw int, so which values are meaningful is not enforced
        /// by this binding.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_horse_ride_state", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_horse_ride_state(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_set_horse_ride_state", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_horse_ride_state(IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_horse_ride_state", CallingConvention = CallingConvention.Cdecl)]
        public extern static int get_horse_ride_state(IntPtr obj);

        /// <summary>
        /// mars_tower_data is a nested record with the usual private probe and handle getter.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_mars_tower_data", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_mars_tower_data(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_mars_tower_data", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_mars_tower_data(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_sky_book_storehouse", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_sky_book_storehouse(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_sky_book_storehouse", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_sky_book_storehouse(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_free_horse_train_times", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_free_horse_train_times(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_set_free_horse_train_times", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_free_horse_train_times(IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_free_horse_train_times", CallingConvention = CallingConvention.Cdecl)]
        public extern static int get_free_horse_train_times(IntPtr obj);

        /// <summary>
        /// horse_train_data is a nested record, distinct from the horse_train_times and
        /// free_horse_train_times int scalars.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_horse_train_data", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_horse_train_data(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_horse_train_data", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_horse_train_data(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_fight_val_data", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_fight_val_data(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_fight_val_data", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_fight_val_data(IntPtr obj);

        /// <summary>
        /// new_limit_time_levelup has its own entry points and is not tied to limit_time_levelup by
        /// any code here.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_new_limit_time_levelup", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_new_limit_time_levelup(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_new_limit_time_levelup", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_new_limit_time_levelup(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_equipment_val", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_equipment_val(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_equipment_val", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_equipment_val(IntPtr obj);

        /// <summary>
        /// first_soul_temple is an int scalar with set_ and get_, separate from the nested
        /// soul_temple_data record above.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_first_soul_temple", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_first_soul_temple(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_set_first_soul_temple", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_first_soul_temple(IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_first_soul_temple", CallingConvention = CallingConvention.Cdecl)]
        public extern static int get_first_soul_temple(IntPtr obj);

        /// <summary>
        /// mysteryshop_personal_limit is exposed only as a handle, with no setter for the whole
        /// record.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_mysteryshop_personal_limit", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_mysteryshop_personal_limit(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_mysteryshop_personal_limit", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_mysteryshop_personal_limit(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_login_gift", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_login_gift(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_login_gift", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_login_gift(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_month_card", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_month_card(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_month_card", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_month_card(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_level_fund", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_level_fund(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_level_fund", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_level_fund(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_limited_pay_one", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_limited_pay_one(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_limited_pay_one", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_limited_pay_one(IntPtr obj);

        /// <summary>
        /// equip_compose_parts is UInt32, so all 32 bits are usable: 0xFFFFFFFF arrives as
        /// 4,294,967,295 rather than -1.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_equip_compose_parts", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_equip_compose_parts(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_set_equip_compose_parts", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_equip_compose_parts(IntPtr obj, UInt32 val);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_equip_compose_parts", CallingConvention = CallingConvention.Cdecl)]
        public extern static UInt32 get_equip_compose_parts(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_wing_data", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_wing_data(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_wing_data", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_wing_data(IntPtr obj);

        /// <summary>
        /// death_count is an int scalar passed through without managed-side checks.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_death_count", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_death_count(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_set_death_count", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_death_count(IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_death_count", CallingConvention = CallingConvention.Cdecl)]
        public extern static int get_death_count(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_god_weapon", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_god_weapon(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_god_weapon", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_god_weapon(IntPtr obj);

        /// <summary>
        /// country_war_award_time is a UInt32 scalar whose presence probe is exposed publicly at
        /// the end of the class.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_country_war_award_time", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_country_war_award_time(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_set_country_war_award_time", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_country_war_award_time(IntPtr obj, UInt32 val);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_country_war_award_time", CallingConvention = CallingConvention.Cdecl)]
        public extern static UInt32 get_country_war_award_time(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_sword_pool", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_sword_pool(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_sword_pool", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_sword_pool(IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_single_pay", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_single_pay(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_single_pay", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr get_single_pay(IntPtr obj);

        /// <summary>
        /// king_attired is an int scalar, and has_king_attired at the end of the class makes its
        /// probe public.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_ExtData_has_king_attired", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _has_king_attired(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_set_king_attired", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_king_attired(IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_ExtData_get_king_attired", CallingConvention = CallingConvention.Cdecl)]
        public extern static int get_king_attired(IntPtr obj);

        /// <summary>
        /// Each wrapper tests the native int with == 1 rather than != 0. A native return of 1 reads
        /// as true, while 0, 2 or -1 all read as false.
        /// </summary>
        public static bool has_pay_amount_data(IntPtr obj) { return _has_pay_amount_data(obj) == 1; }
        public static bool has_tl_vip_lvup_falg(IntPtr obj) { return _has_tl_vip_lvup_falg(obj) == 1; }
        public static bool has_cost_amount_data(IntPtr obj) { return _has_cost_amount_data(obj) == 1; }
        public static bool has_question_data(IntPtr obj) { return _has_question_data(obj) == 1; }
        /// <summary>
        /// The getter for this field always returns a UInt32, present or not, so this bool is the
        /// managed side's only presence signal for it.
        /// </summary>
        public static bool has_country_war_award_time(IntPtr obj) { return _has_country_war_award_time(obj) == 1; }
        public static bool has_king_attired(IntPtr obj) { return _has_king_attired(obj) == 1; }
        public static bool has_level_gift_bag(IntPtr obj) { return _has_level_gift_bag(obj) == 1; }
        public static bool has_open_server_gift(IntPtr obj) { return _has_open_server_gift(obj) == 1; }
        public static bool has_offline_data(IntPtr obj) { return _has_offline_data(obj) == 1; }
        /// <summary>
        /// true is sent as 1 and false as 0, the same encoding get_first_pay_gift tests for. A
        /// round trip of true therefore reads back as true only if libproto returns exactly 1.
        /// </summary>
        public static void set_first_pay_gift(IntPtr obj, bool val) { _set_first_pay_gift(obj, val ? 1 : 0); }
        /// <summary>
        /// Like the has_ wrappers, this compares against 1, so any native value other than 1 maps
        /// to false.
        /// </summary>
        public static bool get_first_pay_gift(IntPtr obj) { return _get_first_pay_gift(obj) == 1; }
    }
}
