/*
 * Quality tiers run 0 to 5, from white to gold. YELLOW is labelled orange, and MAX_QUALITY 6 is
 * one past PERFECT_YELLOW.
 */
using System;

public class ItemQuality
{
    [EditorEnumAttribute("白色")]
    public const Int32 WHITE = 0;
    [EditorEnumAttribute("绿色")]
    public const Int32 GREEN = 1;
    [EditorEnumAttribute("蓝色")]
    public const Int32 BLUE = 2;
    [EditorEnumAttribute("紫色")]
    public const Int32 PURPLE = 3;
    [EditorEnumAttribute("橙色")]
    public const Int32 YELLOW = 4;
    [EditorEnumAttribute("金色")]
    public const Int32 PERFECT_YELLOW = 5;

    public const Int32 MAX_QUALITY = 6;
}
