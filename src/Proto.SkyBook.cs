/*
 * Binds the SkyBook and SkyBookData messages from libproto as static P/Invoke calls on IntPtr
 * handles, with no managed state. A SkyBook handle from Create carries plain int fields, including
 * subid, whose client values are listed in Request. It also yields two further handles through
 * get_skybook_update and get_skybook_exchange, which are used with the nested SkyBookUpdate and
 * SkyBookExchange bindings. Those nested classes, like SkyBookInfo, have no Create or Free of
 * their own. SkyBookData is a separate top-level message with one list of ints and one list of
 * book elements, read and written through its nested SkyBook bindings.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the SkyBook message handle.
	/// </summary>
	public class SkyBook
	{
		[DllImport("libproto", EntryPoint = "create_Proto_SkyBook", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_SkyBook", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_SkyBook", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_SkyBook", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// As with every Parse and Serialize here, buf is unmanaged memory of size bytes that the
		/// caller allocates, keeps alive for the call and releases; the int result passes through
		/// unchanged.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_SkyBook_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_SkyBook_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Client requests carried in subid (MsgPacket); the server answers with its own kinds.
		/// </summary>
		public enum Request
		{
			/// <summary>
			/// Request values reach the native side only as ints through set_subid, so
			/// set_subid(obj, (int)Request.SellAll) sends 5. get_subid returns int, so compare
			/// against a member only after a cast.
			/// </summary>
			Grasp = 1,
			Fusion = 2,
			Equip = 3,
			UnEquip = 4,
			SellAll = 5,
			FusionAll = 6,
			SellOne = 7,
			Store = 8,
			Fetch = 9,
			Lock = 10,
			UnLock = 11,
		}

		/// <summary>
		/// from_type, from_index, to_type and to_index exist here and again on SkyBookExchange
		/// under separate entry points. Use these bindings with the SkyBook handle and those with
		/// the handle from get_skybook_exchange.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_SkyBook_set_from_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_from_type(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_SkyBook_get_from_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_from_type(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_SkyBook_set_from_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_from_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_SkyBook_get_from_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_from_index(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_SkyBook_set_to_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_to_type(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_SkyBook_get_to_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_to_type(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_SkyBook_set_to_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_to_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_SkyBook_get_to_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_to_index(IntPtr obj);

		/// <summary>
		/// index and type are plain ints separate from the from_ and to_ pairs, and nothing on the
		/// managed side ties any of them to a Request value.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_SkyBook_set_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_SkyBook_get_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_index(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_SkyBook_set_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_type(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_SkyBook_get_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_type(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_SkyBook_set_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_subid(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_SkyBook_get_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_subid(IntPtr obj);

		/// <summary>
		/// get_skybook_update and get_skybook_exchange return handles taken from this SkyBook
		/// handle rather than from Create. No binding here frees them separately, so they are not
		/// passed to Free.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_SkyBook_get_skybook_update", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_skybook_update(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_SkyBook_get_skybook_exchange", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_skybook_exchange(IntPtr obj);

		/// <summary>
		/// Bindings for the SkyBookUpdate part of a SkyBook message; its handle is owned by the parent message.
		/// </summary>
		public class SkyBookUpdate
		{
			/// <summary>
			/// sky_books follows the repeated-message pattern: count with sky_books_size, read
			/// positions 0 to size - 1 with get_sky_books, and append with add_sky_books.
			/// add_sky_books takes no value and returns a handle through which the new element's
			/// fields are set.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookUpdate_size_sky_books", CallingConvention = CallingConvention.Cdecl)]
			public static extern int sky_books_size(IntPtr obj);
			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookUpdate_add_sky_books", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr add_sky_books(IntPtr obj);
			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookUpdate_get_sky_books", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_sky_books(IntPtr obj, int index);
		}

		/// <summary>
		/// Bindings for the SkyBookInfo part of a SkyBook message; its handle is owned by the parent message.
		/// </summary>
		public class SkyBookInfo
		{
			/// <summary>
			/// SkyBookInfo fields come in two kinds. skybook_type and skybook_index have only set
			/// and get, while ref_id, exp, level and locked each also have a separate has_ entry
			/// point.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookInfo_set_skybook_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_skybook_type(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookInfo_get_skybook_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_skybook_type(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookInfo_set_skybook_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_skybook_index(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookInfo_get_skybook_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_skybook_index(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookInfo_has_ref_id", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _has_ref_id(IntPtr obj);
			/// <summary>
			/// Each has_ wrapper returns true only when the native result is exactly 1. Check it
			/// before get_ref_id when absence matters, because get_ref_id alone returns an int
			/// either way.
			/// </summary>
			public static bool has_ref_id(IntPtr obj)
			{
				return _has_ref_id(obj) == 1;
			}
			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookInfo_set_ref_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_ref_id(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookInfo_get_ref_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_ref_id(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookInfo_has_exp", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _has_exp(IntPtr obj);
			public static bool has_exp(IntPtr obj)
			{
				return _has_exp(obj) == 1;
			}
			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookInfo_set_exp", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_exp(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookInfo_get_exp", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_exp(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookInfo_has_level", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _has_level(IntPtr obj);
			public static bool has_level(IntPtr obj)
			{
				return _has_level(obj) == 1;
			}
			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookInfo_set_level", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_level(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookInfo_get_level", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_level(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookInfo_has_locked", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _has_locked(IntPtr obj);
			public static bool has_locked(IntPtr obj)
			{
				return _has_locked(obj) == 1;
			}
			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookInfo_set_locked", CallingConvention = CallingConvention.Cdecl)]
			private static extern void _set_locked(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookInfo_get_locked", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _get_locked(IntPtr obj);
			/// <summary>
			/// locked has bool wrappers on both set and get: true is sent as 1 and false as 0, and
			/// a read gives true only for 1. has_locked is a distinct call, so a locked value of
			/// false and a missing locked field are told apart only through it.
			/// </summary>
			public static void set_locked(IntPtr obj, bool val)
			{
				_set_locked(obj, val ? 1 : 0);
			}
			public static bool get_locked(IntPtr obj)
			{
				return _get_locked(obj) == 1;
			}
		}

		/// <summary>
		/// Bindings for the SkyBookExchange part of a SkyBook message; its handle is owned by the parent message.
		/// </summary>
		public class SkyBookExchange
		{
			/// <summary>
			/// SkyBookExchange carries only the four from_ and to_ ints, and its handle comes from
			/// SkyBook.get_skybook_exchange.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookExchange_set_from_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_from_type(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookExchange_get_from_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_from_type(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookExchange_set_from_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_from_index(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookExchange_get_from_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_from_index(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookExchange_set_to_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_to_type(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookExchange_get_to_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_to_type(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookExchange_set_to_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_to_index(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_SkyBook_SkyBookExchange_get_to_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_to_index(IntPtr obj);
		}
	}

	/// <summary>
	/// Bindings for the SkyBookData message handle.
	/// </summary>
	public class SkyBookData
	{
		/// <summary>
		/// Unlike the parts nested in SkyBook, SkyBookData has its own Create and Free, and it
		/// holds two repeated fields: index, a list of ints, and books, a list of messages.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_SkyBookData", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_SkyBookData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_SkyBookData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_SkyBookData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_SkyBookData_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_SkyBookData_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// index is appended by value with add_index, which returns nothing, and read back with
		/// get_index for positions 0 to index_size - 1. In get_index the parameter named index is a
		/// position in the list, not a value stored in it.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_SkyBookData_size_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int index_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_SkyBookData_add_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_SkyBookData_get_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_index(IntPtr obj, int index);

		[DllImport("libproto", EntryPoint = "Proto_SkyBookData_size_books", CallingConvention = CallingConvention.Cdecl)]
		public static extern int books_size(IntPtr obj);
		/// <summary>
		/// Unlike add_index, add_books takes no value and returns an IntPtr. A book's ref_id, exp,
		/// level and locked are set afterwards through that handle with the nested SkyBook
		/// bindings, whose entry points carry the Proto_SkyBookData_SkyBook prefix.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_SkyBookData_add_books", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr add_books(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_SkyBookData_get_books", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_books(IntPtr obj, int index);

		/// <summary>
		/// Bindings for the SkyBook part of a SkyBookData message; its handle is owned by the parent message.
		/// </summary>
		public class SkyBook
		{
			/// <summary>
			/// Inside SkyBookData, the name SkyBook refers to this nested class and hides
			/// Proto.SkyBook, so code elsewhere must write Proto.SkyBookData.SkyBook to reach these
			/// bindings. The two classes share no entry points.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_SkyBookData_SkyBook_set_ref_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_ref_id(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_SkyBookData_SkyBook_get_ref_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_ref_id(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_SkyBookData_SkyBook_set_exp", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_exp(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_SkyBookData_SkyBook_get_exp", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_exp(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_SkyBookData_SkyBook_set_level", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_level(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_SkyBookData_SkyBook_get_level", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_level(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_SkyBookData_SkyBook_set_locked", CallingConvention = CallingConvention.Cdecl)]
			private static extern void _set_locked(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_SkyBookData_SkyBook_get_locked", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _get_locked(IntPtr obj);
			/// <summary>
			/// Uses the same 0/1 mapping as SkyBookInfo.set_locked, but this class has no
			/// has_locked binding, so the flag is read only through get_locked.
			/// </summary>
			public static void set_locked(IntPtr obj, bool val)
			{
				_set_locked(obj, val ? 1 : 0);
			}
			public static bool get_locked(IntPtr obj)
			{
				return _get_locked(obj) == 1;
			}
		}
	}
}
