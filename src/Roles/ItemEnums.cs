using System;

/// <summary>The item containers; the server sends these numbers (0 bag, 1 equipment).</summary>
public enum BagType
{
	BAG = 0,
	EQUIP = 1,
	STOREHOUSE = 2,
	CLOTHES = 3,
	CARRAY = 4,
}

/// <summary>Equipment slots by ItemKind3.</summary>
public enum EQUIP_PART
{
	EQUIP_PART_HEAD = ItemKind3.EQUIP_PROTECTION_HEAD,
	EQUIP_PART_NECK = ItemKind3.EQUIP_PROTECTION_NECK,
	EQUIP_PART_SHOULDER = ItemKind3.EQUIP_PROTECTION_SHOULDER,
	EQUIP_PART_BODY = ItemKind3.EQUIP_PROTECTION_BODY,
	EQUIP_PART_BELT = ItemKind3.EQUIP_PROTECTION_BELT,
	EQUIP_PART_FOREARM = ItemKind3.EQUIP_PROTECTION_FOREARM,
	EQUIP_PART_RING = ItemKind3.EQUIP_PROTECTION_RING,
	EQUIP_PART_CRUS = ItemKind3.EQUIP_PROTECTION_CRUS,
	EQUIP_PART_DECOR = ItemKind3.EQUIP_PROTECTION_DECOR,
	EQUIP_PART_WEAPON = ItemKind3.EQUIP_ARMS_WEAPON,
}

/// <summary>Wearable positions outside the battle equipment.</summary>
public enum EQUIP_POS
{
	CLOTHING = ItemKind3.EQUIP_AV,
}

/// <summary>ItemKind1 groups.</summary>
public enum EQUIP_TYPE
{
	EQUIP_TYPE_EQUIP = ItemKind1.EQUIP,
	EQUIP_TYPE_MISC = ItemKind1.ITEM,
}

/// <summary>ItemKind1 of plain (non-equipment) items.</summary>
public enum ITEM_KIND
{
	ITEM_KIND_EQUIP = ItemKind1.EQUIP,
	ITEM_KIND_DAOJU = ItemKind1.ITEM,
}

/// <summary>Model slots of a player; slots below EQUIPSLOT_END carry a model.</summary>
public enum PlayerEquipSlot
{
	EQUIPSLOT_WEAPON = ItemKind3.EQUIP_ARMS_WEAPON,
	EQUIPSLOT_CLOTHING = ItemKind3.EQUIP_AV,
	EQUIPSLOT_END = ItemKind3.EQUIP_AV + 1,
}

/// <summary>ItemKind3 kinds of special equipment.</summary>
public enum D3EquipTypes
{
	ScrollEquip = ItemKind3.EQUIP_SOULSTONE,
}

/// <summary>Reasons the server gives with an item change (the item log type).</summary>
public enum ItemLogType
{
	ITEMLOG_RANDOM_P = 20,
	ITEMLOG_SOUL_STRENGTH_REFINE = 30,
	ITEMLOG_SOUL_STRENGTH_COMBINE = 31,
}

/// <summary>Shop tabs by store main type (StoreMainType).</summary>
public enum Prop_Type
{
	OTHER = StoreMainType.OTHER,
	MATERIAL = StoreMainType.ITEM,
	GIFT = StoreMainType.PACKAGE,
	HONOR = StoreMainType.HONOR,
}

/// <summary>Base properties a shop window follows, by property id.</summary>
public enum BasePropertyType
{
	MONEY = PropertyType.MONEY,
	HONOR = PropertyType.HONOUR_POINT,
}

/// <summary>Equipment positions as numbers.</summary>
public static class Pos
{
	public const int WEAPON = ItemKind3.EQUIP_ARMS_WEAPON;
	/// <summary>The costume slot: it swaps with the wardrobe, not the bag.</summary>
	public const int CLOTH = ItemKind3.EQUIP_AV;
}

/// <summary>Equipment constants.</summary>
public static class Equip
{
	/// <summary>ItemKind3 of the gems set into equipment holes.</summary>
	public const int EQUIP_HOLE_METAIL_TYPE = ItemKind3.EQUIP_SOULSTONE;
}

/// <summary>An item reference id and a count, for lists of needed or given items (a value type).</summary>
public struct ItemCheck
{
	public int itemRef;
	public int itemCnt;
}
