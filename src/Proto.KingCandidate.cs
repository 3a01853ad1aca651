/*
 * Declares libproto P/Invoke bindings for the KingCandidate message, a flat record of int fields
 * plus one string name, with no repeated fields or presence checks. A handle from Create is filled
 * or read through the set_ and get_ pairs, converted with Parse or Serialize, and released with
 * Free.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the KingCandidate message handle.
	/// </summary>
	public class KingCandidate
	{
		[DllImport("libproto", EntryPoint = "create_Proto_KingCandidate", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_KingCandidate", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_KingCandidate", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		/// <summary>
		/// obj and from must both be live KingCandidate handles.
		/// </summary>
		[DllImport("libproto", EntryPoint = "copyfrom_Proto_KingCandidate", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// buf must point to size readable unmanaged bytes, and the int result is returned
		/// unchecked.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_KingCandidate_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_KingCandidate_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// player_sn is a 32-bit int here, unlike the long sn on Item.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_KingCandidate_set_player_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_player_sn(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_KingCandidate_get_player_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_player_sn(IntPtr obj);

		/// <summary>
		/// The name is marshalled as a null-terminated UTF-16 string that is valid only during the
		/// call.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_KingCandidate_set_name", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		[DllImport("libproto", EntryPoint = "Proto_KingCandidate_get_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_name(IntPtr obj, ref int len);
		/// <summary>
		/// Gets the text pointer and its byte length from libproto, copies exactly that many bytes
		/// and decodes them as UTF-8. A name of "Ann" comes back with len 3, and len 0 yields an
		/// empty string. The returned pointer is only read, never freed here.
		/// </summary>
		public static string get_name(IntPtr obj)
		{
			int len = 0;
			IntPtr p = _get_name(obj, ref len);
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}

		[DllImport("libproto", EntryPoint = "Proto_KingCandidate_set_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_level(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_KingCandidate_get_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_level(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_KingCandidate_set_occupation", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_occupation(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_KingCandidate_get_occupation", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_occupation(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_KingCandidate_set_fightval", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_fightval(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_KingCandidate_get_fightval", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_fightval(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_KingCandidate_set_score", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_score(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_KingCandidate_get_score", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_score(IntPtr obj);
	}
}
