/*
 * Exposes a native group-pray message through cdecl calls into libproto. Create yields the handle
 * that every other member takes, Parse and Serialize move it to and from caller-owned unmanaged
 * buffers, and each of the two int fields has a native presence test, setter and getter.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
    public partial class GroupPrayData
    {
        /// <summary>
        /// The IntPtr is the only reference to the native object. This class holds no state, so the
        /// caller stores the handle and later passes it to Free.
        /// </summary>
        [DllImport("libproto", EntryPoint = "create_Proto_GroupPrayData", CallingConvention = CallingConvention.Cdecl)]
        public static extern System.IntPtr Create();
	
		[DllImport("libproto", EntryPoint = "free_Proto_GroupPrayData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(System.IntPtr obj);
	
		[DllImport("libproto", EntryPoint = "clear_Proto_GroupPrayData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(System.IntPtr obj);
	
		[DllImport("libproto", EntryPoint = "copyfrom_Proto_GroupPrayData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(System.IntPtr obj, System.IntPtr from);
	
		[DllImport("libproto", EntryPoint = "Proto_GroupPrayData_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(System.IntPtr obj, System.IntPtr buf, int size);
	
		[DllImport("libproto", EntryPoint = "Proto_GroupPrayData_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(System.IntPtr obj, System.IntPtr buf, int size);
	
		/// <summary>
		/// Kept private so that callers see presence as a bool through has_enter_count rather than
		/// as a raw int.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupPrayData_has_enter_count", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_enter_count(System.IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupPrayData_set_enter_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_enter_count(System.IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupPrayData_get_enter_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_enter_count(System.IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupPrayData_has_pray_index", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_pray_index(System.IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupPrayData_set_pray_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_pray_index(System.IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupPrayData_get_pray_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_pray_index(System.IntPtr obj);

		/// <summary>
		/// Returns true only when the native result is exactly 1; a native 0 or any other value
		/// gives false. has_pray_index uses the same test.
		/// </summary>
		public static bool has_enter_count(System.IntPtr obj)
		{
			return _has_enter_count(obj) == 1;
		}
		public static bool has_pray_index(System.IntPtr obj)
		{
			return _has_pray_index(obj) == 1;
		}
    }
}
