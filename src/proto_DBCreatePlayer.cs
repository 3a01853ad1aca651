/*
 * Declares static P/Invoke bindings into the native libproto library for a DBCreatePlayer message
 * that lives in unmanaged memory and is reached only through an IntPtr handle. A caller gets a
 * handle from Create, passes it as the first argument to every other function, and releases it
 * with Free; no code here calls Free on its own. Scalar fields come as set/get/has groups, the two
 * string fields go through small managed wrappers that convert text, and nested message fields
 * expose only a getter that yields another IntPtr. Parse and Serialize move the whole object to
 * and from a caller-supplied unmanaged buffer.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;


public partial class Proto
{
    public partial class DBCreatePlayer
    {
        //basic interface
        [DllImport("libproto", EntryPoint = "create_Proto_DBCreatePlayer", CallingConvention = CallingConvention.Cdecl)]
        public static extern System.IntPtr Create();

        /// <summary>
        /// Releases the native object behind a handle from Create; the handle must not be passed to
        /// any other function afterwards.
        /// </summary>
        [DllImport("libproto", EntryPoint = "free_Proto_DBCreatePlayer", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Free(System.IntPtr obj);

        [DllImport("libproto", EntryPoint = "clear_Proto_DBCreatePlayer", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Clear(System.IntPtr obj);

        /// <summary>
        /// Both arguments are native handles passed straight through in the order obj, from; no
        /// managed check is made that either is non-zero.
        /// </summary>
        [DllImport("libproto", EntryPoint = "copyfrom_Proto_DBCreatePlayer", CallingConvention = CallingConvention.Cdecl)]
        public static extern void CopyFrom(System.IntPtr obj, System.IntPtr from);

        /// <summary>
        /// buf and size describe unmanaged memory the caller owns; the int result is returned
        /// unchanged from the native side and is not checked here.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBCreatePlayer_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Parse(System.IntPtr obj, System.IntPtr buf, int size);

        /// <summary>
        /// Same buffer contract as Parse: the caller allocates buf of size bytes, and the native
        /// return code is passed back untouched.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBCreatePlayer_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Serialize(System.IntPtr obj, System.IntPtr buf, int size);

        //field interface
        [DllImport("libproto", EntryPoint = "Proto_DBCreatePlayer_has_netid", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_netid(System.IntPtr obj);

        /// <summary>
        /// int on the C# side maps to a 32-bit C int under Cdecl, so any Int32 value passes through
        /// as is.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBCreatePlayer_set_netid", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_netid(System.IntPtr obj, int val);

        [DllImport("libproto", EntryPoint = "Proto_DBCreatePlayer_get_netid", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_netid(System.IntPtr obj);

        /// <summary>
        /// Turns the native int flag into a bool; only exactly 1 counts as present, so 0, 2 or -1
        /// all give false.
        /// </summary>
        public static bool has_netid(System.IntPtr obj)
        {
            return _has_netid(obj) == 1;
        }


        [DllImport("libproto", EntryPoint = "Proto_DBCreatePlayer_has_name", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_name(System.IntPtr obj);

        /// <summary>
        /// MarshalAs LPWStr makes the runtime pass a temporary null-terminated UTF-16 copy of str
        /// for the length of the call.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBCreatePlayer_set_name", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_name(System.IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);

        /// <summary>
        /// len is written by the native side through the ref and holds the byte count of the string
        /// at the returned pointer.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBCreatePlayer_get_name", CallingConvention = CallingConvention.Cdecl)]
        private static extern System.IntPtr _get_name(System.IntPtr obj, ref int len);
        
        public static bool has_name(System.IntPtr obj)
        {
            return _has_name(obj) == 1;
        }
        
        /// <summary>
        /// Copies the bytes the native side reports into managed memory and decodes them as UTF-8.
        /// For example, a name stored as bytes C3 A9 with len 2 becomes the one-character string
        /// "é".
        /// </summary>
        public static string get_name(System.IntPtr obj)
        {
            int line = 0;
            System.IntPtr utf8Ptr = _get_name(obj, ref line);
            // The buffer is sized to exactly the reported length, so no terminator byte is copied
            // or needed.
            byte[] strbuff = new byte[line];
            Marshal.Copy(utf8Ptr, strbuff, 0, line);
            return Encoding.UTF8.GetString(strbuff);
        }


        [DllImport("libproto", EntryPoint = "Proto_DBCreatePlayer_has_account", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_account(System.IntPtr obj);

        /// <summary>
        /// Marshalled the same way as set_name: a temporary wide-character copy of str.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBCreatePlayer_set_account", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_account(System.IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);

        [DllImport("libproto", EntryPoint = "Proto_DBCreatePlayer_get_account", CallingConvention = CallingConvention.Cdecl)]
        private static extern System.IntPtr _get_account(System.IntPtr obj, ref int len);
        
        public static bool has_account(System.IntPtr obj)
        {
            return _has_account(obj) == 1;
        }
        
        /// <summary>
        /// Works like get_name: reads the length through the ref argument, copies that many bytes
        /// and decodes them as UTF-8.
        /// </summary>
        public static string get_account(System.IntPtr obj)
        {
            int line = 0;
            System.IntPtr utf8Ptr = _get_account(obj, ref line);
            byte[] strbuff = new byte[line];
            Marshal.Copy(utf8Ptr, strbuff, 0, line);
            return Encoding.UTF8.GetString(strbuff);
        }


        [DllImport("libproto", EntryPoint = "Proto_DBCreatePlayer_has_base_data", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_base_data(System.IntPtr obj);

        /// <summary>
        /// Returns the nested message as a raw handle; no presence check is made here, so callers
        /// that care should test has_base_data first.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBCreatePlayer_get_base_data", CallingConvention = CallingConvention.Cdecl)]
        public static extern System.IntPtr get_base_data(System.IntPtr obj);


        public static bool has_base_data(System.IntPtr obj)
        {
            return _has_base_data(obj) == 1;
        }


        [DllImport("libproto", EntryPoint = "Proto_DBCreatePlayer_has_equip", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_equip(System.IntPtr obj);

        /// <summary>
        /// Nested-message getter like get_base_data; the result is an IntPtr, not a managed object.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBCreatePlayer_get_equip", CallingConvention = CallingConvention.Cdecl)]
        public static extern System.IntPtr get_equip(System.IntPtr obj);


        public static bool has_equip(System.IntPtr obj)
        {
            return _has_equip(obj) == 1;
        }


        [DllImport("libproto", EntryPoint = "Proto_DBCreatePlayer_has_player_count", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_player_count(System.IntPtr obj);

        [DllImport("libproto", EntryPoint = "Proto_DBCreatePlayer_set_player_count", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_player_count(System.IntPtr obj, int val);

        [DllImport("libproto", EntryPoint = "Proto_DBCreatePlayer_get_player_count", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_player_count(System.IntPtr obj);

        /// <summary>
        /// Only a native result of exactly 1 yields true.
        /// </summary>
        public static bool has_player_count(System.IntPtr obj)
        {
            return _has_player_count(obj) == 1;
        }


        [DllImport("libproto", EntryPoint = "Proto_DBCreatePlayer_has_appinfo", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_appinfo(System.IntPtr obj);

        /// <summary>
        /// Nested-message getter; pair with has_appinfo when presence matters.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBCreatePlayer_get_appinfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern System.IntPtr get_appinfo(System.IntPtr obj);


        public static bool has_appinfo(System.IntPtr obj)
        {
            return _has_appinfo(obj) == 1;
        }



    }
}
