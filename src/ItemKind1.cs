/*
 * The top level of the item type tree holds equipment 0, items 1, and the resource rewards copper
 * 2, experience 3, honour 4, contribution 5 and reputation 6.
 */
using System;

public class ItemKind1
{
    [EditorEnumAttribute("装备")]
    public const Int32 EQUIP = 0;
    [EditorEnumAttribute("道具")]
    public const Int32 ITEM = 1;
    [EditorEnumAttribute("铜钱")]
    public const Int32 MONEY = 2;
    [EditorEnumAttribute("经验")]
    public const Int32 EXP = 3;
    [EditorEnumAttribute("荣誉")]
    public const Int32 HONOUR = 4;
    [EditorEnumAttribute("帮项")]
    public const Int32 CONTRIBUTION = 5;
    [EditorEnumAttribute("声望")]
    public const Int32 REPUTATION = 6;
}
