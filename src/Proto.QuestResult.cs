/*
 * Exposes a native quest message and its nested Condition message through static P/Invoke wrappers
 * over "libproto". Each wrapper works on an IntPtr handle obtained from the matching Create and
 * released with Free. Scalar fields follow a has/set/get pattern, where a private _has_ import
 * returns an int that a public wrapper turns into a bool. Repeated ints use size, add and
 * get-by-index calls. Repeated Condition entries are instead added by a call that returns an
 * IntPtr rather than taking a value. Condition's string is read back by copying a native buffer,
 * whose length the native call reports, into managed bytes and decoding them as UTF-8.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto{
	/// <summary>
	/// The class stores no handle of its own. Every call names its target IntPtr explicitly, so one
	/// handle's calls never affect another handle's fields from this side.
	/// </summary>
	public class Quest{

		[DllImport("libproto", EntryPoint = "create_Proto_Quest", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_Quest", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_Quest", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		/// <summary>
		/// obj receives the copy and from supplies it. Both are plain IntPtrs, so a Quest and a
		/// Condition handle are indistinguishable to the compiler here.
		/// </summary>
		[DllImport("libproto", EntryPoint = "copyfrom_Proto_Quest", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj,IntPtr from);

		/// <summary>
		/// The int result is passed through unchecked. Callers interpret it themselves, since no
		/// exception is raised here on any value.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Quest_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_Quest_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_Quest_has_questid", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_questid(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Quest_set_questid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_questid(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_Quest_get_questid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_questid(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Quest_has_holiday_type", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_holiday_type(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Quest_set_holiday_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_holiday_type(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_Quest_get_holiday_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_holiday_type(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Quest_has_status", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_status(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Quest_set_status", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_status(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_Quest_get_status", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_status(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Quest_has_trace_index", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_trace_index(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Quest_set_trace_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_trace_index(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_Quest_get_trace_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_trace_index(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Quest_has_timeout", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_timeout(IntPtr obj);

		/// <summary>
		/// timeout and timedown marshal as 32-bit unsigned values. A value such as 3000000000,
		/// beyond int.MaxValue, therefore passes through unchanged, which the int fields cannot do.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Quest_set_timeout", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_timeout(IntPtr obj, uint val);

		[DllImport("libproto", EntryPoint = "Proto_Quest_get_timeout", CallingConvention = CallingConvention.Cdecl)]
		public static extern uint get_timeout(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Quest_has_inline_time", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_inline_time(IntPtr obj);

		/// <summary>
		/// The native setter and getter for inline_time exchange an int. They are private so that
		/// callers go through the bool wrappers further down.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Quest_set_inline_time", CallingConvention = CallingConvention.Cdecl)]
		private static extern void _set_inline_time(IntPtr obj,int val);

		[DllImport("libproto", EntryPoint = "Proto_Quest_get_inline_time", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _get_inline_time(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Quest_has_timedown", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_timedown(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Quest_set_timedown", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_timedown(IntPtr obj, uint val);

		[DllImport("libproto", EntryPoint = "Proto_Quest_get_timedown", CallingConvention = CallingConvention.Cdecl)]
		public static extern uint get_timedown(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Quest_has_money", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_money(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Quest_set_money", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_money(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_Quest_get_money", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_money(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Quest_has_exp", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_exp(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Quest_set_exp", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_exp(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_Quest_get_exp", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_exp(IntPtr obj);

		/// <summary>
		/// itemref and itemcount are separate lists with their own size calls. Nothing here keeps
		/// their lengths equal or ties an index in one list to the same index in the other.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Quest_size_itemref", CallingConvention = CallingConvention.Cdecl)]
		public static extern int itemref_size(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Quest_add_itemref", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_itemref(IntPtr obj, int val);

		/// <summary>
		/// The index is forwarded unchecked, so keeping it below itemref_size is up to the caller.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Quest_get_itemref", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_itemref(IntPtr obj,int index);

		[DllImport("libproto", EntryPoint = "Proto_Quest_size_itemcount", CallingConvention = CallingConvention.Cdecl)]
		public static extern int itemcount_size(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Quest_add_itemcount", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_itemcount(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_Quest_get_itemcount", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_itemcount(IntPtr obj,int index);

		/// <summary>
		/// condition_status is a single int field, separate from the repeated condition entries
		/// declared just after it.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Quest_has_condition_status", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_condition_status(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Quest_set_condition_status", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_condition_status(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_Quest_get_condition_status", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_condition_status(IntPtr obj);


		[DllImport("libproto", EntryPoint = "Proto_Quest_size_condition", CallingConvention = CallingConvention.Cdecl)]
		public static extern int condition_size(IntPtr obj);

		/// <summary>
		/// Condition entries are appended without a value. The returned IntPtr is the only link
		/// this call gives to the new entry; get_condition with its index is the other way to reach
		/// it.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Quest_add_condition", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr add_condition(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Quest_get_condition", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_condition(IntPtr obj, int index);

		[DllImport("libproto", EntryPoint = "Proto_Quest_has_reputation", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_reputation(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Quest_set_reputation", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_reputation(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_Quest_get_reputation", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_reputation(IntPtr obj);


		/// <summary>
		/// Each has_ wrapper turns the native int into a bool by comparing it with 1. A return of 2
		/// or -1 therefore reads as absent, just like 0.
		/// </summary>
		public static bool has_questid(IntPtr obj){
			return _has_questid(obj)==1;
		}
		public static bool has_holiday_type(IntPtr obj){
			return _has_holiday_type(obj)==1;
		}
		public static bool has_status(IntPtr obj){
			return _has_status(obj)==1;
		}
		public static bool has_trace_index(IntPtr obj){
			return _has_trace_index(obj)==1;
		}
		public static bool has_timeout(IntPtr obj){
			return _has_timeout(obj)==1;
		}
		public static bool has_inline_time(IntPtr obj){
			return _has_inline_time(obj)==1;
		}
		/// <summary>
		/// true is sent as 1 and false as 0, which is the encoding get_inline_time tests for.
		/// </summary>
		public static void set_inline_time(IntPtr obj,bool val){
			_set_inline_time(obj,val?1:0);
		}
		/// <summary>
		/// Returns true only when the native getter yields exactly 1. A result of 0 gives false,
		/// and so does any other value, for example 2.
		/// </summary>
		public static bool get_inline_time(IntPtr obj){
			return _get_inline_time(obj)==1;
		}
		public static bool has_timedown(IntPtr obj){
			return _has_timedown(obj)==1;
		}
		public static bool has_money(IntPtr obj){
			return _has_money(obj)==1;
		}
		public static bool has_exp(IntPtr obj){
			return _has_exp(obj)==1;
		}
		public static bool has_condition_status(IntPtr obj){
			return _has_condition_status(obj)==1;
		}
		public static bool has_reputation(IntPtr obj){
			return _has_reputation(obj)==1;
		}

		/// <summary>
		/// A nested message type with its own Create/Free lifecycle and buffer conversion. It holds
		/// an int type, a repeated int list and a string.
		/// </summary>
		public class Condition{
			[DllImport("libproto", EntryPoint = "create_Proto_Quest_Condition", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr Create();

			[DllImport("libproto", EntryPoint = "free_Proto_Quest_Condition", CallingConvention = CallingConvention.Cdecl)]
			public static extern void Free(IntPtr obj);

			[DllImport("libproto", EntryPoint = "clear_Proto_Quest_Condition", CallingConvention = CallingConvention.Cdecl)]
			public static extern void Clear(IntPtr obj);

			[DllImport("libproto", EntryPoint = "copyfrom_Proto_Quest_Condition", CallingConvention = CallingConvention.Cdecl)]
			public static extern void CopyFrom(IntPtr obj,IntPtr from);

			[DllImport("libproto", EntryPoint = "Proto_Quest_Condition_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
			public static extern int Parse(IntPtr obj, IntPtr buf, int size);

			[DllImport("libproto", EntryPoint = "Proto_Quest_Condition_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
			public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

			[DllImport("libproto", EntryPoint = "Proto_Quest_Condition_has_type", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _has_type(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Quest_Condition_set_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_type(IntPtr obj, int val);

			[DllImport("libproto", EntryPoint = "Proto_Quest_Condition_get_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_type(IntPtr obj);


			/// <summary>
			/// data is a repeated int. add_data appends one value per call, and get_data reads by
			/// position without a managed bounds check.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Quest_Condition_size_data", CallingConvention = CallingConvention.Cdecl)]
			public static extern int data_size(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Quest_Condition_add_data", CallingConvention = CallingConvention.Cdecl)]
			public static extern void add_data(IntPtr obj, int val);

			[DllImport("libproto", EntryPoint = "Proto_Quest_Condition_get_data", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_data(IntPtr obj,int index);

			[DllImport("libproto", EntryPoint = "Proto_Quest_Condition_has_str", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _has_str(IntPtr obj);

			/// <summary>
			/// The managed string is marshalled as an LPWStr, a wide-character pointer, for the
			/// duration of this call only.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Quest_Condition_set_str", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_str(IntPtr obj, [MarshalAs (UnmanagedType.LPWStr)] string str);

			/// <summary>
			/// get_str treats the returned pointer as len bytes. The import is private because the
			/// pointer is only ever consumed through that wrapper.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Quest_Condition_get_str", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr _get_str(IntPtr obj, ref int len);

			public static bool has_type(IntPtr obj){
				return _has_type(obj)==1;
			}
			public static bool has_str(IntPtr obj){
				return _has_str(obj)==1;
			}
			/// <summary>
			/// The len bytes are copied into a fresh managed array before decoding, so the returned
			/// string no longer refers to native memory. For example, len 3 pointing at the bytes
			/// of "abc" yields a three-element array that decodes to "abc".
			/// </summary>
			public static string get_str(IntPtr obj){
				int len = 0;
				IntPtr buf = _get_str (obj, ref len);
				byte[] strbuf = new byte[len];
				Marshal.Copy (buf, strbuf, 0, len);
				// Encoding.UTF8 replaces invalid byte sequences with the replacement character
				// rather than throwing, so malformed native bytes still produce a string.
				return System.Text.Encoding.UTF8.GetString(strbuf);
			}
		}
	}
}
