/*
 * Runs the guild prayer panel, where a highlight steps around ten item slots and stops on a
 * reward. Pressing the button in Pray mode rolls a weighted local target, checks remaining prays,
 * contribution and guild level, then sends a pray request. ActivityData's OnGroupPray event
 * supplies the final index and starts StartRun. Update drives UpdateItem, which moves the
 * highlight every DelayTime seconds; it slows after laps 3 and 5, speeds through the Target phase,
 * and stops on the target. The button then switches to Get, which sends a claim request and resets
 * the panel. Event handlers are attached in OnEnable and removed in OnDisable.
 */
using System.Collections;
using Global_Define;
using UnityEngine;

public class GroupPray : MonoBehaviour, IUIEntry {

    private enum ActionType {
        None = 0,   //nothing to do
        Pray = 1,  // can pray
        Get = 2,   //can get reward items
    }

    private enum RunType {
        Start = 0,
        Target = 1,
        End = 2,
    }

	public MazeItem[] PrayItem_;  // 物品
	public UILabel HelpText_;     // 帮助信息
	public UILabel CountLabel_;   // 祈福次数提示
	public UILabel ContributeLabel_; // 当前帮贡
    public UIImageButton PrayButton_;  //按钮图片
    public UILabel buttonLabel_; // 按钮文字
	/// <summary>
	/// Seconds between highlight steps. A spin starts at 0.05, gains 0.02 when RollCount reaches 3
	/// and again at 5, is set to 0.18 for the Target phase, and is set to 0.36 during the last lap.
	/// </summary>
	private float DelayTime = 0.05f; // 旋转物品的延迟时间

	/// <summary>
	/// Slot index in the range 0 to 9. It wraps modulo 10, so PrayItem_ needs at least ten entries.
	/// </summary>
	private int CurPos_; // 当前在的格子位置
	private float StartTime; // 每个物品变换的时间
	private int RollCount; // 旋转数
	private int CurRollCount; // 当前旋转数;
	public UISprite RewardIcon_; // 道具icon
	public UILabel RewardName_; // 道具名字
	private int target_index;
    /// <summary>
    /// Starting in End keeps UpdateItem idle until a pray result arrives.
    /// </summary>
    private RunType StartType = RunType.End; // 开始旋转
	private ActionType CurAction;
	
	private GroupPrayConfig GroupPrayConf_;

    public int GetDefineID() {
        return 0;
    }

	public static void Initialize()
	{
		ActivityUIOpener.RegOpener((int)ACTIVITY_TYPE.GROUP_PRAY ,OpenGroupPray);
	} 

	void Awake()
	{
		GroupPrayConf_ = Global.config.group_pray;
		HelpText_.text = string.Format(ErrorCodes.GetText(ErrorCodes.GROUP_HELP_TEXT) , GroupPrayConf_.PraySpent);
		InitItem ();
	}

    void OnEnable() {
		ActivityData.OnGroupPrayEvent += OnGroupPray;
		ActivityData.OnGroupPrayChangeDayEvent += OnChangeDay;
		MainPlayer.OnGroupContributionChanged += OnChangeContribution;
		// Init runs after the handlers are attached, so each reopen refreshes the labels, the
		// random starting slot and the button mode.
		Init ();
	}

	void OnDisable()
	{
		ActivityData.OnGroupPrayEvent -= OnGroupPray;
		ActivityData.OnGroupPrayChangeDayEvent -= OnChangeDay;
		MainPlayer.OnGroupContributionChanged -= OnChangeContribution;
	}

    void OnClick() {
        GroupPrayTips.ClearTips();
	}

	public void Init()
	{
		ClearItem ();
		UpdateInformation ();
		RandomPostion ();
		UpdateAction ();
		StartType = RunType.End;
		RollCount = 0;
	}

	public void InitItem()
	{
		ItemsConfig[] Items = GroupPrayConf_.Items;
		if (Items == null) {
			return;
		}
		// If the config lists more items than there are slots, no icons are assigned at all.
		if (Items.Length > PrayItem_.Length) {
			return;
		}
		for (int i = 0; i < Items.Length; i ++) {
			PrayItem_[i].IconName = Items[i].icon;
		}
	}

