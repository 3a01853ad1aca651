/*
 * Declares static P/Invoke bindings into the native libproto library for several log-analysis
 * statistics messages, each handled through an opaque IntPtr rather than a managed object.
 * BasePerMonth, BasePerWeek, GoldStatData, GroupStatData and TaskCntByType follow the same call
 * order: Create returns a handle, Parse or the set_ functions fill it, get_ and has_ read it,
 * Serialize writes it into a caller-supplied buffer, and Free releases it. Nothing is stored on
 * the C# side, and every field value lives in native memory behind the handle. The handle must
 * therefore stay alive across each call and must not be used after Free. For BasePerDay only the
 * bool has_ wrappers appear, each forwarding to an int-returning _has_ function with the same
 * comparison against 1.
 */
using System;

public partial class Proto
{
	public partial class LogAnalyze
	{
		public partial class BasePerDay
		{
			/// <summary>
			/// Only a native result of exactly 1 reads as true, so 0, 2 or -1 all report the field
			/// as absent. obj is handed to native code unchecked, and IntPtr.Zero is not caught
			/// here.
			/// </summary>
			public static bool has_total_just_create_char_cnt( IntPtr obj ) { return _has_total_just_create_char_cnt( obj ) == 1; }
			public static bool has_total_enter_game_cnt( IntPtr obj ) { return _has_total_enter_game_cnt( obj ) == 1; }
			public static bool has_enter_game_account_cnt( IntPtr obj ) { return _has_enter_game_account_cnt( obj ) == 1; }
			public static bool has_king_enter_game_account_cnt( IntPtr obj ) { return _has_king_enter_game_account_cnt( obj ) == 1; }
			/// <summary>
			/// This and the other game9z wrappers forward to functions with the belrovio prefix.
			/// The public prefix game9z maps to belrovio underneath, so a search for one name will
			/// not find the other.
			/// </summary>
			public static bool has_game9z_enter_game_account_cnt( IntPtr obj ) { return _has_belrovio_enter_game_account_cnt( obj ) == 1; }
			/// <summary>
			/// The king and game9z wrappers come in pairs per counter. Each wrapper queries its own
			/// native function, so within a pair one can return true while the other returns false.
			/// </summary>
			public static bool has_king_just_create_char_new_account_cnt( IntPtr obj ) { return _has_king_just_create_char_new_account_cnt( obj ) == 1; }
			public static bool has_game9z_just_create_char_new_account_cnt( IntPtr obj ) { return _has_belrovio_just_create_char_new_account_cnt( obj ) == 1; }
			public static bool has_king_enter_game_new_account_cnt( IntPtr obj ) { return _has_king_enter_game_new_account_cnt( obj ) == 1; }
			public static bool has_game9z_enter_game_new_account_cnt( IntPtr obj ) { return _has_belrovio_enter_game_new_account_cnt( obj ) == 1; }
			/// <summary>
			/// The same == 1 comparison applies here. Changing it to != 0 would turn values such as
			/// 2 into true for every wrapper that is edited, so keep all wrappers consistent.
			/// </summary>
			public static bool has_king_total_login_cnt( IntPtr obj ) { return _has_king_total_login_cnt( obj ) == 1; }
			public static bool has_game9z_total_login_cnt( IntPtr obj ) { return _has_belrovio_total_login_cnt( obj ) == 1; }
			public static bool has_king_new_account_cnt( IntPtr obj ) { return _has_king_new_account_cnt( obj ) == 1; }
			public static bool has_game9z_new_account_cnt( IntPtr obj ) { return _has_belrovio_new_account_cnt( obj ) == 1; }
		}

