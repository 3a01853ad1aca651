/*
 * Binds a native group-rank message from libproto through static cdecl calls keyed on the handle
 * from Create. The int fields have direct native setters and getters. name and leader_name are
 * written as wide-character strings and read through one shared helper, which copies a
 * length-counted byte block out of native memory and decodes it as UTF-8. Parse and Serialize
 * exchange the whole message with caller-owned unmanaged buffers.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
    public partial class GroupRankInfo
    {
        /// <summary>
        /// The returned IntPtr is the obj for every other member. Nothing here frees it, so the
        /// caller passes it to Free when done.
        /// </summary>
        [DllImport("libproto", EntryPoint = "create_Proto_GroupRankInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern System.IntPtr Create();
	
		[DllImport("libproto", EntryPoint = "free_Proto_GroupRankInfo", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(System.IntPtr obj);
	
		[DllImport("libproto", EntryPoint = "clear_Proto_GroupRankInfo", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(System.IntPtr obj);
	
		[DllImport("libproto", EntryPoint = "copyfrom_Proto_GroupRankInfo", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(System.IntPtr obj, System.IntPtr from);
	
		/// <summary>
		/// buf must hold size readable bytes in unmanaged memory. The native int result is returned
		/// as is.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupRankInfo_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(System.IntPtr obj, System.IntPtr buf, int size);
	
		[DllImport("libproto", EntryPoint = "Proto_GroupRankInfo_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(System.IntPtr obj, System.IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_GroupRankInfo_has_sn", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_sn(System.IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupRankInfo_set_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_sn(System.IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupRankInfo_get_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_sn(System.IntPtr obj);
	
		[DllImport("libproto", EntryPoint = "Proto_GroupRankInfo_has_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_name(System.IntPtr obj);
			
		/// <summary>
		/// LPWStr passes the string as null-terminated UTF-16, while the getters below read the
		/// field back as UTF-8 bytes.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupRankInfo_set_name", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_name(System.IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		
		/// <summary>
		/// Reports the byte count through len and returns a pointer to the bytes. It is reached
		/// only through get_name.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupRankInfo_get_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern System.IntPtr _get_name(System.IntPtr obj, ref int len);
	
		[DllImport("libproto", EntryPoint = "Proto_GroupRankInfo_has_leader_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_leader_name(System.IntPtr obj);
			
		[DllImport("libproto", EntryPoint = "Proto_GroupRankInfo_set_leader_name", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_leader_name(System.IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		
		[DllImport("libproto", EntryPoint = "Proto_GroupRankInfo_get_leader_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern System.IntPtr _get_leader_name(System.IntPtr obj, ref int len);

		[DllImport("libproto", EntryPoint = "Proto_GroupRankInfo_has_level", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_level(System.IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupRankInfo_set_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_level(System.IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupRankInfo_get_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_level(System.IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupRankInfo_has_member_count", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_member_count(System.IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupRankInfo_set_member_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_member_count(System.IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupRankInfo_get_member_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_member_count(System.IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupRankInfo_has_fightvalue", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_fightvalue(System.IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupRankInfo_set_fightvalue", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_fightvalue(System.IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupRankInfo_get_fightvalue", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_fightvalue(System.IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupRankInfo_has_camp", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_camp(System.IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupRankInfo_set_camp", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_camp(System.IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupRankInfo_get_camp", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_camp(System.IntPtr obj);

		/// <summary>
		/// Both string getters pass their native function as a StringGetter delegate, so they share
		/// one copy-and-decode path.
		/// </summary>
		public static string get_name(System.IntPtr obj) { return ReadString(_get_name, obj); }
		public static string get_leader_name(System.IntPtr obj) { return ReadString(_get_leader_name, obj); }

		/// <summary>
		/// A delegate type is needed because the native getters take len by ref, which the built-in
		/// Func types cannot express.
		/// </summary>
		private delegate System.IntPtr StringGetter(System.IntPtr obj, ref int len);
		private static string ReadString(StringGetter getter, System.IntPtr obj)
		{
			// Starts at 0 and is replaced by the byte count that the getter writes back.
			int len = 0;
			System.IntPtr p = getter(obj, ref len);
			// Sized exactly to len: a leader name of 7 UTF-8 bytes gives a 7-byte array. A
			// negative len throws OverflowException.
			byte[] bs = new byte[len];
			// Copying first means the decoded string no longer depends on the native buffer once
			// this method returns.
			Marshal.Copy(p, bs, 0, len);
			// The count is in bytes. An ASCII name of 4 bytes decodes to 4 characters, while 4
			// bytes forming two two-byte UTF-8 characters decode to 2.
			return System.Text.Encoding.UTF8.GetString(bs);
		}
    }
}
