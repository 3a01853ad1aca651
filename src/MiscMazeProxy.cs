/// <summary>
/// Stores the maze config and reads the daily free entry count from activity reference 8 on each
/// access.
/// </summary>
public class MiscMazeProxy : MiscProxyT<MazeFindGemArray>
{
    public static MazeFindGemArray config
    {
        get;
        private set;
    }
    public override void SetConfig(object cfg)
    {
        config = (MazeFindGemArray)cfg;
    }
	/// <summary>
	/// 每天的免费次数 = 总次数
	/// </summary>
	/// <value>The get free count.</value>
	public static int GetFreeCount{
		get{
			return Global.activity_mgr.GetReference( 8 ).FreeEnterCount;
		}
	}
}
