/*
 * Binds the native GroupInfo message as static Cdecl calls on an IntPtr handle: its lifecycle
 * calls, its scalar fields, two repeated member lists and a nested act_flag part. Fields follow
 * the same int, bool-over-int and pointer-plus-byte-length string conventions as the other
 * bindings. The private natives at the end are declared on the partial class, so only code inside
 * GroupInfo can call them.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the GroupInfo message handle.
	/// </summary>
	public partial class GroupInfo
	{
		[DllImport("libproto", EntryPoint = "create_Proto_GroupInfo", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_GroupInfo", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_GroupInfo", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_GroupInfo", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_set_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_sn(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_get_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_sn(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_set_name", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_get_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_name(IntPtr obj, ref int len);
		public static string get_name(IntPtr obj)
		{
			int len = 0;
			IntPtr p = _get_name(obj, ref len);
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}

		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_set_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_level(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_get_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_level(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_set_money", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_money(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_get_money", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_money(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_set_fight_value", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_fight_value(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_get_fight_value", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_fight_value(IntPtr obj);

		/// <summary>
		/// online_member and offline_member are separate repeated fields, each with its own count,
		/// append and indexed get. An index is sent to native code unchecked, so it must stay
		/// within 0 to the matching size minus 1.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_size_online_member", CallingConvention = CallingConvention.Cdecl)]
		public static extern int online_member_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_add_online_member", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr add_online_member(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_get_online_member", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_online_member(IntPtr obj, int index);

		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_size_offline_member", CallingConvention = CallingConvention.Cdecl)]
		public static extern int offline_member_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_add_offline_member", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr add_offline_member(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_get_offline_member", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_offline_member(IntPtr obj, int index);

		/// <summary>
		/// Returns the act_flag part as a bare IntPtr. These bindings give it no Free of its own,
		/// and no setter replaces it.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_get_act_flag", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_act_flag(IntPtr obj);

		// Natives behind the wrappers in GroupInfo.cs (notice, money, passive join, act_flag).
		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_set_notice", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_notice(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		/// <summary>
		/// Has the same pointer-and-byte-length shape as _get_name, so reading it means copying len
		/// bytes and decoding them as UTF-8 to match the other string getters.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_get_notice", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_notice(IntPtr obj, ref int len);
		/// <summary>
		/// has_money reports presence as an int, separately from get_money, so an absent money
		/// field can be told apart from one holding 0 once the result is compared with 1, as the
		/// other presence checks do.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_has_money", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_money(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_has_passive_join_allowed", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_passive_join_allowed(IntPtr obj);
		/// <summary>
		/// The passive_join_allowed natives take and return raw ints, so code inside GroupInfo must
		/// convert to and from bool in the 1-or-0 form used throughout.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_set_passive_join_allowed", CallingConvention = CallingConvention.Cdecl)]
		private static extern void _set_passive_join_allowed(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_get_passive_join_allowed", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _get_passive_join_allowed(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_has_passive_join_min_player_level", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_passive_join_min_player_level(IntPtr obj);
		/// <summary>
		/// _has_act_flag provides a presence test to pair with get_act_flag and returns an int,
		/// like the other has_ natives.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupInfo_has_act_flag", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_act_flag(IntPtr obj);
	}
}
