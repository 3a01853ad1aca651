/*
 * Declares P/Invoke bindings into the libproto native library for three message kinds, Relation,
 * RelationDigest and RelationMem. Each message is held only as an IntPtr handle, and every binding
 * takes that handle as its first argument. Managed code keeps no state of its own: a handle from
 * Create goes through the setters, getters, Parse, Serialize, Clear and CopyFrom, and finally to
 * Free, while all field data lives on the native side. get_mem and the digests list return further
 * bare IntPtr handles, not managed objects. The only managed logic decodes names from native UTF-8
 * bytes and maps native 0/1 flags to bool.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the Relation message handle.
	/// </summary>
	public class Relation
	{
		/// <summary>
		/// Action crosses the boundary as a 32-bit int, its underlying type. A native value outside
		/// 1 to 6 still comes back from get_action as an Action holding that number, so a switch
		/// over the result needs a default branch.
		/// </summary>
		public enum Action
		{
			DigestList = 1,
			Add = 2,
			Delete = 3,
			Info = 4,
			BacameFriend = 5,
			PeerOnlineChange = 6,
		}

		/// <summary>
		/// No binding uses ErrorCode in its signature: set_errorcode and get_errorcode take and
		/// return plain int, so callers cast. For example, (int)ErrorCode.ListFull is 2, and a read
		/// of 1 matches (int)ErrorCode.NoPlayer.
		/// </summary>
		public enum ErrorCode
		{
			OK = 0,
			NoPlayer = 1,
			ListFull = 2,
		}

		/// <summary>
		/// Friend and Black occupy separate bits, 1 and 2, so both together make 3. The enum has no
		/// Flags attribute, so a value of 3 prints as the number rather than by name. Test
		/// membership with a bitwise and, as in (value &amp; (int)RelationBits.Black) != 0.
		/// </summary>
		public enum RelationBits
		{
			Friend = 1,
			Black = 2,
		}

		/// <summary>
		/// The runtime loads libproto on the first call to any binding and resolves each EntryPoint
		/// by its exact name. A missing library throws DllNotFoundException, and a missing export
		/// throws EntryPointNotFoundException, at that call rather than at startup. Cdecl must
		/// match how the native functions are exported.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_Relation", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		/// <summary>
		/// Free takes the handle that Create returned. Nothing here records whether a handle was
		/// already freed, so the caller must free it once and not use it afterwards.
		/// </summary>
		[DllImport("libproto", EntryPoint = "free_Proto_Relation", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_Relation", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_Relation", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// buf is an unmanaged pointer and size a byte count. Managed bytes must first be pinned or
		/// copied to native memory, for example with Marshal.AllocHGlobal and Marshal.Copy, and
		/// that memory must stay alive for the whole call. The int result is handed back unchanged
		/// from the native side, as is Serialize's below.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Relation_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_Relation_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// The Action is sent as its number, so Action.Delete goes as 3. No range check happens, so
		/// a cast such as (Action)9 also reaches the native side.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Relation_set_action", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_action(IntPtr obj, Action val);
		[DllImport("libproto", EntryPoint = "Proto_Relation_get_action", CallingConvention = CallingConvention.Cdecl)]
		public static extern Action get_action(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Relation_set_errorcode", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_errorcode(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Relation_get_errorcode", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_errorcode(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Relation_set_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_sn(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Relation_get_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_sn(IntPtr obj);

		/// <summary>
		/// The string is marshalled as a null-terminated UTF-16 (LPWStr) buffer that is valid only
		/// for the duration of the call, so the native side must copy it if it keeps the name.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Relation_set_name", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		[DllImport("libproto", EntryPoint = "Proto_Relation_get_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_name(IntPtr obj, ref int len);
		/// <summary>
		/// One native call yields both a pointer and, through ref len, a byte count. Exactly len
		/// bytes are copied into a managed array and decoded as UTF-8, so no terminating null is
		/// needed and the returned string stays valid after the message changes or is freed. A
		/// three-letter ASCII name gives len 3 and a 3-character string; multi-byte UTF-8
		/// characters make the string shorter than len.
		/// </summary>
		public static string get_name(IntPtr obj)
		{
			// C# requires a ref argument to be definitely assigned before the call; the native
			// function supplies the real count.
			int len = 0;
			IntPtr p = _get_name(obj, ref len);
			byte[] bs = new byte[len];
			// p must point to at least len readable bytes, since Marshal.Copy reads that many
			// without checking.
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}

		[DllImport("libproto", EntryPoint = "Proto_Relation_set_online", CallingConvention = CallingConvention.Cdecl)]
		private static extern void _set_online(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Relation_get_online", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _get_online(IntPtr obj);
		public static void set_online(IntPtr obj, bool val)
		{
			_set_online(obj, val ? 1 : 0);
		}
		public static bool get_online(IntPtr obj)
		{
			// Only exactly 1 reads as true, so a native value of 2 or -1 reads as false. This
			// differs from C's rule that any non-zero value is true.
			return _get_online(obj) == 1;
		}

		[DllImport("libproto", EntryPoint = "Proto_Relation_set_rs", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_rs(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Relation_get_rs", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_rs(IntPtr obj);

		/// <summary>
		/// get_mem returns a bare IntPtr with no type or size check, so the caller must know which
		/// set of bindings that handle belongs to.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Relation_get_mem", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_mem(IntPtr obj);

		/// <summary>
		/// To read the digests list, loop i from 0 to digests_size - 1 and call get_digests(obj,
		/// i). add_digests takes no value and returns an IntPtr, so a new element's fields are set
		/// through that handle afterwards.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Relation_size_digests", CallingConvention = CallingConvention.Cdecl)]
		public static extern int digests_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_Relation_add_digests", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr add_digests(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_Relation_get_digests", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_digests(IntPtr obj, int index);
	}

	/// <summary>
	/// Bindings for the RelationDigest message handle.
	/// </summary>
	public class RelationDigest
	{
		[DllImport("libproto", EntryPoint = "create_Proto_RelationDigest", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_RelationDigest", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_RelationDigest", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_RelationDigest", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_RelationDigest_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_RelationDigest_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_RelationDigest_set_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_sn(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_RelationDigest_get_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_sn(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_RelationDigest_set_name", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		[DllImport("libproto", EntryPoint = "Proto_RelationDigest_get_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_name(IntPtr obj, ref int len);
		public static string get_name(IntPtr obj)
		{
			int len = 0;
			IntPtr p = _get_name(obj, ref len);
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}

		/// <summary>
		/// bits takes a raw int with no RelationBits typing, so any combination or stray value
		/// passes through unchecked.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_RelationDigest_set_bits", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_bits(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_RelationDigest_get_bits", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_bits(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_RelationDigest_set_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_level(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_RelationDigest_get_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_level(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_RelationDigest_set_occupation", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_occupation(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_RelationDigest_get_occupation", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_occupation(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_RelationDigest_set_camp", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_camp(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_RelationDigest_get_camp", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_camp(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_RelationDigest_set_fight_value", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_fight_value(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_RelationDigest_get_fight_value", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_fight_value(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_RelationDigest_set_online", CallingConvention = CallingConvention.Cdecl)]
		private static extern void _set_online(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_RelationDigest_get_online", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _get_online(IntPtr obj);
		public static void set_online(IntPtr obj, bool val)
		{
			_set_online(obj, val ? 1 : 0);
		}
		public static bool get_online(IntPtr obj)
		{
			return _get_online(obj) == 1;
		}

		/// <summary>
		/// viplevel here and vip_level on RelationMem are separate entry points with different
		/// spellings, so each binding must keep its own EntryPoint name exactly.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_RelationDigest_set_viplevel", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_viplevel(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_RelationDigest_get_viplevel", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_viplevel(IntPtr obj);
	}

	/// <summary>
	/// Bindings for the RelationMem message handle.
	/// </summary>
	public class RelationMem
	{
		/// <summary>
		/// RelationMem has the same Create, Free, Clear, CopyFrom, Parse and Serialize shape as the
		/// other two. Its level, occupation, camp and fight value fields carry a your_ prefix in
		/// both method and entry-point names, and it has no online flag.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_RelationMem", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_RelationMem", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_RelationMem", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_RelationMem", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_RelationMem_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_RelationMem_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_RelationMem_set_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_sn(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_RelationMem_get_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_sn(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_RelationMem_set_name", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		[DllImport("libproto", EntryPoint = "Proto_RelationMem_get_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_name(IntPtr obj, ref int len);
		/// <summary>
		/// This repeats the same UTF-8 name decoding as Relation and RelationDigest, so a change to
		/// how names are read must be made in all three classes.
		/// </summary>
		public static string get_name(IntPtr obj)
		{
			int len = 0;
			IntPtr p = _get_name(obj, ref len);
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}

		[DllImport("libproto", EntryPoint = "Proto_RelationMem_set_bits", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_bits(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_RelationMem_get_bits", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_bits(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_RelationMem_set_your_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_your_level(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_RelationMem_get_your_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_your_level(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_RelationMem_set_your_occupation", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_your_occupation(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_RelationMem_get_your_occupation", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_your_occupation(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_RelationMem_set_your_camp", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_your_camp(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_RelationMem_get_your_camp", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_your_camp(IntPtr obj);

		/// <summary>
		/// The entry point is spelled your_fightvalue, while RelationDigest uses fight_value. The
		/// C# names follow each entry point, so code moving data between the two message kinds must
		/// map the fields by hand.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_RelationMem_set_your_fightvalue", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_your_fightvalue(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_RelationMem_get_your_fightvalue", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_your_fightvalue(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_RelationMem_set_vip_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_vip_level(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_RelationMem_get_vip_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_vip_level(IntPtr obj);
	}
}
