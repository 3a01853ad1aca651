/*
 * Int32 codes 0 to 50 name the lasting stat effects a buff or item can hold. Each code has an
 * editor label, and most have a display pattern where {0} marks the amount. The codes fall into
 * bands: flat stat bonuses 1 to 22 (V prefix), ratio bonuses 23 to 39, movement and skill locks 40
 * to 42, special states and multipliers 43 to 47, and resistance chances against stun, paralysis
 * and entangle 48 to 50. The class computes nothing and only fixes the numbering.
 */
using System;

public class HoldEffectType
{
    [EditorEnumAttribute("无效果")]
    public const Int32 None = 0;
    /// <summary>
    /// These are flat bonuses. The pattern +{0}最大生命 filled with 200 reads +200最大生命.
    /// </summary>
    [EditorEnumAttribute("最大生命", "+{0}最大生命")]
    public const Int32 VMaxHP = 1;
    [EditorEnumAttribute("生命回复值", "+{0}生命回复值")]
    public const Int32 VHPRe = 2;
    [EditorEnumAttribute("生命回复比", "+{0}生命回复比")]
    public const Int32 PHPRe = 3;

    /// <summary>
    /// Flat values 4 to 10 cover attack, defence, move speed, hit, dodge, crit and crit resistance.
    /// Elemental and all-element attack follow at 11 to 14.
    /// </summary>
    [EditorEnumAttribute("普通攻击", "+{0}普通攻击")]
    public const Int32 VAttack = 4;
    [EditorEnumAttribute("普通防御", "+{0}普通防御")]
    public const Int32 VDefense = 5;
    [EditorEnumAttribute("移动速度", "+{0}移动速度")]
    public const Int32 VWalkSpeed = 6;
    [EditorEnumAttribute("命中值", "+{0}命中值")]
    public const Int32 VHitTarget = 7;
    [EditorEnumAttribute("闪避值", "+{0}闪避值")]
    public const Int32 VDodge = 8;
    [EditorEnumAttribute("暴击值", "+{0}暴击值")]
    public const Int32 VCritical = 9;
    [EditorEnumAttribute("免暴值", "+{0}免暴值")]
    public const Int32 VNoCritical = 10;
    [EditorEnumAttribute("风系攻击", "+{0}风系攻击")]
    public const Int32 VWindAttack = 11;
    [EditorEnumAttribute("雷系攻击", "+{0}雷系攻击")]
    public const Int32 VThunderAttack = 12;
    [EditorEnumAttribute("火系攻击", "+{0}火系攻击")]
    public const Int32 VFireAttack = 13;
    [EditorEnumAttribute("全属性攻击", "+{0}全属性攻击")]
    public const Int32 VAllAttrAttack = 14;

    /// <summary>
    /// Flat elemental resistances 15 to 18 follow the same element order as the attacks above.
    /// </summary>
    [EditorEnumAttribute("风系抗性", "+{0}风系抗性")]
    public const Int32 VWindDefense = 15;
    [EditorEnumAttribute("雷系抗性", "+{0}雷系抗性")]
    public const Int32 VThunderDefense = 16;
    [EditorEnumAttribute("火系抗性", "+{0}火系抗性")]
    public const Int32 VFireDefense = 17;
    [EditorEnumAttribute("全属性抗性", "+{0}全属性抗性")]
    public const Int32 VAllAttrDefense = 18;

    /// <summary>
    /// Flat damage additions 19 to 22 are normal, wind, thunder and fire.
    /// </summary>
    [EditorEnumAttribute("普通伤害", "+{0}普通伤害")]
    public const Int32 VAttackHurt = 19;
    [EditorEnumAttribute("风系伤害", "+{0}风系伤害")]
    public const Int32 VWindAtt = 20;
    [EditorEnumAttribute("雷系伤害", "+{0}雷系伤害")]
    public const Int32 VThunderAtt = 21;
    [EditorEnumAttribute("火系伤害", "+{0}火系伤害")]
    public const Int32 VFireAtt = 22;

    /// <summary>
    /// The labels call these 万分比, parts per ten thousand, so an amount of 500 stands for 5 percent.
    /// </summary>
    [EditorEnumAttribute("最大生命万分比", "+{0}%生命")]
    public const Int32 PMaxHPRate = 23;

