/*
 * Declares the C# side of the native TeamDungeon message in libproto: every member is either a
 * static extern or a thin wrapper, and each takes a native IntPtr handle as its first argument. To
 * send, a caller creates a handle, writes fields through the set_ functions, picks the request
 * with subid and calls Serialize into a buffer. To receive, it fills a handle with Parse and reads
 * the fields back through the get_ functions. Repeated room and member entries are handles from
 * add_ or get_ calls, read with the nested Room and Member classes. String getters copy a
 * length-counted byte block into a managed string, and bool accessors map to an int on the native
 * side.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the TeamDungeon message handle.
	/// </summary>
	public class TeamDungeon
	{
		/// <summary>
		/// The request kinds written to subid. Values start at 1 and cross as their int value,
		/// since the enum's underlying type is int.
		/// </summary>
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

		/// <summary>
		/// Create returns the handle that Free, Clear, CopyFrom, Parse, Serialize and the field
		/// accessors take. Room and Member handles come from add_ or get_ calls on it instead.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_TeamDungeon", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		/// <summary>
		/// Free is the counterpart of Create for top-level handles only; the nested Room and Member
		/// handles are not passed here.
		/// </summary>
		[DllImport("libproto", EntryPoint = "free_Proto_TeamDungeon", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_TeamDungeon", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		/// <summary>
		/// CopyFrom takes the destination handle first and the source second.
		/// </summary>
		[DllImport("libproto", EntryPoint = "copyfrom_Proto_TeamDungeon", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// Parse and Serialize pass buf and size straight through and return the native int result
		/// unchanged. buf is a raw pointer, so the caller supplies unmanaged memory of at least
		/// size bytes.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// subid crosses as an int. get_subid can return a number with no ClientMessageType name,
		/// which C# keeps as an unnamed enum value instead of failing.
		/// </summary>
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

		/// <summary>
		/// The message's own index field, separate from the index field of a Room entry.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_set_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_get_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_index(IntPtr obj);

		/// <summary>
		/// The setter hands the string over as a UTF-16 wide string (LPWStr), while get_password
		/// takes back a byte count and decodes those bytes as UTF-8.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_set_password", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_password(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_get_password", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_password(IntPtr obj, ref int len);
		/// <summary>
		/// Gets a pointer and a byte length from native code, copies exactly len bytes into a
		/// managed array and decodes them. No terminator is looked for, so the length alone bounds
		/// the text: len 4 over the bytes of "abcd" gives "abcd".
		/// </summary>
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
		/// <summary>
		/// ready crosses as an int: true is written as 1 and false as 0.
		/// </summary>
		public static void set_ready(IntPtr obj, bool val)
		{
			_set_ready(obj, val ? 1 : 0);
		}
		/// <summary>
		/// Only a native 1 reads as true; any other value, including other nonzero ones, reads as
		/// false.
		/// </summary>
		public static bool get_ready(IntPtr obj)
		{
			return _get_ready(obj) == 1;
		}

		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_set_npc_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_npc_sn(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_get_npc_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_npc_sn(IntPtr obj);

		/// <summary>
		/// Server messages carried in subid (EliteDungeonData): the rooms of a map (dungeon_ref, room),
		/// the members of the player's room (dungeon_ref, member), a member left (target_sn).
		/// </summary>
		public enum ServerMessageType
		{
			/// <summary>
			/// Reading a server message's subid through get_subid yields a ClientMessageType, which
			/// callers cast to int to compare with these values.
			/// </summary>
			RoomList = 1,
			MemberList = 2,
			MemberExit = 3,
		}

		/// <summary>
		/// Repeated room entries. add_room appends one and returns its handle for the Room setters,
		/// room_size counts them, and get_room fetches one by index, walked from 0 to room_size() -
		/// 1.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_size_room", CallingConvention = CallingConvention.Cdecl)]
		public static extern int room_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_add_room", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr add_room(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_get_room", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_room(IntPtr obj, int index);

		/// <summary>
		/// Repeated member entries, handled like rooms: add_member appends, member_size counts, and
		/// get_member fetches by index from 0 to member_size() - 1.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_size_member", CallingConvention = CallingConvention.Cdecl)]
		public static extern int member_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_add_member", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr add_member(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_get_member", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_member(IntPtr obj, int index);

		/// <summary>
		/// Bindings for the Room part of a TeamDungeon message; its handle is owned by the parent message.
		/// </summary>
		public class Room
		{
			[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_Room_set_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_index(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_Room_get_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_index(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_Room_set_leader_sn", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_leader_sn(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_Room_get_leader_sn", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_leader_sn(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_Room_set_leader_name", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_leader_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
			[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_Room_get_leader_name", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr _get_leader_name(IntPtr obj, ref int len);
			/// <summary>
			/// Same length-bounded copy and UTF-8 decode as get_password; set_leader_name passes
			/// its string as UTF-16.
			/// </summary>
			public static string get_leader_name(IntPtr obj)
			{
				int len = 0;
				IntPtr p = _get_leader_name(obj, ref len);
				byte[] bs = new byte[len];
				Marshal.Copy(p, bs, 0, len);
				return System.Text.Encoding.UTF8.GetString(bs);
			}

			[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_Room_set_leader_level", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_leader_level(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_Room_get_leader_level", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_leader_level(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_Room_set_member_count", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_member_count(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_Room_get_member_count", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_member_count(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the Member part of a TeamDungeon message; its handle is owned by the parent message.
		/// </summary>
		public class Member
		{
			[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_Member_set_sn", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_sn(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_Member_get_sn", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_sn(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_Member_set_name", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
			[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_Member_get_name", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr _get_name(IntPtr obj, ref int len);
			/// <summary>
			/// Copies len bytes from the returned pointer and decodes them as UTF-8, as the other
			/// string getters do.
			/// </summary>
			public static string get_name(IntPtr obj)
			{
				int len = 0;
				IntPtr p = _get_name(obj, ref len);
				byte[] bs = new byte[len];
				Marshal.Copy(p, bs, 0, len);
				return System.Text.Encoding.UTF8.GetString(bs);
			}

			[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_Member_set_level", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_level(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_Member_get_level", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_level(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_Member_set_occupation", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_occupation(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_Member_get_occupation", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_occupation(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_Member_set_fight_value", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_fight_value(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_Member_get_fight_value", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_fight_value(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_Member_set_is_leader", CallingConvention = CallingConvention.Cdecl)]
			private static extern void _set_is_leader(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_TeamDungeon_Member_get_is_leader", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _get_is_leader(IntPtr obj);
			/// <summary>
			/// is_leader crosses as an int: true is written as 1, and only a native 1 reads back as
			/// true.
			/// </summary>
			public static void set_is_leader(IntPtr obj, bool val)
			{
				_set_is_leader(obj, val ? 1 : 0);
			}
			public static bool get_is_leader(IntPtr obj)
			{
				return _get_is_leader(obj) == 1;
			}
		}
	}
}
