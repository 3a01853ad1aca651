/*
 * Small sets of integer codes for item pickup modes, cast kinds, editions, action and skill types,
 * gender, guild member ranks and occupations, most tagged with EditorEnumAttribute labels for
 * editing tools. Some classes add static helpers: RoleGender and RoleOccupation turn a code into
 * display text, and GroupMemberType converts between ranks and text and answers permission checks.
 * Rank and occupation text comes from ErrorCodes.GetText, while gender text is written out in the
 * code.
 */
using System.Collections.Generic;

public class PickupItemMode
{
    [EditorEnumAttribute("队伍分配")]
    public const int ROLL = 0;
    [EditorEnumAttribute("自由拾取")]
    public const int COMMON = 1;
}

public class CastType
{
    /// <summary>
    /// NONE is 255, outside the 0–3 range of the real cast kinds, so tests for it must compare the
    /// exact value rather than rely on order.
    /// </summary>
    [EditorEnumAttribute("无")]
    public const int NONE = 255;
    [EditorEnumAttribute("技能")]
    public const int SKILL = 0;
    [EditorEnumAttribute("道具")]
    public const int ITEM = 1;
    [EditorEnumAttribute("打开")]
    public const int OPEN = 2;
    [EditorEnumAttribute("脱离卡死")]
    public const int BREAK = 3;
}

public class EditionType
{
	[EditorEnumAttribute("通用")]
	public const int COMMON = 0;
	[EditorEnumAttribute("示例渠道")]
	public const int CHINA = 1;
	[EditorEnumAttribute("韩国")]
	public const int KOREA = 2;
	[EditorEnumAttribute("台湾")]
	public const int TAIWAN = 3;
    [EditorEnumAttribute("越南")]
    public const int VIETNAM = 4;
    /// <summary>
    /// VN is another name for VIETNAM (4) and EDITION_TYPE_WHITE for COMMON (0); these and ALL (99)
    /// carry no label, so they add no new editor entries.
    /// </summary>
    public const int VN = VIETNAM;
    public const int EDITION_TYPE_WHITE = COMMON;
    public const int ALL = 99;
}
public class ActionTypes
{
    [EditorEnumAttribute("主动")]
    public const int ACTIVE = 1;
    [EditorEnumAttribute("被动")]
    public const int PASSIVITY = 2;
}

public class SkillType
{
    [EditorEnumAttribute("普通技能")]
    public const int NORMAL = 0;
    [EditorEnumAttribute("特殊技能")]
    public const int SPECIAL = 1;
}
public class RoleGender
{
    [EditorEnumAttribute("男性")]
    public const int MALE = 0;
    [EditorEnumAttribute("女性")]
    public const int FEMALE = 1;
    [EditorEnumAttribute("无性别")]
    public const int NONE = 2;

    /// <summary>
    /// MAX_GENDER is 2, equal to NONE, so it counts only MALE and FEMALE.
    /// </summary>
    public const int MAX_GENDER = 2;
    /// <summary>
    /// Any value other than 0 or 1 gives the no-gender text, so NONE (2), 7 and -1 all return the
    /// same string.
    /// </summary>
    static public string ToString(int gender)
    {
        switch(gender)
        {
            case 0:
                return "男性";
            case 1:
                return "女性";
            default:
                return "无性别";
        } 
    }
}

public class GroupMemberType
{
    public const int MEMBER = 0;
    public const int VICE_LEADER = 1;
    public const int LEADER = 2;
    public const int RECRUITED = 3;
    public const int ELITE = 4;
    
    static public string ToString(int type)
    {
        // The text starts as the member string, so a type with no case, such as 9, comes back as
        // member text, the same as MEMBER.
        string text = ErrorCodes.GetText(ErrorCodes.GROUP_MEMBER);
        switch(type)
        {
            case (int)MEMBER:
                text = ErrorCodes.GetText(ErrorCodes.GROUP_MEMBER);
                break;
            case (int)VICE_LEADER:
                text = ErrorCodes.GetText(ErrorCodes.GROUP_VICE_LEADER);
                break;
            case (int)LEADER:
                text = ErrorCodes.GetText(ErrorCodes.GROUP_NLEADER);
                break;
            case (int)RECRUITED:
                text = ErrorCodes.GetText(ErrorCodes.GROUP_RECRUITED);
                break;
            case (int)ELITE:
                text = ErrorCodes.GetText(ErrorCodes.GROUP_ELITE);
                break;
        }
        return text;
    }
    static Dictionary<string, int> su;
    /// <summary>
    /// Only these exact titles match; null, an empty string or any other text returns MEMBER (0).
    /// ToInt reverses ToString only when ErrorCodes supplies these same titles.
    /// </summary>
    static public int ToInt(string sMemberType)
    {
        switch (sMemberType)
        { 
            case "帮众":
                return (int)MEMBER;
            case "副帮主":
                return (int)VICE_LEADER;
            case "帮主":
                return (int)LEADER;
            case "堂主":
                return (int)RECRUITED;
            case "精英":
                return (int)ELITE;
            default:
                return (int)MEMBER;
        }
    }
    static public bool IsLeader(int type)
    {
        return type == LEADER;
    }
    /// <summary>
    /// Competence belongs to LEADER and VICE_LEADER; approval below adds RECRUITED, so every rank
    /// that passes IsLeader also passes both checks. ELITE (4) and MEMBER (0) fail all three.
    /// </summary>
    static public bool IsHaveCompetence(int type)
    {
        return type == LEADER || type == VICE_LEADER;
    }
    static public bool IsHaveApproval(int type)
    {
        return type == LEADER || type == VICE_LEADER || type == RECRUITED;
    }
}

public class RoleOccupation
{
    [EditorEnumAttribute("豪杰")]
    public const int WARRIOR = 0;
    [EditorEnumAttribute("月翎")]
    public const int MAGE = 1;
    [EditorEnumAttribute("天机")]
    public const int WARLOCK = 2;
    [EditorEnumAttribute("无职业")]
    public const int NONE = 100;

    /// <summary>
    /// MAX_OCCUPATION counts only the three real occupations, 0 to 2, and leaves out NONE.
    /// </summary>
    public const int MAX_OCCUPATION = 3;
    /// <summary>
    /// Any code outside 0–2, including NONE (100), falls to the NONE_P text.
    /// </summary>
    static public string ToString(int occupation)
    {
        switch((int)occupation)
        {
            case WARRIOR:
                return ErrorCodes.GetText(ErrorCodes.WARRIOR);
            case MAGE:
                return ErrorCodes.GetText(ErrorCodes.MAGE);
            case WARLOCK:
                return ErrorCodes.GetText(ErrorCodes.WARLOCK);
            default:
                return ErrorCodes.GetText(ErrorCodes.NONE_P);
        }
    }
}
