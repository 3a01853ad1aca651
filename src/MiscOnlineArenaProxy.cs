/// <summary>
/// Loads the online arena config, registers its map as a BattleField dungeon, and exposes the map
/// id, the matching-map check and the match interval.
/// </summary>
public class MiscOnlineArenaProxy : MiscProxyT<OnlineArenaConfig>
{

    public static OnlineArenaConfig config { get; private set; }
    public override void SetConfig(object cfg)
    {
        config = (OnlineArenaConfig)cfg;
        SetDungeon( config.MapRefId, (int)MapBigType.BattleField );
    }

    public static int MapId
    {
        get
        {
            return config.MapRefId;
        }
    }

    public static bool IsMatchMap(int refId)
    {
        return refId == config.MatchMapRefId;
    }

    public static int GetMatchInterval()
    {
        return config.MatchInterval;
    }
}
