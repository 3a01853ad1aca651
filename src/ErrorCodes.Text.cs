/// <summary>
/// 错误代码
/// </summary>
static partial class ErrorCodes
{
    /// <summary>
    /// Only replaces text for codes already present in hints_. An unknown code is ignored, so
    /// loading a file never adds new codes.
    /// </summary>
    public static void SetText(int errorCode, string value)
    {
        if (hints_.ContainsKey(errorCode))
        {
            hints_[errorCode] = value;
        }
    }

    /// <summary>
    /// 获取文本
    /// </summary>
    /// <param name="errorCode"></param>
    /// <returns></returns>
    public static string GetText(int errorCode)
    {
        string txt;
        if (hints_.TryGetValue(errorCode, out txt))
        {
            return txt;
        }
        return string.Format("Undefined：#{0}", errorCode);
    }
    /// <summary>
    /// 获取文本
    /// </summary>
    /// <param name="errorCode"></param>
    /// <returns></returns>
    public static string GetTextFormat(int errorCode, params object[] args)
    {
        string txt;
        if (hints_.TryGetValue(errorCode, out txt))
        {
            // The stored text is the format string. A placeholder index past the end of args makes
            // string.Format throw.
            return string.Format(txt, args);
        }
        return string.Format("Undefined：#{0}", errorCode);
    }

    /// <summary>
    /// 是否错误代码表示成功
    /// </summary>
    /// <param name="errorCode"></param>
    /// <returns></returns>
    public static bool IsOK(int errorCode)
    {
        return errorCode == NONE;
    }
    /// <summary>
    /// 是否错误代码表示失败
    /// </summary>
    /// <param name="errorCode"></param>
    /// <returns></returns>
    public static bool IsError(int errorCode)
    {
        return errorCode != NONE;
    }
}
