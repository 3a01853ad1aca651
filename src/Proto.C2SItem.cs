/*
 * Declares static P/Invoke bindings that let managed code build, read, copy and encode a native
 * C2SItem message through an opaque IntPtr handle exported by libproto. A caller gets a handle
 * from Create and fills or reads fields with the set_, get_, add_ and size functions. Serialize
 * and Parse turn the message into bytes and back, and Free takes the handle at the end. Nested
 * classes bind the sub-messages reached through the IntPtr getters, and the enums supply integer
 * codes that some fields carry. No managed state is kept: every call works directly on native
 * memory through the handle it is given.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the C2SItem message handle.
	/// </summary>
	public class C2SItem
	{
		/// <summary>
		/// Integer codes passed through ItemData.set_type and read back by get_type. The enum is
		/// int-backed, so the marshaller sends the plain number: Flag travels as 2. A native value
		/// with no member here comes back as an undefined DataType instead of failing, so a switch
		/// on it needs a default branch.
		/// </summary>
		public enum DataType
		{
			Count = 1,
			Flag = 2,
		}

		/// <summary>
		/// No binding in this class takes or returns this enum. Callers that need these codes cast
		/// a member to int; for example (int)ConditionMapType gives 4.
		/// </summary>
		public enum ItemUseConditionConfig
		{
			ConditionInPackage = 1,
			ConditionItemEnough = 2,
			ConditionMapAndDistance = 3,
			ConditionMapType = 4,
		}

		/// <summary>
		/// Every binding looks up its entry point in libproto by the exact EntryPoint string the
		/// first time it is called. A missing library therefore raises DllNotFoundException, and a
		/// misspelled export raises EntryPointNotFoundException, only when that method is first
		/// used. Create returns the handle that the other top-level C2SItem functions take as obj.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_C2SItem", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		/// <summary>
		/// The IntPtr is passed by value, so Free cannot reset the caller's variable; clearing or
		/// dropping that variable afterwards is up to the caller.
		/// </summary>
		[DllImport("libproto", EntryPoint = "free_Proto_C2SItem", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		/// <summary>
		/// Works on an existing handle and returns nothing, so one handle can be cleared and filled
		/// again for another message without a new Create.
		/// </summary>
		[DllImport("libproto", EntryPoint = "clear_Proto_C2SItem", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		/// <summary>
		/// The destination comes first and the source second: CopyFrom(a, b) writes into a from b,
		/// so swapping the arguments overwrites the source.
		/// </summary>
		[DllImport("libproto", EntryPoint = "copyfrom_Proto_C2SItem", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// Takes a raw pointer and a length, not a managed array. A byte[] must therefore be pinned
		/// (with fixed or GCHandle) or copied to unmanaged memory for the whole call. The int
		/// result is returned unchanged from the native function.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SItem_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Uses the same buffer contract as Parse, with size giving how many bytes are available at
		/// buf. The int result comes straight back from native code, and this binding does no
		/// length checking of its own.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SItem_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Client requests carried in subid (MsgPacket); the server answers with its own kinds.
		/// </summary>
		public enum Request
		{
			/// <summary>
			/// Values start at 1. set_subid takes an int, so a caller sends one with a cast:
			/// set_subid(h, (int)Request.ArrangeBag) stores 2. get_subid returns the raw int, which
			/// must be cast back to Request.
			/// </summary>
			UseItem = 1,
			ArrangeBag = 2,
			QuickSellItems = 3,
			QuickBuyGrids = 4,
			OpenMapBox = 5,
		}

		/// <summary>
		/// Scalar fields all follow one pattern: set_ writes a single int into the message and get_
		/// reads it back. Each C# name matches the suffix of its native export.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SItem_set_item_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_item_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SItem_get_item_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_item_index(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SItem_set_quest_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_quest_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SItem_get_quest_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_quest_index(IntPtr obj);

		/// <summary>A bag's new size (the reply ExtendsCells, subid 14).</summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SItem_set_size", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_size(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SItem_get_size", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_size(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SItem_set_tool_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_tool_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SItem_get_tool_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_tool_index(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SItem_set_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_sn(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SItem_get_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_sn(IntPtr obj);

		/// <summary>
		/// Repeated int fields use three calls. The C# name reverses the export's word order:
		/// new_index_size binds Proto_C2SItem_size_new_index. To read every value, loop i from 0
		/// while it is below new_index_size and call get_new_index(obj, i). Each add_new_index call
		/// adds one value.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SItem_size_new_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int new_index_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_C2SItem_add_new_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_new_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SItem_get_new_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_new_index(IntPtr obj, int index);

		/// <summary>
		/// A separate repeated field from new_index, with its own count. The two lists are sized
		/// and indexed independently, so a position in one says nothing about the other.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SItem_size_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int index_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_C2SItem_add_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SItem_get_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_index(IntPtr obj, int index);

		/// <summary>
		/// Unlike the int lists, stacks holds sub-messages. add_stacks takes no value and returns
		/// an IntPtr for the new element, and get_stacks returns one by position. These are the
		/// handles the Stack methods expect.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SItem_size_stacks", CallingConvention = CallingConvention.Cdecl)]
		public static extern int stacks_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_C2SItem_add_stacks", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr add_stacks(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_C2SItem_get_stacks", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_stacks(IntPtr obj, int index);

		/// <summary>
		/// One stack of an ArrangeBag request: the slot index and the slots merged into it.
		/// </summary>
		public class Stack
		{
			/// <summary>
			/// Stack has no Create or Free binding, so its obj is always a handle obtained from
			/// add_stacks or get_stacks on a parent message.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SItem_Stack_set_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_index(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SItem_Stack_get_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_index(IntPtr obj);

			/// <summary>
			/// from is a repeated int inside each stack. Its count and positions belong to the
			/// Stack handle passed in, so two stacks keep separate from lists.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SItem_Stack_size_from", CallingConvention = CallingConvention.Cdecl)]
			public static extern int from_size(IntPtr obj);
			[DllImport("libproto", EntryPoint = "Proto_C2SItem_Stack_add_from", CallingConvention = CallingConvention.Cdecl)]
			public static extern void add_from(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SItem_Stack_get_from", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_from(IntPtr obj, int index);
		}

		/// <summary>
		/// Takes and returns a raw int; Request members must be cast on the way in and out.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SItem_set_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_subid(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SItem_get_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_subid(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SItem_set_bag_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_bag_type(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SItem_get_bag_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_bag_type(IntPtr obj);

		/// <summary>
		/// Kept private so callers use the bool wrapper below instead of the raw int result.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SItem_has_log_type", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_log_type(IntPtr obj);
		/// <summary>
		/// Only an exact 1 from native code counts as true. A return of 0, 2 or -1 yields false, so
		/// any nonzero value other than 1 reads as absent.
		/// </summary>
		public static bool has_log_type(IntPtr obj)
		{
			return _has_log_type(obj) == 1;
		}
		/// <summary>
		/// No wrapper applies here, so log_type is written and read as a raw int.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SItem_set_log_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_log_type(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SItem_get_log_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_log_type(IntPtr obj);

		/// <summary>
		/// These getters take the parent handle and return a child IntPtr, which is the obj the
		/// matching nested class expects. For example, get_item_data(h) supplies the handle for
		/// ItemData.set_value.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SItem_get_add_item", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_add_item(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SItem_get_item_data", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_item_data(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SItem_get_item_time_out", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_item_time_out(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SItem_get_collation_bag", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_collation_bag(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SItem_get_update_expiration_time", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_update_expiration_time(IntPtr obj);

		/// <summary>
		/// Bindings for the AddItem part of a C2SItem message; its handle is owned by the parent message.
		/// </summary>
		public class AddItem
		{
			[DllImport("libproto", EntryPoint = "Proto_C2SItem_AddItem_set_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_index(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SItem_AddItem_get_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_index(IntPtr obj);

			/// <summary>
			/// Returns a further IntPtr for the item held inside AddItem. No class in this file
			/// binds that item's fields.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SItem_AddItem_get_item", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_item(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the ItemData part of a C2SItem message; its handle is owned by the parent message.
		/// </summary>
		public class ItemData
		{
			[DllImport("libproto", EntryPoint = "Proto_C2SItem_ItemData_set_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_index(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SItem_ItemData_get_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_index(IntPtr obj);

			/// <summary>
			/// The parameter is typed as DataType, so callers pass Count or Flag directly without a
			/// cast; the enum is marshalled as its int value.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SItem_ItemData_set_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_type(IntPtr obj, DataType val);
			[DllImport("libproto", EntryPoint = "Proto_C2SItem_ItemData_get_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern DataType get_type(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_C2SItem_ItemData_set_value", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_value(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SItem_ItemData_get_value", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_value(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the ItemTimeOut part of a C2SItem message; its handle is owned by the parent message.
		/// </summary>
		public class ItemTimeOut
		{
			[DllImport("libproto", EntryPoint = "Proto_C2SItem_ItemTimeOut_set_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_index(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SItem_ItemTimeOut_get_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_index(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the CollationBag part of a C2SItem message; its handle is owned by the parent message.
		/// </summary>
		public class CollationBag
		{
			/// <summary>
			/// Follows the same repeated-int pattern as the top-level index list but works on the
			/// CollationBag handle, so its count is separate from the parent's index_size.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SItem_CollationBag_size_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern int index_size(IntPtr obj);
			[DllImport("libproto", EntryPoint = "Proto_C2SItem_CollationBag_add_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern void add_index(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SItem_CollationBag_get_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_index(IntPtr obj, int index);
		}

		/// <summary>
		/// Bindings for the UpdateExpirationTime part of a C2SItem message; its handle is owned by the parent message.
		/// </summary>
		public class UpdateExpirationTime
		{
			[DllImport("libproto", EntryPoint = "Proto_C2SItem_UpdateExpirationTime_set_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_index(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SItem_UpdateExpirationTime_get_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_index(IntPtr obj);

			/// <summary>
			/// Marshalled as an unsigned 32-bit integer. Values above int.MaxValue, such as
			/// 3000000000, pass without turning negative, and negative numbers cannot be expressed.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SItem_UpdateExpirationTime_set_expiration_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_expiration_time(IntPtr obj, uint val);
			[DllImport("libproto", EntryPoint = "Proto_C2SItem_UpdateExpirationTime_get_expiration_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern uint get_expiration_time(IntPtr obj);
		}
	}
}
