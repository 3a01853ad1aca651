/*
 * Binds a native C2SSkill message in libproto through an IntPtr handle. Create makes one, the set_
 * and get_ functions write and read its fields, Parse and Serialize move it to and from a byte
 * buffer, and Free takes it at the end. subid carries a Request code as an int, and a target is
 * given by sn or by float x and z. Three getters hand out child handles, and only SkillInfo has a
 * binding class. Two managed wrappers turn native int flags into bools by comparing them with 1,
 * and one turns a bool into 1 or 0.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the C2SSkill message handle.
	/// </summary>
	public class C2SSkill
	{
		/// <summary>
		/// No binding in this class uses this enum. Its member names overlap Request, but the
		/// numbers differ: Learn is 2 here and 3 in Request, so pick the right enum before casting
		/// to int.
		/// </summary>
		public enum Type
		{
			Info = 1,
			Learn = 2,
			Set = 3,
			Remove = 4,
			Clear = 5,
		}

		[DllImport("libproto", EntryPoint = "create_Proto_C2SSkill", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_C2SSkill", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_C2SSkill", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_C2SSkill", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_C2SSkill_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_C2SSkill_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Client requests carried in subid (MsgPacket); the server answers with its own kinds.
		/// </summary>
		public enum Request
		{
			/// <summary>
			/// Cast to int for set_subid: set_subid(h, (int)Request.Upgrade) stores 4, and
			/// get_subid returns 4 as a plain int.
			/// </summary>
			UseSkill = 1,
			UseItemSkill = 2,
			Learn = 3,
			Upgrade = 4,
			Repoint = 5,
		}

		[DllImport("libproto", EntryPoint = "Proto_C2SSkill_set_skill_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_skill_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SSkill_get_skill_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_skill_index(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SSkill_set_target_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_target_sn(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SSkill_get_target_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_target_sn(IntPtr obj);

		/// <summary>
		/// The raw export is private; only the bool wrapper below is public.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SSkill_has_target_x", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_target_x(IntPtr obj);
		/// <summary>
		/// Exactly 1 means true, and any other return, including 2, reads as false. There is no
		/// matching check for target_z, so z is read with get_target_z alone.
		/// </summary>
		public static bool has_target_x(IntPtr obj)
		{
			return _has_target_x(obj) == 1;
		}

		/// <summary>
		/// Values are 32-bit floats. A caller holding a double must cast it, which rounds the value
		/// to single precision before it reaches the message.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SSkill_set_target_x", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_target_x(IntPtr obj, float val);
		[DllImport("libproto", EntryPoint = "Proto_C2SSkill_get_target_x", CallingConvention = CallingConvention.Cdecl)]
		public static extern float get_target_x(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SSkill_set_target_z", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_target_z(IntPtr obj, float val);
		[DllImport("libproto", EntryPoint = "Proto_C2SSkill_get_target_z", CallingConvention = CallingConvention.Cdecl)]
		public static extern float get_target_z(IntPtr obj);

		/// <summary>
		/// item_index and bag_type are plain ints; this class attaches no enum to bag_type.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SSkill_set_item_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_item_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SSkill_get_item_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_item_index(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SSkill_set_bag_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_bag_type(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SSkill_get_bag_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_bag_type(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SSkill_set_skill_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_skill_id(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SSkill_get_skill_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_skill_id(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SSkill_set_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_subid(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SSkill_get_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_subid(IntPtr obj);

		/// <summary>
		/// get_clear and get_clear_skill return child handles that have no binding class in this
		/// file. get_skill_info's result is the obj for the SkillInfo methods.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SSkill_get_clear", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SSkill_get_skill_info", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_skill_info(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SSkill_get_clear_skill", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_clear_skill(IntPtr obj);

		/// <summary>
		/// Bindings for the SkillInfo part of a C2SSkill message; its handle is owned by the parent message.
		/// </summary>
		public class SkillInfo
		{
			/// <summary>
			/// SkillInfo has no Create or Free, so its obj is always the IntPtr returned by
			/// get_skill_info on a parent message.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SSkill_SkillInfo_set_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_index(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SSkill_SkillInfo_get_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_index(IntPtr obj);

			/// <summary>
			/// Returns one more child handle, nested under the SkillInfo handle. No class in this
			/// file binds its fields.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SSkill_SkillInfo_get_skill", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_skill(IntPtr obj);

			/// <summary>
			/// Native code stores success as an int. This private pair is hidden behind the bool
			/// wrappers below.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SSkill_SkillInfo_set_success", CallingConvention = CallingConvention.Cdecl)]
			private static extern void _set_success(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SSkill_SkillInfo_get_success", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _get_success(IntPtr obj);
			/// <summary>
			/// Maps true to 1 and false to 0, so only those two values are ever written through
			/// this wrapper.
			/// </summary>
			public static void set_success(IntPtr obj, bool val)
			{
				_set_success(obj, val ? 1 : 0);
			}
			/// <summary>
			/// Returns true only for exactly 1. If the native value is 2, this returns false even
			/// though the value is nonzero.
			/// </summary>
			public static bool get_success(IntPtr obj)
			{
				return _get_success(obj) == 1;
			}
		}
	}
}
