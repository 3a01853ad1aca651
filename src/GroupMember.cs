/*
 * Binds a native group-member message in the libproto library, using the cdecl calling convention
 * throughout. The handle from Create is the obj argument of every other member, so it must exist
 * before any field is read or written. Parse fills that handle from a byte buffer, Serialize
 * writes it out, and Clear and CopyFrom take it as their first argument. Each scalar field has a
 * private native presence test, wrapped by a public bool has_ method, plus direct native set_ and
 * get_ calls. The name field is the only string: it is set as a wide-character string and read
 * back as a length-counted UTF-8 byte block.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

public partial class Proto
{
    public partial class GroupMember
    {
        /// <summary>
        /// Returns the native handle as a bare IntPtr. No finalizer or wrapper in this class frees
        /// it, so the caller must pair it with Free.
        /// </summary>
        [DllImport("libproto", EntryPoint = "create_Proto_GroupMember", CallingConvention = CallingConvention.Cdecl)]
        public static extern System.IntPtr Create();

		/// <summary>
		/// Takes a handle from Create. The class keeps no record of freed handles, so nothing here
		/// stops the same IntPtr from being passed again.
		/// </summary>
		[DllImport("libproto", EntryPoint = "free_Proto_GroupMember", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(System.IntPtr obj); 
		
		[DllImport("libproto", EntryPoint = "clear_Proto_GroupMember", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(System.IntPtr obj);
		
		[DllImport("libproto", EntryPoint = "copyfrom_Proto_GroupMember", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(System.IntPtr obj, System.IntPtr from);
		
		/// <summary>
		/// buf must point to unmanaged memory holding at least size bytes, such as memory from
		/// Marshal.AllocHGlobal or a pinned array. The int result comes straight from the native
		/// side and is not checked here.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(System.IntPtr obj, System.IntPtr buf, int size);
		
		/// <summary>
		/// Writes into caller-supplied unmanaged memory of size bytes, so the caller chooses the
		/// capacity. The native int result is handed back unchanged, and any size check is up to
		/// the caller.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(System.IntPtr obj, System.IntPtr buf, int size);
		
		/// <summary>
		/// Private because the raw int is exposed only through has_sn, which turns it into a bool.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_has_sn", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_sn(System.IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_set_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_sn(System.IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_get_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_sn(System.IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupMember_has_contribution", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_contribution(System.IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_set_contribution", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_contribution(System.IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_get_contribution", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_contribution(System.IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupMember_has_type", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_type(System.IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_set_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_type(System.IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_get_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_type(System.IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupMember_has_level", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_level(System.IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_set_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_level(System.IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_get_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_level(System.IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupMember_has_occupation", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_occupation(System.IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_set_occupation", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_occupation(System.IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_get_occupation", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_occupation(System.IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupMember_has_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_name(System.IntPtr obj);
			
		/// <summary>
		/// The string is marshalled as a null-terminated UTF-16 string (LPWStr), not as the UTF-8
		/// bytes that get_name decodes.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_set_name", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_name(System.IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		
		/// <summary>
		/// Returns a pointer to the name bytes and reports their count through len. get_name is the
		/// public path to it.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_get_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern System.IntPtr _get_name(System.IntPtr obj, ref int len);

		[DllImport("libproto", EntryPoint = "Proto_GroupMember_has_fight_value", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_fight_value(System.IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_set_fight_value", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_fight_value(System.IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_get_fight_value", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_fight_value(System.IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupMember_has_contribution_day", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_contribution_day(System.IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_set_contribution_day", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_contribution_day(System.IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_get_contribution_day", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_contribution_day(System.IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupMember_has_contribution_total", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_contribution_total(System.IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_set_contribution_total", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_contribution_total(System.IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_get_contribution_total", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_contribution_total(System.IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupMember_has_last_logout_time", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_last_logout_time(System.IntPtr obj);
		/// <summary>
		/// last_logout_time and join_group_time are the two unsigned fields here. Because they
		/// travel as uint, a value above int.MaxValue, such as 3000000000, stays positive.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_set_last_logout_time", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_last_logout_time(System.IntPtr obj, uint val);
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_get_last_logout_time", CallingConvention = CallingConvention.Cdecl)]
		public static extern uint get_last_logout_time(System.IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupMember_has_vip_level", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_vip_level(System.IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_set_vip_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_vip_level(System.IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_get_vip_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_vip_level(System.IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupMember_has_join_group_time", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_join_group_time(System.IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_set_join_group_time", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_join_group_time(System.IntPtr obj, uint val);
		[DllImport("libproto", EntryPoint = "Proto_GroupMember_get_join_group_time", CallingConvention = CallingConvention.Cdecl)]
		public static extern uint get_join_group_time(System.IntPtr obj);

		/// <summary>
		/// Only an exact 1 counts as present, so native results of 0, -1 or 2 all give false. Every
		/// has_ wrapper below follows this rule.
		/// </summary>
		public static bool has_sn(System.IntPtr obj)
		{
			return _has_sn(obj) == 1;
		}
		public static bool has_contribution(System.IntPtr obj)
		{
			return _has_contribution(obj) == 1;
		}
		public static bool has_type(System.IntPtr obj)
		{
			return _has_type(obj) == 1;
		}
		public static bool has_level(System.IntPtr obj)
		{
			return _has_level(obj) == 1;
		}
		public static bool has_occupation(System.IntPtr obj)
		{
			return _has_occupation(obj) == 1;
		}
		public static bool has_name(System.IntPtr obj)
		{
			return _has_name(obj) == 1;
		}
		public static string get_name(System.IntPtr obj)
		{
			// len starts at 0 and is overwritten by the native call through ref.
			int len = 0;
			System.IntPtr buf = _get_name(obj, ref len);
			// The array size is whatever len the native call reported. For a five-byte name, len
			// is 5 and the copy moves 5 bytes, with no terminator read. A negative len throws
			// OverflowException here.
			byte[] tmp_buf_29584 = new byte[len];
			// Copies into managed memory before decoding, so the returned string does not depend
			// on the native buffer afterwards.
			Marshal.Copy(buf, tmp_buf_29584, 0, len);
			// Decoding is UTF-8, so len counts bytes, not characters. A name of two three-byte
			// characters has len 6 and yields a two-character string.
			return System.Text.Encoding.UTF8.GetString(tmp_buf_29584);
		}
		public static bool has_fight_value(System.IntPtr obj)
		{
			return _has_fight_value(obj) == 1;
		}
		public static bool has_contribution_day(System.IntPtr obj)
		{
			return _has_contribution_day(obj) == 1;
		}
		public static bool has_contribution_total(System.IntPtr obj)
		{
			return _has_contribution_total(obj) == 1;
		}
		public static bool has_last_logout_time(System.IntPtr obj)
		{
			return _has_last_logout_time(obj) == 1;
		}
		public static bool has_vip_level(System.IntPtr obj)
		{
			return _has_vip_level(obj) == 1;
		}
		public static bool has_join_group_time(System.IntPtr obj)
		{
			return _has_join_group_time(obj) == 1;
		}
    }
}
