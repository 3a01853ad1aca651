/*
 * Declares color bit flags and native entry points in a library named Console, used to create a
 * console, write text to it (optionally in color) and destroy it.
 */
using System;

using System.Runtime.InteropServices;

public class XConsole
{
    /// <summary>
    /// The low four bits set the text color and the next four the background; combine them with |,
    /// for example red|green|intensity gives 0x000E.
    /// </summary>
    public static ushort FG_COLOR_BLUE		= 0x0001;
   public static ushort FG_COLOR_GREEN	= 0x0002;
    public static ushort FG_COLOR_RED		= 0x0004;
    public static ushort FG_COLOR_INTENSITY = 0x0008;
    public static ushort BG_COLOR_BLUE		= 0x0010;
    public static ushort BG_COLOR_GREEN	= 0x0020;
    public static ushort BG_COLOR_RED		= 0x0040;
    public static ushort BG_COLOR_INTENSITY = 0x0080;

    /// <summary>
    /// These are Cdecl calls into the native library, and each call throws DllNotFoundException if
    /// the library cannot be loaded.
    /// </summary>
    [DllImport("Console", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreateConsole")]
    public static extern bool CreateConsole(string strConsole);
    [DllImport("Console", CallingConvention = CallingConvention.Cdecl, EntryPoint = "TraceConsole")]
    public static extern void TraceConsole([MarshalAs(UnmanagedType.LPWStr)] string strInfo);
    [DllImport("Console", CallingConvention = CallingConvention.Cdecl, EntryPoint = "TraceConsoleEx")]
    public static extern void TraceConsoleEx(ushort iColor, [MarshalAs(UnmanagedType.LPWStr)] string strInfo);
    [DllImport("Console", CallingConvention = CallingConvention.Cdecl, EntryPoint = "DestroyConsole")]
    public static extern void DestroyConsole();
}
