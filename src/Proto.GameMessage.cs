/*
 * Binds the GameMessage notice in libproto, which holds a Type, a SubType naming the event, and a
 * Details part with player names, camps, items and numbers. The enum-typed setters and getters
 * pass Type and SubType across as 32-bit ints. Details is reached through get_details and read or
 * written with its own static methods. Most of its fields are plain ints or a long. The two player
 * names need marshalling: UTF-16 on the way in, and a UTF-8 byte copy on the way out.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the GameMessage message handle.
	/// </summary>
	public class GameMessage
	{
		/// <summary>
		/// SubType is a closed list numbered 1 to 43. get_sub_type can still return a number
		/// outside it, because C# does not check enum casts, so a switch over it needs a default
		/// branch.
		/// </summary>
		public enum SubType
		{
			item_obtained = 1,
			kill_player = 2,
			kill_boss_npc = 3,
			vip_level_up = 4,
			obtain_soul = 5,
			activity_opened = 6,
			add_group_contribution = 7,
			arena_win_streak = 8,
			offline_arena_rank = 9,
			offline_arena_win_streak = 10,
			country_vote_begin = 11,
			country_vote_end = 12,
			country_war_begin = 13,
			country_war_end = 14,
			country_war_crystal_die = 15,
			country_war_op_die = 16,
			equip_quality_to_yellow = 17,
			equip_quality_to_perfectyellow = 18,
			equip_star_to_100 = 19,
			god_weapon_levelup = 20,
			group_territory_first = 21,
			group_territory_occupy = 22,
			horse_advance = 23,
			wing_advance = 24,
			imperial_contest_first = 25,
			king_defence_success = 26,
			king_delcarewar = 27,
			king_giftbag = 28,
			king_login = 29,
			king_logout = 30,
			king_publish_quest = 31,
			money_tree = 32,
			provender_escort = 33,
			provender_intercept = 34,
			question_all_right = 35,
			riding_alone_level = 36,
			riding_alone_success = 37,
			skybook_level_max = 38,
			title_obtain_gold = 39,
			warlords_combo = 40,
			world_boss_failed = 41,
			world_boss_first = 42,
			world_boss_victory = 43,
		}

		/// <summary>
		/// Uses the same handle lifecycle as the other message bindings: Create, fill or parse,
		/// then Free once done.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_GameMessage", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_GameMessage", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_GameMessage", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_GameMessage", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_GameMessage_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_GameMessage_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Who shows the notice: the processor a GameMessage goes to, with its SubType.
		/// </summary>
		public enum Type
		{
			Frequence = 1,
			System = 2,
			Event = 3,
			Group = 4,
		}

		/// <summary>
		/// An enum parameter is marshalled as its underlying int, so set_type(h, Type.Group) passes
		/// 4. The native side sees only the number.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GameMessage_set_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_type(IntPtr obj, Type val);
		[DllImport("libproto", EntryPoint = "Proto_GameMessage_get_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern Type get_type(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GameMessage_set_sub_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_sub_type(IntPtr obj, SubType val);
		/// <summary>
		/// A value outside SubType comes back unchanged. For example, 44 becomes a SubType with no
		/// name, and Enum.IsDefined returns false for it.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GameMessage_get_sub_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern SubType get_sub_type(IntPtr obj);

		/// <summary>
		/// Returns the handle of the Details part within obj. The Details methods take this handle,
		/// not the GameMessage handle.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GameMessage_get_details", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_details(IntPtr obj);

		/// <summary>
		/// Bindings for the Details part of a GameMessage message; its handle is owned by the parent message.
		/// </summary>
		public class Details
		{
			[DllImport("libproto", EntryPoint = "Proto_GameMessage_Details_has_player_a", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _has_player_a(IntPtr obj);
			/// <summary>
			/// Only an exact 1 from native code counts as true; 0, 2 and -1 all give false. This is
			/// stricter than C's rule that any nonzero value is true.
			/// </summary>
			public static bool has_player_a(IntPtr obj)
			{
				return _has_player_a(obj) == 1;
			}
			/// <summary>
			/// The marshaller passes a temporary, null-terminated UTF-16 copy of str that lasts
			/// only for the call. A null string is passed as a null pointer.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_GameMessage_Details_set_player_a", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_player_a(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
			/// <summary>
			/// The ref len receives the length that get_player_a then uses as a byte count. This
			/// code never frees the returned pointer.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_GameMessage_Details_get_player_a", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr _get_player_a(IntPtr obj, ref int len);
			public static string get_player_a(IntPtr obj)
			{
				// len starts at 0, so if native code leaves it untouched, an empty array is
				// allocated, no bytes are copied, and the result is an empty string.
				int len = 0;
				IntPtr p = _get_player_a(obj, ref len);
				byte[] bs = new byte[len];
				// The bytes are copied into managed memory before decoding, so the returned string
				// does not depend on the native buffer after the call.
				Marshal.Copy(p, bs, 0, len);
				// The bytes are decoded as UTF-8, so len counts bytes, not characters: "é" arrives
				// as 2 bytes and yields a 1-character string. Invalid sequences become U+FFFD
				// replacement characters instead of throwing an exception.
				return System.Text.Encoding.UTF8.GetString(bs);
			}

			[DllImport("libproto", EntryPoint = "Proto_GameMessage_Details_set_player_a_sn", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_player_a_sn(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_GameMessage_Details_get_player_a_sn", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_player_a_sn(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_GameMessage_Details_set_player_a_camp", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_player_a_camp(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_GameMessage_Details_get_player_a_camp", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_player_a_camp(IntPtr obj);

			/// <summary>
			/// Uses the same UTF-16 marshalling as set_player_a: a temporary copy that lasts only
			/// for the call.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_GameMessage_Details_set_player_b", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_player_b(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
			[DllImport("libproto", EntryPoint = "Proto_GameMessage_Details_get_player_b", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr _get_player_b(IntPtr obj, ref int len);
			/// <summary>
			/// Follows the same read-length, copy, then decode-UTF-8 path as get_player_a, for the
			/// player_b field.
			/// </summary>
			public static string get_player_b(IntPtr obj)
			{
				int len = 0;
				IntPtr p = _get_player_b(obj, ref len);
				byte[] bs = new byte[len];
				Marshal.Copy(p, bs, 0, len);
				return System.Text.Encoding.UTF8.GetString(bs);
			}

			[DllImport("libproto", EntryPoint = "Proto_GameMessage_Details_set_player_b_camp", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_player_b_camp(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_GameMessage_Details_get_player_b_camp", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_player_b_camp(IntPtr obj);

			/// <summary>
			/// param and param2 are raw ints with no managed check; whatever is set here reaches
			/// native code unchanged.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_GameMessage_Details_set_param", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_param(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_GameMessage_Details_get_param", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_param(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_GameMessage_Details_set_param2", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_param2(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_GameMessage_Details_get_param2", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_param2(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_GameMessage_Details_set_item_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_item_id(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_GameMessage_Details_get_item_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_item_id(IntPtr obj);

			/// <summary>
			/// item_sn is a 64-bit long, unlike the other numeric fields, so it must not be
			/// narrowed to int. A value such as 5000000000 would not fit.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_GameMessage_Details_set_item_sn", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_item_sn(IntPtr obj, long val);
			[DllImport("libproto", EntryPoint = "Proto_GameMessage_Details_get_item_sn", CallingConvention = CallingConvention.Cdecl)]
			public static extern long get_item_sn(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_GameMessage_Details_set_item_quality", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_item_quality(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_GameMessage_Details_get_item_quality", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_item_quality(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_GameMessage_Details_set_map_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_map_id(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_GameMessage_Details_get_map_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_map_id(IntPtr obj);
		}
	}
}
