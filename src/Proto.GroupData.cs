/*
 * Binds six standalone messages from libproto as static classes over native handles; the managed
 * side keeps no state, and the IntPtr is the only link to each object. Every class repeats one
 * lifecycle: Create returns a new native object, the setters and getters read and write its
 * fields, Parse fills it from a byte buffer, Serialize writes it out, Clear and CopyFrom act on an
 * existing handle, and Free releases it. A handle from Create is never released automatically,
 * because it is a bare IntPtr with no finalizer or SafeHandle around it. Boolean and string fields
 * use the same 1-or-0 and pointer-plus-byte-length conventions as the Group bindings.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the GroupExtData message handle.
	/// </summary>
	public class GroupExtData
	{
		/// <summary>
		/// Returns a new native object handle. Since it is a bare IntPtr, the garbage collector
		/// never reclaims the native memory, and nothing in these bindings releases it except Free.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_GroupExtData", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		/// <summary>
		/// Free does not change the handle value held in the caller's variable, so the caller must
		/// stop using it or reset it to IntPtr.Zero. Calling Free twice passes the same pointer to
		/// native code twice.
		/// </summary>
		[DllImport("libproto", EntryPoint = "free_Proto_GroupExtData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		/// <summary>
		/// Unlike Free, Clear leaves the handle in the caller's hands, so the same handle can still
		/// be passed to later Parse or setter calls.
		/// </summary>
		[DllImport("libproto", EntryPoint = "clear_Proto_GroupExtData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		/// <summary>
		/// Argument order is destination first, then source: obj receives the contents of from.
		/// Both handles must refer to this same message type, which the shared IntPtr type does not
		/// enforce.
		/// </summary>
		[DllImport("libproto", EntryPoint = "copyfrom_Proto_GroupExtData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// buf must point to size readable bytes of unmanaged or pinned memory for the whole call.
		/// A managed byte[] cannot be passed as an IntPtr unless it is pinned, for example with
		/// fixed or GCHandle, or copied into memory from Marshal.AllocHGlobal. The int result is
		/// passed back unchanged, and its meaning is set by the native side.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupExtData_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// The same buffer rule as Parse applies, except that buf must be writable for size bytes.
		/// The int result is again returned exactly as the native call gives it.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupExtData_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// group_is_weal is stored natively as an int and exposed through the bool wrappers below,
		/// which write it as 1 or 0.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupExtData_set_group_is_weal", CallingConvention = CallingConvention.Cdecl)]
		private static extern void _set_group_is_weal(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupExtData_get_group_is_weal", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _get_group_is_weal(IntPtr obj);
		public static void set_group_is_weal(IntPtr obj, bool val)
		{
			_set_group_is_weal(obj, val ? 1 : 0);
		}
		/// <summary>
		/// Returns true only when the native int is exactly 1.
		/// </summary>
		public static bool get_group_is_weal(IntPtr obj)
		{
			return _get_group_is_weal(obj) == 1;
		}

		[DllImport("libproto", EntryPoint = "Proto_GroupExtData_set_group_contribution_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_group_contribution_count(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupExtData_get_group_contribution_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_group_contribution_count(IntPtr obj);
	}

	/// <summary>
	/// Bindings for the GroupFeteData message handle.
	/// </summary>
	public class GroupFeteData
	{
		/// <summary>
		/// GroupFeteData follows the same Create, Free, Clear, CopyFrom, Parse and Serialize
		/// lifecycle as GroupExtData, and its two int counters are plain pass-throughs.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_GroupFeteData", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_GroupFeteData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_GroupFeteData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_GroupFeteData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_GroupFeteData_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_GroupFeteData_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_GroupFeteData_set_gfd_wish_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_gfd_wish_count(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupFeteData_get_gfd_wish_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_gfd_wish_count(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupFeteData_set_gfd_fete_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_gfd_fete_count(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupFeteData_get_gfd_fete_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_gfd_fete_count(IntPtr obj);
	}

	/// <summary>
	/// Bindings for the GroupRequestInfo message handle.
	/// </summary>
	public class GroupRequestInfo
	{
		[DllImport("libproto", EntryPoint = "create_Proto_GroupRequestInfo", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_GroupRequestInfo", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_GroupRequestInfo", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_GroupRequestInfo", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_GroupRequestInfo_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_GroupRequestInfo_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// sn is a plain int pass-through, and no uniqueness or range is enforced in these
		/// bindings.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupRequestInfo_set_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_sn(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupRequestInfo_get_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_sn(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupRequestInfo_set_name", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		/// <summary>
		/// Returns a pointer and writes the byte count to len, and get_name copies exactly that
		/// many bytes and decodes them as UTF-8. For a name of three two-byte UTF-8 characters, len
		/// is 6 and the result has 3 characters.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupRequestInfo_get_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_name(IntPtr obj, ref int len);
		public static string get_name(IntPtr obj)
		{
			int len = 0;
			IntPtr p = _get_name(obj, ref len);
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}

		[DllImport("libproto", EntryPoint = "Proto_GroupRequestInfo_set_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_level(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupRequestInfo_get_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_level(IntPtr obj);

		/// <summary>
		/// occapution is bound under that exact native name. Renaming the C# method is harmless,
		/// but EntryPoint must keep the native spelling, or the first call fails with
		/// EntryPointNotFoundException.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupRequestInfo_set_occapution", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_occapution(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupRequestInfo_get_occapution", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_occapution(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupRequestInfo_set_fight_value", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_fight_value(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupRequestInfo_get_fight_value", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_fight_value(IntPtr obj);

		/// <summary>
		/// request_time is the only unsigned field here. It crosses as a uint, so values above
		/// int.MaxValue, such as 3000000000, survive intact, but casting the result to int would
		/// wrap them to a negative number.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupRequestInfo_set_request_time", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_request_time(IntPtr obj, uint val);
		[DllImport("libproto", EntryPoint = "Proto_GroupRequestInfo_get_request_time", CallingConvention = CallingConvention.Cdecl)]
		public static extern uint get_request_time(IntPtr obj);

		/// <summary>
		/// has_vip_level reports whether the field is present, separately from its value, so a
		/// caller can tell an unset vip_level from one set to 0, a distinction the int from
		/// get_vip_level does not carry.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_GroupRequestInfo_has_vip_level", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_vip_level(IntPtr obj);
		/// <summary>
		/// Presence is reported as true only for a native 1, matching the other bool wrappers.
		/// </summary>
		public static bool has_vip_level(IntPtr obj)
		{
			return _has_vip_level(obj) == 1;
		}
		[DllImport("libproto", EntryPoint = "Proto_GroupRequestInfo_set_vip_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_vip_level(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupRequestInfo_get_vip_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_vip_level(IntPtr obj);
	}

	/// <summary>
	/// Bindings for the GroupToJoin message handle.
	/// </summary>
	public class GroupToJoin
	{
		/// <summary>
		/// GroupToJoin carries two strings, name and leader. Each is set as UTF-16 and read back
		/// through the pointer-and-length UTF-8 path.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_GroupToJoin", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_GroupToJoin", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_GroupToJoin", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_GroupToJoin", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_GroupToJoin_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_GroupToJoin_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_GroupToJoin_set_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_sn(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupToJoin_get_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_sn(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupToJoin_set_name", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		[DllImport("libproto", EntryPoint = "Proto_GroupToJoin_get_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_name(IntPtr obj, ref int len);
		public static string get_name(IntPtr obj)
		{
			int len = 0;
			IntPtr p = _get_name(obj, ref len);
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}

		[DllImport("libproto", EntryPoint = "Proto_GroupToJoin_set_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_level(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupToJoin_get_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_level(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupToJoin_set_leader", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_leader(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		[DllImport("libproto", EntryPoint = "Proto_GroupToJoin_get_leader", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_leader(IntPtr obj, ref int len);
		/// <summary>
		/// Trace for get_leader: len starts at 0 and the native call sets it, say to 8. An 8-byte
		/// array is then filled from p and decoded. If len comes back 0 with a valid pointer, the
		/// result is the empty string.
		/// </summary>
		public static string get_leader(IntPtr obj)
		{
			int len = 0;
			IntPtr p = _get_leader(obj, ref len);
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}

		[DllImport("libproto", EntryPoint = "Proto_GroupToJoin_set_member_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_member_count(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupToJoin_get_member_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_member_count(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupToJoin_set_fight_value", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_fight_value(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupToJoin_get_fight_value", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_fight_value(IntPtr obj);
	}

	/// <summary>
	/// Bindings for the GroupTree message handle.
	/// </summary>
	public class GroupTree
	{
		/// <summary>
		/// GroupTree holds two int fields, level and exp, with no managed-side check relating one
		/// to the other.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_GroupTree", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_GroupTree", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_GroupTree", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_GroupTree", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_GroupTree_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_GroupTree_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_GroupTree_set_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_level(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupTree_get_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_level(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupTree_set_exp", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_exp(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupTree_get_exp", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_exp(IntPtr obj);
	}

	/// <summary>
	/// Bindings for the GroupTreeData message handle.
	/// </summary>
	public class GroupTreeData
	{
		/// <summary>
		/// GroupTreeData's three int fields, including next_water_time, cross as signed 32-bit
		/// ints, unlike the uint request_time in GroupRequestInfo.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_GroupTreeData", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_GroupTreeData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_GroupTreeData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_GroupTreeData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_GroupTreeData_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_GroupTreeData_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_GroupTreeData_set_award_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_award_level(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupTreeData_get_award_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_award_level(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupTreeData_set_water_times", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_water_times(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupTreeData_get_water_times", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_water_times(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_GroupTreeData_set_next_water_time", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_next_water_time(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_GroupTreeData_get_next_water_time", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_next_water_time(IntPtr obj);
	}
}
