/*
 * Exposes a native client-action log message to C# as static P/Invoke calls over an opaque IntPtr
 * handle. A caller gets a handle from Create and passes it as obj to the field accessors, Parse,
 * Serialize, Clear and CopyFrom, then passes it to Free. The C# class itself holds no state. Each
 * field has a has_ query, a set_ and a get_, and the native int presence result becomes a bool by
 * comparison with 1.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
    public partial class Log
    {
        // 客户端日志
        public class ClientAction
        {
            /// <summary>
            /// Marshaled as the enum's underlying 32-bit int. get_action casts whatever int comes
            /// back, so a native value outside 1 to 3 arrives as an unnamed Action instead of
            /// raising an error.
            /// </summary>
            public enum Action
            {
                ClickActivity = 1,
                OpenGame = 2,
                CloseGame = 3,
            }
            /// <summary>
            /// Every import names "libproto", and the runtime resolves the platform-specific
            /// library from that name on first call. Cdecl has to match the convention of the
            /// native exports, or calls can unbalance the stack on 32-bit x86.
            /// </summary>
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "create_Proto_Log_ClientAction")]
            public static extern IntPtr Create();
            /// <summary>
            /// The garbage collector does not track memory behind an IntPtr, so dropping a handle
            /// releases nothing; Free is the only release call in this class.
            /// </summary>
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "free_Proto_Log_ClientAction")]
            public static extern void Free(IntPtr obj);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "clear_Proto_Log_ClientAction")]
            public static extern void Clear(IntPtr obj);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "copyfrom_Proto_Log_ClientAction")]
            public static extern void CopyFrom(IntPtr obj, IntPtr from);
            /// <summary>
            /// buf points to caller-owned unmanaged memory and size is its length in bytes. The int
            /// result is returned exactly as native code produced it, with no checking or
            /// translation here.
            /// </summary>
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ClientAction_parse_from_buf")]
            public static extern int Parse(IntPtr obj, IntPtr buf, int size);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ClientAction_serialize_to_buf")]
            public static extern int Serialize(IntPtr obj, IntPtr buf, int size);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint ="Proto_Log_ClientAction_has_player_sn")]
            private static extern int _has_player_sn(IntPtr obj);

            /// <summary>
            /// Only a native result of exactly 1 reads as true; 0, -1 or 2 all give false. Every
            /// has_ wrapper in this class uses the same comparison.
            /// </summary>
            public static bool has_player_sn(IntPtr obj)
            {
                return _has_player_sn(obj) == 1;
            }
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ClientAction_set_player_sn")]
            public static extern void set_player_sn(IntPtr obj, int val);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ClientAction_get_player_sn")]
            public static extern int get_player_sn(IntPtr obj);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint ="Proto_Log_ClientAction_has_action")]
            private static extern int _has_action(IntPtr obj);

            public static bool has_action(IntPtr obj)
            {
                return _has_action(obj) == 1;
            }
            /// <summary>
            /// Any Action value is forwarded as its int without validation, including a cast such
            /// as (Action)7.
            /// </summary>
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ClientAction_set_action")]
            public static extern void set_action(IntPtr obj, Action val);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ClientAction_get_action")]
            public static extern Action get_action(IntPtr obj);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint ="Proto_Log_ClientAction_has_param1")]
            private static extern int _has_param1(IntPtr obj);

            /// <summary>
            /// has_param1 is the only call here that tells a never-set param1 apart from one
            /// holding a value. param2 and param3 repeat the same pattern.
            /// </summary>
            public static bool has_param1(IntPtr obj)
            {
                return _has_param1(obj) == 1;
            }
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ClientAction_set_param1")]
            public static extern void set_param1(IntPtr obj, int val);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ClientAction_get_param1")]
            public static extern int get_param1(IntPtr obj);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint ="Proto_Log_ClientAction_has_param2")]
            private static extern int _has_param2(IntPtr obj);

            public static bool has_param2(IntPtr obj)
            {
                return _has_param2(obj) == 1;
            }
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ClientAction_set_param2")]
            public static extern void set_param2(IntPtr obj, int val);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ClientAction_get_param2")]
            public static extern int get_param2(IntPtr obj);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint ="Proto_Log_ClientAction_has_param3")]
            private static extern int _has_param3(IntPtr obj);

            public static bool has_param3(IntPtr obj)
            {
                return _has_param3(obj) == 1;
            }
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ClientAction_set_param3")]
            public static extern void set_param3(IntPtr obj, int val);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ClientAction_get_param3")]
            public static extern int get_param3(IntPtr obj);
        }
    }
}
