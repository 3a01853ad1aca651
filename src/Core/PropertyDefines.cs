// Other names the windows give to role properties, function-open ids and item kinds.

/// <summary>Base properties of the main player (RegBasePropertyHandler types).</summary>
public static class EBaseProperty
{
    /// <summary>The month card (its VIP privileges), which changes the money tree's free shakes.</summary>
    public const int MONTHLY_CARD_VIP = PropertyType.MONTH_CARD;
}

/// <summary>Role attributes of the main player (RegBasePropertyHandler types).</summary>
public enum RoleAttribute
{
    /// <summary>The country war award taken (its time), which the camp battle view follows.</summary>
    RA_TODAY_QUEST_COUNTRY_REWARD = PropertyType.COUNTRY_WAR_AWARD_TIME,
}

/// <summary>Features of the function-open table (FuncOpenDefine ids).</summary>
public enum OPEN_TYPE
{
    OT_PET_EQUIP = FuncOpenDefine.Tab_PetEquip,
}

/// <summary>Item kinds (ItemKind2 and ItemKind3 values) that give an item tip its own buttons.</summary>
public enum eItemKind
{
    /// <summary>Materials (ItemKind2): compounded into higher ones or broken down.</summary>
    IK_MMEVIL = ItemKind2.ITEM_EQUIP_MATERIAL,
    /// <summary>Equipment compose material (ItemKind3): opens equipment composing.</summary>
    IK3_EQUIP_COMPOSE = ItemKind3.ITEM_EQUIP_METERAL_COMPOSE,
    /// <summary>Soul tokens (ItemKind3): exchanged for souls in the soul preview.</summary>
    IK3_EXCHANGE_SOULS = ItemKind3.ITEM_CANUSE_SOUL_TOKEN,
}
