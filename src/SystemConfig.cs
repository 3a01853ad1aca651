/// <summary>
/// Three separate code sets with no editor labels. GameSystem numbers game subsystems from 1 to 9,
/// InviteType numbers invitation kinds with 3 and 6 not used, and EnterCountType numbers
/// entry-count kinds from 1 to 5.
/// </summary>
public class GameSystem
{
    public const int SKILL = 1;
    public const int BUFF = 2;
    public const int ITEM = 3;
    public const int MAP_OBJECT = 4;
    public const int PASSIVE_SKILL = 5;
    public const int SOUL = 6;
    public const int DUNGEON = 7;
    public const int ACTIVITY = 8;
    public const int HP_BOTTLE = 9;
}
public class InviteType
{
    public const int INVITE_TEAM = 0;
    public const int APPLY_TEAM = 1;
    public const int TRADE = 2;
    public const int DUEL = 4;
    public const int GROUP = 5;
    public const int INVITE_GROUP_LEAGUE = 7;
    public const int APPLY_GROUP_LEAGUE = 8;
}
public class EnterCountType
{
    public const int DUNGEON = 1;
    public const int ACTIVITY = 2;
    public const int SOULTEMPLE = 3;
    public const int PROVENDER = 4;
    public const int COUNTRY = 5;
}
