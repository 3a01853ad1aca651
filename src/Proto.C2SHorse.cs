/*
 * Declares the static native calls for the C2SHorse message and its three update parts. A request
 * sets subid from Request and the fields it needs. A reply's parts are fetched with the three
 * get_*_info_update calls, each returning a handle inside the parent that the matching nested
 * class reads. Every bool field is stored natively as an int and crosses through a private extern
 * pair plus a wrapper, where true is 1 and only 1 reads back as true. Handles follow the usual
 * life: Create, fill or Parse, Serialize or read, then Free.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the C2SHorse message handle.
	/// </summary>
	public class C2SHorse
	{
		/// <summary>
		/// Makes a fresh handle, which must be passed to Free exactly once.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_C2SHorse", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		/// <summary>
		/// After this, neither the handle nor the part handles from the three update getters may be
		/// used.
		/// </summary>
		[DllImport("libproto", EntryPoint = "free_Proto_C2SHorse", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_C2SHorse", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_C2SHorse", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// buf must point to unmanaged memory of size bytes. The int result is returned as the
		/// native side gives it.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SHorse_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Writes into a buffer that the caller owns and sizes.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SHorse_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Client requests carried in subid (MsgPacket); the server answers with its own kinds.
		/// </summary>
		public enum Request
		{
			/// <summary>
			/// Request values 1 to 4 go into subid as ints, for example (int)Request.Advance is 3.
			/// </summary>
			Ride = 1,
			Train = 2,
			Advance = 3,
			EquipEnchance = 4,
		}

		/// <summary>
		/// ride is stored natively as an int and exposed as bool by the wrappers below.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SHorse_set_ride", CallingConvention = CallingConvention.Cdecl)]
		private static extern void _set_ride(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SHorse_get_ride", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _get_ride(IntPtr obj);
		/// <summary>
		/// Maps true to 1 and false to 0 before the native call.
		/// </summary>
		public static void set_ride(IntPtr obj, bool val)
		{
			_set_ride(obj, val ? 1 : 0);
		}
		/// <summary>
		/// A stored value of exactly 1 reads as true; 0 and any other number read as false.
		/// </summary>
		public static bool get_ride(IntPtr obj)
		{
			return _get_ride(obj) == 1;
		}

		/// <summary>
		/// count is a plain int copied by value.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SHorse_set_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_count(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SHorse_get_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_count(IntPtr obj);

		/// <summary>
		/// use_amount is a flag here: the public wrappers take and return bool over the int
		/// storage.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SHorse_set_use_amount", CallingConvention = CallingConvention.Cdecl)]
		private static extern void _set_use_amount(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SHorse_get_use_amount", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _get_use_amount(IntPtr obj);
		public static void set_use_amount(IntPtr obj, bool val)
		{
			_set_use_amount(obj, val ? 1 : 0);
		}
		/// <summary>
		/// Uses the same rule as get_ride: only exactly 1 reads as true.
		/// </summary>
		public static bool get_use_amount(IntPtr obj)
		{
			return _get_use_amount(obj) == 1;
		}

		/// <summary>
		/// equip_pos is a plain int with no range check on this side.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SHorse_set_equip_pos", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_equip_pos(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SHorse_get_equip_pos", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_equip_pos(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SHorse_set_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_subid(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SHorse_get_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_subid(IntPtr obj);

		/// <summary>
		/// Returns a handle into the parent for the TrainInfoUpdate bindings. It needs no Free and
		/// dies with the parent.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SHorse_get_train_info_update", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_train_info_update(IntPtr obj);

		/// <summary>
		/// Same handle rules, read with the EquipInfoUpdate bindings.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SHorse_get_equip_info_update", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_equip_info_update(IntPtr obj);

		/// <summary>
		/// Same handle rules, read with the AdvanceInfoUpdate bindings.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SHorse_get_advance_info_update", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_advance_info_update(IntPtr obj);

		/// <summary>
		/// Bindings for the TrainInfoUpdate part of a C2SHorse message; its handle is owned by the parent message.
		/// The horse after a training: its trained stats (a DBHorse.HorseTrain) and the training counts of today.
		/// </summary>
		public class TrainInfoUpdate
		{
			/// <summary>
			/// Returns a handle two levels inside the parent message, so it is valid only while the
			/// C2SHorse handle lives.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SHorse_TrainInfoUpdate_get_horse_train", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_horse_train(IntPtr obj);

			/// <summary>
			/// train_times and free_train_times are separate counters, and nothing here ties one to
			/// the other.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SHorse_TrainInfoUpdate_set_train_times", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_train_times(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SHorse_TrainInfoUpdate_get_train_times", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_train_times(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_C2SHorse_TrainInfoUpdate_set_free_train_times", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_free_train_times(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SHorse_TrainInfoUpdate_get_free_train_times", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_free_train_times(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the EquipInfoUpdate part of a C2SHorse message; its handle is owned by the parent message.
		/// An enchanting of the horse equipment: success, the packed equipment levels (as DBHorse.equip_level) and the levels gained.
		/// </summary>
		public class EquipInfoUpdate
		{
			/// <summary>
			/// success is stored as an int and exposed as bool by the wrappers below.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SHorse_EquipInfoUpdate_set_success", CallingConvention = CallingConvention.Cdecl)]
			private static extern void _set_success(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SHorse_EquipInfoUpdate_get_success", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _get_success(IntPtr obj);
			public static void set_success(IntPtr obj, bool val)
			{
				_set_success(obj, val ? 1 : 0);
			}
			/// <summary>
			/// Only a stored 1 reads as true.
			/// </summary>
			public static bool get_success(IntPtr obj)
			{
				return _get_success(obj) == 1;
			}

			/// <summary>
			/// The value crosses as an unsigned 32-bit number, so its top bit is kept. Casting it
			/// to int on the managed side would make a value with that bit set negative.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SHorse_EquipInfoUpdate_set_equip_level", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_equip_level(IntPtr obj, uint val);
			[DllImport("libproto", EntryPoint = "Proto_C2SHorse_EquipInfoUpdate_get_equip_level", CallingConvention = CallingConvention.Cdecl)]
			public static extern uint get_equip_level(IntPtr obj);

			/// <summary>
			/// offset is signed, so it can carry a negative change as well as a positive one.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SHorse_EquipInfoUpdate_set_offset", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_offset(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SHorse_EquipInfoUpdate_get_offset", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_offset(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the AdvanceInfoUpdate part of a C2SHorse message; its handle is owned by the parent message.
		/// An advance of the horse: success, the step reached and the lucky value.
		/// </summary>
		public class AdvanceInfoUpdate
		{
			/// <summary>
			/// success uses the same int-backed flag pattern as in EquipInfoUpdate.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SHorse_AdvanceInfoUpdate_set_success", CallingConvention = CallingConvention.Cdecl)]
			private static extern void _set_success(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SHorse_AdvanceInfoUpdate_get_success", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _get_success(IntPtr obj);
			public static void set_success(IntPtr obj, bool val)
			{
				_set_success(obj, val ? 1 : 0);
			}
			/// <summary>
			/// Only a stored 1 reads as true; any other value reads as false.
			/// </summary>
			public static bool get_success(IntPtr obj)
			{
				return _get_success(obj) == 1;
			}

			/// <summary>
			/// advance_level and lucky are plain ints copied by value, with no range enforced on
			/// this side.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SHorse_AdvanceInfoUpdate_set_advance_level", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_advance_level(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SHorse_AdvanceInfoUpdate_get_advance_level", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_advance_level(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_C2SHorse_AdvanceInfoUpdate_set_lucky", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_lucky(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SHorse_AdvanceInfoUpdate_get_lucky", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_lucky(IntPtr obj);
		}
	}
}
