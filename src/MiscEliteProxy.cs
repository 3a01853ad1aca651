/// <summary>
/// Marks each elite dungeon in the loaded config as ElitePVE. Also reports the total free entries
/// of the elite dungeons the main player can enter, and caches that total for the player's current
/// level.
/// </summary>
public class MiscEliteProxy : MiscProxyT<EliteDungeonConfig>
{

    public static EliteDungeonConfig config { get; private set; }
    public override void SetConfig(object cfg)
    {
        config = (EliteDungeonConfig)cfg;
        if (config.elite == null)
        {
            return;
        }
        for (int i = 0; i < config.elite.Length; i++)
        {
            SetDungeon( config.elite[i].dungeon, ( int )MapBigType.ElitePVE );
        }
    }

	static int totalFreeEnterCount = 0;
	static int theLevel = -1;
	public static int TotalFreeEnterCount {
		get{
			if(MainPlayer.Instance.Level != theLevel) {
				if(config.elite == null) {
					return 0;
				}
				int count = 0;
				for(int i = 0; i < config.elite.Length; i++) {
					MapReference mRef = Global.mapr_mgr.GetReference( config.elite[i].dungeon );
					//需要等级为开放副本的等级
					if( mRef == null ||  mRef.NeedLevelMin > MainPlayer.Instance.Level ) {
						break;
					}
					count += mRef.FreeEnterCount;
				}
				totalFreeEnterCount = count;
				theLevel = MainPlayer.Instance.Level;
			}
			return totalFreeEnterCount;
		}
	}
}
