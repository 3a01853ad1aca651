/*
 * Exposes a native message library to C# through static P/Invoke entry points, one nested class
 * per message kind, each working on an opaque IntPtr handle instead of a managed object. A caller
 * gets a handle from Create, reads and writes fields through the get_, set_ and has_ functions,
 * moves data in and out with Parse and Serialize against a raw buffer, and releases the handle
 * with Free. No class here holds state or frees anything on its own; all field data lives on the
 * native side behind the handle. Flags cross the boundary as ints and small managed wrappers turn
 * them into bool, while strings come back as a pointer plus a byte length that get_name copies and
 * decodes.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto {
    /// <summary>
    /// Groups the native functions for one message kind; every method takes the handle as its first
    /// argument and forwards it unchanged to libproto.
    /// </summary>
    public class BattlefieldPlayerInfo {
        /// <summary>
        /// Returns a new native handle that every other call in this class expects. The garbage
        /// collector does not track an IntPtr, so nothing here releases it except an explicit Free.
        /// </summary>
        [DllImport("libproto", EntryPoint = "create_Proto_BattlefieldPlayerInfo", CallingConvention = CallingConvention.Cdecl)]
        public extern static System.IntPtr Create();
        /// <summary>
        /// Every other function forwards the handle to native code as is, so a handle passed here
        /// should not be given to any of them afterwards.
        /// </summary>
        [DllImport("libproto", EntryPoint = "free_Proto_BattlefieldPlayerInfo", CallingConvention = CallingConvention.Cdecl)]
        public extern static void Free(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "clear_Proto_BattlefieldPlayerInfo", CallingConvention = CallingConvention.Cdecl)]
        public extern static void Clear(System.IntPtr obj);
        /// <summary>
        /// Takes two handles, obj first and from second, both handles of this message kind.
        /// </summary>
        [DllImport("libproto", EntryPoint = "copyfrom_Proto_BattlefieldPlayerInfo", CallingConvention = CallingConvention.Cdecl)]
        public extern static void CopyFrom(System.IntPtr obj, System.IntPtr from);
        /// <summary>
        /// The buffer is a raw pointer with no managed length attached, so size carries its byte
        /// count. A managed byte array has to be pinned or copied to unmanaged memory before the
        /// call. The int result is returned unchanged for the caller to check.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_BattlefieldPlayerInfo_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
        public extern static int Parse(System.IntPtr obj, System.IntPtr buf, int size);
        /// <summary>
        /// Same shape as Parse, but buf is written to, so it must point to writable memory of at
        /// least size bytes.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_BattlefieldPlayerInfo_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
        public extern static int Serialize(System.IntPtr obj, System.IntPtr buf, int size);
        [DllImport("libproto", EntryPoint = "Proto_BattlefieldPlayerInfo_has_sn", CallingConvention = CallingConvention.Cdecl)]
        static extern int _has_sn(System.IntPtr obj);
        /// <summary>
        /// Only an exact 1 maps to true; any other value, including other nonzero values, yields
        /// false. For example, a native return of 2 gives false.
        /// </summary>
        public static bool has_sn(System.IntPtr obj) {
            return (_has_sn(obj) == 1) ? true : false;
        }
        /// <summary>
        /// Integer fields pass through as plain 32-bit ints, with no range check on the managed
        /// side.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_BattlefieldPlayerInfo_set_sn", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_sn(System.IntPtr obj, int val);
        /// <summary>
        /// Returns the stored value without consulting has_sn, so an unset field cannot be told
        /// apart from a stored value by this call alone.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_BattlefieldPlayerInfo_get_sn", CallingConvention = CallingConvention.Cdecl)]
        public extern static int get_sn(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_BattlefieldPlayerInfo_has_pvp_count", CallingConvention = CallingConvention.Cdecl)]
        static extern int _has_pvp_count(System.IntPtr obj);
        public static bool has_pvp_count(System.IntPtr obj) {
            return (_has_pvp_count(obj) == 1) ? true : false;
        }
        [DllImport("libproto", EntryPoint = "Proto_BattlefieldPlayerInfo_set_pvp_count", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_pvp_count(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_BattlefieldPlayerInfo_get_pvp_count", CallingConvention = CallingConvention.Cdecl)]
        public extern static int get_pvp_count(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_BattlefieldPlayerInfo_has_score", CallingConvention = CallingConvention.Cdecl)]
        static extern int _has_score(System.IntPtr obj);
        public static bool has_score(System.IntPtr obj) {
            return (_has_score(obj) == 1) ? true : false;
        }
        [DllImport("libproto", EntryPoint = "Proto_BattlefieldPlayerInfo_set_score", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_score(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_BattlefieldPlayerInfo_get_score", CallingConvention = CallingConvention.Cdecl)]
        public extern static int get_score(System.IntPtr obj);
        /// <summary>
        /// Same int-to-bool rule as has_sn: only a native result of 1 counts as present.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_BattlefieldPlayerInfo_has_camp", CallingConvention = CallingConvention.Cdecl)]
        static extern int _has_camp(System.IntPtr obj);
        public static bool has_camp(System.IntPtr obj) {
            return (_has_camp(obj) == 1) ? true : false;
        }
        [DllImport("libproto", EntryPoint = "Proto_BattlefieldPlayerInfo_set_camp", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_camp(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_BattlefieldPlayerInfo_get_camp", CallingConvention = CallingConvention.Cdecl)]
        public extern static int get_camp(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_BattlefieldPlayerInfo_has_name", CallingConvention = CallingConvention.Cdecl)]
        static extern int _has_name(System.IntPtr obj);
        public static bool has_name(System.IntPtr obj) {
            return (_has_name(obj) == 1) ? true : false;
        }
        /// <summary>
        /// The string is marshalled as a null-terminated UTF-16 wide string, while get_name decodes
        /// the bytes it receives as UTF-8, so the two directions use different encodings at the
        /// boundary.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_BattlefieldPlayerInfo_set_name", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_name(System.IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)]string str);
        /// <summary>
        /// Returns a pointer to the string bytes and writes their count into len. It stays private
        /// because the pointer alone is not usable from managed code.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_BattlefieldPlayerInfo_get_name", CallingConvention = CallingConvention.Cdecl)]
        static extern System.IntPtr _get_name(System.IntPtr obj, ref int len);
        /// <summary>
        /// Copies the native bytes into a managed array before decoding, so the returned string
        /// does not depend on the native pointer staying valid afterwards.
        /// </summary>
        public static string get_name(System.IntPtr obj) {
            // Used as both input and output of the native call, which sets it to the byte count of
            // the name.
            int len = 0;
            System.IntPtr intPtr = _get_name(obj, ref len);
            // Sized from len exactly, in bytes rather than characters: a name of three characters
            // that each take two bytes in UTF-8 reports len 6 and yields a 6-byte array.
            byte[] buf = new byte[len];
            System.Runtime.InteropServices.Marshal.Copy(intPtr, buf, 0, len);
            // Encoding.UTF8 uses replacement fallback by default, so invalid byte sequences become
            // replacement characters instead of throwing.
            return System.Text.Encoding.UTF8.GetString(buf);
        }
    }
    /// <summary>
    /// Wraps a message with a single flag field. Both directions convert between bool and the int
    /// used at the native boundary.
    /// </summary>
    public class Boolean {
        [DllImport("libproto", EntryPoint = "create_Proto_Boolean", CallingConvention = CallingConvention.Cdecl)]
        public extern static System.IntPtr Create();
        [DllImport("libproto", EntryPoint = "free_Proto_Boolean", CallingConvention = CallingConvention.Cdecl)]
        public extern static void Free(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "clear_Proto_Boolean", CallingConvention = CallingConvention.Cdecl)]
        public extern static void Clear(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "copyfrom_Proto_Boolean", CallingConvention = CallingConvention.Cdecl)]
        public extern static void CopyFrom(System.IntPtr obj, System.IntPtr from);
        [DllImport("libproto", EntryPoint = "Proto_Boolean_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
        public extern static int Parse(System.IntPtr obj, System.IntPtr buf, int size);
        [DllImport("libproto", EntryPoint = "Proto_Boolean_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
        public extern static int Serialize(System.IntPtr obj, System.IntPtr buf, int size);
        [DllImport("libproto", EntryPoint = "Proto_Boolean_has_value", CallingConvention = CallingConvention.Cdecl)]
        static extern int _has_value(System.IntPtr obj);
        public static bool has_value(System.IntPtr obj) {
            return (_has_value(obj) == 1) ? true : false;
        }
        [DllImport("libproto", EntryPoint = "Proto_Boolean_set_value", CallingConvention = CallingConvention.Cdecl)]
        static extern void _set_value(System.IntPtr obj, int val);
        /// <summary>
        /// true is sent as 1 and false as 0. This matches the == 1 test in get_value, so a value
        /// written here reads back unchanged.
        /// </summary>
        public static void set_value(System.IntPtr obj, bool val) {
            _set_value(obj, val?1:0);
        }
        [DllImport("libproto", EntryPoint = "Proto_Boolean_get_value", CallingConvention = CallingConvention.Cdecl)]
        static extern int _get_value(System.IntPtr obj);
        /// <summary>
        /// Any native result other than 1 reads as false. This is the same rule the has_ wrappers
        /// use.
        /// </summary>
        public static bool get_value(System.IntPtr obj) {
            return (_get_value(obj) == 1) ? true : false;
        }
    }
    /// <summary>
    /// Follows the same handle lifecycle as the other classes, with two int fields, each paired
    /// with a has_ check.
    /// </summary>
    public class BorderBoss {
        [DllImport("libproto", EntryPoint = "create_Proto_BorderBoss", CallingConvention = CallingConvention.Cdecl)]
        public extern static System.IntPtr Create();
        [DllImport("libproto", EntryPoint = "free_Proto_BorderBoss", CallingConvention = CallingConvention.Cdecl)]
        public extern static void Free(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "clear_Proto_BorderBoss", CallingConvention = CallingConvention.Cdecl)]
        public extern static void Clear(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "copyfrom_Proto_BorderBoss", CallingConvention = CallingConvention.Cdecl)]
        public extern static void CopyFrom(System.IntPtr obj, System.IntPtr from);
        [DllImport("libproto", EntryPoint = "Proto_BorderBoss_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
        public extern static int Parse(System.IntPtr obj, System.IntPtr buf, int size);
        [DllImport("libproto", EntryPoint = "Proto_BorderBoss_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
        public extern static int Serialize(System.IntPtr obj, System.IntPtr buf, int size);
        [DllImport("libproto", EntryPoint = "Proto_BorderBoss_has_boss_index", CallingConvention = CallingConvention.Cdecl)]
        static extern int _has_boss_index(System.IntPtr obj);
        /// <summary>
        /// get_boss_index does not call this first. Callers that need to tell an unset field from a
        /// stored value call it before reading.
        /// </summary>
        public static bool has_boss_index(System.IntPtr obj) {
            return (_has_boss_index(obj) == 1) ? true : false;
        }
        [DllImport("libproto", EntryPoint = "Proto_BorderBoss_set_boss_index", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_boss_index(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_BorderBoss_get_boss_index", CallingConvention = CallingConvention.Cdecl)]
        public extern static int get_boss_index(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_BorderBoss_has_count", CallingConvention = CallingConvention.Cdecl)]
        static extern int _has_count(System.IntPtr obj);
        /// <summary>
        /// Converts the native int the same way as the other has_ wrappers, so only 1 means the
        /// count field is present.
        /// </summary>
        public static bool has_count(System.IntPtr obj) {
            return (_has_count(obj) == 1) ? true : false;
        }
        [DllImport("libproto", EntryPoint = "Proto_BorderBoss_set_count", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_count(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_BorderBoss_get_count", CallingConvention = CallingConvention.Cdecl)]
        public extern static int get_count(System.IntPtr obj);
    }
    /// <summary>
    /// Holds five int fields, each with the same has_, set_ and get_ trio. What holds for one
    /// field's trio holds for the others.
    /// </summary>
    public class Buff {
        [DllImport("libproto", EntryPoint = "create_Proto_Buff", CallingConvention = CallingConvention.Cdecl)]
        public extern static System.IntPtr Create();
        [DllImport("libproto", EntryPoint = "free_Proto_Buff", CallingConvention = CallingConvention.Cdecl)]
        public extern static void Free(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "clear_Proto_Buff", CallingConvention = CallingConvention.Cdecl)]
        public extern static void Clear(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "copyfrom_Proto_Buff", CallingConvention = CallingConvention.Cdecl)]
        public extern static void CopyFrom(System.IntPtr obj, System.IntPtr from);
        /// <summary>
        /// Parse and Serialize here follow the same raw-pointer and byte-size convention as the
        /// other classes.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_Buff_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
        public extern static int Parse(System.IntPtr obj, System.IntPtr buf, int size);
        [DllImport("libproto", EntryPoint = "Proto_Buff_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
        public extern static int Serialize(System.IntPtr obj, System.IntPtr buf, int size);
        [DllImport("libproto", EntryPoint = "Proto_Buff_has_refid", CallingConvention = CallingConvention.Cdecl)]
        static extern int _has_refid(System.IntPtr obj);
        public static bool has_refid(System.IntPtr obj) {
            return (_has_refid(obj) == 1) ? true : false;
        }
        [DllImport("libproto", EntryPoint = "Proto_Buff_set_refid", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_refid(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_Buff_get_refid", CallingConvention = CallingConvention.Cdecl)]
        public extern static int get_refid(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_Buff_has_tick", CallingConvention = CallingConvention.Cdecl)]
        static extern int _has_tick(System.IntPtr obj);
        public static bool has_tick(System.IntPtr obj) {
            return (_has_tick(obj) == 1) ? true : false;
        }
        [DllImport("libproto", EntryPoint = "Proto_Buff_set_tick", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_tick(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_Buff_get_tick", CallingConvention = CallingConvention.Cdecl)]
        public extern static int get_tick(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_Buff_has_level", CallingConvention = CallingConvention.Cdecl)]
        static extern int _has_level(System.IntPtr obj);
        public static bool has_level(System.IntPtr obj) {
            return (_has_level(obj) == 1) ? true : false;
        }
        [DllImport("libproto", EntryPoint = "Proto_Buff_set_level", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_level(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_Buff_get_level", CallingConvention = CallingConvention.Cdecl)]
        public extern static int get_level(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_Buff_has_castersn", CallingConvention = CallingConvention.Cdecl)]
        static extern int _has_castersn(System.IntPtr obj);
        /// <summary>
        /// Follows the same exact-1 rule as the other presence checks in this class.
        /// </summary>
        public static bool has_castersn(System.IntPtr obj) {
            return (_has_castersn(obj) == 1) ? true : false;
        }
        [DllImport("libproto", EntryPoint = "Proto_Buff_set_castersn", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_castersn(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_Buff_get_castersn", CallingConvention = CallingConvention.Cdecl)]
        public extern static int get_castersn(System.IntPtr obj);
        /// <summary>
        /// Presence check for the last Buff field, with the same int-to-bool conversion as the
        /// rest.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_Buff_has_stack", CallingConvention = CallingConvention.Cdecl)]
        static extern int _has_stack(System.IntPtr obj);
        public static bool has_stack(System.IntPtr obj) {
            return (_has_stack(obj) == 1) ? true : false;
        }
        [DllImport("libproto", EntryPoint = "Proto_Buff_set_stack", CallingConvention = CallingConvention.Cdecl)]
        public extern static void set_stack(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_Buff_get_stack", CallingConvention = CallingConvention.Cdecl)]
        public extern static int get_stack(System.IntPtr obj);
    }
    /// <summary>
    /// Exposes a repeated list of elements through a count, an append and indexed access. Elements
    /// come back as raw handles, not values.
    /// </summary>
    public class BuffArray {
        [DllImport("libproto", EntryPoint = "create_Proto_BuffArray", CallingConvention = CallingConvention.Cdecl)]
        public extern static System.IntPtr Create();
        [DllImport("libproto", EntryPoint = "free_Proto_BuffArray", CallingConvention = CallingConvention.Cdecl)]
        public extern static void Free(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "clear_Proto_BuffArray", CallingConvention = CallingConvention.Cdecl)]
        public extern static void Clear(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "copyfrom_Proto_BuffArray", CallingConvention = CallingConvention.Cdecl)]
        public extern static void CopyFrom(System.IntPtr obj, System.IntPtr from);
        [DllImport("libproto", EntryPoint = "Proto_BuffArray_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
        public extern static int Parse(System.IntPtr obj, System.IntPtr buf, int size);
        [DllImport("libproto", EntryPoint = "Proto_BuffArray_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
        public extern static int Serialize(System.IntPtr obj, System.IntPtr buf, int size);
        /// <summary>
        /// The C# name is buff_size, while the native entry point is size_buff. The EntryPoint
        /// string, not the method name, selects the native function.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_BuffArray_size_buff", CallingConvention = CallingConvention.Cdecl)]
        public extern static int buff_size(System.IntPtr obj);
        /// <summary>
        /// Returns a handle to the added element. No Free call for that handle appears in this
        /// class.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_BuffArray_add_buff", CallingConvention = CallingConvention.Cdecl)]
        public extern static System.IntPtr add_buff(System.IntPtr obj);
        /// <summary>
        /// The index is passed through with no bounds check in C#. Callers can bound a loop with
        /// buff_size; for example, they use indices 0 to 2 when it returns 3.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_BuffArray_get_buff", CallingConvention = CallingConvention.Cdecl)]
        public extern static System.IntPtr get_buff(System.IntPtr obj, int index);
    }
}
