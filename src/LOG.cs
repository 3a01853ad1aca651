/*
 * Static logging front end. The formatting Debug overload and every Trace variant, colored ones
 * included, send string.Format output to Unity's console. The single-string Debug, Output,
 * OpenConsole and CloseConsole do nothing, and OpenConsole reports false.
 */
using System.Security.Cryptography;
using System.Diagnostics;

public class LOG
{
    public static string Debugstring = string.Empty;
    
    /// <summary>
    /// A call with only one string binds to this overload and logs nothing; calls with extra
    /// arguments go to the formatting overload.
    /// </summary>
    public static void Debug(string ds)
    {
    }
    public static bool OpenConsole(string strConsoleName)
    {
        return false;
    }
    public static void CloseConsole()
    {
    }
    /// <summary>
    /// A malformed format or too few arguments make string.Format throw before anything is logged.
    /// </summary>
    public static void Debug(string fmt, params object[] args)
    {
        UnityEngine.Debug.Log(string.Format(fmt, args));
    }
    public static void Trace(string fmt, params object[] args)
    {
        UnityEngine.Debug.Log(string.Format(fmt, args));
    }
    /// <summary>
    /// iColor is accepted but not applied, so the output is the same as Trace.
    /// </summary>
    public static void TraceColor(ushort iColor, string fmt, params object[] args)
    {
        UnityEngine.Debug.Log(string.Format(fmt, args));
    }
    public static void TraceRed(string fmt, params object[] args)
    {
        UnityEngine.Debug.Log(string.Format(fmt, args));
    }
    public static void TraceBlue(string fmt, params object[] args)
    {
        UnityEngine.Debug.Log(string.Format(fmt, args));
    }
    public static void TraceGreen(string fmt, params object[] args)
    {
        UnityEngine.Debug.Log(string.Format(fmt, args));
    }
    public static void Output(string fmt, params object[] args)
    {
    }
}
