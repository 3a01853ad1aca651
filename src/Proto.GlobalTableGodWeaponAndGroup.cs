/*
 * Binds three message types from the native libproto library to C# through P/Invoke, so managed
 * code can build, read, copy and encode them while their data stays in native memory. Each object
 * is reached only through an IntPtr handle. Create returns a handle, the has_/set_/get_ calls read
 * or change fields through it, Parse and Serialize move it to and from a raw byte buffer, and Free
 * releases it. The classes hold no instance state: every member is static or const and takes the
 * handle as its first argument, and small wrappers turn each native int presence flag into a bool.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;
public partial class Proto
{
/// <summary>
/// Collects the constants and native entry points for one message kind. Nothing here is ever
/// instantiated; code works with the message only by passing its handle to these static functions.
/// </summary>
public class GlobalTable
		{
		/// <summary>
		/// Each constant has the name of one nested-message accessor below. They are numbered one
		/// apart from 2 upward, in the order the accessors are declared, so rank is 2 and
		/// country_war is 8. Because they are const, their values are compiled into the code that
		/// uses them, so changing one here requires rebuilding every assembly that references it.
		/// </summary>
		public const int rank = 2;
		public const int riding = 3;
		public const int compensate = 4;
		public const int mars_tower = 5;
		public const int imperial_contest = 6;
		public const int border_boss = 7;
		public const int country_war = 8;
		/// <summary>
		/// Create and Free bracket the life of a handle. The garbage collector knows nothing about
		/// native memory, so a handle dropped without a call to Free is never reclaimed. Nothing
		/// here tracks whether Free has already run on a handle.
		/// </summary>
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "create_Proto_GlobalTable")]
		public static extern IntPtr Create();
		/// <summary>
		/// Only the EntryPoint string decides which native symbol is bound, not the C# method name.
		/// Renaming the C# method leaves the binding intact, but editing the string or the Cdecl
		/// convention must match what libproto exports.
		/// </summary>
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "free_Proto_GlobalTable")]
		public static extern void Free(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "clear_Proto_GlobalTable")]
		public static extern void Clear(IntPtr obj);
		/// <summary>
		/// The destination comes first: obj receives the contents of from. Both arguments are plain
		/// IntPtr values that pass through unchecked, so nothing on the C# side stops a handle of
		/// another message kind from being passed in.
		/// </summary>
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "copyfrom_Proto_GlobalTable")]
		public static extern void CopyFrom(IntPtr obj,IntPtr from);
		/// <summary>
		/// Reads size bytes starting at buf into obj. buf is an unmanaged address, so a managed
		/// byte array must be pinned, for example with fixed or a GCHandle, or copied into
		/// Marshal.AllocHGlobal memory for the length of the call. The int result is returned with
		/// no interpretation on this side.
		/// </summary>
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GlobalTable_parse_from_buf")]
		public static extern int Parse(IntPtr obj,IntPtr buf,int size);
		/// <summary>
		/// Writes obj into the caller's buffer of size bytes. The caller owns buf, chooses its size
		/// and must keep it pinned or unmanaged during the call, as with Parse. The int result is
		/// passed back unchanged.
		/// </summary>
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GlobalTable_serialize_to_buf")]
		public static extern int Serialize(IntPtr obj,IntPtr buf,int size);
		/// <summary>
		/// The raw int presence checks are private, so callers outside the class can only use the
		/// bool has_ wrappers at the end of the class.
		/// </summary>
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GlobalTable_has_subid")]
		extern static int _has_subid(IntPtr obj);
		/// <summary>
		/// subid is the only scalar field in this message. Its set_ and get_ bindings pass a plain
		/// int by value, so no buffer or pointer handling is involved.
		/// </summary>
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GlobalTable_set_subid")]
		public extern static void set_subid(IntPtr obj,int val);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GlobalTable_get_subid")]
		public extern static int get_subid(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GlobalTable_has_rank")]
		extern static int _has_rank(IntPtr obj);
		/// <summary>
		/// Nested fields such as rank get only has_ and get_ bindings and no set_. get_ hands back
		/// a native pointer unchanged, and what it points at and how long it stays valid are
		/// settled inside libproto, not here.
		/// </summary>
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GlobalTable_get_rank")]
		public extern static IntPtr get_rank(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GlobalTable_has_riding")]
		extern static int _has_riding(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GlobalTable_get_riding")]
		public extern static IntPtr get_riding(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GlobalTable_has_compensate")]
		extern static int _has_compensate(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GlobalTable_get_compensate")]
		public extern static IntPtr get_compensate(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GlobalTable_has_mars_tower")]
		extern static int _has_mars_tower(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GlobalTable_get_mars_tower")]
		public extern static IntPtr get_mars_tower(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GlobalTable_has_imperial_contest")]
		extern static int _has_imperial_contest(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GlobalTable_get_imperial_contest")]
		public extern static IntPtr get_imperial_contest(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GlobalTable_has_border_boss")]
		extern static int _has_border_boss(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GlobalTable_get_border_boss")]
		public extern static IntPtr get_border_boss(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GlobalTable_has_country_war")]
		extern static int _has_country_war(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GlobalTable_get_country_war")]
		public extern static IntPtr get_country_war(IntPtr obj);
		/// <summary>
		/// Turns the native flag into a bool by comparing it with exactly 1. A native result of 1
		/// gives true, while 0 or any other value, such as 2 or -1, gives false. Every has_ wrapper
		/// in all three classes uses this same rule.
		/// </summary>
		public static bool has_subid(IntPtr obj)
		{
			return _has_subid(obj)==1;
		}
		/// <summary>
		/// rank is the first nested field; its constant 2 sits right after the value range used by
		/// no accessor here.
		/// </summary>
		public static bool has_rank(IntPtr obj)
		{
			return _has_rank(obj)==1;
		}
		public static bool has_riding(IntPtr obj)
		{
			return _has_riding(obj)==1;
		}
		public static bool has_compensate(IntPtr obj)
		{
			return _has_compensate(obj)==1;
		}
		public static bool has_mars_tower(IntPtr obj)
		{
			return _has_mars_tower(obj)==1;
		}
		public static bool has_imperial_contest(IntPtr obj)
		{
			return _has_imperial_contest(obj)==1;
		}
		public static bool has_border_boss(IntPtr obj)
		{
			return _has_border_boss(obj)==1;
		}
		/// <summary>
		/// country_war is the last nested field and carries the highest constant, 8.
		/// </summary>
		public static bool has_country_war(IntPtr obj)
		{
			return _has_country_war(obj)==1;
		}
		}
public partial class GodWeapon
		{
		/// <summary>
		/// GodWeapon has the same six lifecycle and buffer bindings as GlobalTable under its own
		/// symbol names. Since every handle is a plain IntPtr, nothing prevents a GlobalTable
		/// handle from reaching these functions. This class declares no constants and no subid
		/// field.
		/// </summary>
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "create_Proto_GodWeapon")]
		public static extern IntPtr Create();
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "free_Proto_GodWeapon")]
		public static extern void Free(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "clear_Proto_GodWeapon")]
		public static extern void Clear(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "copyfrom_Proto_GodWeapon")]
		public static extern void CopyFrom(IntPtr obj,IntPtr from);
		/// <summary>
		/// Parse and Serialize follow the same buffer rules as in GlobalTable: buf is unmanaged or
		/// pinned memory, size is its byte length, and the int result is returned as-is.
		/// </summary>
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GodWeapon_parse_from_buf")]
		public static extern int Parse(IntPtr obj,IntPtr buf,int size);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GodWeapon_serialize_to_buf")]
		public static extern int Serialize(IntPtr obj,IntPtr buf,int size);
		/// <summary>
		/// refid, step, luckyvalue and cd each have a has_/set_/get_ triple of int bindings.
		/// soul_stone is the one nested field and, like the nested fields of the other classes, has
		/// no setter.
		/// </summary>
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GodWeapon_has_refid")]
		extern static int _has_refid(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GodWeapon_set_refid")]
		public extern static void set_refid(IntPtr obj,int val);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GodWeapon_get_refid")]
		public extern static int get_refid(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GodWeapon_has_step")]
		extern static int _has_step(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GodWeapon_set_step")]
		public extern static void set_step(IntPtr obj,int val);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GodWeapon_get_step")]
		public extern static int get_step(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GodWeapon_has_luckyvalue")]
		extern static int _has_luckyvalue(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GodWeapon_set_luckyvalue")]
		public extern static void set_luckyvalue(IntPtr obj,int val);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GodWeapon_get_luckyvalue")]
		public extern static int get_luckyvalue(IntPtr obj);
		/// <summary>
		/// Unlike the int getters around it, get_soul_stone returns an IntPtr. Code using it should
		/// treat the result as a pointer, not as a number.
		/// </summary>
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GodWeapon_has_soul_stone")]
		extern static int _has_soul_stone(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GodWeapon_get_soul_stone")]
		public extern static IntPtr get_soul_stone(IntPtr obj);
		/// <summary>
		/// cd follows the same int has_/set_/get_ pattern as refid, step and luckyvalue.
		/// </summary>
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GodWeapon_has_cd")]
		extern static int _has_cd(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GodWeapon_set_cd")]
		public extern static void set_cd(IntPtr obj,int val);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_GodWeapon_get_cd")]
		public extern static int get_cd(IntPtr obj);
		/// <summary>
		/// The getters are not guarded by these checks. Calling get_refid when has_refid is false
		/// still goes straight to native code, so a caller that must tell absence apart from a
		/// value has to test has_ first.
		/// </summary>
		public static bool has_refid(IntPtr obj)
		{
			return _has_refid(obj)==1;
		}
		public static bool has_step(IntPtr obj)
		{
			return _has_step(obj)==1;
		}
		public static bool has_luckyvalue(IntPtr obj)
		{
			return _has_luckyvalue(obj)==1;
		}
		/// <summary>
		/// Same exact-1 rule as the other wrappers. A false result means soul_stone is not reported
		/// present, but get_soul_stone remains callable regardless.
		/// </summary>
		public static bool has_soul_stone(IntPtr obj)
		{
			return _has_soul_stone(obj)==1;
		}
		public static bool has_cd(IntPtr obj)
		{
			return _has_cd(obj)==1;
		}
		}
public partial class Group
		{
		/// <summary>
		/// Same scheme as GlobalTable's constants: one per nested accessor, from group_info = 2 to
		/// invite_join_info = 22 in declaration order. That gives 21 consecutive values with no
		/// gaps. Inserting a new accessor in the middle would mean renumbering every constant after
		/// it to keep the order matched.
		/// </summary>
		public const int group_info = 2;
		public const int create_group = 3;
		public const int set_group_notice = 4;
		public const int kick_member = 5;
		public const int member_exit = 6;
		public const int set_member_type = 7;
		public const int query_group_list = 8;
		public const int query_group_list_result = 9;
		public const int list_join = 10;
		public const int join = 11;
		public const int enter_signal = 12;
		public const int request_list = 13;
		public const int request_result = 14;
		public const int contribution_value = 15;
		public const int requestsync_info = 16;
		public const int group_weal = 17;
		public const int levelup = 18;
		public const int open_act = 19;
		public const int group_require_count = 20;
		public const int group_tree_info = 21;
		public const int invite_join_info = 22;
		/// <summary>
		/// Group repeats the lifecycle pattern: Create, then field access, Parse or Serialize, and
		/// finally Free once per handle. Clear and CopyFrom take a handle that already exists.
		/// </summary>
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "create_Proto_Group")]
		public static extern IntPtr Create();
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "free_Proto_Group")]
		public static extern void Free(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "clear_Proto_Group")]
		public static extern void Clear(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "copyfrom_Proto_Group")]
		public static extern void CopyFrom(IntPtr obj,IntPtr from);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_parse_from_buf")]
		public static extern int Parse(IntPtr obj,IntPtr buf,int size);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_serialize_to_buf")]
		public static extern int Serialize(IntPtr obj,IntPtr buf,int size);
		/// <summary>
		/// subid is Group's only scalar field with a setter. Every other field in this class is a
		/// nested message reached through a pointer.
		/// </summary>
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_has_subid")]
		extern static int _has_subid(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_set_subid")]
		public extern static void set_subid(IntPtr obj,int val);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_get_subid")]
		public extern static int get_subid(IntPtr obj);
		/// <summary>
		/// Each of the 21 nested fields from here on has a private int presence check and a public
		/// get_ returning a native pointer. None of them has a setter, and the C# side never frees
		/// or wraps these pointers.
		/// </summary>
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_has_group_info")]
		extern static int _has_group_info(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_get_group_info")]
		public extern static IntPtr get_group_info(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_has_create_group")]
		extern static int _has_create_group(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_get_create_group")]
		public extern static IntPtr get_create_group(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_has_set_group_notice")]
		extern static int _has_set_group_notice(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_get_set_group_notice")]
		public extern static IntPtr get_set_group_notice(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_has_kick_member")]
		extern static int _has_kick_member(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_get_kick_member")]
		public extern static IntPtr get_kick_member(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_has_member_exit")]
		extern static int _has_member_exit(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_get_member_exit")]
		public extern static IntPtr get_member_exit(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_has_set_member_type")]
		extern static int _has_set_member_type(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_get_set_member_type")]
		public extern static IntPtr get_set_member_type(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_has_query_group_list")]
		extern static int _has_query_group_list(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_get_query_group_list")]
		public extern static IntPtr get_query_group_list(IntPtr obj);
		/// <summary>
		/// query_group_list_result is a separate nested field from query_group_list, with its own
		/// presence flag and pointer.
		/// </summary>
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_has_query_group_list_result")]
		extern static int _has_query_group_list_result(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_get_query_group_list_result")]
		public extern static IntPtr get_query_group_list_result(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_has_list_join")]
		extern static int _has_list_join(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_get_list_join")]
		public extern static IntPtr get_list_join(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_has_join")]
		extern static int _has_join(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_get_join")]
		public extern static IntPtr get_join(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_has_enter_signal")]
		extern static int _has_enter_signal(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_get_enter_signal")]
		public extern static IntPtr get_enter_signal(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_has_request_list")]
		extern static int _has_request_list(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_get_request_list")]
		public extern static IntPtr get_request_list(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_has_request_result")]
		extern static int _has_request_result(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_get_request_result")]
		public extern static IntPtr get_request_result(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_has_contribution_value")]
		extern static int _has_contribution_value(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_get_contribution_value")]
		public extern static IntPtr get_contribution_value(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_has_requestsync_info")]
		extern static int _has_requestsync_info(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_get_requestsync_info")]
		public extern static IntPtr get_requestsync_info(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_has_group_weal")]
		extern static int _has_group_weal(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_get_group_weal")]
		public extern static IntPtr get_group_weal(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_has_levelup")]
		extern static int _has_levelup(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_get_levelup")]
		public extern static IntPtr get_levelup(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_has_open_act")]
		extern static int _has_open_act(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_get_open_act")]
		public extern static IntPtr get_open_act(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_has_group_require_count")]
		extern static int _has_group_require_count(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_get_group_require_count")]
		public extern static IntPtr get_group_require_count(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_has_group_tree_info")]
		extern static int _has_group_tree_info(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_get_group_tree_info")]
		public extern static IntPtr get_group_tree_info(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_has_invite_join_info")]
		extern static int _has_invite_join_info(IntPtr obj);
		[DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Group_get_invite_join_info")]
		public extern static IntPtr get_invite_join_info(IntPtr obj);
		/// <summary>
		/// Same exact-1 conversion as in GlobalTable: only a native 1 yields true.
		/// </summary>
		public static bool has_subid(IntPtr obj)
		{
			return _has_subid(obj)==1;
		}
		public static bool has_group_info(IntPtr obj)
		{
			return _has_group_info(obj)==1;
		}
		public static bool has_create_group(IntPtr obj)
		{
			return _has_create_group(obj)==1;
		}
		public static bool has_set_group_notice(IntPtr obj)
		{
			return _has_set_group_notice(obj)==1;
		}
		public static bool has_kick_member(IntPtr obj)
		{
			return _has_kick_member(obj)==1;
		}
		public static bool has_member_exit(IntPtr obj)
		{
			return _has_member_exit(obj)==1;
		}
		public static bool has_set_member_type(IntPtr obj)
		{
			return _has_set_member_type(obj)==1;
		}
		/// <summary>
		/// has_query_group_list and has_query_group_list_result call different native symbols, so
		/// one can report true while the other reports false.
		/// </summary>
		public static bool has_query_group_list(IntPtr obj)
		{
			return _has_query_group_list(obj)==1;
		}
		public static bool has_query_group_list_result(IntPtr obj)
		{
			return _has_query_group_list_result(obj)==1;
		}
		public static bool has_list_join(IntPtr obj)
		{
			return _has_list_join(obj)==1;
		}
		public static bool has_join(IntPtr obj)
		{
			return _has_join(obj)==1;
		}
		public static bool has_enter_signal(IntPtr obj)
		{
			return _has_enter_signal(obj)==1;
		}
		public static bool has_request_list(IntPtr obj)
		{
			return _has_request_list(obj)==1;
		}
		public static bool has_request_result(IntPtr obj)
		{
			return _has_request_result(obj)==1;
		}
		public static bool has_contribution_value(IntPtr obj)
		{
			return _has_contribution_value(obj)==1;
		}
		public static bool has_requestsync_info(IntPtr obj)
		{
			return _has_requestsync_info(obj)==1;
		}
		public static bool has_group_weal(IntPtr obj)
		{
			return _has_group_weal(obj)==1;
		}
		public static bool has_levelup(IntPtr obj)
		{
			return _has_levelup(obj)==1;
		}
		public static bool has_open_act(IntPtr obj)
		{
			return _has_open_act(obj)==1;
		}
		public static bool has_group_require_count(IntPtr obj)
		{
			return _has_group_require_count(obj)==1;
		}
		public static bool has_group_tree_info(IntPtr obj)
		{
			return _has_group_tree_info(obj)==1;
		}
		/// <summary>
		/// invite_join_info is the last nested field and matches the highest constant, 22. Its
		/// wrapper applies the same comparison with 1 as every other has_ method here.
		/// </summary>
		public static bool has_invite_join_info(IntPtr obj)
		{
			return _has_invite_join_info(obj)==1;
		}
		}
}
