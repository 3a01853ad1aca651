using System;
using UnityEngine;

/// <summary>
/// Small helpers shared by the windows: number and time formats, camp and quality names, input
/// position, collider sizes.
/// </summary>
public static class GlobalFun
{
    static readonly DateTime DATETIME_1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    #region numbers
    /// <summary>
    /// An item count for a small label: below 10000 as it is, from 10000 on in thousands
    /// (12345 gives "12千").
    /// </summary>
    public static string CountFormat(int count)
    {
        if (count < 10000)
        {
            return count.ToString();
        }
        return (count / 1000).ToString() + ErrorCodes.GetText(ErrorCodes.COMMON_MATH_UNIT_QIAN);
    }

    /// <summary>
    /// A large value (HP): below a million as it is, then in thousands, and from a hundred million
    /// on in hundred millions with one decimal (150000000 gives "1.5亿").
    /// </summary>
    public static string CountFormatSupper(int value)
    {
        if (value < 1000000)
        {
            return value.ToString();
        }
        if (value < 100000000)
        {
            return (value / 1000).ToString() + ErrorCodes.GetText(ErrorCodes.COMMON_MATH_UNIT_QIAN);
        }
        return (value / 10000000 / 10f).ToString("0.#", System.Globalization.CultureInfo.InvariantCulture)
            + ErrorCodes.GetText(ErrorCodes.COMMON_MATH_HUNDRED_MILLION);
    }

    /// <summary>
    /// A number in the art font: one glyph per digit, so the text is as long as the number's
    /// digits.
    /// </summary>
    public static string ToArtWorld(int value)
    {
        return value.ToString();
    }

    /// <summary>Pages needed for count entries, perPage to a page (0 entries: 0 pages).</summary>
    public static int CalculateTotalPage(int count, int perPage)
    {
        if (count <= 0 || perPage <= 0)
        {
            return 0;
        }
        return (count + perPage - 1) / perPage;
    }

    /// <summary>The first index of value in array; -1 when absent.</summary>
    public static int IndexOf(int[] array, int value)
    {
        return Array.IndexOf(array, value);
    }
    #endregion

    #region texts
    /// <summary>A quality (or fund) level as its tier text: 1 gives "一阶"; none past ten.</summary>
    public static string getQualityLevelZh(int level)
    {
        if (level < 1 || level > 10)
        {
            return string.Empty;
        }
        // The STEP texts are consecutive codes, so level n is STEP_1 + n - 1.
        return ErrorCodes.GetText(ErrorCodes.STEP_1 + level - 1);
    }

    /// <summary>The name of a camp (0 蜀国, 1 魏国, 2 吴国); empty for no camp.</summary>
    public static string GetSpecielCampName(int camp)
    {
        switch (camp)
        {
            case 0: return ErrorCodes.GetText(ErrorCodes.CAMP_SHU_GUO);
            case 1: return ErrorCodes.GetText(ErrorCodes.CAMP_WEI_GUO);
            case 2: return ErrorCodes.GetText(ErrorCodes.CAMP_WU_GUO);
        }
        return string.Empty;
    }

    /// <summary>The camp name in its colour, the tag closed after it; empty for no camp.</summary>
    public static string GetCampColorName(int camp)
    {
        switch (camp)
        {
            case 0: return ErrorCodes.GetText(ErrorCodes.CAMP_SHU_GUO_COLOR);
            case 1: return ErrorCodes.GetText(ErrorCodes.CAMP_WEI_GUO_COLOR);
            case 2: return ErrorCodes.GetText(ErrorCodes.CAMP_WU_GUO_COLOR);
        }
        return string.Empty;
    }

    /// <summary>The name of an item kind 1 (ItemKind1 constant); empty for an unknown one.</summary>
    public static string GetItemKind1Name(int ik1)
    {
        return EditorEnumDescribe<ItemKind1>.GetName(ik1);
    }

