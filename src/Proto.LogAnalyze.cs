/*
 * Binds two native record types, ActiveAccount and BasePerDay, to managed code through P/Invoke
 * into the library loaded as libproto, and every binding uses the cdecl convention. Neither class
 * holds managed state; all members are static. A native record is reached only through the IntPtr
 * that Create returns, and the caller passes that pointer as the first argument to every other
 * call. Create must therefore run first. The record is then filled by Parse or by set_ calls, read
 * by get_ or Serialize, and finally passed to Free. The bool has_ helpers turn the private native
 * int flag into a bool by testing for exactly 1.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public partial class Proto {
    public partial class LogAnalyze {
        /// <summary>
        /// Static entry points for one native record with five int fields: min_login_times,
        /// min_play_hours, active_players and the two split player counts. Each field has a has_,
        /// set_ and get_ binding, and each has_ binding also has a public bool wrapper.
        /// </summary>
        public class ActiveAccount {
            /// <summary>
            /// Returns a pointer to a new native record. Nothing in this class stores, tracks or
            /// frees that pointer, so the code that calls Create owns it until it passes it to
            /// Free. None of the bindings here compares the pointer with IntPtr.Zero before using
            /// it, so a zero result reaches the native side unchanged if it is passed on.
            /// </summary>
            [DllImport("libproto", EntryPoint = "create_Proto_LogAnalyze_ActiveAccount", CallingConvention = CallingConvention.Cdecl)]
            public static extern System.IntPtr Create();
            /// <summary>
            /// Nothing on the managed side changes the caller's IntPtr when the record is freed.
            /// The variable still holds the old address afterward, and no binding here can tell a
            /// freed pointer from a live one. After this call the pointer should not be passed to
            /// any binding again, including Free itself.
            /// </summary>
            [DllImport("libproto", EntryPoint = "free_Proto_LogAnalyze_ActiveAccount", CallingConvention = CallingConvention.Cdecl)]
            public static extern void Free(System.IntPtr obj);
            /// <summary>
            /// Works in place on the record behind obj. Unlike Free, it leaves the pointer with the
            /// caller, so the same handle can be filled again with set_ calls or Parse.
            /// </summary>
            [DllImport("libproto", EntryPoint = "clear_Proto_LogAnalyze_ActiveAccount", CallingConvention = CallingConvention.Cdecl)]
            public static extern void Clear(System.IntPtr obj);
            /// <summary>
            /// By the parameter names, obj receives the copy and from is the source, so swapping
            /// the two arguments would overwrite the record meant to be kept. Both parameters are
            /// plain IntPtr values, so the compiler cannot stop a BasePerDay pointer from being
            /// passed here by mistake.
            /// </summary>
            [DllImport("libproto", EntryPoint = "copyfrom_Proto_LogAnalyze_ActiveAccount", CallingConvention = CallingConvention.Cdecl)]
            public static extern void CopyFrom(System.IntPtr obj, System.IntPtr from);
            /// <summary>
            /// buf is a raw address, not a managed array. The caller must supply unmanaged or
            /// pinned memory that holds at least size bytes and keep it valid for the whole call,
            /// because the garbage collector does not track what an IntPtr points to. The int
            /// result is returned unchanged; no wrapper here turns it into a bool or an exception.
            /// </summary>
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_ActiveAccount_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
            public static extern int Parse(System.IntPtr obj, System.IntPtr buf, int size);
            /// <summary>
            /// Writes into memory the caller provides at buf, with size giving the room available.
            /// The same pinning and lifetime rule as for Parse applies. The returned int reaches
            /// the caller as it is, so what it means, including when size is too small, is decided
            /// entirely by the native side.
            /// </summary>
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_ActiveAccount_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
            public static extern int Serialize(System.IntPtr obj, System.IntPtr buf, int size);
            /// <summary>
            /// This raw int flag stays private. Callers use the bool wrapper further down, which
            /// maps the value 1 to true and every other value to false.
            /// </summary>
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_ActiveAccount_has_min_login_times", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_min_login_times(System.IntPtr obj);
            /// <summary>
            /// val is a 32-bit C# int and is passed as it is. No range check happens on this side,
            /// so a negative count such as -3 is stored as given.
            /// </summary>
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_ActiveAccount_set_min_login_times", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_min_login_times(System.IntPtr obj, int val);
            /// <summary>
            /// Returns a bare int with no presence information. A field that was never set cannot
            /// be told apart from one set to zero unless has_min_login_times is called first.
            /// </summary>
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_ActiveAccount_get_min_login_times", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_min_login_times(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_ActiveAccount_has_min_play_hours", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_min_play_hours(System.IntPtr obj);
            /// <summary>
            /// Hours are whole numbers in this binding. A value such as 1.5 hours must become an
            /// int before the call, and a plain (int) cast turns it into 1.
            /// </summary>
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_ActiveAccount_set_min_play_hours", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_min_play_hours(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_ActiveAccount_get_min_play_hours", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_min_play_hours(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_ActiveAccount_has_active_players", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_active_players(System.IntPtr obj);
            /// <summary>
            /// This setter and the two split player setters are separate native calls. Setting
            /// active_players to 100 leaves both split counts exactly as they were.
            /// </summary>
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_ActiveAccount_set_active_players", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_active_players(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_ActiveAccount_get_active_players", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_active_players(System.IntPtr obj);
            /// <summary>
            /// The king and belrovio fields hold separate counts for two account sources. Nothing in
            /// these bindings requires them to add up to active_players, so set each one on its
            /// own.
            /// </summary>
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_ActiveAccount_has_king_active_players", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_king_active_players(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_ActiveAccount_set_king_active_players", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_king_active_players(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_ActiveAccount_get_king_active_players", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_king_active_players(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_ActiveAccount_has_belrovio_active_players", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_belrovio_active_players(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_ActiveAccount_set_belrovio_active_players", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_belrovio_active_players(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_ActiveAccount_get_belrovio_active_players", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_belrovio_active_players(System.IntPtr obj);
            /// <summary>
            /// Compares the native flag with exactly 1. Any other value, such as 2 or -1, reads as
            /// false, whereas a C-style nonzero test would treat it as true. The four wrappers
            /// below use the same test.
            /// </summary>
            public static bool has_min_login_times(System.IntPtr obj) { return _has_min_login_times(obj) == 1; }
            public static bool has_min_play_hours(System.IntPtr obj) { return _has_min_play_hours(obj) == 1; }
            public static bool has_active_players(System.IntPtr obj) { return _has_active_players(obj) == 1; }
            public static bool has_king_active_players(System.IntPtr obj) { return _has_king_active_players(obj) == 1; }
            public static bool has_belrovio_active_players(System.IntPtr obj) { return _has_belrovio_active_players(obj) == 1; }
        };
        public partial class BasePerDay {
            /// <summary>
            /// BasePerDay uses the same ownership pattern as ActiveAccount: the pointer from this
            /// Create belongs to the caller until Free. Every field bound here is an int and is set
            /// and read on its own.
            /// </summary>
            [DllImport("libproto", EntryPoint = "create_Proto_LogAnalyze_BasePerDay", CallingConvention = CallingConvention.Cdecl)]
            public static extern System.IntPtr Create();
            /// <summary>
            /// A pointer created by ActiveAccount.Create must not be passed here. Both classes use
            /// untyped IntPtr handles, so such a mix-up compiles without a warning.
            /// </summary>
            [DllImport("libproto", EntryPoint = "free_Proto_LogAnalyze_BasePerDay", CallingConvention = CallingConvention.Cdecl)]
            public static extern void Free(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "clear_Proto_LogAnalyze_BasePerDay", CallingConvention = CallingConvention.Cdecl)]
            public static extern void Clear(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "copyfrom_Proto_LogAnalyze_BasePerDay", CallingConvention = CallingConvention.Cdecl)]
            public static extern void CopyFrom(System.IntPtr obj, System.IntPtr from);
            /// <summary>
            /// The EntryPoint strings decide which native symbol is bound, not the C# method names.
            /// Renaming a C# method is harmless, but a wrong or absent symbol raises
            /// EntryPointNotFoundException the first time that method is called. A library that
            /// cannot be found raises DllNotFoundException on first use.
            /// </summary>
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
            public static extern int Parse(System.IntPtr obj, System.IntPtr buf, int size);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
            public static extern int Serialize(System.IntPtr obj, System.IntPtr buf, int size);
            /// <summary>
            /// Private like every raw flag here. Of the fields in this class, only
            /// login_account_cnt through total_no_create_char_cnt have a public bool wrapper at the
            /// end of the class.
            /// </summary>
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_has_login_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_login_account_cnt(System.IntPtr obj);
            /// <summary>
            /// Independent of new_account_cnt and of every other count. Writing 500 here changes no
            /// other field.
            /// </summary>
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_set_login_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_login_account_cnt(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_get_login_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_login_account_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_has_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_new_account_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_set_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_new_account_cnt(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_get_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_new_account_cnt(System.IntPtr obj);
            /// <summary>
            /// Nothing ties this value to new_account_cnt. A value of 40 is accepted even when
            /// new_account_cnt is 30, because each setter writes only its own field.
            /// </summary>
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_has_enter_game_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_enter_game_new_account_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_set_enter_game_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_enter_game_new_account_cnt(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_get_enter_game_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_enter_game_new_account_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_has_no_create_char_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_no_create_char_new_account_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_set_no_create_char_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_no_create_char_new_account_cnt(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_get_no_create_char_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_no_create_char_new_account_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_has_just_create_char_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_just_create_char_new_account_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_set_just_create_char_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_just_create_char_new_account_cnt(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_get_just_create_char_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_just_create_char_new_account_cnt(System.IntPtr obj);
            /// <summary>
            /// An average must be made an int by the caller before it is stored. For 12.7 accounts,
            /// (int)12.7 stores 12, while (int)Math.Round(12.7) stores 13.
            /// </summary>
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_has_average_online_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_average_online_account_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_set_average_online_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_average_online_account_cnt(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_get_average_online_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_average_online_account_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_has_max_online_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_max_online_account_cnt(System.IntPtr obj);
            /// <summary>
            /// Not checked against average_online_account_cnt. A maximum of 5 with an average of 8
            /// is stored exactly as given.
            /// </summary>
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_set_max_online_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_max_online_account_cnt(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_get_max_online_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_max_online_account_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_has_average_active_online_minutes", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_average_active_online_minutes(System.IntPtr obj);
            /// <summary>
            /// A fractional number of minutes is lost at the call boundary. An average of 90.5
            /// minutes cast with (int) is stored as 90.
            /// </summary>
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_set_average_active_online_minutes", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_average_active_online_minutes(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_get_average_active_online_minutes", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_average_active_online_minutes(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_has_total_login_cnt", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_total_login_cnt(System.IntPtr obj);
            /// <summary>
            /// The setters do not keep any relation between the per-account counts and these
            /// totals. total_login_cnt is not recomputed when login_account_cnt changes, and each
            /// must be written on its own.
            /// </summary>
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_set_total_login_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_total_login_cnt(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_get_total_login_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_total_login_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_has_total_no_create_char_cnt", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_total_no_create_char_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_set_total_no_create_char_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_total_no_create_char_cnt(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_get_total_no_create_char_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_total_no_create_char_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_has_total_just_create_char_cnt", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_total_just_create_char_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_set_total_just_create_char_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_total_just_create_char_cnt(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_get_total_just_create_char_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_total_just_create_char_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_has_total_enter_game_cnt", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_total_enter_game_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_set_total_enter_game_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_total_enter_game_cnt(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_get_total_enter_game_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_total_enter_game_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_has_enter_game_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_enter_game_account_cnt(System.IntPtr obj);
            /// <summary>
            /// Has the same independence as the other counts. Writing this field does not update
            /// any of the split fields that follow.
            /// </summary>
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_set_enter_game_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_enter_game_account_cnt(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_get_enter_game_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_enter_game_account_cnt(System.IntPtr obj);
            /// <summary>
            /// The king and belrovio fields split the same counts by account source. These setters
            /// do not check that the two parts add up to the matching total. For example, king 30
            /// and belrovio 50 with enter_game_account_cnt 70 is accepted.
            /// </summary>
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_has_king_enter_game_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_king_enter_game_account_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_set_king_enter_game_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_king_enter_game_account_cnt(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_get_king_enter_game_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_king_enter_game_account_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_has_belrovio_enter_game_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_belrovio_enter_game_account_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_set_belrovio_enter_game_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_belrovio_enter_game_account_cnt(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_get_belrovio_enter_game_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_belrovio_enter_game_account_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_has_king_just_create_char_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_king_just_create_char_new_account_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_set_king_just_create_char_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_king_just_create_char_new_account_cnt(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_get_king_just_create_char_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_king_just_create_char_new_account_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_has_belrovio_just_create_char_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_belrovio_just_create_char_new_account_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_set_belrovio_just_create_char_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_belrovio_just_create_char_new_account_cnt(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_get_belrovio_just_create_char_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_belrovio_just_create_char_new_account_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_has_king_enter_game_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_king_enter_game_new_account_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_set_king_enter_game_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_king_enter_game_new_account_cnt(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_get_king_enter_game_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_king_enter_game_new_account_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_has_belrovio_enter_game_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_belrovio_enter_game_new_account_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_set_belrovio_enter_game_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_belrovio_enter_game_new_account_cnt(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_get_belrovio_enter_game_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_belrovio_enter_game_new_account_cnt(System.IntPtr obj);
            /// <summary>
            /// Updating one split login count leaves total_login_cnt unchanged, so the total is not
            /// derived from its parts here. If the parts change, the total must be set separately.
            /// </summary>
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_has_king_total_login_cnt", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_king_total_login_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_set_king_total_login_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_king_total_login_cnt(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_get_king_total_login_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_king_total_login_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_has_belrovio_total_login_cnt", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_belrovio_total_login_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_set_belrovio_total_login_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_belrovio_total_login_cnt(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_get_belrovio_total_login_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_belrovio_total_login_cnt(System.IntPtr obj);
            /// <summary>
            /// The split new-account counts, like the other split pairs in this class, have raw
            /// presence flags that are private and have no bool wrapper here.
            /// </summary>
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_has_king_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_king_new_account_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_set_king_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_king_new_account_cnt(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_get_king_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_king_new_account_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_has_belrovio_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_belrovio_new_account_cnt(System.IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_set_belrovio_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void set_belrovio_new_account_cnt(System.IntPtr obj, int val);
            [DllImport("libproto", EntryPoint = "Proto_LogAnalyze_BasePerDay_get_belrovio_new_account_cnt", CallingConvention = CallingConvention.Cdecl)]
            public static extern int get_belrovio_new_account_cnt(System.IntPtr obj);
            /// <summary>
            /// These wrappers match ActiveAccount's: only a native flag of exactly 1 gives true.
            /// </summary>
            public static bool has_login_account_cnt(System.IntPtr obj) { return _has_login_account_cnt(obj) == 1; }
            public static bool has_new_account_cnt(System.IntPtr obj) { return _has_new_account_cnt(obj) == 1; }
            public static bool has_enter_game_new_account_cnt(System.IntPtr obj) { return _has_enter_game_new_account_cnt(obj) == 1; }
            public static bool has_no_create_char_new_account_cnt(System.IntPtr obj) { return _has_no_create_char_new_account_cnt(obj) == 1; }
            public static bool has_just_create_char_new_account_cnt(System.IntPtr obj) { return _has_just_create_char_new_account_cnt(obj) == 1; }
            public static bool has_average_online_account_cnt(System.IntPtr obj) { return _has_average_online_account_cnt(obj) == 1; }
            public static bool has_max_online_account_cnt(System.IntPtr obj) { return _has_max_online_account_cnt(obj) == 1; }
            public static bool has_average_active_online_minutes(System.IntPtr obj) { return _has_average_active_online_minutes(obj) == 1; }
            public static bool has_total_login_cnt(System.IntPtr obj) { return _has_total_login_cnt(obj) == 1; }
            /// <summary>
            /// A get_ call alone returns 0 for a field whose flag is not set to 1. Checking the
            /// flag first is the only way the shown signatures keep an absent count from being
            /// summed as zero.
            /// </summary>
            public static bool has_total_no_create_char_cnt(System.IntPtr obj) { return _has_total_no_create_char_cnt(obj) == 1; }
        };
    };
};
