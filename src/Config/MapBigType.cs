/// <summary>
/// The big type of a map (MapReference.Type), by which MiscDungeon registers the dungeons that the
/// misc configs name.
/// </summary>
public enum MapBigType
{
    Normal = 0,
    CityPVE,
    ElitePVE,
    SingleRiding,
    KingDefence,
    BattleField,
    OfflineArena,
    WorldBoss,
    CivilWarOrPlunder,
    Warlords,
    ArchHell,
    ArchFairy,
    Rabbit,
    WQPoints,
    Provender,
    MammonWar,
    BorrowArrow,
    PVPScene,
}
