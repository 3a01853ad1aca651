/*
 * Declares libproto P/Invoke bindings for the Mail message. It carries an Action code, an error
 * code, two counters, the content and sender name strings, and three repeated lists: digest and
 * item as element handles, and mail_sn as 64-bit values. A handle from Create is filled through
 * the setters or Parse, read through the getters, written out with Serialize and released with
 * Free. Strings go in as UTF-16 and come back decoded from UTF-8 bytes.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the Mail message handle.
	/// </summary>
	public class Mail
	{
		/// <summary>
		/// Set_action and get_action marshal this as its underlying int. Values start at 1, so
		/// default(Action), which is 0, names no member. Get_action returns any native number as an
		/// Action without checking it.
		/// </summary>
		public enum Action
		{
			Count = 1,
			DigestList = 2,
			Content = 3,
			Drop = 4,
			TakeAttachment = 5,
			HasUnread = 6,
		}

		[DllImport("libproto", EntryPoint = "create_Proto_Mail", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_Mail", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_Mail", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_Mail", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// buf must point to size readable bytes, and the int result is not checked here.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Mail_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_Mail_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// The action is passed and returned as a plain int typed as Action.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Mail_set_action", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_action(IntPtr obj, Action val);
		[DllImport("libproto", EntryPoint = "Proto_Mail_get_action", CallingConvention = CallingConvention.Cdecl)]
		public static extern Action get_action(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Mail_set_error", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_error(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Mail_get_error", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_error(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Mail_set_mail_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_mail_count(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Mail_get_mail_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_mail_count(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Mail_set_readed_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_readed_count(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Mail_get_readed_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_readed_count(IntPtr obj);

		/// <summary>
		/// digest and item are repeated message lists. The add_ call appends an element and returns
		/// its handle, get_ returns the handle at a position from 0 to size minus 1, and the size_
		/// call gives the count.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Mail_size_digest", CallingConvention = CallingConvention.Cdecl)]
		public static extern int digest_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_Mail_add_digest", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr add_digest(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_Mail_get_digest", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_digest(IntPtr obj, int index);

		/// <summary>
		/// content crosses as a null-terminated UTF-16 string that is valid only for the duration
		/// of the call.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Mail_set_content", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_content(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		[DllImport("libproto", EntryPoint = "Proto_Mail_get_content", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_content(IntPtr obj, ref int len);
		/// <summary>
		/// Copies exactly len bytes from the returned pointer and decodes them as UTF-8. len 0
		/// gives an empty string, and the pointer is never freed here.
		/// </summary>
		public static string get_content(IntPtr obj)
		{
			int len = 0;
			IntPtr p = _get_content(obj, ref len);
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}

		[DllImport("libproto", EntryPoint = "Proto_Mail_size_item", CallingConvention = CallingConvention.Cdecl)]
		public static extern int item_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_Mail_add_item", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr add_item(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_Mail_get_item", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_item(IntPtr obj, int index);

		/// <summary>
		/// mail_sn is a repeated list of 64-bit values passed by value. add_mail_sn appends one,
		/// and get_mail_sn reads the one at a position from 0 to mail_sn_size minus 1.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Mail_size_mail_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int mail_sn_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_Mail_add_mail_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_mail_sn(IntPtr obj, long val);
		[DllImport("libproto", EntryPoint = "Proto_Mail_get_mail_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern long get_mail_sn(IntPtr obj, int index);

		/// <summary>
		/// Passed as a null-terminated UTF-16 string that is valid only for the call.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Mail_set_sender_name", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_sender_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		[DllImport("libproto", EntryPoint = "Proto_Mail_get_sender_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_sender_name(IntPtr obj, ref int len);
		/// <summary>
		/// Uses the same two-step read as get_content: libproto returns a pointer and a byte
		/// length, then exactly that many bytes are decoded as UTF-8.
		/// </summary>
		public static string get_sender_name(IntPtr obj)
		{
			int len = 0;
			IntPtr p = _get_sender_name(obj, ref len);
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}
	}
}
