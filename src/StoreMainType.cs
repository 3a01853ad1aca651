/*
 * Store main categories: other 1, materials 2, packages 3, honour 4, declared out of numeric
 * order.
 */
using System;

public class StoreMainType
{
    [EditorEnumAttribute("材料")]
    public const Int32 ITEM = 2;
    [EditorEnumAttribute("礼包")]
    public const Int32 PACKAGE = 3;
    [EditorEnumAttribute("荣誉")]
    public const Int32 HONOR = 4;
    [EditorEnumAttribute("其他")]
    public const Int32 OTHER = 1;
}
