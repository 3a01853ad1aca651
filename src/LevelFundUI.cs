/*
 * Runs the level-fund window. A row of FundItem tiers sits on top, and below it are the reward
 * rows of the selected tier, with their total gold, first level and cost. Start subscribes to
 * events and builds the tiers. Selecting the tier that matches CurrentFundType raises the
 * selection event, which fills the reward rows. OnEnable refreshes the rewards only after Start
 * has run. Tier and reward views are pooled in lists and reused; extra views are cloned from the
 * templates.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelFundUI : MonoBehaviour {
	public Transform fundItemContainer;
	public FundItem fundItemTpl;
	public UIGrid fundUIGrid;
	public Transform fundAwardItemContainer;
	public FundAwardItem fundAwardItemTp;
	public UIGrid fundAwardUIGrid;
	public UISprite goldSprite;
	public UILabel totalGoldLabel;
	public UILabel prompt1Label;
	public UILabel prompt2Label;
	public UILabel costBtnLabel;
	public GameObject btnBuy;
	public GameObject btnAward;
	public UIImageButton buyButton;


	private List<FundItem> fundItemList = new List<FundItem>();
	private List<FundAwardItem> fundAwardItemList = new List<FundAwardItem>();
	/// <summary>
	/// Unity runs OnEnable before the first Start, so this flag makes OnEnable skip refreshing
	/// until the handlers and tiers exist.
	/// </summary>
	private bool mStarted = false;
	// Use this for initialization
	void Start () {
		mStarted = true;
		MainPlayer.Instance.RegBasePropertyHandler(OnBasePropertyChanged, (int)BASIC_TYPE.BTStartFund);
		ActivityData.OnEventLevelFundAward += OnEventLevelFundAward;
		// Subscribing before InitFundItems is needed: the selection made there raises the event
		// that first fills the reward rows.
		FundItem.OnEventSelectedChanged += OnEventSelectedChanged;
		prompt1Label.text = ErrorCodes.GetText(ErrorCodes.LEVEL_FUND_PROMPT1_LABEL);
	    InitFundItems(CurrentFundType);
	}

	void OnDestroy() {
		MainPlayer.Instance.UnregBasePropertyHandler(OnBasePropertyChanged, (int)BASIC_TYPE.BTStartFund);
		ActivityData.OnEventLevelFundAward -= OnEventLevelFundAward;
		FundItem.OnEventSelectedChanged -= OnEventSelectedChanged;
	}

	void OnEnable() {
		if (mStarted) {
			InitFundAwardItems(MiscLevelFundProxy.currentLevelFundInfo);
		}
	}

	/// <summary>
	/// The player's bought fund type, or 1 when none is bought (0 or less); this decides which tier
	/// is preselected.
	/// </summary>
	private int CurrentFundType {
		get {
			var t = 1;
			if (MainPlayer.Instance.levelFundType > 0) {
				t = MainPlayer.Instance.levelFundType;
			}
			return t;
		}
	}

	private void Close() {
        gameObject.SetActive(false);
	}

	private void OnEventSelectedChanged(LevelFundInfo info) {
		InitFundAwardItems(info);
	}

	private void OnBasePropertyChanged(ClientRole role, int type, object value) {
		switch ((BASIC_TYPE)type) {
		case BASIC_TYPE.BTStartFund:
			UpdateButton();
            // A BTStartFund change is handled as a finished purchase: the buttons switch to the
            // award state and a prompt names the bought tier.
            GameMessgeUI.ShowPrompt(ErrorCodes.GetTextFormat(ErrorCodes.LEVEL_FUND_BUY_SUCCESS, GlobalFun.getQualityLevelZh(MainPlayer.Instance.levelFundType)), false, 0, 40, 1.5f);
			break;
		}
	}

	private void OnEventLevelFundAward() {
		// Rebuilds the rows of the currently selected tier so their claim sprites update.
		InitFundAwardItems(FundItem.SelectedItem.levelFundInfo);
	}

	private void InitFundItems(int type) {
		FundItem item = null;
        LevelFundInfo[] levelfundinfo = MiscLevelFundProxy.levelfundinfo;
        var len = levelfundinfo.Length;
		var itemCount = fundItemList.Count;
        for (var i = 0; i < len; ++i)
        {
			// Pooled views are reused by index, and new ones are created only when the pool is too
			// short.
			if (i < itemCount) {
				item = fundItemList[i];
			}
			else {
				item = CreateFundItem();
			}
			item.SetLevelFundInfo(levelfundinfo[i]);
			item.gameObject.SetActive(true);
			if (levelfundinfo[i].type == type) {
				item.Selected = true;
			}
			// The width passed to AdjustBGCollider ends as cellWidth times the last index. For
			// example, 3 tiers with cellWidth 100 give 200.
			float w = fundUIGrid.cellWidth * i;
			fundUIGrid.AdjustBGCollider(w);
		}
		
		// repositionNow makes the NGUI grid lay out its children again on its next update.
		fundUIGrid.repositionNow = true;
	}

	private void InitFundAwardItems(LevelFundInfo fundInfo) {
		// With no info, such as when no tier is selected yet, the rows stay as they were.
		if (fundInfo == null) {
			return;
		}
		int count = fundAwardItemList.Count;
        LevelFundItemInfo[] fundItems = fundInfo.levelFundItemInfo;
        if (fundItems != null)
        {
            FundAwardItem item = null;
            int len = fundItems.Length;
            int i = 0;
            int minLevel = 0;
            int totalGold = 0;
			for (i = 0; i < len; ++i) {
				LevelFundItemInfo value = fundItems[i];
				if (i < count) {
					item = fundAwardItemList[i];
				}
				else {
					item = CreateFundAwardItem();
				}
				item.SetLevelFundItemInfo(value, i);
				item.gameObject.SetActive(true);
				totalGold += value.value;
				// minLevel is simply the first row's level and feeds the second prompt.
				if (i == 0) {
					minLevel = value.level;
				}
			}
			// Continues from i == len to hide pooled rows left over from a tier with more rewards.
			for(; i < count; ++i) {
				fundAwardItemList[i].gameObject.SetActive(false);
			}
            // Here i equals the row count, so 4 rows at cellWidth 100 give a width of 400.
            float w = fundAwardUIGrid.cellWidth * i;
            fundAwardUIGrid.AdjustBGCollider(w);
			fundAwardUIGrid.repositionNow = true;
			totalGoldLabel.text = GlobalFun.ToArtWorld(totalGold);
			Vector3 pos = goldSprite.transform.localPosition;
			// The gold icon moves 30 units right per digit of the raw total. For example, 12500
			// has 5 digits, so the icon sits 150 units right of the label.
			pos.x = totalGoldLabel.transform.localPosition.x + (totalGold.ToString().Length) * 30;
			goldSprite.transform.localPosition = pos;
			prompt2Label.text = ErrorCodes.GetTextFormat(ErrorCodes.LEVEL_FUND_PROMPT2_LABEL, minLevel);
			costBtnLabel.text = fundInfo.amount.ToString();
			UpdateButton();
        }
        else {
            for(int i = 0; i < count; ++i) {
                fundAwardItemList[i].gameObject.SetActive(false);
            }
        }
	}

	private void UpdateButton() {
		// Once a fund is bought, the award button replaces the buy button, and buyButton is
		// enabled only when HasLevelFundAward returns true.
		if (MainPlayer.Instance.levelFundType > 0) {
			btnBuy.SetActive(false);
			btnAward.SetActive(true);
			buyButton.isEnabled = ActivityData.Instance.HasLevelFundAward();
		}
		else {
			btnBuy.SetActive(true);
			btnAward.SetActive(false);
		}
	}

	private FundItem CreateFundItem() {
		// Clones the template at the template's position with the container's rotation, reparents
		// the clone, copies the template scale and adds the clone to the pool.
		GameObject item = Instantiate(fundItemTpl.gameObject, fundItemTpl.transform.position, fundItemContainer.rotation) as GameObject;
		item.transform.parent = fundItemContainer;
		item.transform.localScale = fundItemTpl.transform.localScale;
		var script = item.GetComponent<FundItem>();
		fundItemList.Add(script);
		return script;
	}

	private FundAwardItem CreateFundAwardItem() {
		GameObject item = Instantiate(fundAwardItemTp.gameObject, fundAwardItemTp.transform.position, fundAwardItemContainer.rotation) as GameObject;
		item.transform.parent = fundAwardItemContainer;
		item.transform.localScale = fundAwardItemTp.transform.localScale;
		var script = item.GetComponent<FundAwardItem>();
		fundAwardItemList.Add(script);
		return script;
	}

	private void OnBuyClick() {
		if (null == FundItem.SelectedItem || FundItem.SelectedItem.levelFundInfo == null) {
			return;
		}
		// With a fund already bought, the same click requests the award instead of a purchase.
		if (MainPlayer.Instance.levelFundType > 0) {
			ActivityData.Instance.ReqLevelFundAward();
            return;
		}
		if(!MainPlayer.Instance.AmountIsEnough(FundItem.SelectedItem.levelFundInfo.amount)) {
			GameMessgeUI.ShowAskRecharge();
			return;
		}
		int type = FundItem.SelectedItem.levelFundInfo.type;
		// Tiers below maxLevelFundInfoType ask for confirmation with the shown cost; the top tier
		// is bought directly. type is copied to a local first, so the dialog callback requests the
		// tier that was selected when the button was pressed.
		if (type < MiscLevelFundProxy.maxLevelFundInfoType) {
			var desc = ErrorCodes.GetTextFormat(ErrorCodes.LEVEL_FUND_BUY_PROMPT, costBtnLabel.text);
			CommonMsgBoxUI.CreateCommonMsgBox((om) => {
				if (om.ct_ == CommonMsgBoxUI.ClickType.First) {
					ActivityData.Instance.ReqBuyLevelFund(type);
				}
			}, ErrorCodes.GetText(ErrorCodes.COMMON_PROMPT), desc, ErrorCodes.GetText(ErrorCodes.COMMON_OK), ErrorCodes.GetText(ErrorCodes.COMMON_CANCEL));
		}
		else {
			ActivityData.Instance.ReqBuyLevelFund(type);
		}
	}

	public static void OpenUI() {
		WindowControl.ShowWindowWithCheckCoExist((int)WindowID.WND_ID_LEVELFUND, true);
	}
}
