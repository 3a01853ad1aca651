/*
 * Binds the native Equip message, which carries equipment requests and six kinds of result. To
 * build a request, call Create, then set_subid with a Request value, then the position, bag and
 * index fields the request needs, and write it out with Serialize. To read a reply, call Parse and
 * get_subid, then take the one get_*_result handle that matches the kind and read its fields
 * through the nested class of the same name. Boolean fields are stored natively as int; every bool
 * wrapper here sends true as 1 and reads back only 1 as true.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the Equip message handle.
	/// </summary>
	public class Equip
	{
		/// <summary>
		/// These six numbers line up, in order, with the six result getters below (quality, stars,
		/// convert, random, random confirm, compose). They reuse 1 to 6, the same numbers as the
		/// first six Request members, so a bare number cannot tell a result kind from a request.
		/// </summary>
		public const int MSG_ECHO_QUALITY_RESULT = 1;
		public const int MSG_ECHO_STARS_RESULT = 2;
		public const int MSG_ECHO_CONVERT_RESULT = 3;
		public const int MSG_ECHO_RANDON_RESULT = 4;
		public const int MSG_ECHO_RANDON_CONFIRM_RESULT = 5;
		public const int MSG_ECHO_COMPOSE_RESULT = 6;

		[DllImport("libproto", EntryPoint = "create_Proto_Equip", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_Equip", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_Equip", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_Equip", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// buf must stay valid until the call returns, so a managed array pinned for it must stay
		/// pinned until then.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Equip_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_Equip_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Client requests carried in subid (MsgPacket); the server answers with its own kinds.
		/// </summary>
		public enum Request
		{
			/// <summary>
			/// Members run from 1 to 11 with no gaps. Casting a value from get_subid to Request is
			/// never checked, so 12 becomes an unnamed Request value rather than an error.
			/// </summary>
			EquipItem = 1,
			UnEquipItem = 2,
			EquipAVItem = 3,
			UnEquipItemAV = 4,
			Compose = 5,
			Convert = 6,
			Recast = 7,
			RandomProperty = 8,
			RandomConfirmProperty = 9,
			EnchanceLevelUp = 10,
			QualityLevelUp = 11,
		}

		/// <summary>
		/// equip_index and bag_type each hold a single value, while equip_item and item_index below
		/// are repeated lists. One message can therefore carry one equip_index alongside many
		/// item_index entries.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Equip_set_equip_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_equip_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Equip_get_equip_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_equip_index(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Equip_set_bag_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_bag_type(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Equip_get_bag_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_bag_type(IntPtr obj);

		/// <summary>
		/// A repeated list of ints: equip_item_size gives the count, get_equip_item reads by index
		/// from 0 to count - 1, and add_equip_item takes one value per call.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Equip_size_equip_item", CallingConvention = CallingConvention.Cdecl)]
		public static extern int equip_item_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_Equip_add_equip_item", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_equip_item(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Equip_get_equip_item", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_equip_item(IntPtr obj, int index);

		[DllImport("libproto", EntryPoint = "Proto_Equip_size_item_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int item_index_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_Equip_add_item_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_item_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Equip_get_item_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_item_index(IntPtr obj, int index);

		/// <summary>
		/// The native side stores must_success as an int. These imports are private and sit behind
		/// bool wrappers, so managed callers never see the 0/1 encoding.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Equip_set_must_success", CallingConvention = CallingConvention.Cdecl)]
		private static extern void _set_must_success(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Equip_get_must_success", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _get_must_success(IntPtr obj);
		public static void set_must_success(IntPtr obj, bool val)
		{
			_set_must_success(obj, val ? 1 : 0);
		}
		/// <summary>
		/// Only an exact 1 reads as true: a native value of 2 or -1 comes back false, which differs
		/// from the usual nonzero-is-true rule.
		/// </summary>
		public static bool get_must_success(IntPtr obj)
		{
			return _get_must_success(obj) == 1;
		}

		[DllImport("libproto", EntryPoint = "Proto_Equip_set_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_subid(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Equip_get_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_subid(IntPtr obj);

		/// <summary>
		/// Each of these six getters returns a handle to be used only with the nested class of the
		/// matching name; for example, pass the quality_result handle only to QualityResult
		/// methods. The IntPtr type does not prevent a mix-up.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Equip_get_quality_result", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_quality_result(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Equip_get_stars_result", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_stars_result(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Equip_get_convert_result", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_convert_result(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Equip_get_random_result", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_random_result(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Equip_get_random_confirm_result", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_random_confirm_result(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Equip_get_compose_result", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_compose_result(IntPtr obj);

		/// <summary>
		/// Bindings for the QualityResult part of a Equip message; its handle is owned by the parent message.
		/// </summary>
		public class QualityResult
		{
			/// <summary>
			/// success uses the same encoding as must_success: set_success writes 1 or 0, and
			/// get_success is true only for 1.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Equip_QualityResult_set_success", CallingConvention = CallingConvention.Cdecl)]
			private static extern void _set_success(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Equip_QualityResult_get_success", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _get_success(IntPtr obj);
			/// <summary>
			/// Converts the bool to 1 or 0 before the call, so callers pass a bool rather than an
			/// int.
			/// </summary>
			public static void set_success(IntPtr obj, bool val)
			{
				_set_success(obj, val ? 1 : 0);
			}
			public static bool get_success(IntPtr obj)
			{
				return _get_success(obj) == 1;
			}

			/// <summary>
			/// The equip_pos and bag_type pair appears in all six result classes. Code reading it
			/// can follow the same pattern, but each class has its own entry points and needs its
			/// own handle.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Equip_QualityResult_set_equip_pos", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_equip_pos(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Equip_QualityResult_get_equip_pos", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_equip_pos(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Equip_QualityResult_set_bag_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_bag_type(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Equip_QualityResult_get_bag_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_bag_type(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Equip_QualityResult_set_quality", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_quality(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Equip_QualityResult_get_quality", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_quality(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the StarsResult part of a Equip message; its handle is owned by the parent message.
		/// </summary>
		public class StarsResult
		{
			/// <summary>
			/// Same 1/0 encoding as QualityResult.success, but it calls StarsResult's own entry
			/// points.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Equip_StarsResult_set_success", CallingConvention = CallingConvention.Cdecl)]
			private static extern void _set_success(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Equip_StarsResult_get_success", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _get_success(IntPtr obj);
			public static void set_success(IntPtr obj, bool val)
			{
				_set_success(obj, val ? 1 : 0);
			}
			public static bool get_success(IntPtr obj)
			{
				return _get_success(obj) == 1;
			}

			[DllImport("libproto", EntryPoint = "Proto_Equip_StarsResult_set_equip_pos", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_equip_pos(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Equip_StarsResult_get_equip_pos", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_equip_pos(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Equip_StarsResult_set_bag_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_bag_type(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Equip_StarsResult_get_bag_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_bag_type(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Equip_StarsResult_set_stars", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_stars(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Equip_StarsResult_get_stars", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_stars(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the ConvertEquipResult part of a Equip message; its handle is owned by the parent message.
		/// </summary>
		public class ConvertEquipResult
		{
			[DllImport("libproto", EntryPoint = "Proto_Equip_ConvertEquipResult_set_success", CallingConvention = CallingConvention.Cdecl)]
			private static extern void _set_success(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Equip_ConvertEquipResult_get_success", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _get_success(IntPtr obj);
			/// <summary>
			/// Converts the bool to 1 or 0 for ConvertEquipResult's own native setter.
			/// </summary>
			public static void set_success(IntPtr obj, bool val)
			{
				_set_success(obj, val ? 1 : 0);
			}
			public static bool get_success(IntPtr obj)
			{
				return _get_success(obj) == 1;
			}

			[DllImport("libproto", EntryPoint = "Proto_Equip_ConvertEquipResult_set_equip_pos", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_equip_pos(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Equip_ConvertEquipResult_get_equip_pos", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_equip_pos(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Equip_ConvertEquipResult_set_bag_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_bag_type(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Equip_ConvertEquipResult_get_bag_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_bag_type(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Equip_ConvertEquipResult_set_item_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_item_id(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Equip_ConvertEquipResult_get_item_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_item_id(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the RandomResult part of a Equip message; its handle is owned by the parent message.
		/// </summary>
		public class RandomResult
		{
			/// <summary>
			/// RandomResult and RandomConfirmResult have the same fields but separate entry points.
			/// A handle from get_random_result must go to RandomResult, and one from
			/// get_random_confirm_result must go to RandomConfirmResult, even though the methods
			/// look alike.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Equip_RandomResult_set_equip_pos", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_equip_pos(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Equip_RandomResult_get_equip_pos", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_equip_pos(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Equip_RandomResult_set_bag_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_bag_type(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Equip_RandomResult_get_bag_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_bag_type(IntPtr obj);

			/// <summary>
			/// random_property is a repeated int list with no success flag beside it. Its size
			/// comes from random_property_size, and each value comes from get_random_property with
			/// an index from 0 to size - 1.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Equip_RandomResult_size_random_property", CallingConvention = CallingConvention.Cdecl)]
			public static extern int random_property_size(IntPtr obj);
			[DllImport("libproto", EntryPoint = "Proto_Equip_RandomResult_add_random_property", CallingConvention = CallingConvention.Cdecl)]
			public static extern void add_random_property(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Equip_RandomResult_get_random_property", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_random_property(IntPtr obj, int index);
		}

		/// <summary>
		/// Bindings for the RandomConfirmResult part of a Equip message; its handle is owned by the parent message.
		/// </summary>
		public class RandomConfirmResult
		{
			[DllImport("libproto", EntryPoint = "Proto_Equip_RandomConfirmResult_set_equip_pos", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_equip_pos(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Equip_RandomConfirmResult_get_equip_pos", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_equip_pos(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Equip_RandomConfirmResult_set_bag_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_bag_type(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Equip_RandomConfirmResult_get_bag_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_bag_type(IntPtr obj);

			/// <summary>
			/// Same list shape as in RandomResult, read and written through this class's own
			/// imports.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Equip_RandomConfirmResult_size_random_property", CallingConvention = CallingConvention.Cdecl)]
			public static extern int random_property_size(IntPtr obj);
			[DllImport("libproto", EntryPoint = "Proto_Equip_RandomConfirmResult_add_random_property", CallingConvention = CallingConvention.Cdecl)]
			public static extern void add_random_property(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Equip_RandomConfirmResult_get_random_property", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_random_property(IntPtr obj, int index);
		}

		/// <summary>
		/// Bindings for the ComposeResult part of a Equip message; its handle is owned by the parent message.
		/// </summary>
		public class ComposeResult
		{
			/// <summary>
			/// ComposeResult has no success flag, unlike QualityResult, StarsResult and
			/// ConvertEquipResult. Code that handles results generically cannot assume get_success
			/// exists here.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Equip_ComposeResult_set_equip_pos", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_equip_pos(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Equip_ComposeResult_get_equip_pos", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_equip_pos(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Equip_ComposeResult_set_bag_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_bag_type(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Equip_ComposeResult_get_bag_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_bag_type(IntPtr obj);

			/// <summary>
			/// compose_parts crosses as uint, the only unsigned field in this message. Values from
			/// 2,147,483,648 to 4,294,967,295 are positive here but turn negative when cast to int;
			/// for example, 0x80000000 cast to int is -2,147,483,648.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Equip_ComposeResult_set_compose_parts", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_compose_parts(IntPtr obj, uint val);
			[DllImport("libproto", EntryPoint = "Proto_Equip_ComposeResult_get_compose_parts", CallingConvention = CallingConvention.Cdecl)]
			public static extern uint get_compose_parts(IntPtr obj);

			/// <summary>
			/// This item_id is a separate field from ConvertEquipResult.item_id, with its own pair
			/// of entry points.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Equip_ComposeResult_set_item_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_item_id(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Equip_ComposeResult_get_item_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_item_id(IntPtr obj);
		}
	}
}
