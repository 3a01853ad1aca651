/*
 * Binds the libproto Pay message: subid as int, order_id as a 64-bit long, amount as int, and two
 * repeated string lists, tokens and receipt. Strings go in through add_tokens and add_receipt as
 * UTF-16 pointers. They come out by index through private stubs that return a pointer and byte
 * count, which get_tokens and get_receipt copy into a managed array and decode as UTF-8. The size
 * stubs give each list's count for bounding those indexes.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the Pay message handle: order and receipt requests (PROTOCAL_TYPE.PAY).
	/// </summary>
	public class Pay
	{
		[DllImport("libproto", EntryPoint = "create_Proto_Pay", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_Pay", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_Pay", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_Pay", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_Pay_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_Pay_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Client requests carried in subid (MsgPacket); the server answers with its own kinds.
		/// </summary>
		public enum Request
		{
			/// <summary>
			/// Order and StartOrder both equal 1, so a subid of 1 is read according to which side
			/// sent the message.
			/// </summary>
			Order = 1,
			Verify = 2,
		}

		/// <summary>The server's answers carried in subid.</summary>
		public enum Action
		{
			/// <summary>An order opened: its order_id, amount and the tokens asked with.</summary>
			StartOrder = 1,
		}

		[DllImport("libproto", EntryPoint = "Proto_Pay_set_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_subid(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Pay_get_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_subid(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Pay_size_tokens", CallingConvention = CallingConvention.Cdecl)]
		public static extern int tokens_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_Pay_add_tokens", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_tokens(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		/// <summary>
		/// Unlike the single-string getters, this one takes the element index after the len
		/// reference, so the argument order is obj, len, index.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Pay_get_tokens", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_tokens(IntPtr obj, ref int len, int index);
		public static string get_tokens(IntPtr obj, int index)
		{
			int len = 0;
			// Native code writes the byte count of element index into len; the array and the copy
			// below both use that count.
			IntPtr p = _get_tokens(obj, ref len, index);
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}

		/// <summary>
		/// order_id is the only 64-bit field here, so it is passed as long; narrowing it to int on
		/// the managed side would cut off values above int.MaxValue.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Pay_set_order_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_order_id(IntPtr obj, long val);
		[DllImport("libproto", EntryPoint = "Proto_Pay_get_order_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern long get_order_id(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Pay_set_amount", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_amount(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Pay_get_amount", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_amount(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Pay_size_receipt", CallingConvention = CallingConvention.Cdecl)]
		public static extern int receipt_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_Pay_add_receipt", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_receipt(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		[DllImport("libproto", EntryPoint = "Proto_Pay_get_receipt", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_receipt(IntPtr obj, ref int len, int index);
		public static string get_receipt(IntPtr obj, int index)
		{
			int len = 0;
			// Same copy-and-decode path as get_tokens: a pointer and byte count from native code,
			// a managed copy, then UTF-8 decoding, so a multibyte character counts as several
			// bytes in len.
			IntPtr p = _get_receipt(obj, ref len, index);
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}
	}
}
