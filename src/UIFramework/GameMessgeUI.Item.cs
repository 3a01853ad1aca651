public partial class GameMessgeUI
{
    /// <summary>Prompts why an item could not be used; a success (ErrorCodes.NONE) shows nothing.</summary>
    public static void ShowItemUseFailPrompt(int errorCode, ClientItem item)
    {
        if (ErrorCodes.IsOK(errorCode))
            return;
        string text = ErrorCodes.GetText(errorCode);
        if (item != null && item.reference != null)
            text = string.Format(text, item.reference.Name);
        ShowPrompt(text, false, 0, 40, 1.5f);
    }
}
