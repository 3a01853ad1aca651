using System;

/// <summary>
/// Numbered texts of the client. Each field carries its default (Chinese) text; the language file
/// res/language/StrDef.txt ("field name TAB text") replaces it at start-up
/// (LanguageManager.OnStrDefFile).
/// </summary>
public class StrDef
{
    [EditorEnumAttribute("背包空间不足，请先整理背包")]
    public const int BAG_NOT_ENOUGH_SPACE = 830;

    /// <summary>
    /// The text of a code; empty for an unknown code.
    /// </summary>
    public static string ErrorMsg(int code)
    {
        return EditorEnumDescribe<StrDef>.GetName(code);
    }
}

/// <summary>
/// The text of a server error code: the Describe text of the code's member.
/// </summary>
public static class ErrorCodeToString
{
    public static string Execute<T>(T code)
    {
        return EnumDescribe<T>.Get(code).Name;
    }
}
