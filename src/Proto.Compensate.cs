/*
 * Binds two native messages, Compensate and CompensateList, where the list holds Compensate
 * entries as a repeated sub-message. To build a list, call CompensateList.Create, then
 * add_compensates once per entry, and fill each returned handle through the Compensate setters. To
 * read one, call compensates_size, then get_compensates for each index, then the Compensate
 * getters. Compensate's string getters copy pointer-and-length data inline and decode it as UTF-8,
 * while its string setters send UTF-16.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the Compensate message handle.
	/// </summary>
	public class Compensate
	{
		[DllImport("libproto", EntryPoint = "create_Proto_Compensate", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_Compensate", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_Compensate", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_Compensate", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_Compensate_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_Compensate_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// In this message id is text: it is marshalled as UTF-16 on the way in and decoded from
		/// UTF-8 by get_id.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Compensate_set_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_id(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		[DllImport("libproto", EntryPoint = "Proto_Compensate_get_id", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_id(IntPtr obj, ref int len);
		/// <summary>
		/// Takes the byte count from the import through len, copies that many bytes from p into a
		/// new array, and decodes them as UTF-8. A zero length with a non-null pointer gives an
		/// empty string; a negative one makes the array allocation throw OverflowException.
		/// </summary>
		public static string get_id(IntPtr obj)
		{
			int len = 0;
			IntPtr p = _get_id(obj, ref len);
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}

		[DllImport("libproto", EntryPoint = "Proto_Compensate_set_comment", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_comment(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		[DllImport("libproto", EntryPoint = "Proto_Compensate_get_comment", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_comment(IntPtr obj, ref int len);
		/// <summary>
		/// Same steps as get_id with a different import. Because the bytes are copied, a string
		/// already returned does not change if the native comment changes later.
		/// </summary>
		public static string get_comment(IntPtr obj)
		{
			int len = 0;
			IntPtr p = _get_comment(obj, ref len);
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}

		/// <summary>
		/// expire_time crosses as a 64-bit long; storing it in an int would lose its upper 32 bits.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Compensate_set_expire_time", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_expire_time(IntPtr obj, long val);
		[DllImport("libproto", EntryPoint = "Proto_Compensate_get_expire_time", CallingConvention = CallingConvention.Cdecl)]
		public static extern long get_expire_time(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Compensate_set_money", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_money(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Compensate_get_money", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_money(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Compensate_set_amount", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_amount(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Compensate_get_amount", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_amount(IntPtr obj);

		/// <summary>
		/// item_ref and item_cnt are two independent repeated lists, each with its own size call.
		/// Nothing in these bindings keeps their lengths equal, so code that reads them side by
		/// side should check both sizes before indexing.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Compensate_size_item_ref", CallingConvention = CallingConvention.Cdecl)]
		public static extern int item_ref_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_Compensate_add_item_ref", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_item_ref(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Compensate_get_item_ref", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_item_ref(IntPtr obj, int index);

		[DllImport("libproto", EntryPoint = "Proto_Compensate_size_item_cnt", CallingConvention = CallingConvention.Cdecl)]
		public static extern int item_cnt_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_Compensate_add_item_cnt", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_item_cnt(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Compensate_get_item_cnt", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_item_cnt(IntPtr obj, int index);

		[DllImport("libproto", EntryPoint = "Proto_Compensate_set_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_type(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Compensate_get_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_type(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Compensate_set_pos", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_pos(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Compensate_get_pos", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_pos(IntPtr obj);
	}

	/// <summary>
	/// Bindings for the CompensateList message handle.
	/// </summary>
	public class CompensateList
	{
		[DllImport("libproto", EntryPoint = "create_Proto_CompensateList", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_CompensateList", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_CompensateList", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_CompensateList", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_CompensateList_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_CompensateList_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_CompensateList_size_compensates", CallingConvention = CallingConvention.Cdecl)]
		public static extern int compensates_size(IntPtr obj);
		/// <summary>
		/// Takes no value and returns a handle to a new entry. The caller then fills that entry
		/// with Compensate.set_id, set_money and the other Compensate setters.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_CompensateList_add_compensates", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr add_compensates(IntPtr obj);
		/// <summary>
		/// The returned handle is meant for the Compensate getters; index runs from 0 to
		/// compensates_size(obj) - 1.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_CompensateList_get_compensates", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_compensates(IntPtr obj, int index);
	}
}
