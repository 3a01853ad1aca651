/// <summary>
/// Loads the world boss config, registers its map as a WorldBoss dungeon, and exposes that map id.
/// </summary>
public class MiscWorldBossProxy : MiscProxyT<WorldBossConfig>
{
    public static WorldBossConfig config { get; private set; }
    public override void SetConfig(object cfg)
    {
        config = (WorldBossConfig)cfg;
        SetDungeon( config.MapRefId, (int)MapBigType.WorldBoss );
    }

    public static int MapId
    {
        get
        {
            return config.MapRefId;
        }
    }
}
