/*
 * Reads and writes the fields of one native mail-list entry through P/Invoke calls into libproto,
 * each taking the entry's handle as its first argument. Numbers and flags cross the boundary as
 * they are. Strings go out as UTF-16 pointers and come back as a pointer plus a byte count, which
 * is copied and decoded as UTF-8. The class has no Create or Free, so every handle it is given
 * comes from another binding.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for one mail of a mailbox list (the digest sub-messages of Proto.Mail): its serial,
	/// sender, title, the time it was sent, and whether it is read and still has an attachment.
	/// </summary>
	public class MailDigest
	{
		/// <summary>
		/// sn is bound as a 64-bit long here, unlike the 32-bit int sn of RankDigest further down.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_MailDigest_set_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_sn(IntPtr obj, long val);
		[DllImport("libproto", EntryPoint = "Proto_MailDigest_get_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern long get_sn(IntPtr obj);

		/// <summary>
		/// The runtime marshals the name as a UTF-16 wide-string pointer that lasts for the
		/// duration of the native call.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_MailDigest_set_sender_name", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_sender_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		[DllImport("libproto", EntryPoint = "Proto_MailDigest_get_sender_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_sender_name(IntPtr obj, ref int len);
		/// <summary>
		/// The native call returns a pointer to the name's bytes and writes their count into len.
		/// Exactly len bytes are copied into a managed array before decoding, so the returned
		/// string no longer refers to native memory. Two characters of three UTF-8 bytes each give
		/// len 6 and a 2-char string.
		/// </summary>
		public static string get_sender_name(IntPtr obj)
		{
			int len = 0;
			IntPtr p = _get_sender_name(obj, ref len);
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}

		[DllImport("libproto", EntryPoint = "Proto_MailDigest_set_title", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_title(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		[DllImport("libproto", EntryPoint = "Proto_MailDigest_get_title", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_title(IntPtr obj, ref int len);
		public static string get_title(IntPtr obj)
		{
			int len = 0;
			IntPtr p = _get_title(obj, ref len);
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}

		/// <summary>
		/// send_time is unsigned 32-bit, so a stored value above int.MaxValue reads back as a large
		/// positive number instead of a negative one.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_MailDigest_set_send_time", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_send_time(IntPtr obj, uint val);
		[DllImport("libproto", EntryPoint = "Proto_MailDigest_get_send_time", CallingConvention = CallingConvention.Cdecl)]
		public static extern uint get_send_time(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_MailDigest_set_readed", CallingConvention = CallingConvention.Cdecl)]
		private static extern void _set_readed(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_MailDigest_get_readed", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _get_readed(IntPtr obj);
		/// <summary>
		/// The native flag is an int: true is written as 1 and false as 0. Only a stored 1 reads
		/// back as true, so a 2 would read as false.
		/// </summary>
		public static void set_readed(IntPtr obj, bool val) { _set_readed(obj, val ? 1 : 0); }
		public static bool get_readed(IntPtr obj) { return _get_readed(obj) == 1; }

		[DllImport("libproto", EntryPoint = "Proto_MailDigest_set_has_attach", CallingConvention = CallingConvention.Cdecl)]
		private static extern void _set_has_attach(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_MailDigest_get_has_attach", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _get_has_attach(IntPtr obj);
		public static void set_has_attach(IntPtr obj, bool val) { _set_has_attach(obj, val ? 1 : 0); }
		public static bool get_has_attach(IntPtr obj) { return _get_has_attach(obj) == 1; }
	}
}
