/*
 * Binds the libproto QuestionData message, a flat set of int counters and totals with qd_-prefixed
 * names. Every field has an int setter and getter over the IntPtr handle. Only qd_last_grade also
 * has a presence check, wrapped as a bool by has_qd_last_grade. A caller that must tell an unset
 * grade from a grade of zero checks has_qd_last_grade before calling get_qd_last_grade.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the QuestionData message handle.
	/// </summary>
	public class QuestionData
	{
		[DllImport("libproto", EntryPoint = "create_Proto_QuestionData", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_QuestionData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_QuestionData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_QuestionData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// Parse takes an unmanaged buffer pointer and its size; a managed array has to be pinned
		/// or copied out before the call.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_QuestionData_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_QuestionData_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// All the setters here pass their int through unchanged; no clamping or sign check happens
		/// before the native call.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_QuestionData_set_qd_answer_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_qd_answer_count(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_QuestionData_get_qd_answer_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_qd_answer_count(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_QuestionData_set_qd_continuous_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_qd_continuous_count(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_QuestionData_get_qd_continuous_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_qd_continuous_count(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_QuestionData_set_qd_right_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_qd_right_count(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_QuestionData_get_qd_right_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_qd_right_count(IntPtr obj);

		/// <summary>
		/// qd_cur_question_refid is carried as an int like the counters; these bindings attach no
		/// lookup to it.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_QuestionData_set_qd_cur_question_refid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_qd_cur_question_refid(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_QuestionData_get_qd_cur_question_refid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_qd_cur_question_refid(IntPtr obj);

		/// <summary>
		/// Private raw form returning an int; the public wrapper below turns it into a bool.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_QuestionData_has_qd_last_grade", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_qd_last_grade(IntPtr obj);
		public static bool has_qd_last_grade(IntPtr obj)
		{
			// Only an exact 1 counts as present, so any other return, including 2 or -1, reads as
			// false.
			return _has_qd_last_grade(obj) == 1;
		}
		/// <summary>
		/// The other fields have no has_ stub, so for them a getter returning 0 can't be told apart
		/// from a field that was never set.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_QuestionData_set_qd_last_grade", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_qd_last_grade(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_QuestionData_get_qd_last_grade", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_qd_last_grade(IntPtr obj);

		/// <summary>
		/// qd_total_exp and qd_total_money are 32-bit ints, so totals above int.MaxValue can't be
		/// represented through these stubs.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_QuestionData_set_qd_total_exp", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_qd_total_exp(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_QuestionData_get_qd_total_exp", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_qd_total_exp(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_QuestionData_set_qd_total_money", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_qd_total_money(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_QuestionData_get_qd_total_money", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_qd_total_money(IntPtr obj);
	}
}
