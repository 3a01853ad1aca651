/*
 * The second level of the item type tree. Each attribute's first argument names the ItemKind1
 * parent, so armour and weapons sit under EQUIP and four item kinds sit under ITEM. Values 0 to 10
 * are unique across the whole level and do not restart for each parent.
 */
using System;

public class ItemKind2
{
    [EditorEnumAttribute((Int32)ItemKind1.EQUIP, "防具")]
    public const Int32 EQUIP_PROTECTION = 0;
    [EditorEnumAttribute((Int32)ItemKind1.EQUIP, "武器")]
    public const Int32 EQUIP_ARMS = 1;

    [EditorEnumAttribute((Int32)ItemKind1.ITEM, "可使用道具")]
    public const Int32 ITEM_CANUSE = 2;
    [EditorEnumAttribute((Int32)ItemKind1.ITEM, "任务道具")]
    public const Int32 ITEM_QUEST = 3;
    [EditorEnumAttribute((Int32)ItemKind1.ITEM, "属性升级材料")]
    public const Int32 ITEM_EQUIP_MATERIAL = 4;
    [EditorEnumAttribute((Int32)ItemKind1.ITEM, "杂物")]
    public const Int32 ITEM_MISC = 5;

    /// <summary>
    /// Each resource top-level kind has exactly one child here, matching it one to one.
    /// </summary>
    [EditorEnumAttribute((Int32)ItemKind1.MONEY, "铜钱")]
    public const Int32 ITEM_MONEY = 6;
    [EditorEnumAttribute((Int32)ItemKind1.EXP, "经验")]
    public const Int32 ITEM_EXP = 7;
    [EditorEnumAttribute((Int32)ItemKind1.HONOUR, "荣誉")]
    public const Int32 ITEM_HONOUR = 8;
    [EditorEnumAttribute((Int32)ItemKind1.CONTRIBUTION, "帮贡")]
    public const Int32 ITEM_CONTRIBUTION = 9;
    [EditorEnumAttribute((Int32)ItemKind1.REPUTATION, "声望")]
    public const Int32 ITEM_REPUTATION = 10;
}
