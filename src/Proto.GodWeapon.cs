/*
 * Binds the request side of the GodWeapon message. subid selects one of the Request values, and
 * from_index, to_index and soul_index carry index arguments. Every function takes an existing
 * GodWeapon handle and calls straight into libproto.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// God-weapon requests on the GodWeapon message (PROTOCAL_TYPE.ERANK); the state fields are in Proto.GlobalTableGodWeaponAndGroup.cs.
	/// </summary>
	public partial class GodWeapon
	{
		/// <summary>
		/// Client requests carried in subid (MsgPacket); the server answers with its own kinds.
		/// </summary>
		public enum Request
		{
			/// <summary>
			/// These values go through set_subid, which takes an int, so callers cast first; for
			/// example, (int)Request.SoulInsert passes 3.
			/// </summary>
			Increase = 1,
			Reset = 2,
			SoulInsert = 3,
			SoulLevelUp = 4,
		}

		[DllImport("libproto", EntryPoint = "Proto_GodWeapon_set_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_subid(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GodWeapon_get_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_subid(IntPtr obj);

		/// <summary>
		/// Indexes are passed as raw ints with no managed range check, so a negative value reaches
		/// native code unchanged.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GodWeapon_set_from_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_from_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GodWeapon_get_from_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_from_index(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GodWeapon_set_to_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_to_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GodWeapon_get_to_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_to_index(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GodWeapon_set_soul_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_soul_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GodWeapon_get_soul_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_soul_index(IntPtr obj);
	}
}