    /// <summary>
    /// The prompt for a new hidden equipment bonus (index into hidden_attr_config.attrs): its
    /// colour tier and percentage. Empty for -1 (no bonus) or an index the config lacks.
    /// </summary>
    public static string getHiddenChangedPrompt(int index)
    {
        HiddenAttr attr = MainPlayer.Instance.GetHiddenAttr(index);
        if (attr == null)
        {
            return string.Empty;
        }
        // The colour of the tier: green, blue, purple, orange, then gold for every later one.
        int[] colours = { ErrorCodes.EQUIP_ALL_PROPERTY_ADD_GREEN, ErrorCodes.EQUIP_ALL_PROPERTY_ADD_BLUE,
            ErrorCodes.EQUIP_ALL_PROPERTY_ADD_PURPLE, ErrorCodes.EQUIP_ALL_PROPERTY_ADD_ORANGE,
            ErrorCodes.EQUIP_ALL_PROPERTY_ADD_ALL_ORANGE };
        string colour = ErrorCodes.GetText(colours[Math.Min(index, colours.Length - 1)]);
        return ErrorCodes.GetTextFormat(ErrorCodes.EQUIP_ALL_PROPERTY_ADD_PROMPT, colour, attr.AddPercent);
    }

    /// <summary>How many line breaks the text holds.</summary>
    public static int stringLineBreakCount(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return 0;
        }
        int count = 0;
        foreach (char c in text)
        {
            if (c == '\n')
            {
                ++count;
            }
        }
        return count;
    }
    #endregion

    #region time
    /// <summary>Seconds since 1970 (UTC) as local time.</summary>
    public static DateTime GetDateTime(long seconds)
    {
        return DATETIME_1970.AddSeconds(seconds).ToLocalTime();
    }

    /// <summary>
    /// A duration in seconds: type 0 in words ("1天2时3分", leading empty units left out, under a
    /// minute "45秒"), type 1 as a clock ("mm:ss", or "hh:mm:ss" from one hour on).
    /// </summary>
    public static string formatTime1(int seconds, int type)
    {
        if (seconds < 0)
        {
            seconds = 0;
        }
        if (type == 1)
        {
            return GameTimer.GetTimeString(seconds);
        }
        int d = seconds / 86400;
        int h = seconds % 86400 / 3600;
        int m = seconds % 3600 / 60;
        if (d == 0 && h == 0 && m == 0)
        {
            return seconds + ErrorCodes.GetText(ErrorCodes.COMMON_SECOND);
        }
        string text = string.Empty;
        if (d > 0)
        {
            text += d + ErrorCodes.GetText(ErrorCodes.COMMON_DAY);
        }
        if (d > 0 || h > 0)
        {
            text += h + ErrorCodes.GetText(ErrorCodes.COMMON_HOURS);
        }
        text += m + ErrorCodes.GetText(ErrorCodes.COMMON_MINUTE);
        return text;
    }
    #endregion

    #region input and layout
    /// <summary>
    /// Where the screen was pressed this frame (mouse button or first touch beginning);
    /// Vector3.zero when it was not.
    /// </summary>
    public static Vector3 GetInputPos()
    {
        if (Input.GetMouseButtonDown(0))
        {
            return Input.mousePosition;
        }
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
        {
            Vector2 p = Input.GetTouch(0).position;
            return new Vector3(p.x, p.y, 0f);
        }
        return Vector3.zero;
    }

    /// <summary>
    /// Fits the drag collider behind a text to the text's size (x, y), the text hanging from its
    /// top left corner; the collider's depth is kept.
    /// </summary>
    public static void AdjustBgColliderSize(BoxCollider collider, Vector3 size)
    {
        if (collider == null)
        {
            return;
        }
        collider.size = new Vector3(size.x, size.y, collider.size.z);
        collider.center = new Vector3(size.x * 0.5f, -size.y * 0.5f, collider.center.z);
    }
    #endregion

    #region events
    /// <summary>Whether a method of that name is among the event's handlers.</summary>
    public static bool IsEventHandlerRegistered(Action handlers, string functionName)
    {
        return IsRegistered(handlers, functionName);
    }

    public static bool IsEventHandlerRegistered(Action<int> handlers, string functionName)
    {
        return IsRegistered(handlers, functionName);
    }

    static bool IsRegistered(Delegate handlers, string functionName)
    {
        if (handlers == null)
        {
            return false;
        }
        foreach (Delegate d in handlers.GetInvocationList())
        {
            if (d.Method.Name == functionName)
            {
                return true;
            }
        }
        return false;
    }
    #endregion
}
