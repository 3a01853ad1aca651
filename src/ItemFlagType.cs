/*
 * Bit flags at bits 1, 2, 3 and 10 forbid P2E sale, P2P trade or storage, or auto-equip the item
 * when obtained. Test each with flags & value.
 */
using System;

public class ItemFlagType
{
    [EditorEnumAttribute("不可P2E贩卖")]
    public const Int32 ITEM_FLAG_CANNOT_P2ETRADE = 0x00000002;
    [EditorEnumAttribute("不可P2P交易")]
    public const Int32 ITEM_FLAG_CANNOT_P2PTRADE = 0x00000004;
    [EditorEnumAttribute("不可存仓")]
    public const Int32 ITEM_FLAG_CANNOT_STORE = 0x00000008;
    [EditorEnumAttribute("获得时自动装备")]
    public const Int32 ITEM_FLAG_AUTO_EQUIP_WHEN_GET = 0x00000400;
}
