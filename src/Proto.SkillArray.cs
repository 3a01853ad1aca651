/*
 * Binds the SkillArray message from libproto. Apart from the usual handle lifecycle, its managed
 * surface is one repeated field, skill, whose elements are counted, read by position and appended.
 * Each element comes back as a bare IntPtr rather than a managed object.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the SkillArray message handle.
	/// </summary>
	public class SkillArray
	{
		[DllImport("libproto", EntryPoint = "create_Proto_SkillArray", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_SkillArray", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_SkillArray", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_SkillArray", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_SkillArray_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_SkillArray_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// To walk the list, call get_skill for i from 0 to skill_size - 1; a size of 0 makes the
		/// loop do nothing. add_skill takes no value, so the new element's fields are set through
		/// the returned handle.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_SkillArray_size_skill", CallingConvention = CallingConvention.Cdecl)]
		public static extern int skill_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_SkillArray_add_skill", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr add_skill(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_SkillArray_get_skill", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_skill(IntPtr obj, int index);
	}
}