	private void OnActionButton()
	{
		GroupPrayTips.ClearTips ();
		switch (CurAction) {
			case ActionType.Get :  // 祈福点击的按钮时为领取时
			{
				using (MsgPacket.GroupPrayMsg send = new MsgPacket.GroupPrayMsg()) {
					send.GetRequest();
					send.Send ();
				}
				GetLastDeal();
				break;
			}
			case ActionType.Pray : 
			{
				// Presses are ignored while a spin is still running.
				if(StartType != RunType.End) {
					return;
				}
				// Rolls target_index before the checks. The request sent by SendPrayMsg carries
				// this value.
				RandomDropItem();
				if (GroupPrayConf_.PrayCount - MainPlayer.Instance.Pray_Count <= 0) { // 没有次数
					GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.GROUP_COUNT_NOT_ENOGH), false, 0, 40, 1.5f);
					return;
				}
				if (MainPlayer.Instance.MyGroupContribution < Global.config.group_pray.PraySpent) {
					GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.GROUP_CONTRIBUTE_NOT_ENOGH), false, 0, 40, 1.5f);
					return;
				}
				if (MainPlayer.Instance.GroupLevel < Global.config.group_pray.GroupLevel) {
					GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.GROUP_LEVEL_NOT_ENOGH), false, 0, 40, 1.5f);
					return;
				}
				// The remaining-count check runs before the contribution and level checks, so only
				// the first failing check shows a prompt.
				SendPrayMsg();
				break;
			}
		}
	}

	/// <summary>
	/// The Start phase lasts RunTime seconds of fast stepping. The Target phase then uses a 0.18
	/// second step until GotoTargetItem stops the wheel.
	/// </summary>
	private IEnumerator StartRun()
	{
		StartType = RunType.Start;
		StartTime = Time.time;
		yield return new WaitForSeconds((float)Global.config.group_pray.RunTime);
		StartType = RunType.Target;
		DelayTime = 0.18f;
	}
	
	// 随机出来一个掉落物品
	private void RandomDropItem()
	{
		ItemsConfig[] Items = Global.config.group_pray.Items;
		if (Items == null) {
			return;
		}
		int rate = 0;
		// Integer Range excludes its upper bound, so num is 0 to 9999 and is matched against
		// running sums of the rates. Rates 5000, 3000, 2000 with num 6000 give index 1. If every
		// sum stays below num, target_index keeps its previous value.
		int num = UnityEngine.Random.Range(0, 10000);
		for (int i = 0; i < Items.Length; i ++) {
			rate += Items[i].rate;
			if (rate >= num) {
				target_index = i;
				break;
			}
		}
	}

	private void EndPray()
	{
		StartType = RunType.End;
		SendPrayMsg ();
	}

	// 更新按钮状态
	private void UpdateAction()
	{
		// Any index of 0 or more marks an unclaimed reward, so the button offers Get and shows
		// that item.
		if (MainPlayer.Instance.Pray_Index > -1) {
			SetRewardItem(MainPlayer.Instance.Pray_Index);
			CurAction = ActionType.Get;
			buttonLabel_.text = ErrorCodes.GetText(ErrorCodes.GROUP_PRAY_GET);
		} else {
			CurAction = ActionType.Pray;
			buttonLabel_.text = ErrorCodes.GetText(ErrorCodes.GROUP_PRAY);
		} 
	}

	// 领取后的处理
	private void GetLastDeal()
	{
		CurAction = ActionType.None; 
		// The claim request has already been sent; the local index is cleared so UpdateAction and
		// UpdateInformation show Pray again.
		MainPlayer.Instance.Pray_Index = -1; 
		UpdateInformation (); 
		UpdateAction (); 
		RewardIcon_.gameObject.SetActive (false); 
		RewardName_.text = string.Empty;
	}

	private void SendPrayMsg()
	{
		using ( MsgPacket.GroupPrayMsg send = new MsgPacket.GroupPrayMsg()) {
			send.PrayRequest (target_index);
			send.Send ();		
		}
	}

	private void OnGroupPray(int count, int index)
	{
		// Indices outside the configured item list are ignored, so no spin starts.
		if ( index < 0 || index >= GroupPrayConf_.Items.Length) {
			return;
		}
		UpdateInformation ();
		target_index = index;
		StartCoroutine (StartRun ());
		// The coroutine has already run up to its first yield, setting Start and the step time.
		// This line then restores the fast step after any slowdown from an earlier spin.
		DelayTime = 0.05f;

	}
	private void SetRewardItem(int index)
	{
		if ( index < 0 || index >= GroupPrayConf_.Items.Length) {
			return;
		}
		ItemsConfig Item = GroupPrayConf_.Items [index];
		if (Item == null) {
			return;
		}
		RewardIcon_.spriteName = Item.icon; // 设置icon名
		// The icon is shown even when no item reference is found; only the name and count text
		// depend on it.
		ItemReference itemref = Global.item_mgr.GetReference(Item.id);
		if (itemref != null) {
			RewardName_.text = string.Format("{0}x{1}", itemref.Name, Item.count);
		}

		RewardIcon_.gameObject.SetActive (true); // 设置道具图标
	}

	private void OnChangeDay(int count, int index)
	{
		UpdateInformation ();
	}
	
	private void OnChangeContribution(int value)
	{
		ContributeLabel_.text = string.Format (ErrorCodes.GetText(ErrorCodes.GROUP_CUR_CONTRIBUTION), value);
	}

	// 设置第一个活动位置
	private void RandomPostion ()
	{
		// Integer Range gives 0 to 8, so the first highlighted slot is never the last one.
		int pos = Random.Range (0, 9);
		if (pos >= 0 && pos < PrayItem_.Length) {
			PrayItem_ [pos].MarkDisplay = true;
		} 
		CurPos_ = pos; 
	}

	private void ClearItem ()
	{
		for (int i = 0; i < PrayItem_.Length; i ++) {
			PrayItem_ [i].MarkDisplay = false;
		}
	}

	private void UpdateItem()
	{
		if (StartType != RunType.End && Time.time - StartTime >= DelayTime) {
			UpdateItemMark ();
			switch (StartType) {
				case RunType.Start : {
					// During the Start phase CurRollCount tracks RollCount, so the Target phase
					// counts laps from the moment it begins.
					CurRollCount = RollCount;
					break;
				}
				case RunType.Target : {
					GotoTargetItem ();
					break;
				}
			}
			StartTime = Time.time;
		}
	}

	// 更新物品图标
	private void UpdateItemMark()
	{
		PrayItem_ [CurPos_].MarkDisplay = false;
		CurPos_ ++;
		CurPos_  = CurPos_ % 10;
		PrayItem_ [CurPos_].MarkDisplay = true;
		// A lap is counted each time the highlight wraps back to slot 0.
		if (CurPos_ == 0) {
			RollCount ++;
			switch (RollCount) { // 转过一第三圈时 第五圈时转速再次变慢
				case 3 : 
				case 5 : {
					DelayTime += 0.02f;
					break;
				}
			} 
		}
	}

	private void GotoTargetItem()
	{
		// If the Target phase begins with both counters at 4, the lap that brings RollCount to 5
		// uses 0.36 second steps. Once RollCount is 6, the first step that lands on target_index
		// ends the spin and offers Get.
		if (RollCount - CurRollCount == 1) {
			DelayTime = 0.36f;
		}
		if (RollCount - CurRollCount > 1 && CurPos_ == target_index) {
			StartType = RunType.End;
			SetRewardItem(target_index);
			CurAction = ActionType.Get;
			buttonLabel_.text = ErrorCodes.GetText(ErrorCodes.GROUP_PRAY_GET);
		}
	}

	private void UpdateInformation()
	{
		CountLabel_.text = string.Format (ErrorCodes.GetText(ErrorCodes.GROUP_PRAY_COUNT), GroupPrayConf_.PrayCount - MainPlayer.Instance.Pray_Count, GroupPrayConf_.PrayCount);
		ContributeLabel_.text = string.Format(ErrorCodes.GetText(ErrorCodes.GROUP_CUR_CONTRIBUTION), MainPlayer.Instance.MyGroupContribution);
		// The button is disabled only when no prays remain and there is no unclaimed reward to
		// collect.
		if (GroupPrayConf_.PrayCount - MainPlayer.Instance.Pray_Count <= 0 && MainPlayer.Instance.Pray_Index == -1) {
			PrayButton_.isEnabled = false;
		}else
		{
			PrayButton_.isEnabled = true;
		}
	}

	public static GameObject OpenGroupPray()
	{
		return WindowControl.ShowWindowWithCheckCoExist ((int)UIDefine.M_ENTRY.GROUP_PRAY_PANEL, true, true, true);
	} 

	void Update()
	{
		UpdateItem ();
	}
}
