/*
 * Display toggles 1 to 3: show equipment, show fashion, show famous general.
 */
using System;

public class MiscAttributeType
{
    [EditorEnumAttribute("显示装备")]
    public const Int32 SHOW_EQUIP = 1;
    [EditorEnumAttribute("显示时装")]
    public const Int32 SHOW_AVATAR = 2;
    [EditorEnumAttribute("显示名将")]
    public const Int32 SHOW_HERO = 3;
}
