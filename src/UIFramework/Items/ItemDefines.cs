// Constants of the item widgets and of the main player's properties that they follow.

/// <summary>Base properties of the main player that the activity icons follow (RegBasePropertyHandler types).</summary>
public static class BasePropertyDefine
{
    /// <summary>The ingots spent in all (the consume rebate).</summary>
    public const int accumulate_consume = PropertyType.ACCUMULATE_COST;
    /// <summary>The ingots charged in all (the recharge award).</summary>
    public const int accumulative_charge = PropertyType.ACCUMULATE_PAY;
    /// <summary>The ingots counted by the time-limited ingot rebate (its tiers are tl_pay_amount).</summary>
    public const int accumulate_consume_ingot = PropertyType.TL_ACCUMULATE_PAY;
    /// <summary>The VIP level reached (the VIP level-up awards).</summary>
    public const int max_vip_level = PropertyType.VIP_LEVEL;
}

/// <summary>Extended properties of the main player.</summary>
public enum PropertyDefine
{
    /// <summary>
    /// The soul temple's first-draw flags, one bit per temple button (MainPlayer.FirstSoulTemplate
    /// reads the same property).
    /// </summary>
    EXT_FOLLOWPET_HEAD = PropertyType.FIRST_SOUL_TEMPLE,
}

/// <summary>Equipment slots of the pet (the war horse).</summary>
public enum PetDefine
{
    /// <summary>
    /// The first ring slot. The slots before it are the four enhanceable pieces (PetUI.MaxEquip),
    /// 0 to 3, of ClientHorse.GetEquipLevel.
    /// </summary>
    PET_EQUIP_RING1 = 4,
}

/// <summary>What the death dialog (ReliveDialog) offers.</summary>
public enum DeadType
{
    /// <summary>Only reviving on the spot (paid), centred.</summary>
    DeadType_OneOption,
    /// <summary>Reviving on the spot or returning to town.</summary>
    DeadType_TwoOption,
}
