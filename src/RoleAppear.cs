/*
 * Declares static P/Invoke bindings to the native libproto library for a single message type. The
 * message lives only in native memory, and callers pass it around as an IntPtr handle. A caller
 * gets a handle from Create, then fills it either field by field through the set_ functions or all
 * at once from bytes through Parse. It is read back through the has_ and get_ functions or written
 * out with Serialize, and released with Free; Clear and CopyFrom work on handles that already
 * exist. Every member takes the handle as its first argument, and the managed side keeps no state
 * of its own and checks no argument before calling into native code.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

public partial class Proto
{
/// <summary>
/// The class has no instance members: every member is static and binds a C# name to an exported
/// native symbol built from the message name. The Cdecl convention on each import must match how
/// the native functions are exported, or the call stack is corrupted on platforms where the two
/// conventions differ.
/// </summary>
public class RoleAppear
{
        /// <summary>
        /// Returns a handle to a new native message. The garbage collector does not track this
        /// handle, so nothing releases it unless Free is called.
        /// </summary>
        [DllImport("libproto", EntryPoint = "create_Proto_RoleAppear", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr Create();

        /// <summary>
        /// After this call the handle should not be passed to any other member here, since each of
        /// them hands it straight to native code.
        /// </summary>
        [DllImport("libproto", EntryPoint = "free_Proto_RoleAppear", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Free(IntPtr obj);

        /// <summary>
        /// Resets the message behind the handle without releasing it, so the same handle can be
        /// filled again, for example before the next Parse.
        /// </summary>
        [DllImport("libproto", EntryPoint = "clear_Proto_RoleAppear", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Clear(IntPtr obj);

        /// <summary>
        /// The destination comes first, matching the other members where the handle being changed
        /// is always the first argument.
        /// </summary>
        [DllImport("libproto", EntryPoint = "copyfrom_Proto_RoleAppear", CallingConvention = CallingConvention.Cdecl)]
        public static extern void CopyFrom(IntPtr obj, IntPtr from);

        /// <summary>
        /// buf must point to unmanaged memory holding size bytes. A managed byte array has to be
        /// pinned or copied out first, for example with Marshal.AllocHGlobal and Marshal.Copy. The
        /// int result comes straight from native code and is not interpreted here.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_RoleAppear_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Parse(IntPtr obj, IntPtr buf, int size);

        /// <summary>
        /// The caller owns the buffer and states its capacity in size. The returned int is passed
        /// through unchanged for the caller to check.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_RoleAppear_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Serialize(IntPtr obj, IntPtr buf, int size);


		/// <summary>
		/// Native presence flags come back as an int; the public wrapper below turns each one into
		/// a bool.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_name(IntPtr obj);

		public static bool has_name(IntPtr obj)
		{
			// Only a native result of exactly 1 counts as present, so 0 or any other value, such
			// as 2, gives false. Every has_ wrapper in this class uses the same test.
			return _has_name(obj) == 1;

		}

		/// <summary>
		/// The string is marshalled as a null-terminated UTF-16 buffer that exists only for the
		/// duration of the call; a null string is passed as a null pointer.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_set_name", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)]string str);

		/// <summary>
		/// Returns a pointer to the name bytes and writes their count into len, which the public
		/// wrapper below uses as a byte count.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_name(IntPtr obj, ref int len);

		public static string get_name(IntPtr obj)
		{
			// len starts at 0 because a ref argument must be initialised, and if native code
			// leaves it unchanged, nothing is copied and the result is an empty string.
			int len =0;
			IntPtr p = _get_name(obj, ref len);
			// The bytes are copied into a managed array before decoding, so the returned string
			// does not depend on the native memory once this method returns.
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			// len counts bytes, not characters. For example, a name of two characters that each
			// take 3 UTF-8 bytes has a len of 6 and decodes to a 2-char string.
			return System.Text.Encoding.UTF8.GetString(bs);
		}


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_sn", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_sn(IntPtr obj);

		public static bool has_sn(IntPtr obj)
		{
			return _has_sn(obj) == 1;

		}

		/// <summary>
		/// Takes a 32-bit int. The same shape repeats for apprid, type, gender, occupation, level,
		/// camp, movedata, maxhp, hp, state, refid, title, official_position, temp_camp, wing and
		/// godweapon.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_set_sn", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_sn(IntPtr obj, int val);

		/// <summary>
		/// Call has_sn first when an unset field has to be told apart from one holding a value.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_sn(IntPtr obj);


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_apprid", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_apprid(IntPtr obj);

		public static bool has_apprid(IntPtr obj)
		{
			return _has_apprid(obj) == 1;

		}

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_set_apprid", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_apprid(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_apprid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_apprid(IntPtr obj);


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_type", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_type(IntPtr obj);

		public static bool has_type(IntPtr obj)
		{
			return _has_type(obj) == 1;

		}

		/// <summary>
		/// No range checking happens on the managed side, so any int value, negative ones included,
		/// reaches native code unchanged.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_set_type", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_type(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_type(IntPtr obj);


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_gender", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_gender(IntPtr obj);

		public static bool has_gender(IntPtr obj)
		{
			return _has_gender(obj) == 1;

		}

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_set_gender", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_gender(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_gender", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_gender(IntPtr obj);


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_occupation", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_occupation(IntPtr obj);

		public static bool has_occupation(IntPtr obj)
		{
			return _has_occupation(obj) == 1;

		}

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_set_occupation", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_occupation(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_occupation", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_occupation(IntPtr obj);


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_level", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_level(IntPtr obj);

		public static bool has_level(IntPtr obj)
		{
			return _has_level(obj) == 1;

		}

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_set_level", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_level(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_level(IntPtr obj);


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_camp", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_camp(IntPtr obj);

		public static bool has_camp(IntPtr obj)
		{
			return _has_camp(obj) == 1;

		}

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_set_camp", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_camp(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_camp", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_camp(IntPtr obj);


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_movedata", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_movedata(IntPtr obj);

		public static bool has_movedata(IntPtr obj)
		{
			return _has_movedata(obj) == 1;

		}

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_set_movedata", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_movedata(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_movedata", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_movedata(IntPtr obj);


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_maxhp", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_maxhp(IntPtr obj);

		public static bool has_maxhp(IntPtr obj)
		{
			return _has_maxhp(obj) == 1;

		}

		/// <summary>
		/// maxhp and hp are separate fields, each with its own presence flag. Nothing here ties one
		/// to the other, so hp is not limited by maxhp on this side.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_set_maxhp", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_maxhp(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_maxhp", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_maxhp(IntPtr obj);


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_hp", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_hp(IntPtr obj);

		public static bool has_hp(IntPtr obj)
		{
			return _has_hp(obj) == 1;

		}

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_set_hp", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_hp(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_hp", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_hp(IntPtr obj);


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_speed", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_speed(IntPtr obj);

		public static bool has_speed(IntPtr obj)
		{
			return _has_speed(obj) == 1;

		}

		/// <summary>
		/// speed is marshalled as a 4-byte single-precision float, so a double argument needs an
		/// explicit cast.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_set_speed", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_speed(IntPtr obj, float val);

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_speed", CallingConvention = CallingConvention.Cdecl)]
		public static extern float get_speed(IntPtr obj);


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_state", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_state(IntPtr obj);

		public static bool has_state(IntPtr obj)
		{
			return _has_state(obj) == 1;

		}

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_set_state", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_state(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_state", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_state(IntPtr obj);


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_refid", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_refid(IntPtr obj);

		public static bool has_refid(IntPtr obj)
		{
			return _has_refid(obj) == 1;

		}

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_set_refid", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_refid(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_refid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_refid(IntPtr obj);


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_x", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_x(IntPtr obj);

		public static bool has_x(IntPtr obj)
		{
			return _has_x(obj) == 1;

		}

		/// <summary>
		/// x and y, like dest_x and dest_y further down, are single-precision, so large values lose
		/// precision. For example, 12345678.9 is stored as 12345679.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_set_x", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_x(IntPtr obj, float val);

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_x", CallingConvention = CallingConvention.Cdecl)]
		public static extern float get_x(IntPtr obj);


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_y", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_y(IntPtr obj);

		public static bool has_y(IntPtr obj)
		{
			return _has_y(obj) == 1;

		}

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_set_y", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_y(IntPtr obj, float val);

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_y", CallingConvention = CallingConvention.Cdecl)]
		public static extern float get_y(IntPtr obj);


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_moving", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_moving(IntPtr obj);

		public static bool has_moving(IntPtr obj)
		{
			return _has_moving(obj) == 1;

		}

		/// <summary>
		/// The native setter takes an int flag; the bool wrapper below sends 1 for true and 0 for
		/// false.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_set_moving", CallingConvention = CallingConvention.Cdecl)]
        private static extern void _set_moving(IntPtr obj, int val);

		public static void set_moving(IntPtr obj, bool val)
		{
			_set_moving(obj, val ? 1 : 0);
		}

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_moving", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _get_moving(IntPtr obj);

		/// <summary>
		/// This uses the same exactly-1 rule as the has_ wrappers, so any native value other than 1
		/// reads as false.
		/// </summary>
		public static bool get_moving(IntPtr obj)
		{
			return _get_moving(obj) == 1;
		}


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_dest_x", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_dest_x(IntPtr obj);

		public static bool has_dest_x(IntPtr obj)
		{
			return _has_dest_x(obj) == 1;

		}

		/// <summary>
		/// dest_x and dest_y have separate presence flags, so one can be set while the other is
		/// absent. Check both has_ calls before treating them as a pair.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_set_dest_x", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_dest_x(IntPtr obj, float val);

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_dest_x", CallingConvention = CallingConvention.Cdecl)]
		public static extern float get_dest_x(IntPtr obj);


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_dest_y", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_dest_y(IntPtr obj);

		public static bool has_dest_y(IntPtr obj)
		{
			return _has_dest_y(obj) == 1;

		}

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_set_dest_y", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_dest_y(IntPtr obj, float val);

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_dest_y", CallingConvention = CallingConvention.Cdecl)]
		public static extern float get_dest_y(IntPtr obj);


		/// <summary>
		/// equip is a repeated field with no has_ or set_ call. Entries are counted with
		/// equip_size, appended with add_equip and read by position with get_equip.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_size_equip", CallingConvention = CallingConvention.Cdecl)]
		public static extern int equip_size(IntPtr obj);

		/// <summary>
		/// Appends an entry and returns a handle to it. This class has no setter for an entry, so
		/// the entry's contents are written through the returned handle.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_add_equip", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr add_equip(IntPtr obj);

		/// <summary>
		/// index is passed to native code without any check here. With 3 entries reported by
		/// equip_size, the positions are 0, 1 and 2.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_equip", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_equip(IntPtr obj, int index);


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_buff", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_buff(IntPtr obj);

		public static bool has_buff(IntPtr obj)
		{
			return _has_buff(obj) == 1;

		}

		/// <summary>
		/// Returns a handle into the message rather than a value. This class declares no set_buff,
		/// so the returned handle is the only route it offers to the buff contents.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_buff", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_buff(IntPtr obj);


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_title", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_title(IntPtr obj);

		public static bool has_title(IntPtr obj)
		{
			return _has_title(obj) == 1;

		}

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_set_title", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_title(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_title", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_title(IntPtr obj);


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_vip", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_vip(IntPtr obj);

		public static bool has_vip(IntPtr obj)
		{
			return _has_vip(obj) == 1;

		}

		/// <summary>
		/// Follows the same handle-returning pattern as get_buff, with no setter in this class.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_vip", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_vip(IntPtr obj);


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_group", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_group(IntPtr obj);

		public static bool has_group(IntPtr obj)
		{
			return _has_group(obj) == 1;

		}

		/// <summary>
		/// Also returns a handle; has_group tells whether the field is present before the handle is
		/// used.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_group", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_group(IntPtr obj);


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_official_position", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_official_position(IntPtr obj);

		public static bool has_official_position(IntPtr obj)
		{
			return _has_official_position(obj) == 1;

		}

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_set_official_position", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_official_position(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_official_position", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_official_position(IntPtr obj);


		/// <summary>
		/// temp_camp is an int field separate from camp, with its own presence flag.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_temp_camp", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_temp_camp(IntPtr obj);

		public static bool has_temp_camp(IntPtr obj)
		{
			return _has_temp_camp(obj) == 1;

		}

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_set_temp_camp", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_temp_camp(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_temp_camp", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_temp_camp(IntPtr obj);


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_horse", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_horse(IntPtr obj);

		public static bool has_horse(IntPtr obj)
		{
			return _has_horse(obj) == 1;

		}

		/// <summary>
		/// horse follows the same handle-returning, setter-less pattern as buff, vip and group.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_horse", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_horse(IntPtr obj);


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_wing", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_wing(IntPtr obj);

		public static bool has_wing(IntPtr obj)
		{
			return _has_wing(obj) == 1;

		}

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_set_wing", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_wing(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_wing", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_wing(IntPtr obj);


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_wing_equiped", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_wing_equiped(IntPtr obj);

		public static bool has_wing_equiped(IntPtr obj)
		{
			return _has_wing_equiped(obj) == 1;

		}

		/// <summary>
		/// The native side again takes an int flag, converted from the bool in the same way as for
		/// set_moving.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_set_wing_equiped", CallingConvention = CallingConvention.Cdecl)]
        private static extern void _set_wing_equiped(IntPtr obj, int val);

		public static void set_wing_equiped(IntPtr obj, bool val)
		{
			_set_wing_equiped(obj, val ? 1 : 0);
		}

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_wing_equiped", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _get_wing_equiped(IntPtr obj);

		/// <summary>
		/// A value other than exactly 1 reads as false here, as for get_moving.
		/// </summary>
		public static bool get_wing_equiped(IntPtr obj)
		{
			return _get_wing_equiped(obj) == 1;
		}


		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_has_godweapon", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_godweapon(IntPtr obj);

		public static bool has_godweapon(IntPtr obj)
		{
			return _has_godweapon(obj) == 1;

		}

		/// <summary>
		/// godweapon is the last field and follows the same int pattern, with no checks on the
		/// managed side.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_set_godweapon", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_godweapon(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_RoleAppear_get_godweapon", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_godweapon(IntPtr obj);

}
}
