/// <summary>
/// Loads the king defence config, registers its map as a KingDefence dungeon, and exposes that map
/// id.
/// </summary>
public class MiscKingDefenceProxy : MiscProxyT<KingDefenceConfig>
{

    public static KingDefenceConfig config { get; private set; }
    public override void SetConfig(object cfg)
    {
        config = (KingDefenceConfig)cfg;
        SetDungeon( config.MapRefId, (int)MapBigType.KingDefence );
    }

    public static int MapId
    {
        get
        {
            return config.MapRefId;
        }
    }
}
