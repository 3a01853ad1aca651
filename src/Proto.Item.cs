/*
 * Declares libproto P/Invoke bindings for two messages. Item is a record of scalar fields plus a
 * repeated int list. ItemArray holds a repeated int list and a repeated list of message elements.
 * Both follow the same lifecycle: Create, then accessor calls, then Parse or Serialize against a
 * caller-supplied unmanaged buffer, then Free. Element handles from ItemArray's items list come
 * back as raw IntPtrs, while the int lists are copied by value.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the Item message handle.
	/// </summary>
	public class Item
	{
		/// <summary>
		/// Free is the only way to release each handle from Create. Nothing here wraps the handle,
		/// so a missing Free call leaks the native object.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_Item", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_Item", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_Item", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_Item", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// buf must hold at least size readable bytes, and the int result passes through unchecked.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Item_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// buf must have room for size bytes, and the int result is returned exactly as libproto
		/// gives it.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Item_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_Item_set_refid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_refid(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Item_get_refid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_refid(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Item_set_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_count(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Item_get_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_count(IntPtr obj);

		/// <summary>
		/// sn is the only 64-bit field of Item and is marshalled as long, so a value such as
		/// 5000000000, above int.MaxValue, survives the round trip.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Item_set_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_sn(IntPtr obj, long val);
		[DllImport("libproto", EntryPoint = "Proto_Item_get_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern long get_sn(IntPtr obj);

		/// <summary>
		/// flag and expiration_time are unsigned 32-bit. A uint such as 4000000000 passes through
		/// unchanged, which an int field could not hold.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Item_set_flag", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_flag(IntPtr obj, uint val);
		[DllImport("libproto", EntryPoint = "Proto_Item_get_flag", CallingConvention = CallingConvention.Cdecl)]
		public static extern uint get_flag(IntPtr obj);

		/// <summary>
		/// Only a native 1 means present. quality is the only Item field with a presence check, so
		/// the other scalars cannot be told apart from their defaults through these bindings.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Item_has_quality", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_quality(IntPtr obj);
		public static bool has_quality(IntPtr obj)
		{
			return _has_quality(obj) == 1;
		}
		[DllImport("libproto", EntryPoint = "Proto_Item_set_quality", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_quality(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Item_get_quality", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_quality(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Item_set_stars", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_stars(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Item_get_stars", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_stars(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Item_set_expiration_time", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_expiration_time(IntPtr obj, uint val);
		[DllImport("libproto", EntryPoint = "Proto_Item_get_expiration_time", CallingConvention = CallingConvention.Cdecl)]
		public static extern uint get_expiration_time(IntPtr obj);

		/// <summary>
		/// random_property is a repeated int field. random_property_size returns the count,
		/// add_random_property appends one value, and get_random_property reads the value at an
		/// index from 0 to count minus 1. Values are copied, not returned as handles.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Item_size_random_property", CallingConvention = CallingConvention.Cdecl)]
		public static extern int random_property_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_Item_add_random_property", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_random_property(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Item_get_random_property", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_random_property(IntPtr obj, int index);
	}

	/// <summary>
	/// Bindings for the ItemArray message handle.
	/// </summary>
	public class ItemArray
	{
		/// <summary>
		/// Like Item, each ItemArray handle from Create must be released with Free exactly once.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_ItemArray", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_ItemArray", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_ItemArray", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_ItemArray", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_ItemArray_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_ItemArray_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// index is a repeated int list handled by value through index_size, add_index and
		/// get_index. The index parameter of get_index is a position in the list, not one of the
		/// stored values.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_ItemArray_size_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int index_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_ItemArray_add_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_ItemArray_get_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_index(IntPtr obj, int index);

		/// <summary>
		/// items is a repeated message list. add_items appends an element and returns its native
		/// handle, get_items returns the handle at a position, and items_size gives how many there
		/// are.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_ItemArray_size_items", CallingConvention = CallingConvention.Cdecl)]
		public static extern int items_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_ItemArray_add_items", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr add_items(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_ItemArray_get_items", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_items(IntPtr obj, int index);
	}
}
