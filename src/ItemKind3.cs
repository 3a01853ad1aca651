/*
 * The third and finest level of the item type tree, where each attribute's first argument is the
 * ItemKind2 parent. Values sit in numeric bands with gaps between them: equipment slots 0 to 11,
 * usable items 20 to 31, quest items 50 to 51, upgrade materials 60 to 74, miscellaneous 80 to 82
 * and resource kinds 99 to 103. GetEquipPartName turns an equipment slot into display text through
 * ErrorCodes. MAX_EQUIP marks the top of the equipment band.
 */
using System;

public class ItemKind3
{
    /// <summary>
    /// Armour slots 0 to 8 all hang under EQUIP_PROTECTION. The weapon slot 9 is the only one under
    /// EQUIP_ARMS.
    /// </summary>
    [EditorEnumAttribute((Int32)ItemKind2.EQUIP_PROTECTION, "头盔")]
    public const Int32 EQUIP_PROTECTION_HEAD = 0;
    [EditorEnumAttribute((Int32)ItemKind2.EQUIP_PROTECTION, "项链")]
    public const Int32 EQUIP_PROTECTION_NECK = 1;
    [EditorEnumAttribute((Int32)ItemKind2.EQUIP_PROTECTION, "护肩")]
    public const Int32 EQUIP_PROTECTION_SHOULDER = 2;
    [EditorEnumAttribute((Int32)ItemKind2.EQUIP_PROTECTION, "衣服")]
    public const Int32 EQUIP_PROTECTION_BODY = 3;
    [EditorEnumAttribute((Int32)ItemKind2.EQUIP_PROTECTION, "腰带")]
    public const Int32 EQUIP_PROTECTION_BELT = 4;
    [EditorEnumAttribute((Int32)ItemKind2.EQUIP_PROTECTION, "护腕")]
    public const Int32 EQUIP_PROTECTION_FOREARM = 5;
    [EditorEnumAttribute((Int32)ItemKind2.EQUIP_PROTECTION, "戒指")]
    public const Int32 EQUIP_PROTECTION_RING = 6;
    [EditorEnumAttribute((Int32)ItemKind2.EQUIP_PROTECTION, "鞋子")]
    public const Int32 EQUIP_PROTECTION_CRUS = 7;
    [EditorEnumAttribute((Int32)ItemKind2.EQUIP_PROTECTION, "挂饰")]
    public const Int32 EQUIP_PROTECTION_DECOR = 8;
    [EditorEnumAttribute((Int32)ItemKind2.EQUIP_ARMS, "武器")]
    public const Int32 EQUIP_ARMS_WEAPON = 9;
    /// <summary>
    /// Fashion 10 and soul stone 11 are also tagged EQUIP_PROTECTION, which extends the equipment
    /// band to 11.
    /// </summary>
    [EditorEnumAttribute((Int32)ItemKind2.EQUIP_PROTECTION, "时装")]
    public const Int32 EQUIP_AV = 10;
    [EditorEnumAttribute((Int32)ItemKind2.EQUIP_PROTECTION, "魂石")]
    public const Int32 EQUIP_SOULSTONE = 11;

