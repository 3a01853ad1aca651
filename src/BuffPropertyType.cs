/*
 * Control-effect kinds a buff can carry: none 0, stun 1, paralysis 2, entangle 3.
 */
using System;

public class BuffPropertyType
{
    [EditorEnumAttribute("无")]
    public const Int32 NONE = 0;
    [EditorEnumAttribute("眩晕")]
    public const Int32 VERTIGO = 1;
    [EditorEnumAttribute("麻痹")]
    public const Int32 PALSY = 2;
    [EditorEnumAttribute("缠绕")]
    public const Int32 WRAP = 3;
}
