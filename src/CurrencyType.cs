/*
 * Currency codes: game coins 0, 元宝 ingots 1, honour 2, each with an editor label.
 */
using System;

public class CurrencyType
{
    [EditorEnumAttribute("游戏币")]
    public const Int32 MONEY = 0;
    [EditorEnumAttribute("元宝")]
    public const Int32 AMOUNT = 1;
    [EditorEnumAttribute("荣誉")]
    public const Int32 HONOUR = 2;
}
