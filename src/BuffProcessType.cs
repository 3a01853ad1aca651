/*
 * Codes 0 to 3 set when a buff acts: always, on a timed tick, on skill use, or on being damaged.
 * INVALID_TICK is −2, outside that range, and has no label.
 */
using System;

public class BuffProcessType
{
    public const Int32 INVALID_TICK = -2;
    [EditorEnumAttribute("一直作用")]
    public const Int32 HOLD = 0;
    [EditorEnumAttribute("定时生效")]
    public const Int32 TICK = 1;
    [EditorEnumAttribute("使用技能时")]
    public const Int32 USE_SKILL = 2;
    [EditorEnumAttribute("被伤害时")]
    public const Int32 BE_DAMAGE = 3;
}
