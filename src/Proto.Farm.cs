/*
 * Declares P/Invoke bindings that let managed code build and read Farm and FarmData messages held
 * in the native libproto library through opaque IntPtr handles. A caller gets a handle from
 * Create, fills it with the set_ functions or Parse, reads it with the get_ functions or
 * Serialize, and passes it to Free when done. CopyFrom and Clear act on a handle that is still
 * live. Handles for nested parts come from accessors on the parent, such as get_plant_result or
 * add_farm_land, and go to the static methods of the matching nested class. No managed state is
 * kept: every call goes straight into native code.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the Farm message handle.
	/// </summary>
	public class Farm
	{
		/// <summary>
		/// Each extern is resolved on its first call, not when the class loads. If libproto or the
		/// named entry point cannot be found, .NET throws DllNotFoundException or
		/// EntryPointNotFoundException at that call. Cdecl must match how the native functions are
		/// exported, or the stack is left unbalanced after the call.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_Farm", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		/// <summary>
		/// Pairs with Create. No finalizer or SafeHandle wraps the IntPtr, so the caller decides
		/// when Free runs and must not use the handle after it.
		/// </summary>
		[DllImport("libproto", EntryPoint = "free_Proto_Farm", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_Farm", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		/// <summary>
		/// obj is the handle written to and from is the one read from. Both must be Farm handles,
		/// because the entry point is specific to this message.
		/// </summary>
		[DllImport("libproto", EntryPoint = "copyfrom_Proto_Farm", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// buf is a raw unmanaged pointer, so a managed byte[] must be pinned with fixed or
		/// GCHandle, or copied into AllocHGlobal memory, for the whole call. size is passed
		/// alongside it. The int result comes back from native code unchanged.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Farm_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Follows the same buffer rule as Parse: buf must point to at least size bytes that stay
		/// fixed in memory until the call returns.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Farm_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Client requests carried in subid (MsgPacket); the server answers with its own kinds.
		/// </summary>
		public enum Request
		{
			/// <summary>
			/// These values are written through set_subid, which takes an int. C# has no implicit
			/// enum-to-int conversion, so callers cast; for example, (int)Request.Speed passes 2.
			/// </summary>
			Plant = 1,
			Speed = 2,
			Harvest = 3,
		}

		/// <summary>
		/// land_index and crop_id are plain 32-bit ints on both sides. Managed code does no range
		/// check, so any int, including a negative one, reaches native code as it is.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Farm_set_land_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_land_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Farm_get_land_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_land_index(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Farm_set_crop_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_crop_id(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Farm_get_crop_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_crop_id(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Farm_set_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_subid(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Farm_get_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_subid(IntPtr obj);

		/// <summary>
		/// The returned handle points to the result part inside obj and is read with the
		/// HarvestVegetablesResult methods. Because obj owns it, read it before obj is freed.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Farm_get_harvest_result", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_harvest_result(IntPtr obj);

		/// <summary>
		/// Returns a handle for the SpeedGrowResult methods, with the same lifetime rule as
		/// get_harvest_result.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Farm_get_speed_result", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_speed_result(IntPtr obj);

		/// <summary>
		/// Returns a handle for the PlantVegetablesResult methods, with the same lifetime rule as
		/// get_harvest_result.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Farm_get_plant_result", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_plant_result(IntPtr obj);

		/// <summary>
		/// Bindings for the HarvestVegetablesResult part of a Farm message; its handle is owned by the parent message.
		/// </summary>
		public class HarvestVegetablesResult
		{
			[DllImport("libproto", EntryPoint = "Proto_Farm_HarvestVegetablesResult_set_farm_land_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_farm_land_index(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Farm_HarvestVegetablesResult_get_farm_land_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_farm_land_index(IntPtr obj);

			/// <summary>
			/// mture_time crosses as uint, an unsigned 32-bit value. A value above int.MaxValue,
			/// such as 3000000000, survives unchanged here. Casting it to int would turn it into
			/// -1294967296.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Farm_HarvestVegetablesResult_set_mture_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_mture_time(IntPtr obj, uint val);
			[DllImport("libproto", EntryPoint = "Proto_Farm_HarvestVegetablesResult_get_mture_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern uint get_mture_time(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the SpeedGrowResult part of a Farm message; its handle is owned by the parent message.
		/// </summary>
		public class SpeedGrowResult
		{
			/// <summary>
			/// Follows the same pattern as HarvestVegetablesResult: each function takes the part
			/// handle from Farm.get_speed_result, not the Farm handle itself.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Farm_SpeedGrowResult_set_farm_land_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_farm_land_index(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Farm_SpeedGrowResult_get_farm_land_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_farm_land_index(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Farm_SpeedGrowResult_set_mture_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_mture_time(IntPtr obj, uint val);
			[DllImport("libproto", EntryPoint = "Proto_Farm_SpeedGrowResult_get_mture_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern uint get_mture_time(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the PlantVegetablesResult part of a Farm message; its handle is owned by the parent message.
		/// </summary>
		public class PlantVegetablesResult
		{
			[DllImport("libproto", EntryPoint = "Proto_Farm_PlantVegetablesResult_set_farm_land_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_farm_land_index(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Farm_PlantVegetablesResult_get_farm_land_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_farm_land_index(IntPtr obj);

			/// <summary>
			/// This is the only result part that also carries a crop_id besides the land index and
			/// mture_time.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Farm_PlantVegetablesResult_set_crop_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_crop_id(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Farm_PlantVegetablesResult_get_crop_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_crop_id(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Farm_PlantVegetablesResult_set_mture_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_mture_time(IntPtr obj, uint val);
			[DllImport("libproto", EntryPoint = "Proto_Farm_PlantVegetablesResult_get_mture_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern uint get_mture_time(IntPtr obj);
		}
	}

	/// <summary>
	/// Bindings for the FarmData message handle.
	/// </summary>
	public class FarmData
	{
		/// <summary>
		/// A compile-time const, so its value of 4 is copied into any calling assembly at build
		/// time. Changing it means rebuilding those callers.
		/// </summary>
		public const int LAND_COUNT_MAX = 4;

		[DllImport("libproto", EntryPoint = "create_Proto_FarmData", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_FarmData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_FarmData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_FarmData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_FarmData_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_FarmData_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// add_farm_land returns the handle of the entry it adds. get_farm_land returns the handle
		/// at index; no managed bounds check is made, so the index goes to native code as given.
		/// Both handles are used with the FramLand methods.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_FarmData_size_farm_land", CallingConvention = CallingConvention.Cdecl)]
		public static extern int farm_land_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_FarmData_add_farm_land", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr add_farm_land(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_FarmData_get_farm_land", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_farm_land(IntPtr obj, int index);

		/// <summary>
		/// Bindings for the FramLand part of a FarmData message; its handle is owned by the parent message.
		/// </summary>
		public class FramLand
		{
			[DllImport("libproto", EntryPoint = "Proto_FarmData_FramLand_set_crop_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_crop_id(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_FarmData_FramLand_get_crop_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_crop_id(IntPtr obj);

			/// <summary>
			/// Like the result parts, mture_time here is an unsigned 32-bit value; keep it as uint
			/// to avoid a sign flip above int.MaxValue.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_FarmData_FramLand_set_mture_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_mture_time(IntPtr obj, uint val);
			[DllImport("libproto", EntryPoint = "Proto_FarmData_FramLand_get_mture_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern uint get_mture_time(IntPtr obj);
		}
	}
}
