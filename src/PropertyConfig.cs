/// <summary>
/// Action bit flags, each a distinct power of two (bit 10 is not used), so they can be combined
/// with OR. Each MUTEX_ mask sets every bit of the positive 31-bit range except the named actions;
/// MUTEX_CAST, for example, holds every flag but MOVE. ZoneType numbers normal, safe and arena
/// zones.
/// </summary>
public class GameMutex
{
    public const int SKILL = 1 << 0;
    public const int USE_ITEM = 1 << 1;
    public const int EQUIP = 1 << 2;
    public const int STORE_HOUSE = 1 << 3;
    public const int EQUIP_DEAL = 1 << 4;
    public const int STALL = 1 << 5;
    public const int P2P_TRADE = 1 << 6;
    public const int ITEM_MISC = 1 << 7;
    public const int PICKUP_ITEM = 1 << 8;
    public const int MOVE = 1 << 9;
    public const int OPEN_MAPOBJECT = 1 << 11;
    public const int QUEST = 1 << 12;
    public const int MAIL = 1 << 13;
    public const int NPCCHAT = 1 << 14;
    public const int DUNGEON_TEAM = 1 << 15;
    public const int IB = 1 << 16;
    public const int ARENA = 1 << 17;

    public const int MUTEX_CAST = 0x7FFFFFFF & ~MOVE;
    public const int MUTEX_STALL = 0x7FFFFFFF & ~STALL;
    public const int MUTEX_P2P_TRADE = 0x7FFFFFFF & ~P2P_TRADE;
    public const int MUTEX_DUNGEON_TEAM = 0x7FFFFFFF & ~DUNGEON_TEAM;
    public const int MUTEX_DEAD = 0x7FFFFFFF & ~IB;
    /// <summary>
    /// With SKILL = 1 and MOVE = 512, this works out to 0x7FFFFFFF &amp; ~0x201 = 0x7FFFFDFE.
    /// </summary>
    public const int MUTEX_ARENA = 0x7FFFFFFF & ~(SKILL | MOVE);

}

public class ZoneType
{
    public const int NORMAL = 0; //正常区
    public const int SAFE = 1;    //安全区
    public const int ARENA = 2;    //竞技场
}
