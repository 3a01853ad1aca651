/*
 * Adds the nested HorseTrain bindings to DBHorse, which is a partial class. HorseTrain has no
 * Create or Free of its own, so its methods work only on a handle obtained through the parent
 * DBHorse message. Every stat is a 32-bit int, set and read by its own pair of native calls. The
 * fields form three groups: core combat values, elemental attack values, and matching elemental
 * defence values.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	public partial class DBHorse
	{
		/// <summary>
		/// Bindings for the HorseTrain part of a DBHorse message; its handle is owned by the parent message.
		/// </summary>
		public class HorseTrain
		{
			/// <summary>
			/// Each setter passes the value straight to native code with no range check on the
			/// managed side. Negative values are sent exactly as given.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_DBHorse_HorseTrain_set_max_hp", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_max_hp(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_DBHorse_HorseTrain_get_max_hp", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_max_hp(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_DBHorse_HorseTrain_set_atk", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_atk(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_DBHorse_HorseTrain_get_atk", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_atk(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_DBHorse_HorseTrain_set_def", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_def(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_DBHorse_HorseTrain_get_def", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_def(IntPtr obj);

			/// <summary>
			/// hit and dodge are stored independently; the bindings compute nothing between them.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_DBHorse_HorseTrain_set_hit", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_hit(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_DBHorse_HorseTrain_get_hit", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_hit(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_DBHorse_HorseTrain_set_dodge", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_dodge(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_DBHorse_HorseTrain_get_dodge", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_dodge(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_DBHorse_HorseTrain_set_crit", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_crit(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_DBHorse_HorseTrain_get_crit", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_crit(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_DBHorse_HorseTrain_set_crit_avoid", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_crit_avoid(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_DBHorse_HorseTrain_get_crit_avoid", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_crit_avoid(IntPtr obj);

			/// <summary>
			/// Each element (wind, thunder, fire) has an attack field here and a defence field
			/// below. Adding an element therefore means four new imports: a setter and a getter for
			/// attack, and the same for defence.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_DBHorse_HorseTrain_set_wind_atk", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_wind_atk(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_DBHorse_HorseTrain_get_wind_atk", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_wind_atk(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_DBHorse_HorseTrain_set_thunder_atk", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_thunder_atk(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_DBHorse_HorseTrain_get_thunder_atk", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_thunder_atk(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_DBHorse_HorseTrain_set_fire_atk", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_fire_atk(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_DBHorse_HorseTrain_get_fire_atk", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_fire_atk(IntPtr obj);

			/// <summary>
			/// The defence fields follow the same element order as the attack fields above.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_DBHorse_HorseTrain_set_wind_def", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_wind_def(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_DBHorse_HorseTrain_get_wind_def", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_wind_def(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_DBHorse_HorseTrain_set_thunder_def", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_thunder_def(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_DBHorse_HorseTrain_get_thunder_def", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_thunder_def(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_DBHorse_HorseTrain_set_fire_def", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_fire_def(IntPtr obj, int val);
			/// <summary>
			/// get_fire_def returns whatever int the native field holds. Unlike the bool wrappers
			/// in Equip, no translation is applied.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_DBHorse_HorseTrain_get_fire_def", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_fire_def(IntPtr obj);
		}
	}
}