		/// <summary>
		/// Binds the native BasePerMonth message with two int fields, each having has_, set_ and
		/// get_ entry points, plus lifecycle and buffer functions. The class is not partial, so all
		/// its members are declared here.
		/// </summary>
		public class BasePerMonth
		{
			/// <summary>
			/// Returns a new native handle owned by the caller, which should later be passed to
			/// Free. The runtime resolves "libproto" on the first call. A missing library or export
			/// surfaces at that call as DllNotFoundException or EntryPointNotFoundException.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "create_Proto_LogAnalyze_BasePerMonth", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern IntPtr Create();
			/// <summary>
			/// IntPtr carries no ownership tracking, so after this call the caller's copy still
			/// holds the old address. Any further call with it, including a second Free, passes a
			/// stale pointer into native code.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "free_Proto_LogAnalyze_BasePerMonth", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void Free( IntPtr obj );
			/// <summary>
			/// Takes the same kind of handle as the other calls. Nothing on the C# side checks that
			/// obj came from this class's Create.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "clear_Proto_LogAnalyze_BasePerMonth", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void Clear( IntPtr obj );
			/// <summary>
			/// IntPtr carries no type, so both handles must come from BasePerMonth.Create. Passing
			/// a BasePerWeek or GoldStatData handle here is not rejected in C#.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "copyfrom_Proto_LogAnalyze_BasePerMonth", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void CopyFrom( IntPtr obj , IntPtr from );
			/// <summary>
			/// buf must point to at least size readable bytes that stay valid for the whole call.
			/// Examples are a byte[] pinned with fixed or GCHandle.Alloc(..., Pinned), or memory
			/// from Marshal.AllocHGlobal. The int result is passed back unchanged.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_BasePerMonth_parse_from_buf", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern int Parse( IntPtr obj, IntPtr buf, int size );
			/// <summary>
			/// size tells native code how many bytes buf holds, so it must not exceed the real
			/// allocation. A pinned 64-byte array means size must be 64 or less. The int result is
			/// returned with no conversion.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_BasePerMonth_serialize_to_buf", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern int Serialize( IntPtr obj, IntPtr buf, int size );
			/// <summary>
			/// Kept private so that callers use the bool wrapper below, which maps the raw int
			/// through == 1.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_BasePerMonth_has_average_online_account_cnt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			private static extern int _has_average_online_account_cnt( IntPtr obj );
			/// <summary>
			/// val is a 32-bit int, so a count held in a long must be narrowed by the caller before
			/// this call.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_BasePerMonth_set_average_online_account_cnt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void set_average_online_account_cnt( IntPtr obj, int val );
			/// <summary>
			/// Returns the stored int directly from native memory. Call
			/// has_average_online_account_cnt when the caller must tell whether the field is
			/// present.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_BasePerMonth_get_average_online_account_cnt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern int get_average_online_account_cnt( IntPtr obj );
			/// <summary>
			/// Second field, with the same private int flag and public bool wrapper pattern as
			/// average_online_account_cnt.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_BasePerMonth_has_average_active_online_minutes", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			private static extern int _has_average_active_online_minutes( IntPtr obj );
			/// <summary>
			/// Minutes are passed as a whole int, so a fractional average must be rounded or
			/// truncated first. For example, (int)37.9 stores 37.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_BasePerMonth_set_average_active_online_minutes", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void set_average_active_online_minutes( IntPtr obj, int val );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_BasePerMonth_get_average_active_online_minutes", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern int get_average_active_online_minutes( IntPtr obj );

			/// <summary>
			/// Traced: a native return of 1 gives true, 0 gives false, and any other value also
			/// gives false.
			/// </summary>
			public static bool has_average_online_account_cnt( IntPtr obj ) { return _has_average_online_account_cnt( obj ) == 1; }
			public static bool has_average_active_online_minutes( IntPtr obj ) { return _has_average_active_online_minutes( obj ) == 1; }
		}

		/// <summary>
		/// Same pattern as BasePerMonth plus a third field, lose_account_cnt. The entry points
		/// carry the BasePerWeek prefix, so handles from the two classes must not be mixed even
		/// where the field names match.
		/// </summary>
		public class BasePerWeek
		{
			/// <summary>
			/// The handle returned here is meant only for the BasePerWeek entry points in this
			/// class.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "create_Proto_LogAnalyze_BasePerWeek", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern IntPtr Create();
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "free_Proto_LogAnalyze_BasePerWeek", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void Free( IntPtr obj );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "clear_Proto_LogAnalyze_BasePerWeek", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void Clear( IntPtr obj );
			/// <summary>
			/// Argument order is obj first, then from. Both must be BasePerWeek handles that have
			/// not been freed.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "copyfrom_Proto_LogAnalyze_BasePerWeek", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void CopyFrom( IntPtr obj , IntPtr from );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_BasePerWeek_parse_from_buf", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern int Parse( IntPtr obj, IntPtr buf, int size );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_BasePerWeek_serialize_to_buf", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern int Serialize( IntPtr obj, IntPtr buf, int size );
			/// <summary>
			/// Raw presence flag for lose_account_cnt, read through has_lose_account_cnt below.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_BasePerWeek_has_lose_account_cnt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			private static extern int _has_lose_account_cnt( IntPtr obj );
			/// <summary>
			/// Takes an int like the other fields, so a value outside Int32 range must be narrowed
			/// before the call.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_BasePerWeek_set_lose_account_cnt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void set_lose_account_cnt( IntPtr obj, int val );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_BasePerWeek_get_lose_account_cnt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern int get_lose_account_cnt( IntPtr obj );
			/// <summary>
			/// Shares its field name with BasePerMonth but binds to a different native symbol, so
			/// calls route by class, not by field name.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_BasePerWeek_has_average_online_account_cnt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			private static extern int _has_average_online_account_cnt( IntPtr obj );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_BasePerWeek_set_average_online_account_cnt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void set_average_online_account_cnt( IntPtr obj, int val );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_BasePerWeek_get_average_online_account_cnt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern int get_average_online_account_cnt( IntPtr obj );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_BasePerWeek_has_average_active_online_minutes", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			private static extern int _has_average_active_online_minutes( IntPtr obj );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_BasePerWeek_set_average_active_online_minutes", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void set_average_active_online_minutes( IntPtr obj, int val );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_BasePerWeek_get_average_active_online_minutes", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern int get_average_active_online_minutes( IntPtr obj );

