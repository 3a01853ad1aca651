/*
 * Exposes messages held in a native library as static C# methods, with each message reached
 * through an IntPtr handle passed as the first argument. Four message types are bound here, two of
 * them lists, and each follows one cycle: Create yields a handle, the set_, get_ and has_ calls
 * read or write fields on it, Parse and Serialize move it to and from a byte buffer, and Free ends
 * it. The native calls use Cdecl and the exported names given in each EntryPoint. Small managed
 * wrappers turn native int presence flags into bools and copy native string bytes out as UTF-8.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

public partial class Proto {

public partial class CountryWarData {
/// <summary>
/// True only when the native flag equals exactly 1, so any other value, such as 2 or -1, reads as
/// false rather than as present.
/// </summary>
public static bool has_war_info(IntPtr obj) {
return _has_war_info(obj) == 1;
}
}

/// <summary>
/// Binds one log record: two int camp fields, a fight result, a record value, two string fields,
/// and three uint time fields. Each field has a setter, a getter and a presence check, all
/// stateless and keyed by the handle.
/// </summary>
public  class CountryWarLogInfo {
  /// <summary>
  /// Returns a new native handle that every other member of this class takes as obj; pair each
  /// Create with one Free.
  /// </summary>
  [DllImport("libproto", EntryPoint="create_Proto_CountryWarLogInfo", CallingConvention=CallingConvention.Cdecl)]
   public static extern IntPtr Create();
  /// <summary>
  /// After this call the handle must not be passed to any member again.
  /// </summary>
  [DllImport("libproto", EntryPoint="free_Proto_CountryWarLogInfo", CallingConvention=CallingConvention.Cdecl)]
   public static extern void Free(IntPtr obj);
  [DllImport("libproto", EntryPoint="clear_Proto_CountryWarLogInfo", CallingConvention=CallingConvention.Cdecl)]
   public static extern void Clear(IntPtr obj);
  /// <summary>
  /// Both arguments are native handles of this message type.
  /// </summary>
  [DllImport("libproto", EntryPoint="copyfrom_Proto_CountryWarLogInfo", CallingConvention=CallingConvention.Cdecl)]
   public static extern void CopyFrom(IntPtr obj, IntPtr from);
  /// <summary>
  /// Reads size bytes starting at buf, so buf must point to unmanaged or pinned memory that holds
  /// at least size bytes; the int result is passed back unchanged.
  /// </summary>
  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_parse_from_buf", CallingConvention=CallingConvention.Cdecl)]
   public static extern int  Parse(IntPtr obj, IntPtr buf, int size);
  /// <summary>
  /// Writes into the caller's buffer, limited to size bytes, and returns the native int result
  /// unchanged for the caller to check.
  /// </summary>
  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_serialize_to_buf", CallingConvention=CallingConvention.Cdecl)]
   public static extern int  Serialize(IntPtr obj, IntPtr buf, int size);
  /// <summary>
  /// Kept private so callers go through has_camp1, which turns this raw int into a bool.
  /// </summary>
  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_has_camp1", CallingConvention=CallingConvention.Cdecl)]
private static extern int _has_camp1(IntPtr obj);
  /// <summary>
  /// The EntryPoint string, not the C# name, picks the native symbol, so a C# method can be renamed
  /// but the EntryPoint must match the library's export.
  /// </summary>
  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_set_camp1", CallingConvention=CallingConvention.Cdecl)]
   public static extern void set_camp1(IntPtr obj, int val);
  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_get_camp1", CallingConvention=CallingConvention.Cdecl)]
   public static extern int get_camp1(IntPtr obj);

  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_has_camp2", CallingConvention=CallingConvention.Cdecl)]
private static extern int _has_camp2(IntPtr obj);
  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_set_camp2", CallingConvention=CallingConvention.Cdecl)]
   public static extern void set_camp2(IntPtr obj, int val);
  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_get_camp2", CallingConvention=CallingConvention.Cdecl)]
   public static extern int get_camp2(IntPtr obj);

  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_has_fight_result", CallingConvention=CallingConvention.Cdecl)]
private static extern int _has_fight_result(IntPtr obj);
  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_set_fight_result", CallingConvention=CallingConvention.Cdecl)]
   public static extern void set_fight_result(IntPtr obj, int val);
  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_get_fight_result", CallingConvention=CallingConvention.Cdecl)]
   public static extern int get_fight_result(IntPtr obj);

  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_has_record", CallingConvention=CallingConvention.Cdecl)]
private static extern int _has_record(IntPtr obj);
  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_set_record", CallingConvention=CallingConvention.Cdecl)]
   public static extern void set_record(IntPtr obj, int val);
  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_get_record", CallingConvention=CallingConvention.Cdecl)]
   public static extern int get_record(IntPtr obj);

  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_has_camp1_first", CallingConvention=CallingConvention.Cdecl)]
private static extern int _has_camp1_first(IntPtr obj);
  /// <summary>
  /// The managed string is marshalled as a wide-character (LPWStr) string for the native side.
  /// </summary>
  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_set_camp1_first", CallingConvention=CallingConvention.Cdecl)]
   public static extern void set_camp1_first(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
  /// <summary>
  /// Gives back a pointer to the field's bytes and writes their count into len; the public
  /// get_camp1_first reads exactly that many bytes.
  /// </summary>
  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_get_camp1_first", CallingConvention=CallingConvention.Cdecl)]
private static extern IntPtr _get_camp1_first(IntPtr obj, ref int len);

  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_has_camp2_first", CallingConvention=CallingConvention.Cdecl)]
private static extern int _has_camp2_first(IntPtr obj);
  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_set_camp2_first", CallingConvention=CallingConvention.Cdecl)]
   public static extern void set_camp2_first(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_get_camp2_first", CallingConvention=CallingConvention.Cdecl)]
private static extern IntPtr _get_camp2_first(IntPtr obj, ref int len);

  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_has_begin_time", CallingConvention=CallingConvention.Cdecl)]
private static extern int _has_begin_time(IntPtr obj);
  /// <summary>
  /// The time fields use uint, so values above int.MaxValue stay positive in C#.
  /// </summary>
  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_set_begin_time", CallingConvention=CallingConvention.Cdecl)]
   public static extern void set_begin_time(IntPtr obj, uint val);
  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_get_begin_time", CallingConvention=CallingConvention.Cdecl)]
   public static extern uint get_begin_time(IntPtr obj);

  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_has_end_time", CallingConvention=CallingConvention.Cdecl)]
private static extern int _has_end_time(IntPtr obj);
  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_set_end_time", CallingConvention=CallingConvention.Cdecl)]
   public static extern void set_end_time(IntPtr obj, uint val);
  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_get_end_time", CallingConvention=CallingConvention.Cdecl)]
   public static extern uint get_end_time(IntPtr obj);

  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_has_next_begin_time", CallingConvention=CallingConvention.Cdecl)]
private static extern int _has_next_begin_time(IntPtr obj);
  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_set_next_begin_time", CallingConvention=CallingConvention.Cdecl)]
   public static extern void set_next_begin_time(IntPtr obj, uint val);
  [DllImport("libproto", EntryPoint="Proto_CountryWarLogInfo_get_next_begin_time", CallingConvention=CallingConvention.Cdecl)]
   public static extern uint get_next_begin_time(IntPtr obj);

/// <summary>
/// Compares against 1 for the same reason as has_war_info: only that exact value means the field is
/// set.
/// </summary>
public static bool has_camp1(IntPtr obj) {
return _has_camp1(obj) == 1;
}

public static bool has_camp2(IntPtr obj) {
return _has_camp2(obj) == 1;
}

public static bool has_fight_result(IntPtr obj) {
return _has_fight_result(obj) == 1;
}

public static bool has_record(IntPtr obj) {
return _has_record(obj) == 1;
}

public static bool has_camp1_first(IntPtr obj) {
return _has_camp1_first(obj) == 1;
}

/// <summary>
/// Gets a pointer and a byte count from native code, copies that many bytes into a managed array
/// and decodes them as UTF-8. For example, len 3 copies three bytes and yields a three-byte UTF-8
/// string, while len 0 yields an empty string.
/// </summary>
public static string get_camp1_first(IntPtr obj) {
  // A ref argument must be definitely assigned before the call, so len starts at 0 until the
  // native side overwrites it.
  int len = 0;
   IntPtr ptr = _get_camp1_first(obj, ref len);
   // A negative len makes this allocation throw OverflowException before any memory is read.
   byte[] arr = new byte[len];
   // Copies the bytes into managed memory so the returned string does not depend on the native
   // buffer after this call.
   Marshal.Copy(ptr, arr, 0, len);
   // Decodes the raw bytes as UTF-8; the byte count, not a terminator, marks the end of the text.
   return Encoding.UTF8.GetString(arr);
}

/// <summary>
/// Same exact-1 rule as has_camp1.
/// </summary>
public static bool has_camp2_first(IntPtr obj) {
return _has_camp2_first(obj) == 1;
}

/// <summary>
/// Works like get_camp1_first: copy len bytes from the returned pointer and decode them as UTF-8.
/// </summary>
public static string get_camp2_first(IntPtr obj) {
  int len = 0;
   IntPtr ptr = _get_camp2_first(obj, ref len);
   byte[] arr = new byte[len];
   Marshal.Copy(ptr, arr, 0, len);
   return Encoding.UTF8.GetString(arr);
}

/// <summary>
/// Exact-1 test, like the other presence checks.
/// </summary>
public static bool has_begin_time(IntPtr obj) {
return _has_begin_time(obj) == 1;
}

public static bool has_end_time(IntPtr obj) {
return _has_end_time(obj) == 1;
}

public static bool has_next_begin_time(IntPtr obj) {
return _has_next_begin_time(obj) == 1;
}
}

/// <summary>
/// Binds a message with one repeated field of log entries, which callers grow with add_log_info and
/// read with log_info_size and get_log_info.
/// </summary>
public  class CountryWarLogList {
  [DllImport("libproto", EntryPoint="create_Proto_CountryWarLogList", CallingConvention=CallingConvention.Cdecl)]
   public static extern IntPtr Create();
  [DllImport("libproto", EntryPoint="free_Proto_CountryWarLogList", CallingConvention=CallingConvention.Cdecl)]
   public static extern void Free(IntPtr obj);
  [DllImport("libproto", EntryPoint="clear_Proto_CountryWarLogList", CallingConvention=CallingConvention.Cdecl)]
   public static extern void Clear(IntPtr obj);
  [DllImport("libproto", EntryPoint="copyfrom_Proto_CountryWarLogList", CallingConvention=CallingConvention.Cdecl)]
   public static extern void CopyFrom(IntPtr obj, IntPtr from);
  /// <summary>
  /// Same buffer rules as CountryWarLogInfo.Parse: buf must hold size readable bytes.
  /// </summary>
  [DllImport("libproto", EntryPoint="Proto_CountryWarLogList_parse_from_buf", CallingConvention=CallingConvention.Cdecl)]
   public static extern int  Parse(IntPtr obj, IntPtr buf, int size);
  [DllImport("libproto", EntryPoint="Proto_CountryWarLogList_serialize_to_buf", CallingConvention=CallingConvention.Cdecl)]
   public static extern int  Serialize(IntPtr obj, IntPtr buf, int size);
  /// <summary>
  /// Returns the current element count, which callers can use to bound the index passed to
  /// get_log_info.
  /// </summary>
  [DllImport("libproto", EntryPoint="Proto_CountryWarLogList_size_log_info", CallingConvention=CallingConvention.Cdecl)]
   public static extern int log_info_size(IntPtr obj);

  /// <summary>
  /// Appends one element on the native side and returns a handle to it, which callers then fill
  /// through field setters.
  /// </summary>
  [DllImport("libproto", EntryPoint="Proto_CountryWarLogList_add_log_info", CallingConvention=CallingConvention.Cdecl)]
   public static extern IntPtr add_log_info(IntPtr obj);

  /// <summary>
  /// Returns the element at the given index as a handle; this wrapper does no bounds check, so the
  /// caller must keep index between 0 and log_info_size minus one.
  /// </summary>
  [DllImport("libproto", EntryPoint="Proto_CountryWarLogList_get_log_info", CallingConvention=CallingConvention.Cdecl)]
   public static extern IntPtr get_log_info(IntPtr obj, int index);
}

/// <summary>
/// Binds one ranking entry: int fields for player serial, level, fight value, score and camp, and
/// string fields for player name and group name.
/// </summary>
public  class CountryWarRankInfo {
  [DllImport("libproto", EntryPoint="create_Proto_CountryWarRankInfo", CallingConvention=CallingConvention.Cdecl)]
   public static extern IntPtr Create();
  [DllImport("libproto", EntryPoint="free_Proto_CountryWarRankInfo", CallingConvention=CallingConvention.Cdecl)]
   public static extern void Free(IntPtr obj);
  [DllImport("libproto", EntryPoint="clear_Proto_CountryWarRankInfo", CallingConvention=CallingConvention.Cdecl)]
   public static extern void Clear(IntPtr obj);
  [DllImport("libproto", EntryPoint="copyfrom_Proto_CountryWarRankInfo", CallingConvention=CallingConvention.Cdecl)]
   public static extern void CopyFrom(IntPtr obj, IntPtr from);
  /// <summary>
  /// Takes the same buffer contract as the other Parse bindings.
  /// </summary>
  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfo_parse_from_buf", CallingConvention=CallingConvention.Cdecl)]
   public static extern int  Parse(IntPtr obj, IntPtr buf, int size);
  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfo_serialize_to_buf", CallingConvention=CallingConvention.Cdecl)]
   public static extern int  Serialize(IntPtr obj, IntPtr buf, int size);
  /// <summary>
  /// Private raw flag, read through has_player_sn.
  /// </summary>
  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfo_has_player_sn", CallingConvention=CallingConvention.Cdecl)]
private static extern int _has_player_sn(IntPtr obj);
  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfo_set_player_sn", CallingConvention=CallingConvention.Cdecl)]
   public static extern void set_player_sn(IntPtr obj, int val);
  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfo_get_player_sn", CallingConvention=CallingConvention.Cdecl)]
   public static extern int get_player_sn(IntPtr obj);

  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfo_has_player_name", CallingConvention=CallingConvention.Cdecl)]
private static extern int _has_player_name(IntPtr obj);
  /// <summary>
  /// Marshalled as LPWStr, the same way as the string setters in CountryWarLogInfo.
  /// </summary>
  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfo_set_player_name", CallingConvention=CallingConvention.Cdecl)]
   public static extern void set_player_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
  /// <summary>
  /// Returns a pointer and writes the byte count into len for get_player_name to copy.
  /// </summary>
  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfo_get_player_name", CallingConvention=CallingConvention.Cdecl)]
private static extern IntPtr _get_player_name(IntPtr obj, ref int len);

  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfo_has_player_lv", CallingConvention=CallingConvention.Cdecl)]
private static extern int _has_player_lv(IntPtr obj);
  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfo_set_player_lv", CallingConvention=CallingConvention.Cdecl)]
   public static extern void set_player_lv(IntPtr obj, int val);
  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfo_get_player_lv", CallingConvention=CallingConvention.Cdecl)]
   public static extern int get_player_lv(IntPtr obj);

  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfo_has_fight_value", CallingConvention=CallingConvention.Cdecl)]
private static extern int _has_fight_value(IntPtr obj);
  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfo_set_fight_value", CallingConvention=CallingConvention.Cdecl)]
   public static extern void set_fight_value(IntPtr obj, int val);
  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfo_get_fight_value", CallingConvention=CallingConvention.Cdecl)]
   public static extern int get_fight_value(IntPtr obj);

  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfo_has_score", CallingConvention=CallingConvention.Cdecl)]
private static extern int _has_score(IntPtr obj);
  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfo_set_score", CallingConvention=CallingConvention.Cdecl)]
   public static extern void set_score(IntPtr obj, int val);
  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfo_get_score", CallingConvention=CallingConvention.Cdecl)]
   public static extern int get_score(IntPtr obj);

  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfo_has_camp", CallingConvention=CallingConvention.Cdecl)]
private static extern int _has_camp(IntPtr obj);
  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfo_set_camp", CallingConvention=CallingConvention.Cdecl)]
   public static extern void set_camp(IntPtr obj, int val);
  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfo_get_camp", CallingConvention=CallingConvention.Cdecl)]
   public static extern int get_camp(IntPtr obj);

  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfo_has_group_name", CallingConvention=CallingConvention.Cdecl)]
private static extern int _has_group_name(IntPtr obj);
  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfo_set_group_name", CallingConvention=CallingConvention.Cdecl)]
   public static extern void set_group_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
  /// <summary>
  /// Raw pointer-and-length accessor used only by get_group_name.
  /// </summary>
  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfo_get_group_name", CallingConvention=CallingConvention.Cdecl)]
private static extern IntPtr _get_group_name(IntPtr obj, ref int len);

/// <summary>
/// True only on a native result of exactly 1.
/// </summary>
public static bool has_player_sn(IntPtr obj) {
return _has_player_sn(obj) == 1;
}

public static bool has_player_name(IntPtr obj) {
return _has_player_name(obj) == 1;
}

/// <summary>
/// Copies len bytes from the native pointer and decodes them as UTF-8; for example, len 6 returns
/// whatever text those six bytes encode.
/// </summary>
public static string get_player_name(IntPtr obj) {
  int len = 0;
   IntPtr ptr = _get_player_name(obj, ref len);
   byte[] arr = new byte[len];
   Marshal.Copy(ptr, arr, 0, len);
   return Encoding.UTF8.GetString(arr);
}

public static bool has_player_lv(IntPtr obj) {
return _has_player_lv(obj) == 1;
}

public static bool has_fight_value(IntPtr obj) {
return _has_fight_value(obj) == 1;
}

public static bool has_score(IntPtr obj) {
return _has_score(obj) == 1;
}

public static bool has_camp(IntPtr obj) {
return _has_camp(obj) == 1;
}

/// <summary>
/// Exact-1 presence test for the group name.
/// </summary>
public static bool has_group_name(IntPtr obj) {
return _has_group_name(obj) == 1;
}

/// <summary>
/// Same copy-then-decode steps as get_player_name, with the same negative-length throw at
/// allocation.
/// </summary>
public static string get_group_name(IntPtr obj) {
  int len = 0;
   IntPtr ptr = _get_group_name(obj, ref len);
   byte[] arr = new byte[len];
   Marshal.Copy(ptr, arr, 0, len);
   return Encoding.UTF8.GetString(arr);
}
}

/// <summary>
/// Binds a message with one repeated field of rank entries, accessed through info_size, add_info
/// and get_info.
/// </summary>
public  class CountryWarRankInfoList {
  [DllImport("libproto", EntryPoint="create_Proto_CountryWarRankInfoList", CallingConvention=CallingConvention.Cdecl)]
   public static extern IntPtr Create();
  [DllImport("libproto", EntryPoint="free_Proto_CountryWarRankInfoList", CallingConvention=CallingConvention.Cdecl)]
   public static extern void Free(IntPtr obj);
  [DllImport("libproto", EntryPoint="clear_Proto_CountryWarRankInfoList", CallingConvention=CallingConvention.Cdecl)]
   public static extern void Clear(IntPtr obj);
  [DllImport("libproto", EntryPoint="copyfrom_Proto_CountryWarRankInfoList", CallingConvention=CallingConvention.Cdecl)]
   public static extern void CopyFrom(IntPtr obj, IntPtr from);
  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfoList_parse_from_buf", CallingConvention=CallingConvention.Cdecl)]
   public static extern int  Parse(IntPtr obj, IntPtr buf, int size);
  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfoList_serialize_to_buf", CallingConvention=CallingConvention.Cdecl)]
   public static extern int  Serialize(IntPtr obj, IntPtr buf, int size);
  /// <summary>
  /// Returns the element count; a valid index for get_info is from 0 up to this value minus one.
  /// </summary>
  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfoList_size_info", CallingConvention=CallingConvention.Cdecl)]
   public static extern int info_size(IntPtr obj);

  /// <summary>
  /// Appends a new element on the native side and returns its handle for filling.
  /// </summary>
  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfoList_add_info", CallingConvention=CallingConvention.Cdecl)]
   public static extern IntPtr add_info(IntPtr obj);

  /// <summary>
  /// Returns the handle at the given index, with no bounds check in this binding.
  /// </summary>
  [DllImport("libproto", EntryPoint="Proto_CountryWarRankInfoList_get_info", CallingConvention=CallingConvention.Cdecl)]
   public static extern IntPtr get_info(IntPtr obj, int index);
}

}
