/*
 * Declares static P/Invoke bindings into libproto for a DBHorse message held natively and reached
 * through an IntPtr handle from Create, which every call takes as its first argument and which is
 * released with Free. Scalar fields use set/get/has groups, one nested message field has only a
 * getter that returns a handle, and the horse_equip_lucky list stores plain ints. Parse and
 * Serialize move the object to and from a caller-owned unmanaged buffer.
 */
using System;
using System.Runtime.InteropServices;


public partial class Proto
{
    public partial class DBHorse
    {
        //basic interface
        [DllImport("libproto", EntryPoint = "create_Proto_DBHorse", CallingConvention = CallingConvention.Cdecl)]
        public static extern System.IntPtr Create();

        /// <summary>
        /// Releases the native horse object; the handle and any nested handle from get_horse_train
        /// should not be used afterwards.
        /// </summary>
        [DllImport("libproto", EntryPoint = "free_Proto_DBHorse", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Free(System.IntPtr obj);

        [DllImport("libproto", EntryPoint = "clear_Proto_DBHorse", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Clear(System.IntPtr obj);

        [DllImport("libproto", EntryPoint = "copyfrom_Proto_DBHorse", CallingConvention = CallingConvention.Cdecl)]
        public static extern void CopyFrom(System.IntPtr obj, System.IntPtr from);

        /// <summary>
        /// buf and size describe caller-owned unmanaged memory; the native return code is passed
        /// back unchanged.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBHorse_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Parse(System.IntPtr obj, System.IntPtr buf, int size);

        /// <summary>
        /// Same buffer contract as Parse.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBHorse_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Serialize(System.IntPtr obj, System.IntPtr buf, int size);

        //field interface
        [DllImport("libproto", EntryPoint = "Proto_DBHorse_has_advance_level", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_advance_level(System.IntPtr obj);

        /// <summary>
        /// advance_level is a signed Int32, unlike equip_level below, which is unsigned.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBHorse_set_advance_level", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_advance_level(System.IntPtr obj, int val);

        [DllImport("libproto", EntryPoint = "Proto_DBHorse_get_advance_level", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_advance_level(System.IntPtr obj);

        /// <summary>
        /// Maps only a native result of exactly 1 to true.
        /// </summary>
        public static bool has_advance_level(System.IntPtr obj)
        {
            return _has_advance_level(obj) == 1;
        }


        [DllImport("libproto", EntryPoint = "Proto_DBHorse_has_equip_level", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_equip_level(System.IntPtr obj);

        /// <summary>
        /// equip_level is UInt32 on the managed side, so it carries 0 to 4294967295 with no
        /// negative values.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBHorse_set_equip_level", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_equip_level(System.IntPtr obj, System.UInt32 val);

        [DllImport("libproto", EntryPoint = "Proto_DBHorse_get_equip_level", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint get_equip_level(System.IntPtr obj);

        public static bool has_equip_level(System.IntPtr obj)
        {
            return _has_equip_level(obj) == 1;
        }


        [DllImport("libproto", EntryPoint = "Proto_DBHorse_has_horse_train", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_horse_train(System.IntPtr obj);

        /// <summary>
        /// Nested message handle; no presence check is made, so pair with has_horse_train where
        /// presence matters.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBHorse_get_horse_train", CallingConvention = CallingConvention.Cdecl)]
        public static extern System.IntPtr get_horse_train(System.IntPtr obj);


        public static bool has_horse_train(System.IntPtr obj)
        {
            return _has_horse_train(obj) == 1;
        }


        [DllImport("libproto", EntryPoint = "Proto_DBHorse_has_horse_train_lucky", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_horse_train_lucky(System.IntPtr obj);

        /// <summary>
        /// Plain Int32 setter with no range check on the managed side.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBHorse_set_horse_train_lucky", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_horse_train_lucky(System.IntPtr obj, int val);

        [DllImport("libproto", EntryPoint = "Proto_DBHorse_get_horse_train_lucky", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_horse_train_lucky(System.IntPtr obj);

        public static bool has_horse_train_lucky(System.IntPtr obj)
        {
            return _has_horse_train_lucky(obj) == 1;
        }


        /// <summary>
        /// Length of the repeated int list; valid indexes for get_horse_equip_lucky run from 0 to
        /// this value minus 1.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBHorse_size_horse_equip_lucky", CallingConvention = CallingConvention.Cdecl)]
        public static extern int horse_equip_lucky_size(System.IntPtr obj);

        /// <summary>
        /// Unlike the message lists in DBGroup, this list holds ints, so add takes the value
        /// directly and returns nothing.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBHorse_add_horse_equip_lucky", CallingConvention = CallingConvention.Cdecl)]
        public static extern void add_horse_equip_lucky(System.IntPtr obj, int val);

        /// <summary>
        /// Returns the int at index; there is no managed bounds check, so the caller keeps index
        /// below horse_equip_lucky_size.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_DBHorse_get_horse_equip_lucky", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_horse_equip_lucky(System.IntPtr obj, int index);



    }
}