    /// <summary>
    /// Maps an equipment slot value to its part name by passing the ErrorCodes constant of the same
    /// name to ErrorCodes.GetText. Only slots 0 to 9 have cases. EQUIP_AV (10), EQUIP_SOULSTONE
    /// (11) and every non-equipment or out-of-range kind reach the default branch, which returns
    /// String.Empty rather than null. For example, kind 4 matches EQUIP_PROTECTION_BELT and returns
    /// the text for ErrorCodes.EQUIP_PROTECTION_BELT, while kind 20 returns an empty string.
    /// </summary>
    public static String GetEquipPartName(Int32 kind)
    {
        switch (kind)
        {
            case EQUIP_PROTECTION_HEAD:
                return ErrorCodes.GetText(ErrorCodes.EQUIP_PROTECTION_HEAD);
            case EQUIP_PROTECTION_NECK:
                return ErrorCodes.GetText(ErrorCodes.EQUIP_PROTECTION_NECK);
            case EQUIP_PROTECTION_SHOULDER:
                return ErrorCodes.GetText(ErrorCodes.EQUIP_PROTECTION_SHOULDER);
            case EQUIP_PROTECTION_BODY:
                return ErrorCodes.GetText(ErrorCodes.EQUIP_PROTECTION_BODY);
            case EQUIP_PROTECTION_BELT:
                return ErrorCodes.GetText(ErrorCodes.EQUIP_PROTECTION_BELT);
            case EQUIP_PROTECTION_FOREARM:
                return ErrorCodes.GetText(ErrorCodes.EQUIP_PROTECTION_FOREARM);
            case EQUIP_PROTECTION_RING:
                return ErrorCodes.GetText(ErrorCodes.EQUIP_PROTECTION_RING);
            case EQUIP_PROTECTION_CRUS:
                return ErrorCodes.GetText(ErrorCodes.EQUIP_PROTECTION_CRUS);
            case EQUIP_PROTECTION_DECOR:
                return ErrorCodes.GetText(ErrorCodes.EQUIP_PROTECTION_DECOR);
            case EQUIP_ARMS_WEAPON:
                return ErrorCodes.GetText(ErrorCodes.EQUIP_ARMS_WEAPON);
            default:
                return String.Empty;
        }
    }

