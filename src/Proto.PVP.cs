/*
 * Binds the libproto PVP message: subid, sn and result as ints, plus a name string. The subid
 * field is a plain int, so callers cast a Request or Type value into it and compare getter results
 * against the same enums. name follows the same string path used elsewhere in these bindings: a
 * UTF-16 pointer on the way in, and a pointer and length pair copied out and decoded as UTF-8 on
 * the way out.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the PVP message handle.
	/// </summary>
	public class PVP
	{
		/// <summary>
		/// Type and Request both start at 1, so an int read from get_subid doesn't say which enum
		/// it belongs to; the direction of the message decides.
		/// </summary>
		public enum Type
		{
			Invite = 1,
			Result = 2,
		}

		[DllImport("libproto", EntryPoint = "create_Proto_PVP", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_PVP", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_PVP", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_PVP", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_PVP_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_PVP_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Client requests carried in subid (MsgPacket); the server answers with its own kinds.
		/// Ask and Agree name the other player in sn.
		/// </summary>
		public enum Request
		{
			Ask = 1,
			Agree = 2,
			Refuse = 3,
		}

		/// <summary>
		/// set_subid takes an int, so an enum value needs an explicit cast; for example,
		/// (int)Request.Agree passes 2.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_PVP_set_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_subid(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_PVP_get_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_subid(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_PVP_set_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_sn(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_PVP_get_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_sn(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_PVP_set_name", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		[DllImport("libproto", EntryPoint = "Proto_PVP_get_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_name(IntPtr obj, ref int len);
		/// <summary>
		/// len is set only by the native call and sizes the byte array; a negative len throws
		/// OverflowException at the allocation, so no copy takes place.
		/// </summary>
		public static string get_name(IntPtr obj)
		{
			int len = 0;
			IntPtr p = _get_name(obj, ref len);
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}

		[DllImport("libproto", EntryPoint = "Proto_PVP_set_result", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_result(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_PVP_get_result", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_result(IntPtr obj);
	}
}
