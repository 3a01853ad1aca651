/// <summary>
/// The "log" GM command opens the log window.
/// </summary>
public static partial class GMCmdPreprocessor
{
    static partial void ShowLogWindow(ref bool shown)
    {
        LogWindow.ShowUI();
        shown = true;
    }
}
