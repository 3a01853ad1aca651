/*
 * Wraps a native group-quest message from libproto in static cdecl calls that all take the handle
 * returned by Create. Its six fields are int or uint values. Each has a private native presence
 * query, turned into a bool by a public has_ method, plus direct native set_ and get_ calls. Whole
 * messages come in through Parse and go out through Serialize, both working on unmanaged buffers
 * that the caller owns and sizes.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
    public partial class GroupQuest
    {
        [DllImport("libproto", EntryPoint = "create_Proto_GroupQuest", CallingConvention = CallingConvention.Cdecl)]
        public static extern System.IntPtr Create();
	
		/// <summary>
		/// Takes a handle from Create. This class holds no state, so pairing each Create with
		/// exactly one Free is up to the caller.
		/// </summary>
		[DllImport("libproto", EntryPoint = "free_Proto_GroupQuest", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(System.IntPtr obj); 
		
		[DllImport("libproto", EntryPoint = "clear_Proto_GroupQuest", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(System.IntPtr obj);
		
		/// <summary>
		/// Both arguments are handles from Create: obj comes first and the source handle is from.
		/// </summary>
		[DllImport("libproto", EntryPoint = "copyfrom_Proto_GroupQuest", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(System.IntPtr obj, System.IntPtr from);
		
		/// <summary>
		/// size is the number of bytes at buf that the native parser may read. The returned int is
		/// not inspected in this class.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupQuest_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(System.IntPtr obj, System.IntPtr buf, int size);
		
		/// <summary>
		/// The caller allocates buf with room for size bytes. Serialize hands back the native int
		/// result without interpreting it.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupQuest_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(System.IntPtr obj, System.IntPtr buf, int size);
		
		[DllImport("libproto", EntryPoint = "Proto_GroupQuest_has_quest", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_quest(System.IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupQuest_set_quest", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_quest(System.IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupQuest_get_quest", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_quest(System.IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupQuest_has_time", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_time(System.IntPtr obj);
		/// <summary>
		/// time and end_time are declared uint on both sides of the call. Values from 2147483648 up
		/// to 4294967295 therefore pass through without turning negative, unlike the int fields.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupQuest_set_time", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_time(System.IntPtr obj, uint val);
		[DllImport("libproto", EntryPoint = "Proto_GroupQuest_get_time", CallingConvention = CallingConvention.Cdecl)]
		public static extern uint get_time(System.IntPtr obj);
	
		[DllImport("libproto", EntryPoint = "Proto_GroupQuest_has_accept_cnt", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_accept_cnt(System.IntPtr obj);
		/// <summary>
		/// The int count setters accept any int, including negatives; no range is checked before
		/// the native call.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupQuest_set_accept_cnt", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_accept_cnt(System.IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupQuest_get_accept_cnt", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_accept_cnt(System.IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupQuest_has_public_cnt", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_public_cnt(System.IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupQuest_set_public_cnt", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_public_cnt(System.IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupQuest_get_public_cnt", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_public_cnt(System.IntPtr obj);
	
		[DllImport("libproto", EntryPoint = "Proto_GroupQuest_has_end_time", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_end_time(System.IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupQuest_set_end_time", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_end_time(System.IntPtr obj, uint val);
		[DllImport("libproto", EntryPoint = "Proto_GroupQuest_get_end_time", CallingConvention = CallingConvention.Cdecl)]
		public static extern uint get_end_time(System.IntPtr obj);
	
		[DllImport("libproto", EntryPoint = "Proto_GroupQuest_has_total_accept_cnt", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_total_accept_cnt(System.IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupQuest_set_total_accept_cnt", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_total_accept_cnt(System.IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupQuest_get_total_accept_cnt", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_total_accept_cnt(System.IntPtr obj);
	
		/// <summary>
		/// Presence is true only for a native result of exactly 1, so a field reported as 0 or any
		/// other value counts as absent. The other five has_ wrappers repeat this rule.
		/// </summary>
		public static bool has_quest(System.IntPtr obj)
		{
			return _has_quest(obj) == 1;
		}
		public static bool has_time(System.IntPtr obj)
		{
			return _has_time(obj) == 1;
		}
		public static bool has_accept_cnt(System.IntPtr obj)
		{
			return _has_accept_cnt(obj) == 1;
		}
		public static bool has_public_cnt(System.IntPtr obj)
		{
			return _has_public_cnt(obj) == 1;
		}
		public static bool has_end_time(System.IntPtr obj)
		{
			return _has_end_time(obj) == 1;
		}
		public static bool has_total_accept_cnt(System.IntPtr obj)
		{
			return _has_total_accept_cnt(obj) == 1;
		}
    }
}
