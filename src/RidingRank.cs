/*
 * Exposes a native message library to C# as static functions over opaque IntPtr handles, with no
 * managed object state. A caller gets a handle from Create, passes it to the other calls, and
 * releases it with Free; the managed side tracks no ownership. RidingRank holds four repeated
 * lists reached by size, add and get calls. RidingRankInfo holds six optional scalar or string
 * fields, each reached by has, set and get calls. Parse and Serialize move a handle's contents to
 * and from a caller-supplied unmanaged byte buffer.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
    /// <summary>
    /// Bindings for a message with four repeated fields: simple, difficulty, nightmare and inferno.
    /// Each field has the same trio of size, add and get calls, and each element comes back as a
    /// raw IntPtr.
    /// </summary>
    public class RidingRank
    {
        /// <summary>
        /// Returns a new native handle that every other call in this class takes as obj; it must
        /// later be passed to Free.
        /// </summary>
        [DllImport("libproto", EntryPoint="create_Proto_RidingRank", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr Create();

        /// <summary>
        /// Releases the handle; the IntPtr is not changed on the managed side, so the caller must
        /// stop using it afterwards.
        /// </summary>
        [DllImport("libproto", EntryPoint="free_Proto_RidingRank", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Free(IntPtr obj);

        [DllImport("libproto", EntryPoint="clear_Proto_RidingRank", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Clear(IntPtr obj);

        /// <summary>
        /// Argument order is destination first, then source, so CopyFrom(a, b) fills a from b.
        /// </summary>
        [DllImport("libproto", EntryPoint="copyfrom_Proto_RidingRank", CallingConvention = CallingConvention.Cdecl)]
        public static extern void CopyFrom(IntPtr obj, IntPtr from);

        /// <summary>
        /// buf must point to at least size bytes of unmanaged memory, for example from
        /// Marshal.AllocHGlobal; the int result is returned unchanged without being checked here.
        /// </summary>
        [DllImport("libproto", EntryPoint="Proto_RidingRank_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Parse(IntPtr obj, IntPtr buf, int size);

        /// <summary>
        /// Same buffer contract as Parse, with the native side writing into buf; the int result is
        /// passed back unchecked.
        /// </summary>
        [DllImport("libproto", EntryPoint="Proto_RidingRank_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

        /// <summary>
        /// Gives the current element count of the simple list, which bounds the index passed to
        /// get_simple.
        /// </summary>
        [DllImport("libproto", EntryPoint="Proto_RidingRank_size_simple", CallingConvention = CallingConvention.Cdecl)]
        public static extern int simple_size(IntPtr obj);

        /// <summary>
        /// Appends an element inside the native object and returns a handle to it rather than a
        /// copy; the handle's type is not stated here.
        /// </summary>
        [DllImport("libproto", EntryPoint="Proto_RidingRank_add_simple", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr add_simple(IntPtr obj);

        /// <summary>
        /// index is passed to native code with no managed range check, so the caller must keep it
        /// below simple_size.
        /// </summary>
        [DllImport("libproto", EntryPoint="Proto_RidingRank_get_simple", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr get_simple(IntPtr obj, int index);

        [DllImport("libproto", EntryPoint="Proto_RidingRank_size_difficulty", CallingConvention = CallingConvention.Cdecl)]
        public static extern int difficulty_size(IntPtr obj);

        [DllImport("libproto", EntryPoint="Proto_RidingRank_add_difficulty", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr add_difficulty(IntPtr obj);

        [DllImport("libproto", EntryPoint="Proto_RidingRank_get_difficulty", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr get_difficulty(IntPtr obj, int index);

        /// <summary>
        /// The nightmare trio follows the same size, add and get pattern as simple and difficulty.
        /// </summary>
        [DllImport("libproto", EntryPoint="Proto_RidingRank_size_nightmare", CallingConvention = CallingConvention.Cdecl)]
        public static extern int nightmare_size(IntPtr obj);

        [DllImport("libproto", EntryPoint="Proto_RidingRank_add_nightmare", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr add_nightmare(IntPtr obj);

        [DllImport("libproto", EntryPoint="Proto_RidingRank_get_nightmare", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr get_nightmare(IntPtr obj, int index);

        /// <summary>
        /// The inferno trio uses that same pattern again.
        /// </summary>
        [DllImport("libproto", EntryPoint="Proto_RidingRank_size_inferno", CallingConvention = CallingConvention.Cdecl)]
        public static extern int inferno_size(IntPtr obj);

        [DllImport("libproto", EntryPoint="Proto_RidingRank_add_inferno", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr add_inferno(IntPtr obj);

        [DllImport("libproto", EntryPoint="Proto_RidingRank_get_inferno", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr get_inferno(IntPtr obj, int index);
    }

    /// <summary>
    /// Bindings for a message of six optional fields: sn, name, level, fight_value, finish_level
    /// and use_time. Each field has a has check, a setter and a getter.
    /// </summary>
    public class RidingRankInfo
    {
        [DllImport("libproto", EntryPoint="create_Proto_RidingRankInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr Create();

        [DllImport("libproto", EntryPoint="free_Proto_RidingRankInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Free(IntPtr obj);

        [DllImport("libproto", EntryPoint="clear_Proto_RidingRankInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Clear(IntPtr obj);

        [DllImport("libproto", EntryPoint="copyfrom_Proto_RidingRankInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern void CopyFrom(IntPtr obj, IntPtr from);

        [DllImport("libproto", EntryPoint="Proto_RidingRankInfo_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Parse(IntPtr obj, IntPtr buf, int size);

        [DllImport("libproto", EntryPoint="Proto_RidingRankInfo_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

        /// <summary>
        /// The native presence flag comes back as an int, which the public wrapper turns into a
        /// bool.
        /// </summary>
        [DllImport("libproto", EntryPoint="Proto_RidingRankInfo_has_sn", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_sn(IntPtr obj);

        /// <summary>
        /// Only an exact 1 counts as present; 0, 2 or -1 all give false.
        /// </summary>
        public static bool has_sn(IntPtr obj) { return _has_sn(obj) == 1; }

        [DllImport("libproto", EntryPoint="Proto_RidingRankInfo_set_sn", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_sn(IntPtr obj, int val);

        [DllImport("libproto", EntryPoint="Proto_RidingRankInfo_get_sn", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_sn(IntPtr obj);

        [DllImport("libproto", EntryPoint="Proto_RidingRankInfo_has_name", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_name(IntPtr obj);

        public static bool has_name(IntPtr obj) { return _has_name(obj) == 1; }

        /// <summary>
        /// The managed string is marshalled as a null-terminated UTF-16 wide string for the native
        /// call.
        /// </summary>
        [DllImport("libproto", EntryPoint="Proto_RidingRankInfo_set_name", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);

        /// <summary>
        /// Returns a pointer to the string bytes and writes their byte count into len.
        /// </summary>
        [DllImport("libproto", EntryPoint="Proto_RidingRankInfo_get_name", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr _get_name(IntPtr obj, ref int len);

        /// <summary>
        /// Reads the native buffer by the length reported by the native side rather than by a
        /// terminator, then decodes it as UTF-8 into a managed string.
        /// </summary>
        public static string get_name(IntPtr obj)
        {
            // Starts at 0 so the ref argument is initialised before the native call overwrites it.
            int size = 0;
            IntPtr _str = _get_name(obj, ref size);
            // The array is sized from the reported byte count, so a 5-byte name gives a 5-element
            // array.
            byte[] _bytes = new byte[size];
            // Copies the bytes into managed memory before decoding; the native pointer itself is
            // not freed here.
            Marshal.Copy(_str, _bytes, 0, size);
            // Decodes the copied bytes as UTF-8; for example, a size of 5 decodes exactly those 5
            // bytes, whatever follows them in native memory.
            return System.Text.Encoding.UTF8.GetString(_bytes);
        }

        [DllImport("libproto", EntryPoint="Proto_RidingRankInfo_has_level", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_level(IntPtr obj);

        /// <summary>
        /// Uses the same exact-1 rule as has_sn, which also applies to every remaining has wrapper.
        /// </summary>
        public static bool has_level(IntPtr obj) { return _has_level(obj) == 1; }

        [DllImport("libproto", EntryPoint="Proto_RidingRankInfo_set_level", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_level(IntPtr obj, int val);

        [DllImport("libproto", EntryPoint="Proto_RidingRankInfo_get_level", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_level(IntPtr obj);

        [DllImport("libproto", EntryPoint="Proto_RidingRankInfo_has_fight_value", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_fight_value(IntPtr obj);

        public static bool has_fight_value(IntPtr obj) { return _has_fight_value(obj) == 1; }

        [DllImport("libproto", EntryPoint="Proto_RidingRankInfo_set_fight_value", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_fight_value(IntPtr obj, int val);

        [DllImport("libproto", EntryPoint="Proto_RidingRankInfo_get_fight_value", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_fight_value(IntPtr obj);

        [DllImport("libproto", EntryPoint="Proto_RidingRankInfo_has_finish_level", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_finish_level(IntPtr obj);

        public static bool has_finish_level(IntPtr obj) { return _has_finish_level(obj) == 1; }

        [DllImport("libproto", EntryPoint="Proto_RidingRankInfo_set_finish_level", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_finish_level(IntPtr obj, int val);

        [DllImport("libproto", EntryPoint="Proto_RidingRankInfo_get_finish_level", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_finish_level(IntPtr obj);

        [DllImport("libproto", EntryPoint="Proto_RidingRankInfo_has_use_time", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_use_time(IntPtr obj);

        public static bool has_use_time(IntPtr obj) { return _has_use_time(obj) == 1; }

        /// <summary>
        /// Writes the int straight through to the native field; no range is enforced on the managed
        /// side.
        /// </summary>
        [DllImport("libproto", EntryPoint="Proto_RidingRankInfo_set_use_time", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_use_time(IntPtr obj, int val);

        /// <summary>
        /// Returns the native int as is, so a caller should test has_use_time to tell an unset
        /// field from a stored value.
        /// </summary>
        [DllImport("libproto", EntryPoint="Proto_RidingRankInfo_get_use_time", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_use_time(IntPtr obj);
    }
}
