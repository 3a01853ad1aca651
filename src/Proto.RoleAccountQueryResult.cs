/*
 * Wraps a native role record nested under QueryAccount as static P/Invoke calls on IntPtr handles
 * from "libproto". A handle is made by Create, filled by setters or Parse, read by getters or
 * Serialize, and released by Free. The name is written by passing a managed string to native code.
 * It is read back by copying a counted native buffer and decoding it as UTF-8, while sn and active
 * are plain ints with has checks.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto{
	public partial class QueryAccount{
		//Role
		public class Role{
			[DllImport("libproto", EntryPoint = "create_Proto_QueryAccount_Role", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr Create();

			[DllImport("libproto", EntryPoint = "free_Proto_QueryAccount_Role", CallingConvention = CallingConvention.Cdecl)]
			public static extern void Free(IntPtr obj);

			[DllImport("libproto", EntryPoint = "clear_Proto_QueryAccount_Role", CallingConvention = CallingConvention.Cdecl)]
			public static extern void Clear(IntPtr obj);

			[DllImport("libproto", EntryPoint = "copyfrom_Proto_QueryAccount_Role", CallingConvention = CallingConvention.Cdecl)]
			public static extern void CopyFrom(IntPtr obj,IntPtr from);

			[DllImport("libproto", EntryPoint = "Proto_QueryAccount_Role_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
			public static extern int Parse(IntPtr obj, IntPtr buf, int size);

			[DllImport("libproto", EntryPoint = "Proto_QueryAccount_Role_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
			public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

			[DllImport("libproto", EntryPoint = "Proto_QueryAccount_Role_has_name", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _has_name(IntPtr obj);

			/// <summary>
			/// name is marshalled as an LPWStr for each call, and nothing is cached on the managed
			/// side.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_QueryAccount_Role_set_name", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_name(IntPtr obj, [MarshalAs (UnmanagedType.LPWStr)] string str);

			/// <summary>
			/// get_name relies on this call setting len to the number of bytes available at the
			/// returned pointer.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_QueryAccount_Role_get_name", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr _get_name(IntPtr obj, ref int len);

			[DllImport("libproto", EntryPoint = "Proto_QueryAccount_Role_has_sn", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _has_sn(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_QueryAccount_Role_set_sn", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_sn(IntPtr obj, int val);

			[DllImport("libproto", EntryPoint = "Proto_QueryAccount_Role_get_sn", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_sn(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_QueryAccount_Role_has_active", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _has_active(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_QueryAccount_Role_set_active", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_active(IntPtr obj, int val);

			/// <summary>
			/// active is exchanged as a raw int, unlike Quest's inline_time, so any value the
			/// native side returns comes through unconverted.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_QueryAccount_Role_get_active", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_active(IntPtr obj);

			public static bool has_name(IntPtr obj){
				return _has_name(obj)==1;
			}
			/// <summary>
			/// Follows the same copy-then-decode path as Condition.get_str. Exactly len bytes are
			/// copied, so a len of 4 gives a four-element array decoded as UTF-8.
			/// </summary>
			public static string get_name(IntPtr obj){
				int len = 0;
				IntPtr buf = _get_name (obj, ref len);
				byte[] strbuf = new byte[len];
				Marshal.Copy (buf, strbuf, 0, len);
				return System.Text.Encoding.UTF8.GetString(strbuf);
			}
			/// <summary>
			/// has_sn and has_active map only an exact 1 to true; every other native result reads
			/// as false.
			/// </summary>
			public static bool has_sn(IntPtr obj){
				return _has_sn(obj)==1;
			}
			public static bool has_active(IntPtr obj){
				return _has_active(obj)==1;
			}
		}
	}
}
