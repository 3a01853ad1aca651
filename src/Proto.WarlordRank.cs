/*
 * Declares accessors for one native WarlordRank entry. No Create, Free, Parse or Serialize is
 * bound here, so every function works on a handle taken from the message that holds the entry. Int
 * fields pass straight through. get_name copies a length-counted byte block from native memory and
 * decodes it as UTF-8, while set_name sends its string as UTF-16.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the WarlordRank message handle: one player of the warlords ranking (in
	/// C2SActivity's warlord_rank).
	/// </summary>
	public class WarlordRank
	{
		[DllImport("libproto", EntryPoint = "Proto_WarlordRank_set_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_sn(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_WarlordRank_get_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_sn(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_WarlordRank_set_rank", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_rank(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_WarlordRank_get_rank", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_rank(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_WarlordRank_set_name", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		[DllImport("libproto", EntryPoint = "Proto_WarlordRank_get_name", CallingConvention = CallingConvention.Cdecl)]
		static extern IntPtr _get_name(IntPtr obj, ref int len);
		/// <summary>
		/// Copies exactly len bytes from the returned pointer, so the text is bounded by the length
		/// and not by a terminator.
		/// </summary>
		public static string get_name(IntPtr obj)
		{
			int len = 0;
			IntPtr p = _get_name(obj, ref len);
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}

		[DllImport("libproto", EntryPoint = "Proto_WarlordRank_set_score", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_score(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_WarlordRank_get_score", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_score(IntPtr obj);

		/// <summary>
		/// camp, even_cut and field are plain ints passed through unchanged; no range is checked on
		/// this side.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_WarlordRank_set_camp", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_camp(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_WarlordRank_get_camp", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_camp(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_WarlordRank_set_even_cut", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_even_cut(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_WarlordRank_get_even_cut", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_even_cut(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_WarlordRank_set_field", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_field(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_WarlordRank_get_field", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_field(IntPtr obj);
	}
}
