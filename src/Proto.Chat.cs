/*
 * Binds the native Chat message for P/Invoke and converts its text fields between .NET strings and
 * native buffers. Numeric fields cross directly as int or long. Each string getter goes through a
 * private import that returns a pointer and a byte length, and the shared ReadString helper copies
 * those bytes and decodes them as UTF-8. String setters instead marshal their argument as a UTF-16
 * LPWStr, so text goes out in one encoding and is read back in another. All calls take the handle
 * from Create as obj.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the Chat message handle (protocol CHAT). subid names the kind: a line said on a
	/// channel (Message: channel, content, the sender and, for a private line, the receiver), an
	/// item a player asked to see (EquipInfo: asked with receiver_sn the owner and item_sn the item,
	/// answered with sender_sn the owner and item the item; button_type comes back as sent), or a GM
	/// command (GMCommand: content the command).
	/// </summary>
	public class Chat
	{
		/// <summary>
		/// These values are what set_subid and get_subid carry. Casting get_subid's result to
		/// Action is never checked, so an unlisted number becomes an unnamed Action value rather
		/// than an error.
		/// </summary>
		public enum Action
		{
			Message = 1,
			EquipInfo = 2,
			GMCommand = 3,
		}

		[DllImport("libproto", EntryPoint = "create_Proto_Chat", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_Chat", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_Chat", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_Chat", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_Chat_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_Chat_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_Chat_set_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_subid(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Chat_get_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_subid(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Chat_set_channel", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_channel(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Chat_get_channel", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_channel(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Chat_set_channel_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_channel_type(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Chat_get_channel_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_channel_type(IntPtr obj);

		/// <summary>
		/// The string is marshalled as a null-terminated UTF-16 copy for the length of the call.
		/// get_content decodes what comes back as UTF-8, so the two directions use different
		/// encodings.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Chat_set_content", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_content(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		[DllImport("libproto", EntryPoint = "Proto_Chat_get_content", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_content(IntPtr obj, ref int len);
		/// <summary>
		/// Routes the private import through ReadString, so the caller gets a managed string and
		/// never handles the pointer or the length.
		/// </summary>
		public static string get_content(IntPtr obj)
		{
			return ReadString(_get_content, obj);
		}

		[DllImport("libproto", EntryPoint = "Proto_Chat_set_sender_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_sender_sn(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Chat_get_sender_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_sender_sn(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Chat_set_sender_name", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_sender_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		[DllImport("libproto", EntryPoint = "Proto_Chat_get_sender_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_sender_name(IntPtr obj, ref int len);
		public static string get_sender_name(IntPtr obj)
		{
			return ReadString(_get_sender_name, obj);
		}

		[DllImport("libproto", EntryPoint = "Proto_Chat_set_sender_camp", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_sender_camp(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Chat_get_sender_camp", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_sender_camp(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Chat_set_vip_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_vip_level(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Chat_get_vip_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_vip_level(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Chat_set_receiver_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_receiver_sn(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Chat_get_receiver_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_receiver_sn(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Chat_set_receiver_name", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_receiver_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		[DllImport("libproto", EntryPoint = "Proto_Chat_get_receiver_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_receiver_name(IntPtr obj, ref int len);
		public static string get_receiver_name(IntPtr obj)
		{
			return ReadString(_get_receiver_name, obj);
		}

		/// <summary>
		/// item_sn is 64-bit, unlike the int sender_sn and receiver_sn. Narrowing it to int on the
		/// managed side would drop its upper 32 bits.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Chat_set_item_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_item_sn(IntPtr obj, long val);
		[DllImport("libproto", EntryPoint = "Proto_Chat_get_item_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern long get_item_sn(IntPtr obj);

		/// <summary>
		/// The item shown (an item sub-message, read with ClientItem.Create); owned by this message,
		/// created empty on first get so the server can fill it.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Chat_get_item", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_item(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Chat_set_button_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_button_type(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Chat_get_button_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_button_type(IntPtr obj);

		/// <summary>
		/// Has the same shape as the private string imports: a handle goes in, a byte length comes
		/// out through ref, and a pointer is returned. This lets ReadString serve get_content,
		/// get_sender_name and get_receiver_name alike.
		/// </summary>
		delegate IntPtr StringGetter(IntPtr obj, ref int len);

		/// <summary>
		/// Returns a fresh managed copy: the bytes are copied out of native memory before decoding,
		/// so the string does not depend on the native buffer afterwards. With len 0 and a non-null
		/// pointer, nothing is copied and the result is an empty string. A negative len makes new
		/// byte[len] throw OverflowException. For example, a length of 6 covering two 3-byte UTF-8
		/// characters yields a 2-character string.
		/// </summary>
		static string ReadString(StringGetter getter, IntPtr obj)
		{
			// len needs a definite value to be passed by ref. The number the getter leaves in it
			// decides how many bytes are copied.
			int len = 0;
			IntPtr p = getter(obj, ref len);
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}
	}
}
