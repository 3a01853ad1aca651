/*
 * Wraps a native message type from "libproto" as static P/Invoke entry points. Each one takes an
 * opaque IntPtr handle as its first argument. A handle comes from Create and is later passed to
 * Free, and every call in between reads or writes the native object behind it. The message holds a
 * byte mask, a list of nested quest entries and two int lists. It converts to and from raw buffers
 * through Parse and Serialize. All imports declare the Cdecl convention, so the native exports
 * must use it too.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto{
	/// <summary>
	/// All members are static, and the class stores no handle itself. Keeping track of which IntPtr
	/// is live between Create and Free is left to the caller.
	/// </summary>
	public class QuestData{

		[DllImport("libproto", EntryPoint = "create_Proto_QuestData", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_QuestData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_QuestData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		/// <summary>
		/// obj is the destination and from is the source. Both are untyped IntPtrs, so swapping
		/// them still compiles without complaint.
		/// </summary>
		[DllImport("libproto", EntryPoint = "copyfrom_Proto_QuestData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj,IntPtr from);

		/// <summary>
		/// Parse and Serialize each take a raw buffer pointer plus its byte count. The int they
		/// return reaches the caller unchanged, with no managed check or exception.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_QuestData_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_QuestData_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_QuestData_has_mask", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_mask(IntPtr obj);

		/// <summary>
		/// The mask is passed as a pointer and a byte count rather than as a string, so no text
		/// encoding is applied on this side.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_QuestData_set_mask", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_mask(IntPtr obj, IntPtr buf,int size);

		/// <summary>
		/// len is passed by reference, so the native side receives a pointer to the caller's
		/// variable and can write a length back into it.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_QuestData_get_mask", CallingConvention = CallingConvention.Cdecl)]
		public static extern void get_mask(IntPtr obj, IntPtr buf,ref int len);

		[DllImport("libproto", EntryPoint = "Proto_QuestData_size_quest", CallingConvention = CallingConvention.Cdecl)]
		public static extern int quest_size(IntPtr obj);

		/// <summary>
		/// Adding a quest takes no value and returns an IntPtr, unlike the int lists below, so the
		/// new entry's fields are not set in this call.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_QuestData_add_quest", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr add_quest(IntPtr obj);

		/// <summary>
		/// The index is forwarded as is, with no managed bounds check against quest_size.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_QuestData_get_quest", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_quest(IntPtr obj, int index);

		[DllImport("libproto", EntryPoint = "Proto_QuestData_size_complete_questid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int complete_questid_size(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_QuestData_add_complete_questid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_complete_questid(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_QuestData_get_complete_questid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_complete_questid(IntPtr obj,int index);

		[DllImport("libproto", EntryPoint = "Proto_QuestData_size_quest_repeat_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int quest_repeat_count_size(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_QuestData_add_quest_repeat_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_quest_repeat_count(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_QuestData_get_quest_repeat_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_quest_repeat_count(IntPtr obj,int index);


		/// <summary>
		/// Only a native result of exactly 1 maps to true. A result of 0, or any other value such
		/// as 2 or -1, gives false.
		/// </summary>
		public static bool has_mask(IntPtr obj){
			return _has_mask(obj)==1;
		}
	}
}
