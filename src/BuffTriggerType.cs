/*
 * Buff trigger measures: damage value 0 or maximum-HP percentage 1.
 */
using System;

public class BuffTriggerType
{
    [EditorEnumAttribute("伤害值")]
    public const Int32 HurtValue = 0;
    [EditorEnumAttribute("最大生命值百分比")]
    public const Int32 MaxHPRate = 1;
}
