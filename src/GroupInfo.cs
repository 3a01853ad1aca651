/*
 * Turns raw results from the private group-info helpers into .NET values: presence and flag
 * queries are true only when the helper returns exactly 1, the flag setter sends 1 for true and 0
 * for false, and the notice text is copied from a pointer plus byte count and decoded as UTF-8.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

public partial class Proto
{
    public partial class GroupInfo
    {
        public static string get_notice(System.IntPtr obj)
		{
			int len = 0;
			System.IntPtr buf = _get_notice(obj, ref len);
			byte[] tmp_buf_13389 = new byte[len];
			Marshal.Copy(buf, tmp_buf_13389, 0, len);
			return System.Text.Encoding.UTF8.GetString(tmp_buf_13389);
		}
		public static bool has_money(System.IntPtr obj)
		{
			return _has_money(obj) == 1;
		}
		public static bool has_passive_join_allowed(System.IntPtr obj)
		{
			return _has_passive_join_allowed(obj) == 1;
		}
		public static void set_passive_join_allowed(System.IntPtr obj, bool val)
		{
			_set_passive_join_allowed(obj, val?1:0);
		}
		public static bool get_passive_join_allowed(System.IntPtr obj)
		{
			return _get_passive_join_allowed(obj) == 1;
		}
		public static bool has_passive_join_min_player_level(System.IntPtr obj)
		{
			return _has_passive_join_min_player_level(obj) == 1;
		}
		public static bool has_act_flag(System.IntPtr obj)
		{
			return _has_act_flag(obj) == 1;
		}
    }

}
