using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the SyncEvent message handle.
	/// </summary>
	public class SyncEvent
	{
		[DllImport("libproto", EntryPoint = "create_Proto_SyncEvent", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_SyncEvent", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_SyncEvent", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_SyncEvent", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_SyncEvent_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_SyncEvent_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Events about one role (sn) carried in subid: a buff added (buff, a Proto.Buff), a buff
		/// removed (buff's refid), a move ended at (x, z), equipment worn or taken off (equip),
		/// property values changed (property: the PropertyType and value pairs), a skill cast (castskill).
		/// </summary>
		public enum Action
		{
			BuffAdd = 1,
			BuffRemove = 2,
			MoveDone = 3,
			Equip = 4,
			Property = 5,
			CastSkill = 6,
		}

		[DllImport("libproto", EntryPoint = "Proto_SyncEvent_set_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_subid(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_SyncEvent_get_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_subid(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_SyncEvent_set_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_sn(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_SyncEvent_get_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_sn(IntPtr obj);

		/// <summary>The buff (a Proto.Buff, owned by the message).</summary>
		[DllImport("libproto", EntryPoint = "Proto_SyncEvent_get_buff", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_buff(IntPtr obj);

		/// <summary>The equipment change (a SyncEvent.Equip, owned by the message).</summary>
		[DllImport("libproto", EntryPoint = "Proto_SyncEvent_get_equip", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_equip(IntPtr obj);

		/// <summary>The changed properties (a Proto.Property, owned by the message).</summary>
		[DllImport("libproto", EntryPoint = "Proto_SyncEvent_get_property", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_property(IntPtr obj);

		/// <summary>The cast (a SyncEvent.CastSkill, owned by the message).</summary>
		[DllImport("libproto", EntryPoint = "Proto_SyncEvent_get_castskill", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_castskill(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_SyncEvent_set_x", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_x(IntPtr obj, float val);
		[DllImport("libproto", EntryPoint = "Proto_SyncEvent_get_x", CallingConvention = CallingConvention.Cdecl)]
		public static extern float get_x(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_SyncEvent_set_z", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_z(IntPtr obj, float val);
		[DllImport("libproto", EntryPoint = "Proto_SyncEvent_get_z", CallingConvention = CallingConvention.Cdecl)]
		public static extern float get_z(IntPtr obj);

		/// <summary>
		/// Bindings for the Equip part of a SyncEvent message; its handle is owned by the parent message.
		/// </summary>
		public class Equip
		{
			[DllImport("libproto", EntryPoint = "Proto_SyncEvent_Equip_set_equip", CallingConvention = CallingConvention.Cdecl)]
			private static extern void _set_equip(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_SyncEvent_Equip_get_equip", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _get_equip(IntPtr obj);
			public static void set_equip(IntPtr obj, bool val)
			{
				_set_equip(obj, val ? 1 : 0);
			}
			public static bool get_equip(IntPtr obj)
			{
				return _get_equip(obj) == 1;
			}

			[DllImport("libproto", EntryPoint = "Proto_SyncEvent_Equip_size_part", CallingConvention = CallingConvention.Cdecl)]
			public static extern int part_size(IntPtr obj);
			[DllImport("libproto", EntryPoint = "Proto_SyncEvent_Equip_add_part", CallingConvention = CallingConvention.Cdecl)]
			public static extern void add_part(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_SyncEvent_Equip_get_part", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_part(IntPtr obj, int index);

			[DllImport("libproto", EntryPoint = "Proto_SyncEvent_Equip_size_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern int index_size(IntPtr obj);
			[DllImport("libproto", EntryPoint = "Proto_SyncEvent_Equip_add_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern void add_index(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_SyncEvent_Equip_get_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_index(IntPtr obj, int index);
		}

		/// <summary>
		/// Bindings for the CastSkill part of a SyncEvent message; its handle is owned by the parent message.
		/// A role casts a skill: the skill, its target and, for a skill cast on the ground, the point (x, y on the ground plane).
		/// </summary>
		public class CastSkill
		{
			[DllImport("libproto", EntryPoint = "Proto_SyncEvent_CastSkill_set_skill_refid", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_skill_refid(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_SyncEvent_CastSkill_get_skill_refid", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_skill_refid(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_SyncEvent_CastSkill_set_target_sn", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_target_sn(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_SyncEvent_CastSkill_get_target_sn", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_target_sn(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_SyncEvent_CastSkill_has_x", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _has_x(IntPtr obj);
			public static bool has_x(IntPtr obj)
			{
				return _has_x(obj) == 1;
			}

			[DllImport("libproto", EntryPoint = "Proto_SyncEvent_CastSkill_set_x", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_x(IntPtr obj, float val);
			[DllImport("libproto", EntryPoint = "Proto_SyncEvent_CastSkill_get_x", CallingConvention = CallingConvention.Cdecl)]
			public static extern float get_x(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_SyncEvent_CastSkill_set_y", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_y(IntPtr obj, float val);
			[DllImport("libproto", EntryPoint = "Proto_SyncEvent_CastSkill_get_y", CallingConvention = CallingConvention.Cdecl)]
			public static extern float get_y(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the Position part of a SyncEvent message; its handle is owned by the parent message.
		/// </summary>
		public class Position
		{
			public enum TeleportType
			{
				Normal = 1,
				BreakTrap = 2,
				Assault = 3,
				SkillTeleport = 4,
				Retreat = 5,
			}
		}
	}
}
