/*
 * Bit flags at bits 16, 17, 19 and 20 mark equipment attributes, dynamic binding, a use location
 * and a shop purchase.
 */
using System;

public class ItemDynamicFlagType
{
    [EditorEnumAttribute("是否有装备属性")]
    public const Int32 ITEM_FLAG_EQUIP_ATTR = 0x00010000;
    [EditorEnumAttribute("是否动态绑定")]
    public const Int32 ITEM_BIND = 0x00020000;
    [EditorEnumAttribute("是否有使用地点")]
    public const Int32 ITEM_FLAG_HAS_LOCAL = 0x00080000;
    [EditorEnumAttribute("是否是从商城购买")]
    public const Int32 ITEM_IB = 0x00100000;
}
