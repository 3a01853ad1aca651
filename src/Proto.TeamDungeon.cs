using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the TeamDungeon message handle.
	/// </summary>
	public class TeamDungeon
	{
		public enum ClientMessageType
		{
			List = 1,
			Create = 2,
			Join = 3,
			Exit = 4,
			InviteFriend = 5,
			Kick = 6,
			Ready = 7,
			Start = 8,
		}

		[DllImport("libproto", EntryPoint = "create_Proto_TeamDungeon", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_TeamDungeon", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_TeamDungeon", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_TeamDungeon", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_set_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_subid(IntPtr obj, ClientMessageType val);
		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_get_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern ClientMessageType get_subid(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_set_dungeon_ref", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_dungeon_ref(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_get_dungeon_ref", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_dungeon_ref(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_set_target_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_target_sn(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_get_target_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_target_sn(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_set_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_get_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_index(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_set_password", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_password(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_get_password", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_password(IntPtr obj, ref int len);
		public static string get_password(IntPtr obj)
		{
			int len = 0;
			IntPtr p = _get_password(obj, ref len);
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}

		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_set_ready", CallingConvention = CallingConvention.Cdecl)]
		private static extern void _set_ready(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_get_ready", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _get_ready(IntPtr obj);
		public static void set_ready(IntPtr obj, bool val)
		{
			_set_ready(obj, val ? 1 : 0);
		}
		public static bool get_ready(IntPtr obj)
		{
			return _get_ready(obj) == 1;
		}

		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_set_npc_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_npc_sn(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_get_npc_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_npc_sn(IntPtr obj);
	}
}
