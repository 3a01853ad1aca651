/*
 * Role codes for designated map points such as spawn and revive points, numbered 1 to 17 with no
 * 0.
 */
using System;

public class MapPosType
{
    [EditorEnumAttribute("默认复活点")]
    public const Int32 DEFAULT_RELIVE = 1;
    [EditorEnumAttribute("默认出生点")]
    public const Int32 INIT_POS = 2;
    /// <summary>
    /// Border revive points, one for each camp 0 to 2.
    /// </summary>
    [EditorEnumAttribute("边境-阵营0复活点")]
    public const Int32 BORD_RELIVE_0 = 3;
    [EditorEnumAttribute("边境-阵营1复活点")]
    public const Int32 BORD_RELIVE_1 = 4;
    [EditorEnumAttribute("边境-阵营2复活点")]
    public const Int32 BORD_RELIVE_2 = 5;
    /// <summary>
    /// Arena spawn points for the two sides.
    /// </summary>
    [EditorEnumAttribute("竞技场-出生点0")]
    public const Int32 ARENA_INIT_POS_0 = 6;
    [EditorEnumAttribute("竞技场-出生点1")]
    public const Int32 ARENA_INIT_POS_1 = 7;
    /// <summary>
    /// Warlords mode has two factions, labelled 董卓势力 and 诸侯势力. Each has a spawn point (8, 9) and a
    /// revive point (10, 11).
    /// </summary>
    [EditorEnumAttribute("群雄逐鹿-董卓势力，出生点0")]
    public const Int32 Warlorads_INIT_POS_0 = 8;
    [EditorEnumAttribute("群雄逐鹿-诸侯势力，出生点1")]
    public const Int32 Warlorads_INIT_POS_1 = 9;
    [EditorEnumAttribute("群雄逐鹿-董卓势力，复活点0")]
    public const Int32 Warlorads_RELIVE_POS_0 = 10;
    [EditorEnumAttribute("群雄逐鹿-诸侯势力，复活点1")]
    public const Int32 Warlorads_RELIVE_POS_1 = 11;

    /// <summary>
    /// Guild territory war has four preparation points, 12 to 15.
    /// </summary>
    [EditorEnumAttribute("帮会领地战-准备点0")]
    public const Int32 GroupTerritory_INIT_POS_0 = 12;
    [EditorEnumAttribute("帮会领地战-准备点1")]
    public const Int32 GroupTerritory_INIT_POS_1 = 13;
    [EditorEnumAttribute("帮会领地战-准备点2")]
    public const Int32 GroupTerritory_INIT_POS_2 = 14;
    [EditorEnumAttribute("帮会领地战-准备点3")]
    public const Int32 GroupTerritory_INIT_POS_3 = 15;

    /// <summary>
    /// Country war has one point per side that serves as both spawn and revive point.
    /// </summary>
    [EditorEnumAttribute("国战-出生点/复活点(左)")]
    public const Int32 CountryWar_INIT_POS_Left = 16;
    [EditorEnumAttribute("国战-出生点/复活点(右)")]
    public const Int32 CountryWar_INIT_POS_Right = 17;
}
