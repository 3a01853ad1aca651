/// <summary>
/// Loads the offline arena config, registers its map as an OfflineArena dungeon, and exposes that
/// map id.
/// </summary>
public class MiscOfflineArenaProxy : MiscProxyT<OfflineArenaConfig>
{
    public static OfflineArenaConfig config { get; private set; }
    public override void SetConfig(object cfg)
    {
        config = (OfflineArenaConfig)cfg;
        SetDungeon( config.MapRefId, (int)MapBigType.OfflineArena );
    }

    public static int MapId
    {
        get
        {
            return config.MapRefId;
        }
    }
}
