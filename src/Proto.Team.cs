/*
 * Binds the Team message of libproto: an opaque handle with lifecycle and byte-buffer calls, a
 * subid int, and one getter per nested part that returns a handle into the message. The nested
 * classes give field accessors for those parts, such as team info with online and offline member
 * lists, per-member records, and a leave record whose kind is the LeaveType enum. Reading a part
 * takes two steps: get its handle from a Team getter, then pass that handle to the accessors of
 * the nested class for that part.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the Team message handle.
	/// </summary>
	public class Team
	{
		/// <summary>
		/// Values run 1 to 8 in the same order as the part getters below, from TEAM_INFO with
		/// get_team_info through ADD_MEMBER with get_add_member. A zero matches none of them.
		/// </summary>
		public enum Action
		{
			TEAM_INFO = 1,
			UPDATE_MEMBER_INFO = 2,
			MEMBER_ONLINE = 3,
			MEMBER_OFFLINE = 4,
			LEAVE = 5,
			CHANGE_CAPTAIN = 6,
			DISMISS = 7,
			ADD_MEMBER = 8,
		}

		/// <summary>
		/// Used directly as the parameter and return type of Leave.set_type and get_type, so it
		/// crosses as its underlying int: Leave sends 1 and Kicked sends 2.
		/// </summary>
		public enum LeaveType
		{
			Leave = 1,
			Kicked = 2,
		}

		[DllImport("libproto", EntryPoint = "create_Proto_Team", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_Team", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_Team", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_Team", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_Team_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_Team_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// subid is a plain int, so storing an Action takes an explicit cast; for example,
		/// (int)Action.DISMISS gives 7.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Team_set_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_subid(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Team_get_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_subid(IntPtr obj);

		/// <summary>
		/// Each of these getters returns a handle to a part held inside obj. None has a matching
		/// setter, so a part is filled by writing through the returned handle.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Team_get_team_info", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_team_info(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Team_get_update_member_info", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_update_member_info(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Team_get_member_online", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_member_online(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Team_get_member_offline", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_member_offline(IntPtr obj);

		/// <summary>
		/// The getter is named leave_result while the part class is Leave. Read its handle with
		/// Leave.get_sn and Leave.get_type.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Team_get_leave_result", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_leave_result(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Team_get_change_captain", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_change_captain(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Team_get_dismiss", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_dismiss(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Team_get_add_member", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_add_member(IntPtr obj);

		/// <summary>
		/// Bindings for the TeamInfo part of a Team message; its handle is owned by the parent message.
		/// </summary>
		public class TeamInfo
		{
			/// <summary>
			/// teamid and captain_sn are plain ints read from a TeamInfo handle, which comes from
			/// Team.get_team_info.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Team_TeamInfo_set_teamid", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_teamid(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Team_TeamInfo_get_teamid", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_teamid(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Team_TeamInfo_set_captain_sn", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_captain_sn(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Team_TeamInfo_get_captain_sn", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_captain_sn(IntPtr obj);

			/// <summary>
			/// Online and offline members are two separate repeated lists, each with its own size,
			/// append and indexed get. get_ positions are not checked here, so bound each list by
			/// its own size call.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Team_TeamInfo_size_online_member", CallingConvention = CallingConvention.Cdecl)]
			public static extern int online_member_size(IntPtr obj);
			[DllImport("libproto", EntryPoint = "Proto_Team_TeamInfo_add_online_member", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr add_online_member(IntPtr obj);
			[DllImport("libproto", EntryPoint = "Proto_Team_TeamInfo_get_online_member", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_online_member(IntPtr obj, int index);

			[DllImport("libproto", EntryPoint = "Proto_Team_TeamInfo_size_offline_member", CallingConvention = CallingConvention.Cdecl)]
			public static extern int offline_member_size(IntPtr obj);
			/// <summary>
			/// Appends an entry to the offline list and returns its handle. The entry's fields are
			/// written afterwards through that handle.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Team_TeamInfo_add_offline_member", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr add_offline_member(IntPtr obj);
			[DllImport("libproto", EntryPoint = "Proto_Team_TeamInfo_get_offline_member", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_offline_member(IntPtr obj, int index);
		}

		/// <summary>
		/// Bindings for the MemberInfo part of a Team message; its handle is owned by the parent message.
		/// </summary>
		public class MemberInfo
		{
			[DllImport("libproto", EntryPoint = "Proto_Team_MemberInfo_set_sn", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_sn(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Team_MemberInfo_get_sn", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_sn(IntPtr obj);

			/// <summary>
			/// Same string handling as the other name fields: UTF-16 goes in, and a byte count plus
			/// pointer decoded as UTF-8 comes out.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Team_MemberInfo_set_name", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
			[DllImport("libproto", EntryPoint = "Proto_Team_MemberInfo_get_name", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr _get_name(IntPtr obj, ref int len);
			/// <summary>
			/// Copies exactly len bytes from the returned pointer before decoding. For example, a
			/// name of 3 ASCII letters arrives as len 3 and yields a 3-character string.
			/// </summary>
			public static string get_name(IntPtr obj)
			{
				int len = 0;
				IntPtr p = _get_name(obj, ref len);
				byte[] bs = new byte[len];
				Marshal.Copy(p, bs, 0, len);
				return System.Text.Encoding.UTF8.GetString(bs);
			}

			/// <summary>
			/// occupation and camp are raw ints with no enum defined in this class, so their values
			/// pass through unchanged.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Team_MemberInfo_set_occupation", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_occupation(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Team_MemberInfo_get_occupation", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_occupation(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Team_MemberInfo_set_camp", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_camp(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Team_MemberInfo_get_camp", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_camp(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Team_MemberInfo_set_level", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_level(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Team_MemberInfo_get_level", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_level(IntPtr obj);

			/// <summary>
			/// hp and maxhp are separate ints. Nothing here keeps hp at or below maxhp.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Team_MemberInfo_set_hp", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_hp(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Team_MemberInfo_get_hp", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_hp(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Team_MemberInfo_set_maxhp", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_maxhp(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Team_MemberInfo_get_maxhp", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_maxhp(IntPtr obj);

			/// <summary>
			/// x and y cross as 32-bit floats, so a double position is narrowed on the way in. For
			/// example, 1.1 becomes the nearest float, about 1.10000002.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Team_MemberInfo_set_x", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_x(IntPtr obj, float val);
			[DllImport("libproto", EntryPoint = "Proto_Team_MemberInfo_get_x", CallingConvention = CallingConvention.Cdecl)]
			public static extern float get_x(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Team_MemberInfo_set_y", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_y(IntPtr obj, float val);
			[DllImport("libproto", EntryPoint = "Proto_Team_MemberInfo_get_y", CallingConvention = CallingConvention.Cdecl)]
			public static extern float get_y(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the MemberCurrentInfo part of a Team message; its handle is owned by the parent message.
		/// </summary>
		public class MemberCurrentInfo
		{
			/// <summary>
			/// A narrower member record than MemberInfo: it has sn, hp, maxhp, level, x and y, but
			/// no name, occupation or camp.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Team_MemberCurrentInfo_set_sn", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_sn(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Team_MemberCurrentInfo_get_sn", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_sn(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Team_MemberCurrentInfo_set_hp", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_hp(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Team_MemberCurrentInfo_get_hp", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_hp(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Team_MemberCurrentInfo_set_maxhp", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_maxhp(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Team_MemberCurrentInfo_get_maxhp", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_maxhp(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Team_MemberCurrentInfo_set_level", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_level(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Team_MemberCurrentInfo_get_level", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_level(IntPtr obj);

			/// <summary>
			/// Position again as 32-bit floats, with the same narrowing as in MemberInfo.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Team_MemberCurrentInfo_set_x", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_x(IntPtr obj, float val);
			[DllImport("libproto", EntryPoint = "Proto_Team_MemberCurrentInfo_get_x", CallingConvention = CallingConvention.Cdecl)]
			public static extern float get_x(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Team_MemberCurrentInfo_set_y", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_y(IntPtr obj, float val);
			[DllImport("libproto", EntryPoint = "Proto_Team_MemberCurrentInfo_get_y", CallingConvention = CallingConvention.Cdecl)]
			public static extern float get_y(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the OfflineMemberInfo part of a Team message; its handle is owned by the parent message.
		/// </summary>
		public class OfflineMemberInfo
		{
			/// <summary>
			/// Holds only sn, name and occupation, with no hp, level or position fields.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Team_OfflineMemberInfo_set_sn", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_sn(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Team_OfflineMemberInfo_get_sn", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_sn(IntPtr obj);

			/// <summary>
			/// Same UTF-16 marshalling as MemberInfo.set_name.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Team_OfflineMemberInfo_set_name", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
			[DllImport("libproto", EntryPoint = "Proto_Team_OfflineMemberInfo_get_name", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr _get_name(IntPtr obj, ref int len);
			/// <summary>
			/// Same read pattern as MemberInfo.get_name: a pointer plus byte count, copied and then
			/// decoded as UTF-8. A negative count throws OverflowException at the array allocation.
			/// </summary>
			public static string get_name(IntPtr obj)
			{
				int len = 0;
				IntPtr p = _get_name(obj, ref len);
				byte[] bs = new byte[len];
				Marshal.Copy(p, bs, 0, len);
				return System.Text.Encoding.UTF8.GetString(bs);
			}

			[DllImport("libproto", EntryPoint = "Proto_Team_OfflineMemberInfo_set_occupation", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_occupation(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Team_OfflineMemberInfo_get_occupation", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_occupation(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the UpdateMemberInfo part of a Team message; its handle is owned by the parent message.
		/// </summary>
		public class UpdateMemberInfo
		{
			/// <summary>
			/// A list of member records, each returned as a handle by add_info or get_info.
			/// get_info positions go unchecked here, so bound them with info_size.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Team_UpdateMemberInfo_size_info", CallingConvention = CallingConvention.Cdecl)]
			public static extern int info_size(IntPtr obj);
			[DllImport("libproto", EntryPoint = "Proto_Team_UpdateMemberInfo_add_info", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr add_info(IntPtr obj);
			[DllImport("libproto", EntryPoint = "Proto_Team_UpdateMemberInfo_get_info", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_info(IntPtr obj, int index);
		}

		/// <summary>
		/// Bindings for the Leave part of a Team message; its handle is owned by the parent message.
		/// </summary>
		public class Leave
		{
			[DllImport("libproto", EntryPoint = "Proto_Team_Leave_set_sn", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_sn(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Team_Leave_get_sn", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_sn(IntPtr obj);

			/// <summary>
			/// The enum marshals as its underlying int, so get_type can return a LeaveType holding
			/// a number outside 1 and 2, such as 3. Enum.IsDefined separates such values from Leave
			/// and Kicked.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Team_Leave_set_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_type(IntPtr obj, LeaveType val);
			[DllImport("libproto", EntryPoint = "Proto_Team_Leave_get_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern LeaveType get_type(IntPtr obj);
		}
	}
}