			/// <summary>
			/// Converts the raw flag with == 1, like every has_ wrapper in this file.
			/// </summary>
			public static bool has_lose_account_cnt( IntPtr obj ) { return _has_lose_account_cnt( obj ) == 1; }
			public static bool has_average_online_account_cnt( IntPtr obj ) { return _has_average_online_account_cnt( obj ) == 1; }
			public static bool has_average_active_online_minutes( IntPtr obj ) { return _has_average_active_online_minutes( obj ) == 1; }
		}

		/// <summary>
		/// Binds a native message with four int gold counters. Each counter has a private int
		/// presence check, public set_ and get_, and a bool has_ wrapper below.
		/// </summary>
		public class GoldStatData
		{
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "create_Proto_LogAnalyze_GoldStatData", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern IntPtr Create();
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "free_Proto_LogAnalyze_GoldStatData", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void Free( IntPtr obj );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "clear_Proto_LogAnalyze_GoldStatData", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void Clear( IntPtr obj );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "copyfrom_Proto_LogAnalyze_GoldStatData", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void CopyFrom( IntPtr obj , IntPtr from );
			/// <summary>
			/// Same buffer rules as the other Parse bindings: buf must stay valid and hold at least
			/// size bytes for the duration of the call.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_GoldStatData_parse_from_buf", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern int Parse( IntPtr obj, IntPtr buf, int size );
			/// <summary>
			/// The caller allocates and owns buf. Native code writes into it but does not take
			/// ownership of it.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_GoldStatData_serialize_to_buf", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern int Serialize( IntPtr obj, IntPtr buf, int size );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_GoldStatData_has_total_gold_consumption", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			private static extern int _has_total_gold_consumption( IntPtr obj );
			/// <summary>
			/// The gold fields are int, so totals above 2,147,483,647 cannot be passed. An
			/// unchecked cast from long wraps: 2,147,483,648 becomes -2,147,483,648.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_GoldStatData_set_total_gold_consumption", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void set_total_gold_consumption( IntPtr obj, int val );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_GoldStatData_get_total_gold_consumption", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern int get_total_gold_consumption( IntPtr obj );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_GoldStatData_has_total_gold_pay", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			private static extern int _has_total_gold_pay( IntPtr obj );
			/// <summary>
			/// Also an int, under the same range limit as total_gold_consumption.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_GoldStatData_set_total_gold_pay", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void set_total_gold_pay( IntPtr obj, int val );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_GoldStatData_get_total_gold_pay", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern int get_total_gold_pay( IntPtr obj );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_GoldStatData_has_total_gold_pay_account", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			private static extern int _has_total_gold_pay_account( IntPtr obj );
			/// <summary>
			/// Takes a plain int count, with no check in C# for negative values.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_GoldStatData_set_total_gold_pay_account", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void set_total_gold_pay_account( IntPtr obj, int val );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_GoldStatData_get_total_gold_pay_account", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern int get_total_gold_pay_account( IntPtr obj );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_GoldStatData_has_cur_gold_amount_per_day", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			private static extern int _has_cur_gold_amount_per_day( IntPtr obj );
			/// <summary>
			/// The per_day value is a single int per handle. Several days need several handles or
			/// repeated set_ and Serialize cycles.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_GoldStatData_set_cur_gold_amount_per_day", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void set_cur_gold_amount_per_day( IntPtr obj, int val );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_GoldStatData_get_cur_gold_amount_per_day", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern int get_cur_gold_amount_per_day( IntPtr obj );

			/// <summary>
			/// Each of the four has_ wrappers queries its own native flag, so any subset of fields
			/// can report as present.
			/// </summary>
			public static bool has_total_gold_consumption( IntPtr obj ) { return _has_total_gold_consumption( obj ) == 1; }
			public static bool has_total_gold_pay( IntPtr obj ) { return _has_total_gold_pay( obj ) == 1; }
			public static bool has_total_gold_pay_account( IntPtr obj ) { return _has_total_gold_pay_account( obj ) == 1; }
			public static bool has_cur_gold_amount_per_day( IntPtr obj ) { return _has_cur_gold_amount_per_day( obj ) == 1; }
		}

