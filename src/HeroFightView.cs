/*
 * Drives the warlord battle entry panel. Each FieldItem is one battlefield row that shows a map
 * name and both sides' player counts, and asks MainPlayer to enter that map when the press is
 * released. Initialize subscribes OpenHeroFightView to ActivityData's open response, which shows
 * the panel. OnEnable picks the level bracket, fills both camps' scores, highlights the player's
 * camp, and fills the three rows from MiscWarlords config and live counts. Update refreshes the
 * remaining-time label every frame.
 */
using Global_Define;
using UnityEngine;

public class FieldItem : MonoBehaviour
{
	public UILabel MapName;
	public UILabel LeftCount;
	public UILabel RightCount;
	public UISprite ButtonImage;
	
	private int MapId;

	public void setItemInfo(int mapid, int leftcount, int rightcount)
	{
		// The map id is stored before the lookup, so pressing still targets it even when no
		// reference is found.
		MapId = mapid;
		MapReference mapr = Global.mapr_mgr.GetReference(mapid);
		if (mapr == null)
		{
			return;
		}
		MapName.text = mapr.Name;
		// Each side gets half of the map's capacity. MaxPlayer 20 with 3 left players shows
		// "3/10".
		int MaxPlayer = mapr.MaxPlayer / 2;
		LeftCount.text = leftcount.ToString() + "/" + MaxPlayer.ToString();
		RightCount.text = rightcount.ToString() + "/" + MaxPlayer.ToString();
		ButtonImage.spriteName = "btn2_up";
	}
	
	/// <summary>
	/// The pressed sprite shows while held; release restores it and sends the enter request.
	/// </summary>
	void OnPress(bool isdown)
	{
		if (isdown)
		{
			ButtonImage.spriteName = "btn2_down";
		}
		else
		{
			ButtonImage.spriteName = "btn2_up";
			MainPlayer.Instance.EnterWarlord(MapId);
		}
	}
}

public class HeroFightView : MonoBehaviour, IUIEntry
{
    private static HeroFightView instance_;

    public static HeroFightView Instance {
		get {
			return instance_;
		}
	}

    public UILabel FieldNameLabel;
    public UILabel LeftScoreLabel;
    public UILabel RightScoreLabel;
    public UISprite LeftCampIcon;
    public UISprite RightCampIcon;
    public UILabel LeftTimeLabel;
    public GameObject LeftBg;
    public GameObject RightBg;
    public UILabel PromptLabel;
    
    /// <summary>
    /// OnEnable writes exactly three entries, so all three must be assigned.
    /// </summary>
    public FieldItem[] FildItems = new FieldItem[3];

    public int GetDefineID() {
        return 0;
    }

    public static void Initialize() {
        ActivityData.OnWarlordOpenResponed += OpenHeroFightView;
	}

	void Awake()
	{
		instance_ = this;
	}

	void OnDestroy()
	{
		instance_ = null;
	}
	
	public static void OpenHeroFightView()
	{
		WindowControl.ShowWindowWithCheckCoExist((int)UIDefine.M_ENTRY.ENTRY_HERO_PANEL, true, true, true);
	}
    
    /// <summary>
    /// This goes through instance_, which Awake sets to this object and OnDestroy clears.
    /// </summary>
    public void OnClose() {
		instance_.gameObject.SetActive(false);
	}

	void OnEnable()
	{
		int lv_idx = MiscWarlords.GetIndexByLevel(MainPlayer.Instance.Level);
		// With no bracket for the player's level, every label keeps its previous contents.
		if (lv_idx == -1) {
			Debug.Log("群雄逐鹿配置有问题");
			return ;
		}
		// The battlefield title's text id is offset by the bracket index.
		FieldNameLabel.text = ErrorCodes.GetText(ErrorCodes.WARLORD_FIELD_LOW + lv_idx);
		LeftScoreLabel.text = ActivityData.Instance.ScroeOfDongZhuo.ToString();
		RightScoreLabel.text = ActivityData.Instance.ScoreOfZhuHou.ToString();
		// Both camps start dimmed with their backgrounds visible. The player's own camp then gets
		// a light icon and its background hidden, and any other camp value leaves both sides
		// dimmed.
		LeftCampIcon.color = new Color(99f / 255f, 30f / 255f, 20f / 255f);
		RightCampIcon.color = new Color(19f / 255f, 64f / 255f, 95f / 255f);
		LeftBg.SetActive(true);
		RightBg.SetActive(true);
		if (ActivityData.Instance.WarlordCamp == (int)Global_Define.CAMP.CAMP_DONGZHUO )
		{
			LeftCampIcon.color = new Color(1, 1, 155f / 255f);
			LeftBg.SetActive(false);
		} 
		else if (ActivityData.Instance.WarlordCamp == (int)Global_Define.CAMP.CAMP_ZHUHOU)
		{
			RightCampIcon.color = new Color(1, 1, 155f / 255f);
			RightBg.SetActive(false);
		}
		for (int i = 0; i < 3; i ++)
		{
			// Player counts are interleaved per battlefield: entry i uses [2i] for the left side
			// and [2i + 1] for the right, so entry 1 reads indices 2 and 3.
			FildItems[i].setItemInfo(MiscWarlords.config.LvMap[lv_idx].MapID[i], ActivityData.Instance.WarlordPlayerCount[i * 2], ActivityData.Instance.WarlordPlayerCount[i * 2 + 1]);
		}
		PromptLabel.text = MiscWarlords.config.Tips;
		ActivityReference ar = Global.activity_mgr.GetReference((int)Global_Define.ACTIVITY_TYPE.WARLORD_FIGHT);
		if (ar != null)
		{
			LeftTimeLabel.text = ErrorCodes.GetText(ErrorCodes.WARLORD_LEFT_TIME) + GameTimer.GetTimeString(ar.TimeLeft);
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		// The activity is looked up every frame, and the label is skipped while no reference
		// exists.
		ActivityReference ar = Global.activity_mgr.GetReference((int)Global_Define.ACTIVITY_TYPE.WARLORD_FIGHT);
		if (ar != null)
		{
			LeftTimeLabel.text = ErrorCodes.GetText(ErrorCodes.WARLORD_LEFT_TIME) + GameTimer.GetTimeString(ar.TimeLeft);
		}
	}

}
