/*
 * Store subcategory. ITEM_NONE is StoreMainType.ITEM × 5, so 2 × 5 = 10.
 */
using System;

public class StoreSubType
{
    [EditorEnumAttribute((Int32)StoreMainType.ITEM, "全部")]
    public const Int32 ITEM_NONE = StoreMainType.ITEM * 5;
}