		/// <summary>
		/// Binds a native message with three int fields about groups, using the same lifecycle,
		/// buffer and has_/set_/get_ pattern.
		/// </summary>
		public class GroupStatData
		{
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "create_Proto_LogAnalyze_GroupStatData", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern IntPtr Create();
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "free_Proto_LogAnalyze_GroupStatData", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void Free( IntPtr obj );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "clear_Proto_LogAnalyze_GroupStatData", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void Clear( IntPtr obj );
			/// <summary>
			/// Both handles must be GroupStatData handles. A mismatched IntPtr from another class
			/// is not detected here.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "copyfrom_Proto_LogAnalyze_GroupStatData", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void CopyFrom( IntPtr obj , IntPtr from );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_GroupStatData_parse_from_buf", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern int Parse( IntPtr obj, IntPtr buf, int size );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_GroupStatData_serialize_to_buf", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern int Serialize( IntPtr obj, IntPtr buf, int size );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_GroupStatData_has_group_amount", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			private static extern int _has_group_amount( IntPtr obj );
			/// <summary>
			/// Takes an int amount, so the caller must keep counts within Int32 range.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_GroupStatData_set_group_amount", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void set_group_amount( IntPtr obj, int val );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_GroupStatData_get_group_amount", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern int get_group_amount( IntPtr obj );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_GroupStatData_has_max_group_level", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			private static extern int _has_max_group_level( IntPtr obj );
			/// <summary>
			/// Stored as a plain int. No ordering against average_group_level is enforced on the C#
			/// side.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_GroupStatData_set_max_group_level", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void set_max_group_level( IntPtr obj, int val );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_GroupStatData_get_max_group_level", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern int get_max_group_level( IntPtr obj );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_GroupStatData_has_average_group_level", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			private static extern int _has_average_group_level( IntPtr obj );
			/// <summary>
			/// average_group_level is an int, so a fractional average must be rounded or truncated
			/// before set. For example, (int)12.7 stores 12.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_GroupStatData_set_average_group_level", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void set_average_group_level( IntPtr obj, int val );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_GroupStatData_get_average_group_level", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern int get_average_group_level( IntPtr obj );

			/// <summary>
			/// Converts the raw flag with == 1. A native 0 or any value other than 1 yields false.
			/// </summary>
			public static bool has_group_amount( IntPtr obj ) { return _has_group_amount( obj ) == 1; }
			public static bool has_max_group_level( IntPtr obj ) { return _has_max_group_level( obj ) == 1; }
			public static bool has_average_group_level( IntPtr obj ) { return _has_average_group_level( obj ) == 1; }
		}

		/// <summary>
		/// Pairs a type field with a cnt field. Both are plain int, so any type code is passed as a
		/// raw number with no enum check in C#.
		/// </summary>
		public class TaskCntByType
		{
			/// <summary>
			/// Returns a fresh handle, which the caller must later pass to Free.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "create_Proto_LogAnalyze_TaskCntByType", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern IntPtr Create();
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "free_Proto_LogAnalyze_TaskCntByType", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void Free( IntPtr obj );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "clear_Proto_LogAnalyze_TaskCntByType", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void Clear( IntPtr obj );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "copyfrom_Proto_LogAnalyze_TaskCntByType", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void CopyFrom( IntPtr obj , IntPtr from );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_TaskCntByType_parse_from_buf", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern int Parse( IntPtr obj, IntPtr buf, int size );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_TaskCntByType_serialize_to_buf", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern int Serialize( IntPtr obj, IntPtr buf, int size );
			/// <summary>
			/// Raw presence flag for type, read through has_type below.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_TaskCntByType_has_type", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			private static extern int _has_type( IntPtr obj );
			/// <summary>
			/// Any int is accepted. Range or meaning checks on the type code, if any, are not made
			/// here.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_TaskCntByType_set_type", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void set_type( IntPtr obj, int val );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_TaskCntByType_get_type", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern int get_type( IntPtr obj );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_TaskCntByType_has_cnt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			private static extern int _has_cnt( IntPtr obj );
			/// <summary>
			/// cnt is an int, under the same Int32 limit as every other counter in this file.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_TaskCntByType_set_cnt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern void set_cnt( IntPtr obj, int val );
			[System.Runtime.InteropServices.DllImport( "libproto", EntryPoint = "Proto_LogAnalyze_TaskCntByType_get_cnt", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
			public static extern int get_cnt( IntPtr obj );

			/// <summary>
			/// Returns true only when the native flag is exactly 1.
			/// </summary>
			public static bool has_type( IntPtr obj ) { return _has_type( obj ) == 1; }
			/// <summary>
			/// Independent of has_type: a handle can report cnt present while type is absent, or
			/// the reverse.
			/// </summary>
			public static bool has_cnt( IntPtr obj ) { return _has_cnt( obj ) == 1; }
		}
	}
}
