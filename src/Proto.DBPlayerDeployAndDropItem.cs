public partial class Proto
{
/// <summary>
/// Static bindings to the native libproto library, one per exported function, for a message with
/// scalar fields (netid, account, time, server_id) and repeated fields (sn, name, base_data, equip,
/// active, savetime, tokens). No managed state is kept: every method takes the IntPtr handle of a
/// native object as its first argument, so the caller creates, passes around and frees that handle.
/// Scalar fields follow a has/set/get pattern, and repeated fields follow a size/add/get-by-index
/// pattern.
/// </summary>
public class DBPlayerList
{
/// <summary>
/// Returns a new native object handle; every other method in this class expects a handle obtained
/// this way, and the caller holds it until passing it to Free.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "create_Proto_DBPlayerList", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern System.IntPtr Create();
/// <summary>
/// Counterpart of Create; since no managed object wraps the handle, nothing calls this
/// automatically and the caller must track when it is done with the handle.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "free_Proto_DBPlayerList", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void Free(System.IntPtr obj);
/// <summary>
/// Takes an existing handle and keeps it in the caller's hands, unlike Free, so the same handle can
/// be refilled afterwards, for example by Parse.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "clear_Proto_DBPlayerList", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void Clear(System.IntPtr obj);
/// <summary>
/// Argument order matters: obj is the destination and from is the source, so swapping them copies
/// in the opposite direction.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "copyfrom_Proto_DBPlayerList", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void CopyFrom(System.IntPtr obj, System.IntPtr from);
/// <summary>
/// buf must point to unmanaged or pinned memory holding size bytes; an IntPtr does not keep a
/// managed array alive or fixed, so a byte[] must be pinned (fixed or GCHandle) or copied to
/// Marshal.AllocHGlobal memory for the whole call. The int result comes straight from the native
/// function.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_parse_from_buf", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int Parse(System.IntPtr obj, System.IntPtr buf, int size);
/// <summary>
/// Writes into the caller's buffer, with size giving its capacity in bytes; the same pinning rule
/// as Parse applies, and the int result is passed back unchanged from the native side.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_serialize_to_buf", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int Serialize(System.IntPtr obj, System.IntPtr buf, int size);

/// <summary>
/// Raw native flag as an int; kept private so callers go through the bool wrapper below.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_has_netid", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
private static extern int _has_netid(System.IntPtr obj);
/// <summary>
/// Maps the native int to bool by comparing with exactly 1, so 0, -1 or 2 all yield false; only a
/// return of 1 counts as present.
/// </summary>
public static bool has_netid(System.IntPtr obj)
{
return _has_netid(obj) == 1;
}
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_set_netid", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void set_netid(System.IntPtr obj, int val);
/// <summary>
/// Use has_netid to tell an unset field from one explicitly set, since this getter returns an int
/// either way.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_get_netid", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int get_netid(System.IntPtr obj);

[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_has_account", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
private static extern int _has_account(System.IntPtr obj);
/// <summary>
/// Same exact-equals-1 test as has_netid, applied to the account field.
/// </summary>
public static bool has_account(System.IntPtr obj)
{
return _has_account(obj) == 1;
}
/// <summary>
/// The string is marshalled as LPWStr, a null-terminated UTF-16 buffer created for the call, while
/// get_account decodes what it reads back as UTF-8 bytes.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_set_account", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void set_account(System.IntPtr obj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]string str);
/// <summary>
/// Returns a pointer to the field's bytes and reports their count through len; the pointer is only
/// read from here, with the bytes copied out immediately by get_account.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_get_account", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
private static extern System.IntPtr _get_account(System.IntPtr obj, ref int len);
    /// <summary>
    /// Reads the account string in two steps: the native call supplies a pointer and a byte count,
    /// then the bytes are copied into a managed array and decoded as UTF-8. Example: if len comes
    /// back as 6 for the bytes of "héllo", the é takes two bytes, so the result is a 5-character
    /// string.
    /// </summary>
    public static string get_account(System.IntPtr obj)
    {
        // Starting value only; the native call overwrites it through the ref parameter before it
        // is used.
        int len = 0;
        System.IntPtr buf = _get_account(obj,ref len);
        // Sized by the count the native side reported; a negative len would make this allocation
        // throw OverflowException before any copy happens.
        byte[] bytearr = new byte[len];
        // Copies into managed memory so the returned string does not depend on the native buffer
        // staying valid after this method returns.
        System.Runtime.InteropServices.Marshal.Copy (buf, bytearr, 0, len);
        // Encoding.UTF8 replaces invalid byte sequences with U+FFFD instead of throwing, so
        // malformed data still yields a string.
        return  System.Text.Encoding.UTF8.GetString(bytearr);
    }

[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_has_time", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
private static extern int _has_time(System.IntPtr obj);
/// <summary>
/// True only when the native flag is exactly 1; the time field itself is an unsigned 32-bit value.
/// </summary>
public static bool has_time(System.IntPtr obj)
{
return _has_time(obj) == 1;
}
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_set_time", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void set_time(System.IntPtr obj, uint val);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_get_time", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern uint get_time(System.IntPtr obj);

/// <summary>
/// Element count of the repeated sn field; valid indexes for get_sn run from 0 to this value minus
/// 1.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_size_sn", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int sn_size(System.IntPtr obj);
/// <summary>
/// Appends one int to the end of sn, so the new element's index is the size before the call; for
/// example, after three adds on an empty object, sn_size returns 3 and the last value is at index
/// 2.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_add_sn", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void add_sn(System.IntPtr obj, int val);
/// <summary>
/// Callers keep index within 0 to sn_size minus 1; this binding passes it on without checking.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_get_sn", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int get_sn(System.IntPtr obj, int index);

/// <summary>
/// Number of strings in the repeated name field, and the upper bound (exclusive) for get_name's
/// index.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_size_name", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int name_size(System.IntPtr obj);
/// <summary>
/// Each call appends one string, marshalled as a null-terminated UTF-16 buffer for the duration of
/// the call.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_add_name", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void add_name(System.IntPtr obj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]string str);
/// <summary>
/// Like _get_account but with an index: returns the element's byte pointer and writes its byte
/// count into len.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_get_name", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
private static extern System.IntPtr _get_name(System.IntPtr obj, ref int len, int index);
    /// <summary>
    /// Same copy-then-decode sequence as get_account, for the element at index; the index is
    /// forwarded to the native side unchecked, so keep it below name_size.
    /// </summary>
    public static string get_name(System.IntPtr obj, int index)
    {
        int len = 0;
        System.IntPtr buf = _get_name(obj,ref len, index);
        byte[] bytearr = new byte[len];
        System.Runtime.InteropServices.Marshal.Copy (buf, bytearr, 0, len);
        return  System.Text.Encoding.UTF8.GetString(bytearr);
    }

/// <summary>
/// Count of nested message elements in base_data; the elements themselves are reached through
/// pointers, not copied values.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_size_base_data", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int base_data_size(System.IntPtr obj);
/// <summary>
/// Appends a new nested element and returns a pointer to it, so the caller fills in the new element
/// through that pointer instead of passing a value in.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_add_base_data", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern System.IntPtr add_base_data(System.IntPtr obj);
/// <summary>
/// Returns a pointer to the nested element at index, in the range 0 to base_data_size minus 1; data
/// is read through the pointer, not copied.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_get_base_data", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern System.IntPtr get_base_data(System.IntPtr obj, int index);

/// <summary>
/// Element count for the repeated equip messages, the bound for get_equip's index.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_size_equip", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int equip_size(System.IntPtr obj);
/// <summary>
/// Appends an equip element and returns a pointer to it for the caller to fill in, like
/// add_base_data.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_add_equip", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern System.IntPtr add_equip(System.IntPtr obj);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_get_equip", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern System.IntPtr get_equip(System.IntPtr obj, int index);

/// <summary>
/// Number of ints in the repeated active field.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_size_active", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int active_size(System.IntPtr obj);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_add_active", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void add_active(System.IntPtr obj, int val);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_get_active", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int get_active(System.IntPtr obj, int index);

/// <summary>
/// Number of unsigned values in savetime; add_savetime and get_savetime use uint, matching the
/// scalar time field.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_size_savetime", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int savetime_size(System.IntPtr obj);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_add_savetime", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void add_savetime(System.IntPtr obj, uint val);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_get_savetime", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern uint get_savetime(System.IntPtr obj, int index);

[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_has_server_id", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
private static extern int _has_server_id(System.IntPtr obj);
/// <summary>
/// True only when the native side reports exactly 1 for server_id.
/// </summary>
public static bool has_server_id(System.IntPtr obj)
{
return _has_server_id(obj) == 1;
}
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_set_server_id", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void set_server_id(System.IntPtr obj, int val);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_get_server_id", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int get_server_id(System.IntPtr obj);

/// <summary>
/// Number of strings in the repeated tokens field.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_size_tokens", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int tokens_size(System.IntPtr obj);
/// <summary>
/// Appends one token string, marshalled as LPWStr like add_name.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_add_tokens", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void add_tokens(System.IntPtr obj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]string str);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPlayerList_get_tokens", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
private static extern System.IntPtr _get_tokens(System.IntPtr obj, ref int len, int index);
    /// <summary>
    /// Copies the indexed token's bytes out of native memory and decodes them as UTF-8, following
    /// the same path as get_name; keep index below tokens_size.
    /// </summary>
    public static string get_tokens(System.IntPtr obj, int index)
    {
        int len = 0;
        System.IntPtr buf = _get_tokens(obj,ref len, index);
        byte[] bytearr = new byte[len];
        System.Runtime.InteropServices.Marshal.Copy (buf, bytearr, 0, len);
        return  System.Text.Encoding.UTF8.GetString(bytearr);
    }

}
/// <summary>
/// Bindings for a native message with a scalar int quest_time and a repeated nested quest field,
/// using the same handle-in, no-managed-state pattern as DBPlayerList.
/// </summary>
public class DBPublicQuest
{
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "create_Proto_DBPublicQuest", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern System.IntPtr Create();
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "free_Proto_DBPublicQuest", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void Free(System.IntPtr obj);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "clear_Proto_DBPublicQuest", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void Clear(System.IntPtr obj);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "copyfrom_Proto_DBPublicQuest", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void CopyFrom(System.IntPtr obj, System.IntPtr from);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPublicQuest_parse_from_buf", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int Parse(System.IntPtr obj, System.IntPtr buf, int size);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPublicQuest_serialize_to_buf", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int Serialize(System.IntPtr obj, System.IntPtr buf, int size);

[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPublicQuest_has_quest_time", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
private static extern int _has_quest_time(System.IntPtr obj);
/// <summary>
/// Compares the native flag with 1, so any other return means quest_time counts as unset.
/// </summary>
public static bool has_quest_time(System.IntPtr obj)
{
return _has_quest_time(obj) == 1;
}
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPublicQuest_set_quest_time", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void set_quest_time(System.IntPtr obj, int val);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPublicQuest_get_quest_time", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int get_quest_time(System.IntPtr obj);

/// <summary>
/// Count of nested quest elements, the upper bound for get_quest's index.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPublicQuest_size_quest", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int quest_size(System.IntPtr obj);
/// <summary>
/// Appends a quest element and returns a pointer through which the caller fills it in.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPublicQuest_add_quest", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern System.IntPtr add_quest(System.IntPtr obj);
/// <summary>
/// Pointer to the quest element at index; it refers to data inside the object behind obj rather
/// than a separate copy made here.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DBPublicQuest_get_quest", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern System.IntPtr get_quest(System.IntPtr obj, int index);

}
/// <summary>
/// Bindings for a message with a single nested field, rank_info; only presence and read access are
/// bound here, with no setter.
/// </summary>
public class DataAnalyze
{
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "create_Proto_DataAnalyze", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern System.IntPtr Create();
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "free_Proto_DataAnalyze", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void Free(System.IntPtr obj);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "clear_Proto_DataAnalyze", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void Clear(System.IntPtr obj);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "copyfrom_Proto_DataAnalyze", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void CopyFrom(System.IntPtr obj, System.IntPtr from);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DataAnalyze_parse_from_buf", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int Parse(System.IntPtr obj, System.IntPtr buf, int size);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DataAnalyze_serialize_to_buf", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int Serialize(System.IntPtr obj, System.IntPtr buf, int size);

[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DataAnalyze_has_rank_info", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
private static extern int _has_rank_info(System.IntPtr obj);
/// <summary>
/// True only on an exact native return of 1, telling whether rank_info is present before
/// get_rank_info is used.
/// </summary>
public static bool has_rank_info(System.IntPtr obj)
{
return _has_rank_info(obj) == 1;
}
/// <summary>
/// Returns a pointer to the nested rank_info message inside obj, not a serialized copy.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DataAnalyze_get_rank_info", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern System.IntPtr get_rank_info(System.IntPtr obj);

}
/// <summary>
/// Bindings for a message holding one repeated string field, analyze_time_list, with the standard
/// lifecycle and buffer methods.
/// </summary>
public class DataAnalyzeList
{
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "create_Proto_DataAnalyzeList", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern System.IntPtr Create();
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "free_Proto_DataAnalyzeList", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void Free(System.IntPtr obj);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "clear_Proto_DataAnalyzeList", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void Clear(System.IntPtr obj);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "copyfrom_Proto_DataAnalyzeList", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void CopyFrom(System.IntPtr obj, System.IntPtr from);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DataAnalyzeList_parse_from_buf", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int Parse(System.IntPtr obj, System.IntPtr buf, int size);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DataAnalyzeList_serialize_to_buf", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int Serialize(System.IntPtr obj, System.IntPtr buf, int size);

/// <summary>
/// Number of strings in analyze_time_list; get_analyze_time_list expects an index below this.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DataAnalyzeList_size_analyze_time_list", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int analyze_time_list_size(System.IntPtr obj);
/// <summary>
/// Appends a string passed as a null-terminated UTF-16 buffer.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DataAnalyzeList_add_analyze_time_list", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void add_analyze_time_list(System.IntPtr obj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]string str);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DataAnalyzeList_get_analyze_time_list", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
private static extern System.IntPtr _get_analyze_time_list(System.IntPtr obj, ref int len, int index);
    /// <summary>
    /// Fetches the indexed element's byte pointer and length from native code, copies the bytes
    /// into a managed array and decodes them as UTF-8. A length of 0 gives an empty array and an
    /// empty string.
    /// </summary>
    public static string get_analyze_time_list(System.IntPtr obj, int index)
    {
        int len = 0;
        System.IntPtr buf = _get_analyze_time_list(obj,ref len, index);
        byte[] bytearr = new byte[len];
        System.Runtime.InteropServices.Marshal.Copy (buf, bytearr, 0, len);
        return  System.Text.Encoding.UTF8.GetString(bytearr);
    }
}
/// <summary>
/// Bindings for a message with three scalar int fields (pos, level, spirit), each with a
/// has/set/get triple.
/// </summary>
public class Deploy
{
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "create_Proto_Deploy", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern System.IntPtr Create();
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "free_Proto_Deploy", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void Free(System.IntPtr obj);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "clear_Proto_Deploy", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void Clear(System.IntPtr obj);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "copyfrom_Proto_Deploy", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void CopyFrom(System.IntPtr obj, System.IntPtr from);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_Deploy_parse_from_buf", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int Parse(System.IntPtr obj, System.IntPtr buf, int size);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_Deploy_serialize_to_buf", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int Serialize(System.IntPtr obj, System.IntPtr buf, int size);

[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_Deploy_has_pos", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
private static extern int _has_pos(System.IntPtr obj);
/// <summary>
/// Compares the native flag with exactly 1, so pos counts as present only on that value.
/// </summary>
public static bool has_pos(System.IntPtr obj)
{
return _has_pos(obj) == 1;
}
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_Deploy_set_pos", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void set_pos(System.IntPtr obj, int val);
/// <summary>
/// Returns an int whether or not pos was set; check has_pos first to tell the two cases apart.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_Deploy_get_pos", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int get_pos(System.IntPtr obj);

[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_Deploy_has_level", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
private static extern int _has_level(System.IntPtr obj);
/// <summary>
/// True only when the native side returns 1 for level.
/// </summary>
public static bool has_level(System.IntPtr obj)
{
return _has_level(obj) == 1;
}
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_Deploy_set_level", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void set_level(System.IntPtr obj, int val);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_Deploy_get_level", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int get_level(System.IntPtr obj);

[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_Deploy_has_spirit", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
private static extern int _has_spirit(System.IntPtr obj);
/// <summary>
/// True only when the native side returns 1 for spirit.
/// </summary>
public static bool has_spirit(System.IntPtr obj)
{
return _has_spirit(obj) == 1;
}
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_Deploy_set_spirit", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void set_spirit(System.IntPtr obj, int val);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_Deploy_get_spirit", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int get_spirit(System.IntPtr obj);

}
/// <summary>
/// Bindings for a message that holds one repeated nested field, deploys, reached by count and
/// element pointer.
/// </summary>
public class DeployArray
{
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "create_Proto_DeployArray", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern System.IntPtr Create();
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "free_Proto_DeployArray", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void Free(System.IntPtr obj);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "clear_Proto_DeployArray", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void Clear(System.IntPtr obj);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "copyfrom_Proto_DeployArray", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void CopyFrom(System.IntPtr obj, System.IntPtr from);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DeployArray_parse_from_buf", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int Parse(System.IntPtr obj, System.IntPtr buf, int size);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DeployArray_serialize_to_buf", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int Serialize(System.IntPtr obj, System.IntPtr buf, int size);

/// <summary>
/// Element count for deploys, the bound for get_deploys's index.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DeployArray_size_deploys", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int deploys_size(System.IntPtr obj);
/// <summary>
/// Appends an element and returns a pointer to it, so elements are built in place through the
/// pointer instead of being passed in.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DeployArray_add_deploys", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern System.IntPtr add_deploys(System.IntPtr obj);
/// <summary>
/// Pointer to the deploys element at index, valid for indexes 0 to deploys_size minus 1.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DeployArray_get_deploys", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern System.IntPtr get_deploys(System.IntPtr obj, int index);

}
public partial class DropItem
{
    /// <summary>
    /// These constants share names with the drop_item_list, pickup_item and pickup_item_result
    /// fields bound below; their values are distinct (2, 3, 4) and none is named after subid.
    /// </summary>
    public const int drop_item_list = 2;
    public const int pickup_item = 3;
    public const int pickup_item_result = 4;
/// <summary>
/// Returns a new native handle for this message, which the caller owns until Free.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "create_Proto_DropItem", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern System.IntPtr Create();
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "free_Proto_DropItem", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void Free(System.IntPtr obj);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "clear_Proto_DropItem", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void Clear(System.IntPtr obj);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "copyfrom_Proto_DropItem", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void CopyFrom(System.IntPtr obj, System.IntPtr from);
/// <summary>
/// As with the other Parse bindings, buf must stay pinned or unmanaged for size bytes during the
/// call, and the int result comes straight from native code.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DropItem_parse_from_buf", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int Parse(System.IntPtr obj, System.IntPtr buf, int size);
/// <summary>
/// Fills the caller's buffer of size bytes; the int result is passed back from the native side
/// unchanged.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DropItem_serialize_to_buf", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int Serialize(System.IntPtr obj, System.IntPtr buf, int size);

[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DropItem_has_subid", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
private static extern int _has_subid(System.IntPtr obj);
/// <summary>
/// True only on a native return of exactly 1, telling whether subid has been set.
/// </summary>
public static bool has_subid(System.IntPtr obj)
{
return _has_subid(obj) == 1;
}
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DropItem_set_subid", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern void set_subid(System.IntPtr obj, int val);
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DropItem_get_subid", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern int get_subid(System.IntPtr obj);

[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DropItem_has_drop_item_list", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
private static extern int _has_drop_item_list(System.IntPtr obj);
/// <summary>
/// Checks for the nested drop_item_list message; only a native 1 means present.
/// </summary>
public static bool has_drop_item_list(System.IntPtr obj)
{
return _has_drop_item_list(obj) == 1;
}
/// <summary>
/// Returns a pointer to the nested drop_item_list message held inside obj.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DropItem_get_drop_item_list", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern System.IntPtr get_drop_item_list(System.IntPtr obj);

[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DropItem_has_pickup_item", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
private static extern int _has_pickup_item(System.IntPtr obj);
/// <summary>
/// Presence test for the nested pickup_item message, true only on a native 1.
/// </summary>
public static bool has_pickup_item(System.IntPtr obj)
{
return _has_pickup_item(obj) == 1;
}
/// <summary>
/// Pointer to the nested pickup_item message inside obj; there is no setter, so its contents are
/// read through this pointer.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DropItem_get_pickup_item", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern System.IntPtr get_pickup_item(System.IntPtr obj);

[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DropItem_has_pickup_item_result", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
private static extern int _has_pickup_item_result(System.IntPtr obj);
/// <summary>
/// Pointer to the nested pickup_item_result message inside obj.
/// </summary>
[System.Runtime.InteropServices.DllImportAttribute("libproto", EntryPoint = "Proto_DropItem_get_pickup_item_result", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
public static extern System.IntPtr get_pickup_item_result(System.IntPtr obj);

}
}
