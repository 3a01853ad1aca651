using System;

/// <summary>
/// The GM commands typed in the chat ('@' then the command) that the client runs itself; the
/// others go to the server (Chat.SendGMMsg).
/// </summary>
public static partial class GMCmdPreprocessor
{
    /// <summary>Runs cmd when it is a client command ("log": the log window, "clearlog": forget the log); false otherwise.</summary>
    public static bool Execute(string cmd)
    {
        if (string.IsNullOrEmpty(cmd))
            return false;
        string[] args = cmd.Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (args.Length == 0)
            return false;
        switch (args[0].ToLowerInvariant())
        {
        case "log":
            {
                bool shown = false;
                ShowLogWindow(ref shown);
                return shown;
            }
        case "clearlog":
            LogManager.Clear();
            return true;
        default:
            return false;
        }
    }

    // GMCmdPreprocessor.LogWindow.cs: opens the log window.
    static partial void ShowLogWindow(ref bool shown);
}
