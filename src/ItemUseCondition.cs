/*
 * Conditions 0 to 6 an item use can require: none, a specific area, free bag space, a map type,
 * current experience above a value, another item, or a matching slot.
 */
using System;

public class ItemUseCondition
{
    [EditorEnumAttribute("无条件")]
    public const Int32 NONE = 0;
    [EditorEnumAttribute("特定位置")]
    public const Int32 AREA = 1;
    [EditorEnumAttribute("背包中有足够空格")]
    public const Int32 BAG_HAS_SPACE = 2;
    [EditorEnumAttribute("地图类型")]
    public const Int32 MAP_TYPE = 3;
    [EditorEnumAttribute("当前经验值大于")]
    public const Int32 NEED_EXP = 4;
    [EditorEnumAttribute("需要道具")]
    public const Int32 NEED_ITEM = 5;
    [EditorEnumAttribute("对应槽位")]
    public const Int32 HOLE_POSITION = 6;
}
