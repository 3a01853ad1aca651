/*
 * Binds the native PlayerInfo message in the library libproto to C# through P/Invoke. Each entry
 * point declared here is a static method that takes the message as a raw IntPtr. Create supplies
 * the handle that every other call takes, so the class holds no state of its own and the caller
 * keeps that pointer until Free. Whole messages move through Parse and Serialize against a buffer
 * the caller supplies. Single fields go through has_/set_/get_ groups: scalars cross as 32-bit
 * ints, the two text fields are read back as UTF-8 byte runs, and four members are returned only
 * as native pointers.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
    ///
    /// Message define
    ///
    public class PlayerInfo
    {
        ///
        /// Interface to manipulate native pointers
        ///
        [DllImport("libproto", EntryPoint = "create_Proto_PlayerInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern System.IntPtr Create();
        /// <summary>
        /// Takes the handle that Create returned. No field in this class keeps the handle, so
        /// nothing here calls Free on its own. After this call, that pointer should not be passed
        /// to any other method in the class.
        /// </summary>
        [DllImport("libproto", EntryPoint = "free_Proto_PlayerInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Free(System.IntPtr obj);
        /// <summary>
        /// Works on the existing native object through the same handle. Unlike Free, it leaves the
        /// handle in the caller's hands, so later calls still receive it.
        /// </summary>
        [DllImport("libproto", EntryPoint = "clear_Proto_PlayerInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Clear(System.IntPtr obj);
        /// <summary>
        /// Argument order matters: obj is the destination and from is the source, and both are
        /// handles from Create. Swapping them would copy in the wrong direction.
        /// </summary>
        [DllImport("libproto", EntryPoint = "copyfrom_Proto_PlayerInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern void CopyFrom(System.IntPtr obj, System.IntPtr from);
        /// <summary>
        /// buf is passed as a bare address, so the runtime neither pins nor copies anything. The
        /// caller must pass unmanaged memory, or a managed array pinned with fixed or GCHandle,
        /// that holds at least size bytes for the whole call. The int result is passed back without
        /// any check here.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Parse(System.IntPtr obj, System.IntPtr buf, int size);
        /// <summary>
        /// The same buffer rules as Parse apply: buf must stay valid and unmoved for the call, and
        /// size is passed to the native side together with it. The int result comes straight from
        /// the native call and is not interpreted or checked here.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Serialize(System.IntPtr obj, System.IntPtr buf, int size);

        //Interface to manipulate members
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_name", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_name(System.IntPtr obj);
        /// <summary>
        /// Presence and value are separate questions here. The has_ wrapper asks the native message
        /// about presence, while get_name and the other getters never consult it.
        /// </summary>
        public static bool has_name(System.IntPtr obj)
        {
            // Only an exact 1 from the native side counts as present, so 0, -1, 2 or any other
            // value reads as false. The import returns int and the comparison is done in managed
            // code, so the result does not depend on the runtime's default bool marshaling. Every
            // has_ wrapper below uses this same exact-1 test.
            return _has_name(obj) == 1;
        }
        /// <summary>
        /// LPWStr marshals the managed string as a null-terminated UTF-16 wide string for the
        /// length of the call. A null string reaches the native side as a null pointer.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_name", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_name(System.IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
        /// <summary>
        /// Returns the address of the text and writes its length in bytes through len. The pointer
        /// carries no length by itself, which is why get_name sizes its copy from len instead of
        /// scanning for a terminator.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_name", CallingConvention = CallingConvention.Cdecl)]
        private static extern System.IntPtr _get_name(System.IntPtr obj, ref int len);
        /// <summary>
        /// Builds the managed string in three steps: get the pointer and byte count from native
        /// code, copy that many bytes into a managed array, then decode them as UTF-8.
        /// </summary>
        public static string get_name(System.IntPtr obj)
        {
            // The initial 0 is only a placeholder needed to pass len by ref; the value used below
            // is the one the native call writes back.
            int len = 0;
            IntPtr ptr = _get_name(obj, ref len);
            // The array is sized by bytes, not characters. For example, two CJK characters of
            // three UTF-8 bytes each give len 6 and a 6-byte array.
            byte[] str = new byte[len];
            // Copies the bytes out of native memory straight away, so the string returned below is
            // a managed copy that no longer refers to native memory.
            Marshal.Copy(ptr, str, 0, len);
            // Decodes the bytes as UTF-8, so the 6-byte example becomes a 2-character string.
            // Encoding.UTF8 replaces invalid byte sequences with U+FFFD instead of throwing.
            return System.Text.Encoding.UTF8.GetString(str);
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_sn", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_sn(System.IntPtr obj);
        public static bool has_sn(System.IntPtr obj)
        {
            return _has_sn(obj) == 1;
        }
        /// <summary>
        /// Scalar setters pass val by value as a 32-bit int, which maps directly onto a native
        /// 32-bit integer with no conversion on the managed side.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_sn", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_sn(System.IntPtr obj, int val);
        /// <summary>
        /// Returns the native int without checking has_sn. A caller that must tell an absent field
        /// from a stored value has to call has_sn first, and the same holds for every scalar getter
        /// in this class.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_sn", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_sn(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_apprid", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_apprid(System.IntPtr obj);
        public static bool has_apprid(System.IntPtr obj)
        {
            return _has_apprid(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_apprid", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_apprid(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_apprid", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_apprid(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_occupation", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_occupation(System.IntPtr obj);
        public static bool has_occupation(System.IntPtr obj)
        {
            return _has_occupation(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_occupation", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_occupation(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_occupation", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_occupation(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_level", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_level(System.IntPtr obj);
        public static bool has_level(System.IntPtr obj)
        {
            return _has_level(obj) == 1;
        }
        /// <summary>
        /// The value goes to the native side unchanged. No range check happens in managed code, so
        /// negative numbers or values above any game limit pass straight through.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_level", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_level(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_level", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_level(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_camp", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_camp(System.IntPtr obj);
        public static bool has_camp(System.IntPtr obj)
        {
            return _has_camp(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_camp", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_camp(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_camp", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_camp(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_maxhp", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_maxhp(System.IntPtr obj);
        public static bool has_maxhp(System.IntPtr obj)
        {
            return _has_maxhp(obj) == 1;
        }
        /// <summary>
        /// maxhp and hp are separate fields with separate entry points. Nothing here ties hp to
        /// maxhp, so keeping hp within maxhp is up to the caller.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_maxhp", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_maxhp(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_maxhp", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_maxhp(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_hp", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_hp(System.IntPtr obj);
        public static bool has_hp(System.IntPtr obj)
        {
            return _has_hp(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_hp", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_hp(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_hp", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_hp(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_next_level_exp", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_next_level_exp(System.IntPtr obj);
        public static bool has_next_level_exp(System.IntPtr obj)
        {
            return _has_next_level_exp(obj) == 1;
        }
        /// <summary>
        /// next_level_exp and exp are also independent. Neither setter reads or adjusts the other,
        /// so any level-up comparison between them happens outside this class.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_next_level_exp", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_next_level_exp(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_next_level_exp", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_next_level_exp(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_exp", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_exp(System.IntPtr obj);
        public static bool has_exp(System.IntPtr obj)
        {
            return _has_exp(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_exp", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_exp(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_exp", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_exp(System.IntPtr obj);
        /// <summary>
        /// The normal, wind, fire and thuder stat groups below follow the same has_/set_/get_
        /// pattern, one native field per entry point. The runtime binds each import on first use,
        /// so a mismatched EntryPoint string throws EntryPointNotFoundException only when that
        /// method is first called.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_normalattack", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_normalattack(System.IntPtr obj);
        public static bool has_normalattack(System.IntPtr obj)
        {
            return _has_normalattack(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_normalattack", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_normalattack(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_normalattack", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_normalattack(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_normaldef", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_normaldef(System.IntPtr obj);
        public static bool has_normaldef(System.IntPtr obj)
        {
            return _has_normaldef(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_normaldef", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_normaldef(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_normaldef", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_normaldef(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_normalhit", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_normalhit(System.IntPtr obj);
        public static bool has_normalhit(System.IntPtr obj)
        {
            return _has_normalhit(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_normalhit", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_normalhit(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_normalhit", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_normalhit(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_normaldodge", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_normaldodge(System.IntPtr obj);
        public static bool has_normaldodge(System.IntPtr obj)
        {
            return _has_normaldodge(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_normaldodge", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_normaldodge(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_normaldodge", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_normaldodge(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_normalcrit", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_normalcrit(System.IntPtr obj);
        public static bool has_normalcrit(System.IntPtr obj)
        {
            return _has_normalcrit(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_normalcrit", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_normalcrit(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_normalcrit", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_normalcrit(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_normalcritvoid", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_normalcritvoid(System.IntPtr obj);
        public static bool has_normalcritvoid(System.IntPtr obj)
        {
            return _has_normalcritvoid(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_normalcritvoid", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_normalcritvoid(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_normalcritvoid", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_normalcritvoid(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_windattack", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_windattack(System.IntPtr obj);
        public static bool has_windattack(System.IntPtr obj)
        {
            return _has_windattack(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_windattack", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_windattack(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_windattack", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_windattack(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_winddef", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_winddef(System.IntPtr obj);
        public static bool has_winddef(System.IntPtr obj)
        {
            return _has_winddef(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_winddef", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_winddef(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_winddef", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_winddef(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_fireattack", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_fireattack(System.IntPtr obj);
        public static bool has_fireattack(System.IntPtr obj)
        {
            return _has_fireattack(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_fireattack", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_fireattack(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_fireattack", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_fireattack(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_firedef", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_firedef(System.IntPtr obj);
        public static bool has_firedef(System.IntPtr obj)
        {
            return _has_firedef(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_firedef", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_firedef(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_firedef", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_firedef(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_thuderattack", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_thuderattack(System.IntPtr obj);
        public static bool has_thuderattack(System.IntPtr obj)
        {
            return _has_thuderattack(obj) == 1;
        }
        /// <summary>
        /// EntryPoint strings must match the exported symbol names exactly, thuder spelling
        /// included. The C# method name could be changed without affecting which native function is
        /// bound.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_thuderattack", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_thuderattack(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_thuderattack", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_thuderattack(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_thuderdef", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_thuderdef(System.IntPtr obj);
        public static bool has_thuderdef(System.IntPtr obj)
        {
            return _has_thuderdef(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_thuderdef", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_thuderdef(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_thuderdef", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_thuderdef(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_fightvalue", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_fightvalue(System.IntPtr obj);
        public static bool has_fightvalue(System.IntPtr obj)
        {
            return _has_fightvalue(obj) == 1;
        }
        /// <summary>
        /// Stored like any other scalar. Nothing in this class recomputes it when the stat fields
        /// above change, so it holds whatever was last set or parsed.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_fightvalue", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_fightvalue(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_fightvalue", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_fightvalue(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_equip", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_equip(System.IntPtr obj);
        public static bool has_equip(System.IntPtr obj)
        {
            return _has_equip(obj) == 1;
        }
        /// <summary>
        /// No setter is declared for equip; it can only be obtained as a native pointer, which this
        /// class neither wraps nor frees. The pointer is returned as-is with no IntPtr.Zero check,
        /// so has_equip and a null check belong before any use of it.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_equip", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr get_equip(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_vip_level", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_vip_level(System.IntPtr obj);
        public static bool has_vip_level(System.IntPtr obj)
        {
            return _has_vip_level(obj) == 1;
        }
        /// <summary>
        /// Plain scalar like the others. No relation to level or exp is enforced here.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_vip_level", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_vip_level(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_vip_level", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_vip_level(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_soul", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_soul(System.IntPtr obj);
        public static bool has_soul(System.IntPtr obj)
        {
            return _has_soul(obj) == 1;
        }
        /// <summary>
        /// Same shape as get_equip: there is no setter, and the raw pointer is returned without any
        /// check.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_soul", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr get_soul(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_honor", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_honor(System.IntPtr obj);
        public static bool has_honor(System.IntPtr obj)
        {
            return _has_honor(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_honor", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_honor(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_honor", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_honor(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_title", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_title(System.IntPtr obj);
        public static bool has_title(System.IntPtr obj)
        {
            return _has_title(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_title", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_title(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_title", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_title(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_group_name", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_group_name(System.IntPtr obj);
        public static bool has_group_name(System.IntPtr obj)
        {
            return _has_group_name(obj) == 1;
        }
        /// <summary>
        /// Marshaled as a UTF-16 LPWStr, the same as set_name.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_group_name", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_group_name(System.IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_group_name", CallingConvention = CallingConvention.Cdecl)]
        private static extern System.IntPtr _get_group_name(System.IntPtr obj, ref int len);
        /// <summary>
        /// Mirrors get_name: the byte length comes back through ref, those bytes are copied out of
        /// native memory, and they are decoded as UTF-8.
        /// </summary>
        public static string get_group_name(System.IntPtr obj)
        {
            int len = 0;
            IntPtr ptr = _get_group_name(obj, ref len);
            // Sized by the native byte count, so multi-byte characters make the array longer than
            // the resulting string.
            byte[] str = new byte[len];
            Marshal.Copy(ptr, str, 0, len);
            // The replacement-character behavior for bad UTF-8 described for get_name applies here
            // too.
            return System.Text.Encoding.UTF8.GetString(str);
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_group_position", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_group_position(System.IntPtr obj);
        public static bool has_group_position(System.IntPtr obj)
        {
            return _has_group_position(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_group_position", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_group_position(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_group_position", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_group_position(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_deloy", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_deloy(System.IntPtr obj);
        public static bool has_deloy(System.IntPtr obj)
        {
            return _has_deloy(obj) == 1;
        }
        /// <summary>
        /// Another member exposed only as a raw native pointer, with no setter and no null check.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_deloy", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr get_deloy(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_official_position", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_official_position(System.IntPtr obj);
        public static bool has_official_position(System.IntPtr obj)
        {
            return _has_official_position(obj) == 1;
        }
        /// <summary>
        /// Stored and returned as a plain int, and checked separately with has_official_position.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_set_official_position", CallingConvention = CallingConvention.Cdecl)]
        public static extern void set_official_position(System.IntPtr obj, int val);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_official_position", CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_official_position(System.IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_has_horse", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_horse(System.IntPtr obj);
        public static bool has_horse(System.IntPtr obj)
        {
            return _has_horse(obj) == 1;
        }
        /// <summary>
        /// Like equip, soul and deloy, horse is reachable only through the returned native pointer.
        /// Whatever that pointer refers to is not freed or tracked by this class.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_PlayerInfo_get_horse", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr get_horse(System.IntPtr obj);
    }
}
