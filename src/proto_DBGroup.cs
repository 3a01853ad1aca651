/*
 * Declares static P/Invoke bindings into libproto for a DBGroup message that is held natively and
 * addressed by an IntPtr handle. Handles come from Create, are passed as the first argument to
 * every call and are released with Free. Scalar fields use set/get/has groups, and the notice
 * string is decoded from UTF-8 bytes in a managed wrapper. Three repeated message fields use a
 * size/add/get-by-index pattern that hands out IntPtr handles for elements, and two nested message
 * fields expose only a getter. Parse and Serialize convert the whole group to and from a
 * caller-owned unmanaged buffer.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;


public partial class Proto
{
    public partial class DBGroup
    {
        //basic interface
        [DllImport("libproto", EntryPoint = "create_Proto_DBGroup", CallingConvention = CallingConvention.Cdecl)]
        public static extern System.IntPtr Create();

        /// <summary>
        /// Releases the native group; element and nested handles obtained from it should not be
        /// used once it is freed.
        /// </summary>
        [DllImport("libproto", EntryPoint = "free_Proto_DBGroup", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Free(System.IntPtr obj);

        [DllImport("libproto", EntryPoint = "clear_Proto_DBGroup", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Clear(System.IntPtr obj);

        [DllImport("libproto", EntryPoint = "copyfrom_Proto_DBGroup", CallingConvention = CallingConvention.Cdecl)]
        public static extern void CopyFrom(System.IntPtr obj, System.IntPtr from);

        /// <summary>
        /// The caller supplies an unmanaged buffer and its size; the native int result is returned
        /// without interpretation here.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBGroup_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Parse(System.IntPtr obj, System.IntPtr buf, int size);

        /// <summary>
        /// Uses the same caller-owned buffer contract as Parse.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBGroup_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Serialize(System.IntPtr obj, System.IntPtr buf, int size);

        //field interface
        [DllImport("libproto", EntryPoint = "Proto_DBGroup_has_level", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_level(System.IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_DBGroup_set_level", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_level(System.IntPtr obj, int val);

        [DllImport("libproto", EntryPoint = "Proto_DBGroup_get_level", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_level(System.IntPtr obj);

        /// <summary>
        /// Only exactly 1 from the native side maps to true.
        /// </summary>
        public static bool has_level(System.IntPtr obj)
        {
            return _has_level(obj) == 1;
        }


        [DllImport("libproto", EntryPoint = "Proto_DBGroup_has_notice", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_notice(System.IntPtr obj);

        /// <summary>
        /// The runtime marshals str as a temporary null-terminated UTF-16 string for the call.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBGroup_set_notice", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_notice(System.IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);

        [DllImport("libproto", EntryPoint = "Proto_DBGroup_get_notice", CallingConvention = CallingConvention.Cdecl)]
        private static extern System.IntPtr _get_notice(System.IntPtr obj, ref int len);
        
        public static bool has_notice(System.IntPtr obj)
        {
            return _has_notice(obj) == 1;
        }
        
        /// <summary>
        /// Reads the byte length through the ref argument, copies that many bytes from the returned
        /// pointer and decodes them as UTF-8; a reported length of 5 for "hello" gives a 5-byte
        /// buffer and the string "hello".
        /// </summary>
        public static string get_notice(System.IntPtr obj)
        {
            int line = 0;
            System.IntPtr utf8Ptr = _get_notice(obj, ref line);
            // Sized to the reported length only, so no null terminator is read.
            byte[] strbuff = new byte[line];
            Marshal.Copy(utf8Ptr, strbuff, 0, line);
            return Encoding.UTF8.GetString(strbuff);
        }


        /// <summary>
        /// Element count of the repeated online_member field; valid indexes for get_online_member
        /// run from 0 to this value minus 1.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBGroup_size_online_member", CallingConvention = CallingConvention.Cdecl)]
        public static extern int online_member_size(System.IntPtr obj);

        /// <summary>
        /// Takes no value: it returns a handle for the element it adds, and the caller fills that
        /// element through its own handle.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBGroup_add_online_member", CallingConvention = CallingConvention.Cdecl)]
        public static extern System.IntPtr add_online_member(System.IntPtr obj);

        /// <summary>
        /// index is passed straight to native code with no managed range check, so callers keep it
        /// within 0 to online_member_size minus 1.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBGroup_get_online_member", CallingConvention = CallingConvention.Cdecl)]
        public static extern System.IntPtr get_online_member(System.IntPtr obj, int index);


        /// <summary>
        /// Count for the offline_member list, used the same way as online_member_size.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBGroup_size_offline_member", CallingConvention = CallingConvention.Cdecl)]
        public static extern int offline_member_size(System.IntPtr obj);

        /// <summary>
        /// Returns a handle to the new element rather than taking a value, like add_online_member.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBGroup_add_offline_member", CallingConvention = CallingConvention.Cdecl)]
        public static extern System.IntPtr add_offline_member(System.IntPtr obj);

        /// <summary>
        /// No managed bounds check; stay below offline_member_size.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBGroup_get_offline_member", CallingConvention = CallingConvention.Cdecl)]
        public static extern System.IntPtr get_offline_member(System.IntPtr obj, int index);


        /// <summary>
        /// Count for request_list; valid indexes are 0 to this value minus 1.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBGroup_size_request_list", CallingConvention = CallingConvention.Cdecl)]
        public static extern int request_list_size(System.IntPtr obj);

        /// <summary>
        /// Returns a handle for the added entry for the caller to fill in.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBGroup_add_request_list", CallingConvention = CallingConvention.Cdecl)]
        public static extern System.IntPtr add_request_list(System.IntPtr obj);

        /// <summary>
        /// index is not range-checked here; stay below request_list_size.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBGroup_get_request_list", CallingConvention = CallingConvention.Cdecl)]
        public static extern System.IntPtr get_request_list(System.IntPtr obj, int index);


        [DllImport("libproto", EntryPoint = "Proto_DBGroup_has_money", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_money(System.IntPtr obj);

        /// <summary>
        /// money is a signed 32-bit int on both sides of the call.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBGroup_set_money", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_money(System.IntPtr obj, int val);

        [DllImport("libproto", EntryPoint = "Proto_DBGroup_get_money", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_money(System.IntPtr obj);

        public static bool has_money(System.IntPtr obj)
        {
            return _has_money(obj) == 1;
        }


        [DllImport("libproto", EntryPoint = "Proto_DBGroup_has_camp", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_camp(System.IntPtr obj);

        /// <summary>
        /// camp is passed as a plain Int32 with no mapping on the managed side.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBGroup_set_camp", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_camp(System.IntPtr obj, int val);

        [DllImport("libproto", EntryPoint = "Proto_DBGroup_get_camp", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_camp(System.IntPtr obj);

        public static bool has_camp(System.IntPtr obj)
        {
            return _has_camp(obj) == 1;
        }


        [DllImport("libproto", EntryPoint = "Proto_DBGroup_has_create_time", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_create_time(System.IntPtr obj);

        /// <summary>
        /// Unlike the other scalars, create_time is unsigned 32-bit, so values from 0 to 4294967295
        /// pass through without sign change.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBGroup_set_create_time", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_create_time(System.IntPtr obj, System.UInt32 val);

        [DllImport("libproto", EntryPoint = "Proto_DBGroup_get_create_time", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint get_create_time(System.IntPtr obj);

        public static bool has_create_time(System.IntPtr obj)
        {
            return _has_create_time(obj) == 1;
        }


        [DllImport("libproto", EntryPoint = "Proto_DBGroup_has_ext_data", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_ext_data(System.IntPtr obj);

        /// <summary>
        /// Nested message returned as a handle; no presence check is made, so test has_ext_data
        /// when it matters.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBGroup_get_ext_data", CallingConvention = CallingConvention.Cdecl)]
        public static extern System.IntPtr get_ext_data(System.IntPtr obj);


        public static bool has_ext_data(System.IntPtr obj)
        {
            return _has_ext_data(obj) == 1;
        }


        [DllImport("libproto", EntryPoint = "Proto_DBGroup_has_act_flag", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_act_flag(System.IntPtr obj);

        /// <summary>
        /// Returns a nested message handle like get_ext_data.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBGroup_get_act_flag", CallingConvention = CallingConvention.Cdecl)]
        public static extern System.IntPtr get_act_flag(System.IntPtr obj);


        /// <summary>
        /// Only a native result of exactly 1 counts as present.
        /// </summary>
        public static bool has_act_flag(System.IntPtr obj)
        {
            return _has_act_flag(obj) == 1;
        }



    }
}
