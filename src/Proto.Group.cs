/*
 * Exposes the fields of a Group message and of its nested parts as static P/Invoke wrappers over
 * the native libproto library, each call taking the IntPtr handle of a native message as its first
 * argument. Integer fields pass straight through with the Cdecl convention. Boolean fields cross
 * as an int: they are written as 1 or 0 and read back as true only when the native side returns
 * exactly 1. String setters hand over a UTF-16 string; string getters receive a pointer plus a
 * byte length, copy those bytes into a managed array and decode them as UTF-8. Repeated fields use
 * a size, add and get trio that returns element handles as raw IntPtr values.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	public partial class Group
	{

		/// <summary>
		/// Client requests carried in subid (MsgPacket); the server answers with its own kinds.
		/// </summary>
		public enum Request
		{
			/// <summary>
			/// Members are numbered from 1 without gaps up to 24. The number is what the packet
			/// carries, so renaming a member is harmless, but changing or reusing a value changes
			/// which request the packet represents.
			/// </summary>
			QueryGroupList = 1,
			CreateGroup = 2,
			RequestList = 3,
			RequestProcess = 4,
			Join = 5,
			Levelup = 6,
			Contribution = 7,
			Exit = 8,
			KickMember = 9,
			ChangeNotice = 10,
			Appointment = 11,
			Weal = 12,
			OpenAct = 13,
			Invite = 14,
			InviteAgree = 15,
			InviteRefuse = 16,
			GodFeteOpen = 17,
			GodFeteBegin = 18,
			GodFeteBlessing = 19,
			TreeWater = 20,
			TreeHarvest = 21,
			TreeAmountHarvest = 22,
			PrayInfo = 23,
			Pray = 24,
		}

		/// <summary>
		/// Writes the top-level page_index field. GroupListJoin has a method with the same name
		/// bound to a different native entry point, so the class used to make the call decides
		/// which field is written.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Group_set_page_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_page_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Group_get_page_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_page_index(IntPtr obj);

		/// <summary>
		/// Raw int form of the only_can_join flag. It is private so callers go through the bool
		/// wrappers below, which always encode the value as 1 or 0.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Group_set_only_can_join", CallingConvention = CallingConvention.Cdecl)]
		private static extern void _set_only_can_join(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Group_get_only_can_join", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _get_only_can_join(IntPtr obj);
		public static void set_only_can_join(IntPtr obj, bool val)
		{
			_set_only_can_join(obj, val ? 1 : 0);
		}
		/// <summary>
		/// Compares against 1 instead of testing for non-zero, so any native value other than
		/// exactly 1, such as 2 or -1, reads back as false.
		/// </summary>
		public static bool get_only_can_join(IntPtr obj)
		{
			return _get_only_can_join(obj) == 1;
		}

		/// <summary>
		/// The string is marshalled as a null-terminated UTF-16 (LPWStr) buffer that exists only
		/// for the duration of the call, while get_req_name reads the field back as UTF-8 bytes.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Group_set_req_name", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_req_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		/// <summary>
		/// Returns a pointer to the field's bytes and stores their count in len. The count is in
		/// bytes, not characters, and the getter relies on no terminator.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Group_get_req_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_req_name(IntPtr obj, ref int len);
		/// <summary>
		/// Trace: if the native side reports len 5 and the bytes are five ASCII letters, a 5-byte
		/// array is filled and decoded to a 5-character string; a multi-byte UTF-8 character makes
		/// the string shorter than len. With a valid pointer and len 0 the result is the empty
		/// string. A negative len makes the array allocation throw OverflowException.
		/// </summary>
		public static string get_req_name(IntPtr obj)
		{
			// len must be assigned before the call because C# requires ref arguments to be
			// definitely assigned; the native call overwrites it with the byte count.
			int len = 0;
			IntPtr p = _get_req_name(obj, ref len);
			byte[] bs = new byte[len];
			// Copying into a managed array before decoding means the returned string holds its own
			// characters and keeps no reference into native memory.
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}

		/// <summary>
		/// Uses the same string convention as req_name: UTF-16 goes in here, and get_req_notice
		/// reads UTF-8 bytes back out.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Group_set_req_notice", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_req_notice(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		[DllImport("libproto", EntryPoint = "Proto_Group_get_req_notice", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_req_notice(IntPtr obj, ref int len);
		public static string get_req_notice(IntPtr obj)
		{
			int len = 0;
			IntPtr p = _get_req_notice(obj, ref len);
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}

		/// <summary>
		/// player_sn and the other int fields below are plain pass-throughs. The value crosses the
		/// boundary as a signed 32-bit int, with no range check on the managed side.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Group_set_player_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_player_sn(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Group_get_player_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_player_sn(IntPtr obj);

		/// <summary>
		/// flag follows the same pattern as only_can_join: a private int native paired with public
		/// bool wrappers.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Group_set_flag", CallingConvention = CallingConvention.Cdecl)]
		private static extern void _set_flag(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Group_get_flag", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _get_flag(IntPtr obj);
		public static void set_flag(IntPtr obj, bool val)
		{
			_set_flag(obj, val ? 1 : 0);
		}
		public static bool get_flag(IntPtr obj)
		{
			return _get_flag(obj) == 1;
		}

		[DllImport("libproto", EntryPoint = "Proto_Group_set_req_group_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_req_group_sn(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Group_get_req_group_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_req_group_sn(IntPtr obj);

		/// <summary>
		/// contribution_type is taken as a raw int, and nothing here ties it to
		/// GroupContribution.Type, so the caller chooses the numeric value.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Group_set_contribution_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_contribution_type(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Group_get_contribution_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_contribution_type(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Group_set_money", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_money(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Group_get_money", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_money(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Group_set_appoint_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_appoint_type(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Group_get_appoint_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_appoint_type(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Group_set_act_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_act_id(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Group_get_act_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_act_id(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Group_set_target_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_target_sn(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Group_get_target_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_target_sn(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Group_set_param", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_param(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Group_get_param", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_param(IntPtr obj);
		/// <summary>
		/// Bindings for the GroupContribution part of a Group message; its handle is owned by the parent message.
		/// </summary>
		public class GroupContribution
		{
			/// <summary>
			/// Numbered 1 and 2 with no zero member, so default(Type), which is 0, matches neither
			/// name.
			/// </summary>
			public enum Type
			{
				Normal = 1,
				Amount = 2,
			}

			/// <summary>
			/// These accessors take the handle of a GroupContribution part, not of the Group
			/// message itself. Passing the wrong kind of handle is not detected in managed code,
			/// because both are bare IntPtr values.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Group_GroupContribution_set_count", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_count(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Group_GroupContribution_get_count", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_count(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the GroupListJoin part of a Group message; its handle is owned by the parent message.
		/// </summary>
		public class GroupListJoin
		{
			[DllImport("libproto", EntryPoint = "Proto_Group_GroupListJoin_set_page_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_page_index(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Group_GroupListJoin_get_page_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_page_index(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Group_GroupListJoin_set_page_total", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_page_total(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Group_GroupListJoin_get_page_total", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_page_total(IntPtr obj);

			/// <summary>
			/// list_size, add_list and get_list form the repeated-field trio: read the count,
			/// append a new element and receive its handle, or fetch the handle at an index.
			/// get_list passes the index to native code without any managed bounds check, so it
			/// must stay within 0 to list_size(obj) - 1.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Group_GroupListJoin_size_list", CallingConvention = CallingConvention.Cdecl)]
			public static extern int list_size(IntPtr obj);
			/// <summary>
			/// The returned IntPtr is the handle of the newly appended element, to be filled
			/// through setters that accept such a handle.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Group_GroupListJoin_add_list", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr add_list(IntPtr obj);
			[DllImport("libproto", EntryPoint = "Proto_Group_GroupListJoin_get_list", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_list(IntPtr obj, int index);
		}

		/// <summary>
		/// Bindings for the GroupRequestInfoList part of a Group message; its handle is owned by the parent message.
		/// </summary>
		public class GroupRequestInfoList
		{
			/// <summary>
			/// Applies the same size, add and get pattern as GroupListJoin's list to the
			/// request_info entries, again with no managed check on the index.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Group_GroupRequestInfoList_size_request_info", CallingConvention = CallingConvention.Cdecl)]
			public static extern int request_info_size(IntPtr obj);
			[DllImport("libproto", EntryPoint = "Proto_Group_GroupRequestInfoList_add_request_info", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr add_request_info(IntPtr obj);
			[DllImport("libproto", EntryPoint = "Proto_Group_GroupRequestInfoList_get_request_info", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_request_info(IntPtr obj, int index);
		}

		/// <summary>
		/// Bindings for the GroupSyncRequestInfo part of a Group message; its handle is owned by the parent message.
		/// </summary>
		public class GroupSyncRequestInfo
		{
			[DllImport("libproto", EntryPoint = "Proto_Group_GroupSyncRequestInfo_set_join_flag", CallingConvention = CallingConvention.Cdecl)]
			private static extern void _set_join_flag(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Group_GroupSyncRequestInfo_get_join_flag", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _get_join_flag(IntPtr obj);
			public static void set_join_flag(IntPtr obj, bool val)
			{
				_set_join_flag(obj, val ? 1 : 0);
			}
			public static bool get_join_flag(IntPtr obj)
			{
				return _get_join_flag(obj) == 1;
			}

			[DllImport("libproto", EntryPoint = "Proto_Group_GroupSyncRequestInfo_set_join_count", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_join_count(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Group_GroupSyncRequestInfo_get_join_count", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_join_count(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Group_GroupSyncRequestInfo_set_join_name", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_join_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
			[DllImport("libproto", EntryPoint = "Proto_Group_GroupSyncRequestInfo_get_join_name", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr _get_join_name(IntPtr obj, ref int len);
			public static string get_join_name(IntPtr obj)
			{
				int len = 0;
				IntPtr p = _get_join_name(obj, ref len);
				byte[] bs = new byte[len];
				Marshal.Copy(p, bs, 0, len);
				return System.Text.Encoding.UTF8.GetString(bs);
			}
		}

		/// <summary>
		/// Bindings for the GroupWeal part of a Group message; its handle is owned by the parent message.
		/// </summary>
		public class GroupWeal
		{
			/// <summary>
			/// is_weal uses the same bool-over-int encoding, so reading it back yields true only
			/// for a native 1.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Group_GroupWeal_set_is_weal", CallingConvention = CallingConvention.Cdecl)]
			private static extern void _set_is_weal(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Group_GroupWeal_get_is_weal", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _get_is_weal(IntPtr obj);
			public static void set_is_weal(IntPtr obj, bool val)
			{
				_set_is_weal(obj, val ? 1 : 0);
			}
			public static bool get_is_weal(IntPtr obj)
			{
				return _get_is_weal(obj) == 1;
			}
		}

		/// <summary>
		/// Bindings for the InviteJoin part of a Group message; its handle is owned by the parent message.
		/// </summary>
		public class InviteJoin
		{
			/// <summary>
			/// Like GroupContribution.Type, the values start at 1, so the default value 0 is not a
			/// named action.
			/// </summary>
			public enum Type
			{
				Request = 1,
				Refuse = 2,
			}

			/// <summary>
			/// Takes the enum directly, marshalled as its underlying int, so Request crosses as 1
			/// and Refuse as 2. A native value outside those comes back as an unnamed Type value
			/// without any exception.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Group_InviteJoin_set_action", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_action(IntPtr obj, Type val);
			[DllImport("libproto", EntryPoint = "Proto_Group_InviteJoin_get_action", CallingConvention = CallingConvention.Cdecl)]
			public static extern Type get_action(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Group_InviteJoin_set_group_sn", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_group_sn(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Group_InviteJoin_get_group_sn", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_group_sn(IntPtr obj);

			/// <summary>
			/// group_name, player_name and your_name each pair a UTF-16 setter with a private
			/// pointer-and-length getter that decodes UTF-8, exactly as req_name does.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Group_InviteJoin_set_group_name", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_group_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
			[DllImport("libproto", EntryPoint = "Proto_Group_InviteJoin_get_group_name", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr _get_group_name(IntPtr obj, ref int len);
			public static string get_group_name(IntPtr obj)
			{
				int len = 0;
				IntPtr p = _get_group_name(obj, ref len);
				byte[] bs = new byte[len];
				Marshal.Copy(p, bs, 0, len);
				return System.Text.Encoding.UTF8.GetString(bs);
			}

			[DllImport("libproto", EntryPoint = "Proto_Group_InviteJoin_set_player_name", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_player_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
			[DllImport("libproto", EntryPoint = "Proto_Group_InviteJoin_get_player_name", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr _get_player_name(IntPtr obj, ref int len);
			public static string get_player_name(IntPtr obj)
			{
				int len = 0;
				IntPtr p = _get_player_name(obj, ref len);
				byte[] bs = new byte[len];
				Marshal.Copy(p, bs, 0, len);
				return System.Text.Encoding.UTF8.GetString(bs);
			}

			[DllImport("libproto", EntryPoint = "Proto_Group_InviteJoin_set_your_name", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_your_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
			[DllImport("libproto", EntryPoint = "Proto_Group_InviteJoin_get_your_name", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr _get_your_name(IntPtr obj, ref int len);
			public static string get_your_name(IntPtr obj)
			{
				int len = 0;
				IntPtr p = _get_your_name(obj, ref len);
				byte[] bs = new byte[len];
				Marshal.Copy(p, bs, 0, len);
				return System.Text.Encoding.UTF8.GetString(bs);
			}
		}
	}
}
