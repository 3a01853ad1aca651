/*
 * Formats the call stack as blocks of method name, line and file, skipping the given number of
 * frames; the parameterless overload skips one, so its own frame is left out.
 */
using System.Text;
using System.Diagnostics;
using System.Reflection;

public static class XYStackTrace
{
    public static string GetInfo()
    {
        return GetInfo(1);
    }

    public static string GetInfo(int skipStackFrams)
    {
        StackTrace st = new StackTrace(skipStackFrams, true);
        StackFrame[] sfs = st.GetFrames();
        StringBuilder sb = new StringBuilder(1024);
        foreach (var sf in sfs)
        {
            string file = sf.GetFileName();
            
            // Stops at the first frame without a file name, dropping all deeper frames.
            if (file == null || file.Length == 0)
            {
                break;
            }
            
            MethodBase method = sf.GetMethod();
            sb.AppendFormat("\tFunc: {0}\r\n\tLine: {1}\r\n\tFile: {2}\r\n\r\n",
            method == null ? "(Unknown)" : method.Name,
            sf.GetFileLineNumber().ToString(),
            file
            );           
        }
        return sb.ToString();    
    }
}
