/*
 * Declares static P/Invoke bindings to the native libproto library for a message with a single int
 * field, handled only through IntPtr handles. Its life cycle matches Proto.RoleAppear: Create,
 * fill with set_sn or Parse, read with get_sn or Serialize, then Free.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
public class SN
{
        [DllImport("libproto", EntryPoint = "create_Proto_SN", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr Create();

        [DllImport("libproto", EntryPoint = "free_Proto_SN", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Free(IntPtr obj);

        [DllImport("libproto", EntryPoint = "clear_Proto_SN", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Clear(IntPtr obj);

        [DllImport("libproto", EntryPoint = "copyfrom_Proto_SN", CallingConvention = CallingConvention.Cdecl)]
        public static extern void CopyFrom(IntPtr obj, IntPtr from);

        [DllImport("libproto", EntryPoint = "Proto_SN_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Parse(IntPtr obj, IntPtr buf, int size);

        [DllImport("libproto", EntryPoint = "Proto_SN_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Serialize(IntPtr obj, IntPtr buf, int size);


		[DllImport("libproto", EntryPoint = "Proto_SN_has_sn", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _has_sn(IntPtr obj);

		public static bool has_sn(IntPtr obj)
		{
			// True only when native code returns exactly 1; any other value reads as absent.
			return _has_sn(obj) == 1;

		}

		/// <summary>
		/// The int reaches native code unchecked. Read has_sn before get_sn when an absent value
		/// must be told apart from a set one.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_SN_set_sn", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_sn(IntPtr obj, int val);

		[DllImport("libproto", EntryPoint = "Proto_SN_get_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_sn(IntPtr obj);


}
}
