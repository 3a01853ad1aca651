/*
 * Int32 codes 0 to 12 for instant skill effects. They cover plain, thunder, fire, wind or
 * all-element damage, using a skill, max-HP percentage, adding a buff to the target or to self,
 * and assault, teleport and retreat.
 */
using System;

public class DirectEffectType
{
    [EditorEnumAttribute("无效果")]
    public const Int32 None = 0;
    /// <summary>
    /// The second label string holds a {0} placeholder for the effect amount. Entries without one,
    /// such as UseSkill, show fixed text.
    /// </summary>
    [EditorEnumAttribute("伤害值", "+{0}伤害")]
    public const Int32 HP = 1;
    [EditorEnumAttribute("造成雷伤害", "+{0}雷伤害")]
    public const Int32 ThunderDamage = 2;
    [EditorEnumAttribute("造成火伤害", "+{0}火伤害")]
    public const Int32 FireDamage = 3;
    [EditorEnumAttribute("造成风伤害", "+{0}风伤害")]
    public const Int32 WindDamage = 4;
    [EditorEnumAttribute("造成全系伤害", "+{0}伤害")]
    public const Int32 MultiDamage = 5;
    [EditorEnumAttribute("使用技能", "使用技能")]
    public const Int32 UseSkill = 6;
    [EditorEnumAttribute("最大生命值百分比", "最大生命值百分比")]
    public const Int32 MaxHPRate = 7;
    [EditorEnumAttribute("添加BUFF", "添加BUFF")]
    public const Int32 AddBuff = 8;
    [EditorEnumAttribute("添加BUFF给自己", "添加BUFF给自己")]
    public const Int32 AddBuff2Self = 9;
    [EditorEnumAttribute("冲锋")]
    public const Int32 Assault = 10;
    [EditorEnumAttribute("瞬移")]
    public const Int32 Teleport = 11;
    [EditorEnumAttribute("撤退")]
    public const Int32 Retreat = 12;
}
