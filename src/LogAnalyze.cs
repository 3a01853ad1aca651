/*
 * Wraps a native statistics message as static P/Invoke calls over an IntPtr handle. It uses the
 * same Create, access, Parse or Serialize, Free sequence as the log wrappers. Two int fields,
 * period and money_store_in_email, can be set and read. Six nested messages can only be tested
 * with has_ and fetched as handles. Two repeated fields are reached through a size call, an add
 * call and an indexed get. The nested AccountCntByMap class wraps a smaller message with its own
 * handle lifecycle and two int fields.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
    // 统计数据
    public partial class LogAnalyze
    {
        /// <summary>
        /// LogAnalyze and AccountCntByMap each have their own Create and Free. Every parameter is
        /// an untyped IntPtr, so the compiler cannot catch a handle passed to the wrong class's
        /// accessors.
        /// </summary>
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "create_Proto_LogAnalyze")]
        public static extern IntPtr Create();
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "free_Proto_LogAnalyze")]
        public static extern void Free(IntPtr obj);
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "clear_Proto_LogAnalyze")]
        public static extern void Clear(IntPtr obj);
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "copyfrom_Proto_LogAnalyze")]
        public static extern void CopyFrom(IntPtr obj, IntPtr from);
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_LogAnalyze_parse_from_buf")]
        public static extern int Parse(IntPtr obj, IntPtr buf, int size);
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_LogAnalyze_serialize_to_buf")]
        public static extern int Serialize(IntPtr obj, IntPtr buf, int size);
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint ="Proto_LogAnalyze_has_period")]
        private static extern int _has_period(IntPtr obj);

        /// <summary>
        /// Presence is true only when the native call returns exactly 1. Each has_ wrapper in this
        /// class follows this rule.
        /// </summary>
        public static bool has_period(IntPtr obj)
        {
            return _has_period(obj) == 1;
        }
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_LogAnalyze_set_period")]
        public static extern void set_period(IntPtr obj, int val);
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_LogAnalyze_get_period")]
        public static extern int get_period(IntPtr obj);
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint ="Proto_LogAnalyze_has_active_account")]
        private static extern int _has_active_account(IntPtr obj);

        public static bool has_active_account(IntPtr obj)
        {
            return _has_active_account(obj) == 1;
        }
        /// <summary>
        /// active_account and the later base_per_day, base_per_week, base_per_month, gold_stat_data
        /// and group_stat_data have no setters here. They can only be tested with has_ and read as
        /// handles to nested messages.
        /// </summary>
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_LogAnalyze_get_active_account")]
        public static extern IntPtr get_active_account(IntPtr obj);
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint ="Proto_LogAnalyze_has_base_per_day")]
        private static extern int _has_base_per_day(IntPtr obj);

        public static bool has_base_per_day(IntPtr obj)
        {
            return _has_base_per_day(obj) == 1;
        }
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_LogAnalyze_get_base_per_day")]
        public static extern IntPtr get_base_per_day(IntPtr obj);
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint ="Proto_LogAnalyze_has_base_per_week")]
        private static extern int _has_base_per_week(IntPtr obj);

        public static bool has_base_per_week(IntPtr obj)
        {
            return _has_base_per_week(obj) == 1;
        }
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_LogAnalyze_get_base_per_week")]
        public static extern IntPtr get_base_per_week(IntPtr obj);
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint ="Proto_LogAnalyze_has_base_per_month")]
        private static extern int _has_base_per_month(IntPtr obj);

        public static bool has_base_per_month(IntPtr obj)
        {
            return _has_base_per_month(obj) == 1;
        }
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_LogAnalyze_get_base_per_month")]
        public static extern IntPtr get_base_per_month(IntPtr obj);
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint ="Proto_LogAnalyze_has_gold_stat_data")]
        private static extern int _has_gold_stat_data(IntPtr obj);

        public static bool has_gold_stat_data(IntPtr obj)
        {
            return _has_gold_stat_data(obj) == 1;
        }
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_LogAnalyze_get_gold_stat_data")]
        public static extern IntPtr get_gold_stat_data(IntPtr obj);
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint ="Proto_LogAnalyze_has_group_stat_data")]
        private static extern int _has_group_stat_data(IntPtr obj);

        public static bool has_group_stat_data(IntPtr obj)
        {
            return _has_group_stat_data(obj) == 1;
        }
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_LogAnalyze_get_group_stat_data")]
        public static extern IntPtr get_group_stat_data(IntPtr obj);
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint ="Proto_LogAnalyze_has_money_store_in_email")]
        private static extern int _has_money_store_in_email(IntPtr obj);

        public static bool has_money_store_in_email(IntPtr obj)
        {
            return _has_money_store_in_email(obj) == 1;
        }
        /// <summary>
        /// money_store_in_email is a signed 32-bit int passed through unchanged.
        /// </summary>
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_LogAnalyze_set_money_store_in_email")]
        public static extern void set_money_store_in_email(IntPtr obj, int val);
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_LogAnalyze_get_money_store_in_email")]
        public static extern int get_money_store_in_email(IntPtr obj);
        /// <summary>
        /// The C# name puts _size at the end, while the native entry point puts size_ before the
        /// field name. A search for one spelling will not find the other.
        /// </summary>
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_LogAnalyze_size_account_cnt_map_per_day")]
        public static extern int account_cnt_map_per_day_size(IntPtr obj);
        /// <summary>
        /// add_ returns a handle for a new element. get_ passes its index straight to native code
        /// with no range check here, so callers keep it below the count returned by the size call.
        /// </summary>
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_LogAnalyze_add_account_cnt_map_per_day")]
        public static extern IntPtr add_account_cnt_map_per_day(IntPtr obj);
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_LogAnalyze_get_account_cnt_map_per_day")]
        public static extern IntPtr get_account_cnt_map_per_day(IntPtr obj, int index);
        /// <summary>
        /// task_cnt_type_per_day uses the same size, add and indexed get trio. A loop over its
        /// elements reads the count first, then calls get_task_cnt_type_per_day for each index
        /// below that count.
        /// </summary>
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_LogAnalyze_size_task_cnt_type_per_day")]
        public static extern int task_cnt_type_per_day_size(IntPtr obj);
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_LogAnalyze_add_task_cnt_type_per_day")]
        public static extern IntPtr add_task_cnt_type_per_day(IntPtr obj);
        [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_LogAnalyze_get_task_cnt_type_per_day")]
        public static extern IntPtr get_task_cnt_type_per_day(IntPtr obj, int index);

        /// <summary>
        /// Has its own Create, Free, Clear, CopyFrom, Parse and Serialize, so an AccountCntByMap
        /// message can be built, encoded and decoded without a LogAnalyze handle. Nothing in this
        /// class ties it to the repeated fields above.
        /// </summary>
        public class AccountCntByMap
        {
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "create_Proto_LogAnalyze_AccountCntByMap")]
            public static extern IntPtr Create();
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "free_Proto_LogAnalyze_AccountCntByMap")]
            public static extern void Free(IntPtr obj);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "clear_Proto_LogAnalyze_AccountCntByMap")]
            public static extern void Clear(IntPtr obj);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "copyfrom_Proto_LogAnalyze_AccountCntByMap")]
            public static extern void CopyFrom(IntPtr obj, IntPtr from);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_LogAnalyze_AccountCntByMap_parse_from_buf")]
            public static extern int Parse(IntPtr obj, IntPtr buf, int size);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_LogAnalyze_AccountCntByMap_serialize_to_buf")]
            public static extern int Serialize(IntPtr obj, IntPtr buf, int size);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint ="Proto_LogAnalyze_AccountCntByMap_has_refid")]
            private static extern int _has_refid(IntPtr obj);

            /// <summary>
            /// Only a native 1 is reported as present, as with every has_ wrapper here.
            /// </summary>
            public static bool has_refid(IntPtr obj)
            {
                return _has_refid(obj) == 1;
            }
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_LogAnalyze_AccountCntByMap_set_refid")]
            public static extern void set_refid(IntPtr obj, int val);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_LogAnalyze_AccountCntByMap_get_refid")]
            public static extern int get_refid(IntPtr obj);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint ="Proto_LogAnalyze_AccountCntByMap_has_cnt")]
            private static extern int _has_cnt(IntPtr obj);

            public static bool has_cnt(IntPtr obj)
            {
                return _has_cnt(obj) == 1;
            }
            /// <summary>
            /// cnt is a signed 32-bit int, so counts above int.MaxValue cannot be passed through
            /// set_cnt.
            /// </summary>
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_LogAnalyze_AccountCntByMap_set_cnt")]
            public static extern void set_cnt(IntPtr obj, int val);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_LogAnalyze_AccountCntByMap_get_cnt")]
            public static extern int get_cnt(IntPtr obj);
        }
    }
}