    /// <summary>
    /// The ratio versions of codes 4 to 18 run 24 to 38 in the same stat order. PAll at 39 covers
    /// all attributes.
    /// </summary>
    [EditorEnumAttribute("普通攻击万分比", "+{0}%普通攻击")]
    public const Int32 PhyAttRate = 24;
    [EditorEnumAttribute("普通防御万分比", "+{0}%普通防御")]
    public const Int32 PDefenseRate = 25;
    [EditorEnumAttribute("移动速度万分比", "+{0}%移动速度")]
    public const Int32 PWalkSpeedRate = 26;
    [EditorEnumAttribute("命中值万分比", "+{0}%命中值")]
    public const Int32 PHitTargetRate = 27;
    [EditorEnumAttribute("闪避值万分比", "+{0}%闪避值")]
    public const Int32 PDodgeRate = 28;
    [EditorEnumAttribute("暴击值万分比", "+{0}%暴击值")]
    public const Int32 PCriticalRate = 29;
    [EditorEnumAttribute("免暴值万分比", "+{0}%免暴值")]
    public const Int32 PNoCriticalRate = 30;
    [EditorEnumAttribute("风系攻击万分比", "+{0}%风系攻击比")]
    public const Int32 PWindAtt = 31;
    [EditorEnumAttribute("雷系攻击万分比", "+{0}%雷系攻击比")]
    public const Int32 PThunderAtt = 32;
    [EditorEnumAttribute("火系攻击万分比", "+{0}%火系攻击比")]
    public const Int32 PFireAtt = 33;
    [EditorEnumAttribute("全属性攻击万分比", "+{0}全属性攻击比")]
    public const Int32 PAllAtt = 34;

    [EditorEnumAttribute("风系抗性万分比", "+{0}风系抗性比")]
    public const Int32 PWindDef = 35;
    [EditorEnumAttribute("雷系抗性万分比", "+{0}雷系抗性比")]
    public const Int32 PThundDef = 36;
    [EditorEnumAttribute("火系抗性万分比", "+{0}火系抗性比")]
    public const Int32 PFireDef = 37;
    [EditorEnumAttribute("全属性抗性万分比", "+{0}全属性抗性万分比")]
    public const Int32 PAllDef = 38;

    [EditorEnumAttribute("全属性万分比", "+{0}全属性万分比")]
    public const Int32 PAll = 39;

    /// <summary>
    /// Control locks: 40 blocks walking, 41 blocks skills, 42 blocks both.
    /// </summary>
    [EditorEnumAttribute("禁足", "+{0}禁足")]
    public const Int32 VNoWalk = 40;
    [EditorEnumAttribute("禁技", "+{0}v")]
    public const Int32 VNoSkill = 41;
    [EditorEnumAttribute("禁足/禁技", "+{0}禁足/禁技")]
    public const Int32 VNoWalkAndSkill = 42;

    /// <summary>
    /// TurnSoul and Protect show fixed text with no {0}. MultiplyingExp and MultiplyingMoney show
    /// the amount as a multiple, so 2 reads 2倍经验.
    /// </summary>
    [EditorEnumAttribute("战魂变身", "战魂变身")]
    public const Int32 TurnSoul = 43;
    [EditorEnumAttribute("保护模式", "保护模式")]
    public const Int32 Protect = 44;
    [EditorEnumAttribute("多倍经验", "{0}倍经验")]
    public const Int32 MultiplyingExp = 45;
    [EditorEnumAttribute("多倍铜钱", "{0}倍铜钱")]
    public const Int32 MultiplyingMoney = 46;
    [EditorEnumAttribute("全属性", "+{0}全属性")]
    public const Int32 AllProperty = 47;

    /// <summary>
    /// These are chances to reduce the three BuffPropertyType control effects: stun, paralysis and
    /// entangle.
    /// </summary>
    [EditorEnumAttribute("眩晕减少几率", "{0}眩晕减少几率")]
    public const Int32 PVertigoDefProbability = 48;
    [EditorEnumAttribute("麻痹减少几率", "{0}麻痹减少几率")]
    public const Int32 PPalsyDefProbability = 49;
    [EditorEnumAttribute("缠绕减少几率", "{0}缠绕减少几率")]
    public const Int32 PWrapDefProbability = 50;
}
