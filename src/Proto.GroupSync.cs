/*
 * Declares P/Invoke bindings into the native libproto library for a GroupSync message and its
 * nested MemberEvent and ActFlagEvent parts. Every method is static and takes an opaque IntPtr
 * handle. A caller gets a root handle from Create, fills or reads it through the field accessors,
 * and converts it with Parse or Serialize. It must then release the handle with Free. Nested
 * handles come back from the add_ and get_ calls on the repeated fields. Small managed wrappers
 * turn native ints into bool and copy native strings out as UTF-8 bytes, and no state is kept on
 * the managed side.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the GroupSync message handle.
	/// </summary>
	public class GroupSync
	{
		/// <summary>
		/// Set_event_type and get_event_type marshal this as its underlying int. Values start at 1,
		/// so default(MemberEventType), which is 0, names no member. Get_event_type returns any
		/// number read from native code as a MemberEventType without checking it.
		/// </summary>
		public enum MemberEventType
		{
			Online = 1,
			Offline = 2,
			UpdateInfo = 3,
			Kicked = 4,
			Exit = 5,
		}

		/// <summary>
		/// Returns a new native GroupSync handle. Nothing on the managed side tracks or wraps it,
		/// so each handle from here needs exactly one matching Free call or the native object
		/// leaks.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_GroupSync", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		/// <summary>
		/// After this call the handle is dangling, and passing it to any other binding here is
		/// undefined at the native level.
		/// </summary>
		[DllImport("libproto", EntryPoint = "free_Proto_GroupSync", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_GroupSync", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		/// <summary>
		/// Both arguments must be live GroupSync handles. They are passed in the order obj, from.
		/// </summary>
		[DllImport("libproto", EntryPoint = "copyfrom_Proto_GroupSync", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// buf must point to at least size readable bytes of unmanaged memory, such as from
		/// Marshal.AllocHGlobal or a pinned array. The int result comes straight from libproto and
		/// is not checked here.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupSync_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// The caller owns buf and must give it room for size bytes. As with Parse, the returned
		/// int is handed back unchecked.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupSync_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_GroupSync_has_group_level", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_group_level(IntPtr obj);
		/// <summary>
		/// Only a native result of exactly 1 counts as present, so 0 or any other value gives
		/// false. Every has_ wrapper in this file uses the same test.
		/// </summary>
		public static bool has_group_level(IntPtr obj)
		{
			return _has_group_level(obj) == 1;
		}
		[DllImport("libproto", EntryPoint = "Proto_GroupSync_set_group_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_group_level(IntPtr obj, int val);
		/// <summary>
		/// Returns whatever value the native side holds. Call has_group_level first when an unset
		/// field must be told apart from a stored value.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupSync_get_group_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_group_level(IntPtr obj);

		/// <summary>
		/// group_money is a 32-bit int like group_level, so amounts outside the int range cannot
		/// pass through these bindings.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupSync_has_group_money", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_group_money(IntPtr obj);
		public static bool has_group_money(IntPtr obj)
		{
			return _has_group_money(obj) == 1;
		}
		[DllImport("libproto", EntryPoint = "Proto_GroupSync_set_group_money", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_group_money(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupSync_get_group_money", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_group_money(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupSync_has_group_notice", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_group_notice(IntPtr obj);
		public static bool has_group_notice(IntPtr obj)
		{
			return _has_group_notice(obj) == 1;
		}
		/// <summary>
		/// The managed string is passed as a null-terminated UTF-16 (LPWStr) buffer that exists
		/// only for the duration of the call. The native side therefore has to copy it to keep it.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupSync_set_group_notice", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_group_notice(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		[DllImport("libproto", EntryPoint = "Proto_GroupSync_get_group_notice", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_group_notice(IntPtr obj, ref int len);
		/// <summary>
		/// Reads the notice in two steps. The native call returns a pointer to the text and writes
		/// its byte length into len, then exactly len bytes are copied into a managed array and
		/// decoded as UTF-8, so no terminator is needed. For example, bytes 0x68 0x69 give len 2
		/// and the string "hi", and len 0 yields an empty string. The pointer is read but never
		/// freed here.
		/// </summary>
		public static string get_group_notice(IntPtr obj)
		{
			int len = 0;
			IntPtr p = _get_group_notice(obj, ref len);
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}

		/// <summary>
		/// add_member is a repeated message field. add_member_size gives the element count,
		/// add_add_member appends a new element and returns its handle, and get_add_member returns
		/// the handle at an index from 0 to count minus 1. No index check happens on the managed
		/// side.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupSync_size_add_member", CallingConvention = CallingConvention.Cdecl)]
		public static extern int add_member_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupSync_add_add_member", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr add_add_member(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupSync_get_add_member", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_add_member(IntPtr obj, int index);

		/// <summary>
		/// member_event uses the same size, add and get trio, and its elements are read and written
		/// through the MemberEvent accessors below.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupSync_size_member_event", CallingConvention = CallingConvention.Cdecl)]
		public static extern int member_event_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupSync_add_member_event", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr add_member_event(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupSync_get_member_event", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_member_event(IntPtr obj, int index);

		[DllImport("libproto", EntryPoint = "Proto_GroupSync_size_flag_event", CallingConvention = CallingConvention.Cdecl)]
		public static extern int flag_event_size(IntPtr obj);
		/// <summary>
		/// flag_event follows the same pattern: it appends or returns native element handles by
		/// position.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupSync_add_flag_event", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr add_flag_event(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_GroupSync_get_flag_event", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_flag_event(IntPtr obj, int index);

		/// <summary>
		/// Bindings for the MemberEvent part of a GroupSync message; its handle is owned by the parent message.
		/// </summary>
		public class MemberEvent
		{
			/// <summary>
			/// Values cross the boundary as plain ints typed as MemberEventType. event_type and
			/// member_sn have no has_ binding, unlike the other member fields, so their unset state
			/// cannot be detected here.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_GroupSync_MemberEvent_set_event_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_event_type(IntPtr obj, MemberEventType val);
			[DllImport("libproto", EntryPoint = "Proto_GroupSync_MemberEvent_get_event_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern MemberEventType get_event_type(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_GroupSync_MemberEvent_set_member_sn", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_member_sn(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_GroupSync_MemberEvent_get_member_sn", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_member_sn(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_GroupSync_MemberEvent_has_member_type", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _has_member_type(IntPtr obj);
			public static bool has_member_type(IntPtr obj)
			{
				return _has_member_type(obj) == 1;
			}
			[DllImport("libproto", EntryPoint = "Proto_GroupSync_MemberEvent_set_member_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_member_type(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_GroupSync_MemberEvent_get_member_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_member_type(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_GroupSync_MemberEvent_has_member_level", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _has_member_level(IntPtr obj);
			public static bool has_member_level(IntPtr obj)
			{
				return _has_member_level(obj) == 1;
			}
			[DllImport("libproto", EntryPoint = "Proto_GroupSync_MemberEvent_set_member_level", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_member_level(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_GroupSync_MemberEvent_get_member_level", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_member_level(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_GroupSync_MemberEvent_has_member_contribution", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _has_member_contribution(IntPtr obj);
			public static bool has_member_contribution(IntPtr obj)
			{
				return _has_member_contribution(obj) == 1;
			}
			[DllImport("libproto", EntryPoint = "Proto_GroupSync_MemberEvent_set_member_contribution", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_member_contribution(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_GroupSync_MemberEvent_get_member_contribution", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_member_contribution(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_GroupSync_MemberEvent_has_member_contribution_total", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _has_member_contribution_total(IntPtr obj);
			public static bool has_member_contribution_total(IntPtr obj)
			{
				return _has_member_contribution_total(obj) == 1;
			}
			[DllImport("libproto", EntryPoint = "Proto_GroupSync_MemberEvent_set_member_contribution_total", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_member_contribution_total(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_GroupSync_MemberEvent_get_member_contribution_total", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_member_contribution_total(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_GroupSync_MemberEvent_has_member_vip_level", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _has_member_vip_level(IntPtr obj);
			public static bool has_member_vip_level(IntPtr obj)
			{
				return _has_member_vip_level(obj) == 1;
			}
			[DllImport("libproto", EntryPoint = "Proto_GroupSync_MemberEvent_set_member_vip_level", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_member_vip_level(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_GroupSync_MemberEvent_get_member_vip_level", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_member_vip_level(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the ActFlagEvent part of a GroupSync message; its handle is owned by the parent message.
		/// </summary>
		public class ActFlagEvent
		{
			[DllImport("libproto", EntryPoint = "Proto_GroupSync_ActFlagEvent_set_act_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_act_id(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_GroupSync_ActFlagEvent_get_act_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_act_id(IntPtr obj);

			/// <summary>
			/// The raw int accessors stay private so callers only ever see bool, and set_flag
			/// stores true as 1 and false as 0.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_GroupSync_ActFlagEvent_set_flag", CallingConvention = CallingConvention.Cdecl)]
			private static extern void _set_flag(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_GroupSync_ActFlagEvent_get_flag", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _get_flag(IntPtr obj);
			public static void set_flag(IntPtr obj, bool val)
			{
				_set_flag(obj, val ? 1 : 0);
			}
			/// <summary>
			/// Any stored value other than 1, such as 2 or -1, reads back as false. So a flag
			/// written natively as some other nonzero value does not count as set.
			/// </summary>
			public static bool get_flag(IntPtr obj)
			{
				return _get_flag(obj) == 1;
			}
		}
	}
}
