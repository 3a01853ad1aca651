/*
 * Exposes a native message type to C# as static P/Invoke entry points into the libproto library,
 * so no managed object holds any field values. A caller gets an unmanaged handle from Create and
 * passes it to every other function. Fields are read and written through paired set_/get_
 * functions, and whole messages are handled with Parse, Serialize, Clear and CopyFrom. The handle
 * must be given back to Free when the caller is done, because nothing here tracks or releases it.
 * Most fields cross the boundary as plain int, uint, long or float values, while the group name
 * and the wing_equiped flag go through small managed wrappers at the end of the class.
 */
using System;
using System.Runtime.InteropServices;


public partial class Proto{
public partial class PlayerBase{
	/// <summary>
	/// Returns a fresh native object handle that the other functions here expect as their obj
	/// argument. The runtime resolves "libproto" to a platform-specific file name on the first call
	/// into any of these imports and throws DllNotFoundException if it cannot load it. Cdecl must
	/// match the native export; a mismatched convention corrupts the call stack on 32-bit x86.
	/// </summary>
	[DllImport("libproto", EntryPoint = "create_Proto_PlayerBase", CallingConvention = CallingConvention.Cdecl)]
	public static extern IntPtr Create();
	/// <summary>
	/// Releases a handle obtained from Create. An IntPtr is invisible to the garbage collector, so
	/// a handle that never reaches Free keeps its native object alive for the life of the process.
	/// After this call the handle must not be passed to any other function in this class.
	/// </summary>
	[DllImport("libproto", EntryPoint = "free_Proto_PlayerBase", CallingConvention = CallingConvention.Cdecl)]
	public static extern void Free(IntPtr obj);

	/// <summary>
	/// Acts on an existing handle and produces no new one, so it creates nothing that needs its own
	/// Free call.
	/// </summary>
	[DllImport("libproto", EntryPoint = "clear_Proto_PlayerBase", CallingConvention = CallingConvention.Cdecl)]
	public static extern void Clear(IntPtr obj);
	/// <summary>
	/// Both arguments are handles. Marshaling passes them by position, so the order here, obj first
	/// and from second, must match the parameter order of the native export, or the roles of the
	/// two objects swap.
	/// </summary>
	[DllImport("libproto", EntryPoint = "copyfrom_Proto_PlayerBase", CallingConvention = CallingConvention.Cdecl)]
	public static extern void CopyFrom(IntPtr obj, IntPtr from);
	/// <summary>
	/// This signature does not accept a managed byte[], so buf must point at unmanaged or pinned
	/// memory that stays valid for the whole call, for example from Marshal.AllocHGlobal or a fixed
	/// block. size is an int, which caps a single call at int.MaxValue bytes. The native library
	/// defines what the returned int means, and callers should check it against that convention
	/// rather than assume success.
	/// </summary>
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
	public static extern int Parse(IntPtr obj, IntPtr buf, int size);
	/// <summary>
	/// Writes into a caller-supplied buffer of size bytes, under the same pinning and lifetime
	/// rules as Parse. The caller owns the buffer before and after the call. As with Parse, the
	/// native side defines the meaning of the returned int.
	/// </summary>
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
	public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

