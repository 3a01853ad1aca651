/*
 * Object kinds: player 0, NPC 1, pet 2. Role is an unlabelled alias equal to PLAYER.
 */
using System;

public class GameObjectType
{
    [EditorEnumAttribute("玩家")]
    public const Int32 PLAYER = 0;
    [EditorEnumAttribute("NPC")]
    public const Int32 NPC = 1;
    [EditorEnumAttribute("宠物")]
    public const Int32 PET = 2;
    public const Int32 Role = PLAYER;
}
