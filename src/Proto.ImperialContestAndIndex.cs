/*
 * Binds message types of the native library libproto through P/Invoke, with every operation a
 * static function over an opaque IntPtr handle. A caller gets a handle from a type's Create,
 * passes it as the first argument to its field accessors, Parse, Serialize, Clear and CopyFrom,
 * and releases it with Free. Presence checks turn the native int result into a bool, and string
 * getters copy a native byte range into managed memory before decoding it as UTF-8. The nested
 * classes keep no instance state, so creating one with new allocates no native object and gives no
 * handle.
 */
using System;
using System.Runtime.InteropServices;
public partial class Proto {
	/// <summary>
	/// Its four fields have only has and get functions, and each get returns a raw IntPtr rather
	/// than a value, so nested content is read through whatever static functions match that handle.
	/// </summary>
	public class ImperialContestData {
		/// <summary>
		/// Returns the handle that all other members of this class expect; it is the only way shown
		/// to obtain one, and it should be matched by exactly one call to Free.
		/// </summary>
		[DllImport ("libproto", EntryPoint = "create_Proto_ImperialContestData", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		/// <summary>
		/// After Free the handle must not be passed to any other function here, since the managed
		/// side keeps no record that it was released.
		/// </summary>
		[DllImport ("libproto", EntryPoint = "free_Proto_ImperialContestData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "clear_Proto_ImperialContestData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "copyfrom_Proto_ImperialContestData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// The caller owns buf and must make at least size bytes readable there; the int result is
		/// passed back unchanged, and because size is an int a single call cannot cover more than
		/// int.MaxValue bytes.
		/// </summary>
		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestData_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Writes into a buffer the caller allocates and frees, for example with
		/// Marshal.AllocHGlobal; size tells the native side how much room there is, and the int
		/// result is returned without interpretation.
		/// </summary>
		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestData_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Kept private so callers use the bool wrapper below instead of the raw native int.
		/// </summary>
		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestData_has_last_week_rank", CallingConvention = CallingConvention.Cdecl)]
		static extern int _has_last_week_rank(IntPtr obj);

		/// <summary>
		/// Returns a raw handle with no wrapper or type check on the managed side, so the caller
		/// must know which message type's functions apply to it.
		/// </summary>
		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestData_get_last_week_rank", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_last_week_rank(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestData_has_daily_medal_rank", CallingConvention = CallingConvention.Cdecl)]
		static extern int _has_daily_medal_rank(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestData_get_daily_medal_rank", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_daily_medal_rank(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestData_has_the_week_rank", CallingConvention = CallingConvention.Cdecl)]
		static extern int _has_the_week_rank(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestData_get_the_week_rank", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_the_week_rank(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestData_has_daily_champion", CallingConvention = CallingConvention.Cdecl)]
		static extern int _has_daily_champion(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestData_get_daily_champion", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_daily_champion(IntPtr obj);

/// <summary>
/// Only a native result of exactly 1 counts as present; 0, 2 or -1 all give false, so a native side
/// returning any other nonzero value for true would read as absent.
/// </summary>
public static bool has_last_week_rank(IntPtr obj) {
	return _has_last_week_rank(obj) == 1;
}

public static bool has_daily_medal_rank(IntPtr obj) {
	return _has_daily_medal_rank(obj) == 1;
}

public static bool has_the_week_rank(IntPtr obj) {
	return _has_the_week_rank(obj) == 1;
}

public static bool has_daily_champion(IntPtr obj) {
	return _has_daily_champion(obj) == 1;
}

		/// <summary>
		/// Has no body and no fields to set, so an instance is useful only as a value of this type;
		/// real work goes through Create and the static functions.
		/// </summary>
		public ImperialContestData(){}
	}
	/// <summary>
	/// Holds ten int fields with has, set and get, plus two string fields whose getters are wrapped
	/// in managed code.
	/// </summary>
	public class ImperialContestInfo {
		[DllImport ("libproto", EntryPoint = "create_Proto_ImperialContestInfo", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport ("libproto", EntryPoint = "free_Proto_ImperialContestInfo", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "clear_Proto_ImperialContestInfo", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "copyfrom_Proto_ImperialContestInfo", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_has_player_sn", CallingConvention = CallingConvention.Cdecl)]
		static extern int _has_player_sn(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_set_player_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_player_sn(IntPtr obj, int val);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_get_player_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_player_sn(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_has_player_name", CallingConvention = CallingConvention.Cdecl)]
		static extern int _has_player_name(IntPtr obj);

		/// <summary>
		/// The string crosses as LPWStr, that is a null-terminated UTF-16 buffer built by the
		/// marshaller for the length of the call, while the matching getter reads bytes and decodes
		/// them as UTF-8.
		/// </summary>
		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_set_player_name", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_player_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)]string str);

		/// <summary>
		/// Returns a pointer to the field's bytes and writes their count into len; the pointer is
		/// not freed by the wrapper that calls it.
		/// </summary>
		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_get_player_name", CallingConvention = CallingConvention.Cdecl)]
		static extern IntPtr _get_player_name(IntPtr obj, ref int len);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_has_player_lv", CallingConvention = CallingConvention.Cdecl)]
		static extern int _has_player_lv(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_set_player_lv", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_player_lv(IntPtr obj, int val);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_get_player_lv", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_player_lv(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_has_player_camp", CallingConvention = CallingConvention.Cdecl)]
		static extern int _has_player_camp(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_set_player_camp", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_player_camp(IntPtr obj, int val);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_get_player_camp", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_player_camp(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_has_group_name", CallingConvention = CallingConvention.Cdecl)]
		static extern int _has_group_name(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_set_group_name", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_group_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)]string str);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_get_group_name", CallingConvention = CallingConvention.Cdecl)]
		static extern IntPtr _get_group_name(IntPtr obj, ref int len);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_has_fight_val", CallingConvention = CallingConvention.Cdecl)]
		static extern int _has_fight_val(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_set_fight_val", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_fight_val(IntPtr obj, int val);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_get_fight_val", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_fight_val(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_has_occupation", CallingConvention = CallingConvention.Cdecl)]
		static extern int _has_occupation(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_set_occupation", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_occupation(IntPtr obj, int val);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_get_occupation", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_occupation(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_has_rank", CallingConvention = CallingConvention.Cdecl)]
		static extern int _has_rank(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_set_rank", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_rank(IntPtr obj, int val);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_get_rank", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_rank(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_has_score", CallingConvention = CallingConvention.Cdecl)]
		static extern int _has_score(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_set_score", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_score(IntPtr obj, int val);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_get_score", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_score(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_has_round", CallingConvention = CallingConvention.Cdecl)]
		static extern int _has_round(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_set_round", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_round(IntPtr obj, int val);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_get_round", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_round(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_has_medal", CallingConvention = CallingConvention.Cdecl)]
		static extern int _has_medal(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_set_medal", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_medal(IntPtr obj, int val);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestInfo_get_medal", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_medal(IntPtr obj);

/// <summary>
/// Same rule as the other presence checks: only a native 1 yields true.
/// </summary>
public static bool has_player_sn(IntPtr obj) {
	return _has_player_sn(obj) == 1;
}

public static bool has_player_name(IntPtr obj) {
	return _has_player_name(obj) == 1;
}

/// <summary>
/// Starts len at 0 so the value is defined before the call, then uses the count the native side
/// writes back. The bytes are copied into a managed array and decoded, so the returned string is a
/// separate managed object. For example, len 5 copies five bytes and an ASCII name gives a
/// five-character string, while six bytes holding two three-byte UTF-8 characters give a
/// two-character string. If len comes back 0, the array is empty and the result is the empty
/// string.
/// </summary>
public static string get_player_name(IntPtr obj) {
	int len = 0;
	IntPtr tmp = _get_player_name(obj, ref len);
	byte[] bytes = new byte[len];
	// The copy uses len bytes from tmp with no check on tmp, so tmp must be readable for that many
	// bytes whenever len is above zero.
	Marshal.Copy(tmp, bytes, 0, len);
	return System.Text.Encoding.UTF8.GetString(bytes);
}

public static bool has_player_lv(IntPtr obj) {
	return _has_player_lv(obj) == 1;
}

public static bool has_player_camp(IntPtr obj) {
	return _has_player_camp(obj) == 1;
}

public static bool has_group_name(IntPtr obj) {
	return _has_group_name(obj) == 1;
}

/// <summary>
/// Works like get_player_name: read the byte count and pointer, copy into a managed array, then
/// decode as UTF-8.
/// </summary>
public static string get_group_name(IntPtr obj) {
	int len = 0;
	IntPtr tmp = _get_group_name(obj, ref len);
	byte[] bytes = new byte[len];
	Marshal.Copy(tmp, bytes, 0, len);
	return System.Text.Encoding.UTF8.GetString(bytes);
}

public static bool has_fight_val(IntPtr obj) {
	return _has_fight_val(obj) == 1;
}

public static bool has_occupation(IntPtr obj) {
	return _has_occupation(obj) == 1;
}

public static bool has_rank(IntPtr obj) {
	return _has_rank(obj) == 1;
}

public static bool has_score(IntPtr obj) {
	return _has_score(obj) == 1;
}

public static bool has_round(IntPtr obj) {
	return _has_round(obj) == 1;
}

public static bool has_medal(IntPtr obj) {
	return _has_medal(obj) == 1;
}

		public ImperialContestInfo(){}
	}
	/// <summary>
	/// Wraps a repeated field of nested messages, reached by count, append and index rather than by
	/// has, set and get.
	/// </summary>
	public class ImperialContestRank {
		[DllImport ("libproto", EntryPoint = "create_Proto_ImperialContestRank", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport ("libproto", EntryPoint = "free_Proto_ImperialContestRank", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "clear_Proto_ImperialContestRank", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "copyfrom_Proto_ImperialContestRank", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestRank_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestRank_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Returns the element count; valid indices for get_rank_info run from 0 to this value
		/// minus 1, so a count of 3 allows 0, 1 and 2.
		/// </summary>
		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestRank_size_rank_info", CallingConvention = CallingConvention.Cdecl)]
		public static extern int rank_info_size(IntPtr obj);

		/// <summary>
		/// Returns a handle to the element just added, which the caller fills in through that
		/// element type's setters; no managed wrapper is built around it.
		/// </summary>
		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestRank_add_rank_info", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr add_rank_info(IntPtr obj);

		/// <summary>
		/// The index goes to the native side unchecked, so the caller must keep it inside the range
		/// given by rank_info_size.
		/// </summary>
		[DllImport ("libproto", EntryPoint = "Proto_ImperialContestRank_get_rank_info", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_rank_info(IntPtr obj, int index);
		/// <summary>
		/// Empty like the other constructors; an instance owns no native memory.
		/// </summary>
		public ImperialContestRank(){}
	}
	/// <summary>
	/// Wraps a message with a single optional int field read and written by value.
	/// </summary>
	public class Index {
		[DllImport ("libproto", EntryPoint = "create_Proto_Index", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport ("libproto", EntryPoint = "free_Proto_Index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "clear_Proto_Index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "copyfrom_Proto_Index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport ("libproto", EntryPoint = "Proto_Index_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport ("libproto", EntryPoint = "Proto_Index_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		[DllImport ("libproto", EntryPoint = "Proto_Index_has_index", CallingConvention = CallingConvention.Cdecl)]
		static extern int _has_index(IntPtr obj);

		/// <summary>
		/// Takes the int by value, so nothing managed needs to stay alive after the call returns.
		/// </summary>
		[DllImport ("libproto", EntryPoint = "Proto_Index_set_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_index(IntPtr obj, int val);

		[DllImport ("libproto", EntryPoint = "Proto_Index_get_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_index(IntPtr obj);

/// <summary>
/// Returns true only when the native presence flag is exactly 1, as in the other wrappers.
/// </summary>
public static bool has_index(IntPtr obj) {
	return _has_index(obj) == 1;
}

		public Index(){}
	}
	/// <summary>
	/// Wraps a repeated int field: values go in one at a time and are read back by position.
	/// </summary>
	public class IntArray {
		[DllImport ("libproto", EntryPoint = "create_Proto_IntArray", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport ("libproto", EntryPoint = "free_Proto_IntArray", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "clear_Proto_IntArray", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport ("libproto", EntryPoint = "copyfrom_Proto_IntArray", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport ("libproto", EntryPoint = "Proto_IntArray_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport ("libproto", EntryPoint = "Proto_IntArray_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		[DllImport ("libproto", EntryPoint = "Proto_IntArray_size_value", CallingConvention = CallingConvention.Cdecl)]
		public static extern int value_size(IntPtr obj);

		/// <summary>
		/// Unlike add_rank_info, this takes the value directly and returns nothing, since an int
		/// element has no sub-fields to fill.
		/// </summary>
		[DllImport ("libproto", EntryPoint = "Proto_IntArray_add_value", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_value(IntPtr obj, int val);

		/// <summary>
		/// Reads one element by position with no managed bounds check; loop from 0 while the index
		/// is below value_size, so with two values added only indices 0 and 1 apply.
		/// </summary>
		[DllImport ("libproto", EntryPoint = "Proto_IntArray_get_value", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_value(IntPtr obj, int index);
		/// <summary>
		/// No state is kept here; each IntArray handle comes from Create and is released with Free.
		/// </summary>
		public IntArray(){}
	}
}