	/// <summary>
	/// Presence queries return a raw int rather than a bool and are private, so only code inside
	/// PlayerBase's declarations can reach them. Each field below follows the same has/set/get
	/// triple over one handle.
	/// </summary>
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_occupation", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_occupation(IntPtr obj);
	/// <summary>
	/// val is passed by value as a 32-bit int, so nothing from the managed side is retained by the
	/// native object.
	/// </summary>
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_occupation", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_occupation(IntPtr obj, int val);
	/// <summary>
	/// Returns the stored 32-bit value directly. No managed conversion is applied, unlike the
	/// wing_equiped getter further down.
	/// </summary>
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_occupation", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_occupation(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_level", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_level(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_level", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_level(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_level", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_level(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_exp", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_exp(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_exp", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_exp(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_exp", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_exp(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_money", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_money(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_money", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_money(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_money", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_money(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_camp", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_camp(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_camp", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_camp(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_camp", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_camp(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_hp", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_hp(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_hp", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_hp(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_hp", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_hp(IntPtr obj);

	/// <summary>
	/// The map serial number pair is declared with long, which is 64 bits on every platform in C#.
	/// The native setter and getter must therefore use a 64-bit integer type as well, or the value
	/// is truncated or misread.
	/// </summary>
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_cur_map_sn", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_cur_map_sn(IntPtr obj);
	/// <summary>
	/// A value such as 5000000000 fits in long but not in int. This is why the serial number cannot
	/// share the int-typed signatures used by most other fields.
	/// </summary>
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_cur_map_sn", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_cur_map_sn(IntPtr obj, long val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_cur_map_sn", CallingConvention = CallingConvention.Cdecl)]
	public static extern long get_cur_map_sn(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_x", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_x(IntPtr obj);
	/// <summary>
	/// float is a 32-bit IEEE single in C#, so the native side must also take a 32-bit float.
	/// Coordinates keep about seven significant decimal digits across the boundary.
	/// </summary>
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_x", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_x(IntPtr obj, float val);
	/// <summary>
	/// Returned by value through the float return register of the Cdecl convention. This is why the
	/// native return type must be a single-precision float and not a double.
	/// </summary>
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_x", CallingConvention = CallingConvention.Cdecl)]
	public static extern float get_x(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_y", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_y(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_y", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_y(IntPtr obj, float val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_y", CallingConvention = CallingConvention.Cdecl)]
	public static extern float get_y(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_movedata", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_movedata(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_movedata", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_movedata(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_movedata", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_movedata(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_bind_map_sn", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_bind_map_sn(IntPtr obj);
	/// <summary>
	/// Uses the same 64-bit long marshaling as cur_map_sn, so the same rule about the native
	/// integer width applies here.
	/// </summary>
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_bind_map_sn", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_bind_map_sn(IntPtr obj, long val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_bind_map_sn", CallingConvention = CallingConvention.Cdecl)]
	public static extern long get_bind_map_sn(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_bindx", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_bindx(IntPtr obj);
	/// <summary>
	/// Uses the same 32-bit float marshaling as the x and y coordinates above.
	/// </summary>
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_bindx", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_bindx(IntPtr obj, float val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_bindx", CallingConvention = CallingConvention.Cdecl)]
	public static extern float get_bindx(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_bindy", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_bindy(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_bindy", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_bindy(IntPtr obj, float val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_bindy", CallingConvention = CallingConvention.Cdecl)]
	public static extern float get_bindy(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_skillpoint", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_skillpoint(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_skillpoint", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_skillpoint(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_skillpoint", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_skillpoint(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_bag_size", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_bag_size(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_bag_size", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_bag_size(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_bag_size", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_bag_size(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_storehouse_size", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_storehouse_size(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_storehouse_size", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_storehouse_size(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_storehouse_size", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_storehouse_size(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_storehouse_money", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_storehouse_money(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_storehouse_money", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_storehouse_money(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_storehouse_money", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_storehouse_money(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_last_login_ip", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_last_login_ip(IntPtr obj);
	/// <summary>
	/// Declared uint, so the full 32-bit range is available. For example, 3000000000 round-trips
	/// unchanged here, but it would read back as -1294967296 through an int signature. No
	/// byte-order conversion is done on this side.
	/// </summary>
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_last_login_ip", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_last_login_ip(IntPtr obj, uint val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_last_login_ip", CallingConvention = CallingConvention.Cdecl)]
	public static extern uint get_last_login_ip(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_last_login_time", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_last_login_time(IntPtr obj);
	/// <summary>
	/// The login time is carried as an unsigned 32-bit value, so values above int.MaxValue stay
	/// positive.
	/// </summary>
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_last_login_time", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_last_login_time(IntPtr obj, uint val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_last_login_time", CallingConvention = CallingConvention.Cdecl)]
	public static extern uint get_last_login_time(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_last_logout_time", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_last_logout_time(IntPtr obj);
	/// <summary>
	/// Uses the same uint marshaling as last_login_time, so both time fields share one value range.
	/// </summary>
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_last_logout_time", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_last_logout_time(IntPtr obj, uint val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_last_logout_time", CallingConvention = CallingConvention.Cdecl)]
	public static extern uint get_last_logout_time(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_fight_value", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_fight_value(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_fight_value", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_fight_value(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_fight_value", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_fight_value(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_title", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_title(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_title", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_title(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_title", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_title(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_honour", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_honour(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_honour", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_honour(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_honour", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_honour(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_vip_level", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_vip_level(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_vip_level", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_vip_level(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_vip_level", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_vip_level(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_vip_value", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_vip_value(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_vip_value", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_vip_value(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_vip_value", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_vip_value(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_reputation", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_reputation(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_reputation", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_reputation(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_reputation", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_reputation(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_official_position", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_official_position(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_official_position", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_official_position(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_official_position", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_official_position(IntPtr obj);

	/// <summary>
	/// The military_orders count is a signed int. Its timing fields that follow use uint instead,
	/// so the two must not be mixed up when converting between them.
	/// </summary>
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_military_orders", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_military_orders(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_military_orders", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_military_orders(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_military_orders", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_military_orders(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_last_military_orders_time", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_last_military_orders_time(IntPtr obj);
	/// <summary>
	/// An unsigned 32-bit time value, like the login times. Passing a negative int here requires an
	/// explicit cast, which reinterprets its bits.
	/// </summary>
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_last_military_orders_time", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_last_military_orders_time(IntPtr obj, uint val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_last_military_orders_time", CallingConvention = CallingConvention.Cdecl)]
	public static extern uint get_last_military_orders_time(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_military_orders_buy_count", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_military_orders_buy_count(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_military_orders_buy_count", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_military_orders_buy_count(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_military_orders_buy_count", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_military_orders_buy_count(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_skillpoint_append", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_skillpoint_append(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_skillpoint_append", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_skillpoint_append(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_skillpoint_append", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_skillpoint_append(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_emperor_level", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_emperor_level(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_emperor_level", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_emperor_level(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_emperor_level", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_emperor_level(IntPtr obj);

	/// <summary>
	/// The trailing underscore is part of the export name. The EntryPoint string is what binds to
	/// the native function, so it must keep that underscore even if the C# name is tidied.
	/// </summary>
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_emperor_times_", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_emperor_times_(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_emperor_times_", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_emperor_times_(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_emperor_times_", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_emperor_times_(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_emperor_quest", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_emperor_quest(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_emperor_quest", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_emperor_quest(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_emperor_quest", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_emperor_quest(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_emperor_refresh_times", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_emperor_refresh_times(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_emperor_refresh_times", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_emperor_refresh_times(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_emperor_refresh_times", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_emperor_refresh_times(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_group_name", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_group_name(IntPtr obj);
	/// <summary>
	/// MarshalAs LPWStr makes the marshaler pass a null-terminated UTF-16 copy of str that is only
	/// valid for the duration of the call. If the native side keeps the text, it must copy it. A
	/// null string is passed as a null pointer.
	/// </summary>
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_group_name", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_group_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
	/// <summary>
	/// Private because the raw result is a pointer plus a byte count written through len. It is not
	/// usable as a string until get_group_name copies and decodes it.
	/// </summary>
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_group_name", CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr _get_group_name(IntPtr obj, ref int len);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_accumulate_pay", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_accumulate_pay(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_accumulate_pay", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_accumulate_pay(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_accumulate_pay", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_accumulate_pay(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_accumulate_cost", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_accumulate_cost(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_accumulate_cost", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_accumulate_cost(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_accumulate_cost", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_accumulate_cost(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_tl_accumulate_pay", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_tl_accumulate_pay(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_tl_accumulate_pay", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_tl_accumulate_pay(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_tl_accumulate_pay", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_tl_accumulate_pay(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_monthcardtime", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_monthcardtime(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_monthcardtime", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_monthcardtime(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_monthcardtime", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_monthcardtime(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_level_fund_type", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_level_fund_type(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_level_fund_type", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_level_fund_type(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_level_fund_type", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_level_fund_type(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_military_orders_restore_time", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_military_orders_restore_time(IntPtr obj);
	/// <summary>
	/// Another unsigned 32-bit time value, marshaled the same way as last_military_orders_time.
	/// </summary>
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_military_orders_restore_time", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_military_orders_restore_time(IntPtr obj, uint val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_military_orders_restore_time", CallingConvention = CallingConvention.Cdecl)]
	public static extern uint get_military_orders_restore_time(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_wing_equiped", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_wing_equiped(IntPtr obj);
	/// <summary>
	/// Kept private so that managed callers go through the bool wrapper set_wing_equiped. The
	/// native setter is only ever handed 0 or 1 through that path.
	/// </summary>
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_wing_equiped", CallingConvention = CallingConvention.Cdecl)]
	private static extern void _set_wing_equiped(IntPtr obj, int val);
	/// <summary>
	/// Returns the raw int flag. get_wing_equiped turns it into a bool by testing for exactly 1.
	/// </summary>
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_wing_equiped", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _get_wing_equiped(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_wing_apprid", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_wing_apprid(IntPtr obj);
	/// <summary>
	/// A plain int pass-through. Unlike wing_equiped, it has no wrapper, so any int value reaches
	/// the native object unchanged.
	/// </summary>
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_wing_apprid", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_wing_apprid(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_wing_apprid", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_wing_apprid(IntPtr obj);

	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_has_godweapon_apprid", CallingConvention = CallingConvention.Cdecl)]
	private static extern int _has_godweapon_apprid(IntPtr obj);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_set_godweapon_apprid", CallingConvention = CallingConvention.Cdecl)]
	public static extern void set_godweapon_apprid(IntPtr obj, int val);
	[DllImport("libproto", EntryPoint = "Proto_PlayerBase_get_godweapon_apprid", CallingConvention = CallingConvention.Cdecl)]
	public static extern int get_godweapon_apprid(IntPtr obj);

	/// <summary>
	/// Turns the native pointer-and-length result into a managed string. The bytes are copied into
	/// a managed array before decoding, so the returned string does not depend on the native buffer
	/// after this method returns.
	/// </summary>
	public static string get_group_name(IntPtr obj)
	{
		// It must be initialized before being passed by ref. The native call is expected to
		// overwrite it with the byte count.
		int len = 0;
		// p points into memory this method does not allocate, and this method does not free it.
		// Its lifetime is governed by the native object behind obj.
		IntPtr p = _get_group_name(obj, ref len);
		// The array size comes straight from the native length. A negative len would make this
		// line throw OverflowException, and a len of 0 gives an empty array.
		byte[] bs = new byte[len];
		// Copies exactly len bytes starting at p. The count comes from len, not from scanning for
		// a terminator, so embedded zero bytes are copied along with everything else.
		Marshal.Copy(p, bs, 0, len);
		// Decodes the bytes as UTF-8. For example, a name of two characters that each take three
		// bytes in UTF-8 arrives with len 6 and comes back as a string of length 2. Invalid byte
		// sequences are replaced by the decoder, not reported.
		return System.Text.Encoding.UTF8.GetString(bs);
	}
	/// <summary>
	/// Maps true to 1 and false to 0, so the native flag only ever receives one of those two values
	/// through this wrapper.
	/// </summary>
	public static void set_wing_equiped(IntPtr obj, bool val) { _set_wing_equiped(obj, val ? 1 : 0); }
	/// <summary>
	/// Only a native value of exactly 1 reads as true. For example, if the native object held 2,
	/// this would return false even though 2 is nonzero.
	/// </summary>
	public static bool get_wing_equiped(IntPtr obj) { return _get_wing_equiped(obj) == 1; }
}	// class PlayerBase
}	// class Proto