    /// <summary>
    /// MAX_EQUIP is the highest equipment-slot value, 11, so the equipment band is 0 through
    /// MAX_EQUIP inclusive, twelve values.
    /// </summary>
    public const Int32 MAX_EQUIP = EQUIP_SOULSTONE;
    public const Int32 MAX_CASTSOUL = 4;
    /// <summary>
    /// Usable items 20 to 31 are all children of ITEM_CANUSE, such as boxes, teleport scrolls,
    /// treasure maps and VIP items.
    /// </summary>
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_CANUSE, "宝箱")]
    public const Int32 ITEM_CANUSE_BOX = 20;
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_CANUSE, "传送卷轴")]
    public const Int32 ITEM_CANUSE_TELPORT_SCROLL = 21;
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_CANUSE, "藏宝图")]
    public const Int32 ITEM_CANUSE_TREASURY = 22;
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_CANUSE, "VIP道具")]
    public const Int32 ITEM_CANUSE_VIP = 23;
    /// <summary>
    /// 魂玉 appears here as a usable item (24) and again as a material (68). The two are distinct
    /// kinds under different parents.
    /// </summary>
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_CANUSE, "魂玉")]
    public const Int32 ITEM_CANUSE_SOUL_STONE = 24;
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_CANUSE, "战魂令")]
    public const Int32 ITEM_CANUSE_SOUL_TOKEN = 25;
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_CANUSE, "技能点道具")]
    public const Int32 ITEM_CANUSE_SKILL_POINT = 26;
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_CANUSE, "多倍经验卡")]
    public const Int32 ITEM_CANUSE_EXP_CARD = 27;
    /// <summary>
    /// Each parent has its own 其它 (other) entry: 28, 51, 67 and 81.
    /// </summary>
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_CANUSE, "其它")]
    public const Int32 ITEM_CANUSE_OTHER = 28;
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_CANUSE, "军令道具")]
    public const Int32 ITEM_CANUSE_TOKEN = 29;
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_CANUSE, "血瓶道具")]
    public const Int32 ITEM_CANUSE_BOTTLE = 30;
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_CANUSE, "增益道具")]
    public const Int32 ITEM_CANUSE_STRONGER = 31;


    /// <summary>
    /// Quest items 50 to 51 sit under ITEM_QUEST.
    /// </summary>
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_QUEST, "任务需要物品")]
    public const Int32 ITEM_QUEST_NORMAL = 50;
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_QUEST, "其它")]
    public const Int32 ITEM_QUEST_OTHER = 51;

    /// <summary>
    /// Upgrade materials 60 to 74 sit under ITEM_EQUIP_MATERIAL and cover enhancement, forging,
    /// refining, star, soul, mount, wing and god-weapon materials. No value is 66, and OTHER sits
    /// at 67.
    /// </summary>
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_EQUIP_MATERIAL, "强化石")]
    public const Int32 ITEM_EQUIP_MATERIAL_ENCHASE = 60;
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_EQUIP_MATERIAL, "锻造石")]
    public const Int32 ITEM_EQUIP_MATERIAL_QUALITY = 61;
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_EQUIP_MATERIAL, "洗练石")]
    public const Int32 ITEM_EQUIP_MATERIAL_REFINE = 62;
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_EQUIP_MATERIAL, "占星灵石")]
    public const Int32 ITEM_EQUIP_MATERIAL_STAR = 63;
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_EQUIP_MATERIAL, "战魂灵石")]
    public const Int32 ITEM_EQUIP_MATERIAL_SOUL = 64;
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_EQUIP_MATERIAL, "魂器灵石")]
    public const Int32 ITEM_EQUIP_MATERIAL_SOUL_EQUIP = 65;
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_EQUIP_MATERIAL, "其它")]
    public const Int32 ITEM_EQUIP_MATERIAL_OTHER = 67;
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_EQUIP_MATERIAL, "魂玉")]
    public const Int32 ITEM_EQUIP_MATERIAL_SOUL_STONE = 68;
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_EQUIP_MATERIAL, "进阶丹")]
    public const Int32 ITEM_HORSE_ADVANCE_METETAL = 69;
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_EQUIP_MATERIAL, "汗血晶石")]
    public const Int32 ITEM_HORSE_EQUIP_METERAL = 70;
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_EQUIP_MATERIAL, "装备合成")]
    public const Int32 ITEM_EQUIP_METERAL_COMPOSE = 71;
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_EQUIP_MATERIAL, "化羽石")]
    public const Int32 ITEM_EQUIP_METERAL_WING = 72;
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_EQUIP_MATERIAL, "九天玄铁")]
    public const Int32 ITEM_EQUIP_METERAL_GODWEAPON = 73;
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_EQUIP_MATERIAL, "锻魂石")]
    public const Int32 ITEM_EQUIP_METERAL_SOULSTONE = 74;

    /// <summary>
    /// Misc items 80 to 82 sit under ITEM_MISC. ITEM_EQUIP_MATERIAL_COMBINE (82, 进阶符) belongs here
    /// by its attribute, despite its material-style name.
    /// </summary>
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_MISC, "洗髓丹")]
    public const Int32 ITEM_MISC_SKILL_REPOINT = 80;
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_MISC, "其它")]
    public const Int32 ITEM_MISC_OTHER = 81;
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_MISC, "进阶符")]
    public const Int32 ITEM_EQUIP_MATERIAL_COMBINE = 82;


    /// <summary>
    /// Resource kinds 99 to 103 are each the only child of the matching ItemKind2 resource entry.
    /// </summary>
    [EditorEnumAttribute((Int32)ItemKind2.ITEM_MONEY, "铜钱")]
    public const Int32 ITEM_MONEY = 99;

    [EditorEnumAttribute((Int32)ItemKind2.ITEM_EXP, "经验")]
    public const Int32 ITEM_EXP = 100;

    [EditorEnumAttribute((Int32)ItemKind2.ITEM_HONOUR, "荣誉")]
    public const Int32 ITEM_HONOUR = 101;

    [EditorEnumAttribute((Int32)ItemKind2.ITEM_CONTRIBUTION, "帮贡")]
    public const Int32 ITEM_CONTRIBUTION = 102;

    [EditorEnumAttribute((Int32)ItemKind2.ITEM_REPUTATION, "声望")]
    public const Int32 ITEM_REPUTATION = 103;
}
