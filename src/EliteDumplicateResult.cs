/*
 * Shows dungeon and activity results: exp, money and up to four item rewards from ActivityData,
 * plus an optional success or fail sprite and one or two buttons. Initialize routes result keys 1,
 * 2, 3, 7 and 31 to OnDetailEliteResult, which opens the window, fills the rewards and then picks
 * a button setup by key. Button clicks raise the three events; handlers are added on each open and
 * all are cleared on disable.
 */
using UnityEngine;

public class EliteDumplicateResult : MonoBehaviour, IUIEntry 
{	
	static EliteDumplicateResult instance_ = null;
	
	/// <summary>
	/// Fixed x slots: the exp pair sits on the left and money on the right, and money moves into
	/// the exp slot when there is no exp.
	/// </summary>
	const float EXP_PROMPT_START_X = -173.5f;
	const float EXP_START_X = -86.8f;
	
	const float MONEY_PROPMT_START_X = 23.5f;
	const float MONEY_START_X = 120.2f;
	
	public static EliteDumplicateResult Instance
	{
		get{ return instance_;}
	}
	
	public DungeonGoodsItem ItemOne;
	
	public DungeonGoodsItem ItemTwo;
	
	public DungeonGoodsItem ItemThree;
	
	public DungeonGoodsItem ItemFour;
	
	public GameObject SpriteSucces;
	
	public GameObject SpriteFail;
	
	public GameObject BtnLeft;
	
	public GameObject BtnMid;
	
	public GameObject BtnRight;
	
	public UILabel BtnLabelLeft;
	
	public UILabel BtnLabelMid;
	
	public UILabel BtnLabelRight;
	
	public UILabel LabelExp;
	
	public UILabel LabelMoney;
	
	public GameObject ExpPrompt;
	
	public GameObject MoneyPrompt;

    public GameObject MoneyBackGround;
	
	public int GetDefineID ()
	{
		return 0;
	}
	
	public static void Initialize()
	{
		World.DungeonResultUIOpener.RegisterOpener(2, OnDetailEliteResult); 
		World.DungeonResultUIOpener.RegisterOpener(1, OnDetailEliteResult); 
		World.DungeonResultUIOpener.RegisterOpener(3, OnDetailEliteResult); 
		World.DungeonResultUIOpener.RegisterOpener(7, OnDetailEliteResult); 
		World.DungeonResultUIOpener.RegisterOpener(31, OnDetailEliteResult);
	}
	
	void Awake()
	{
		instance_ = this;
	}
	
	void OnDestroy()
	{
		instance_ = null;
	}

	/// <summary>
	/// Clearing every handler here stops the += of the next open from stacking onto handlers of an
	/// earlier one.
	/// </summary>
	void OnDisable()
	{
		OnBtnLeftClick = null;
		OnBtnMiddleClick = null;
		OnBtnRightClick = null;
	}
	
	public event System.Action<EliteDumplicateResult> OnBtnLeftClick;
	public event System.Action<EliteDumplicateResult> OnBtnMiddleClick;
	public event System.Action<EliteDumplicateResult> OnBtnRightClick;
	
	public static void OnDetailEliteResult(int act_type)
	{
		Debug.Log("OnDetailEliteResult");
		
		OpenEliteResult();
		
		// Without a live instance nothing is filled.
		if(instance_ == null) return;
		
		instance_.setDisPlay();
		
		// Both sprites start hidden; only the setups for keys 2 and 7 may show one.
		instance_.SpriteSucces.SetActive(false);
		instance_.SpriteFail.SetActive(false);
		
		// Key 2 also shows the success sprite, key 7 uses two buttons, and every other key gets
		// one middle button that closes.
		switch(act_type)
		{
		case 2:
			OnInitRiding(instance_);
			break;
		case 7:
			OnInitWorldBoss(instance_);
			break;
		default:
			OnInitCommon(instance_);
			break;
		}
	}
	
	public static void OnInitCommon(EliteDumplicateResult intance)
	{
		instance_.BtnLeft.SetActive(false);
		instance_.BtnRight.SetActive(false);
		
		instance_.BtnMid.SetActive(true);
		instance_.BtnLabelMid.text = "确 定";
		
		instance_.OnBtnMiddleClick += OnHandleClose;
	}
	
	public static void OnInitRiding(EliteDumplicateResult instance_)
	{
		instance_.BtnLeft.SetActive(false);
		instance_.BtnRight.SetActive(false);
		
		instance_.BtnMid.SetActive(true);
		instance_.BtnLabelMid.text = "确 定";
		
		instance_.OnBtnMiddleClick += OnHandleClose;
		
		instance_.SpriteSucces.SetActive(true);
	}
	
	public static void OnInitWorldBoss(EliteDumplicateResult instance_)
	{
		instance_.BtnLeft.SetActive(true);
		instance_.BtnRight.SetActive(true);
		
		instance_.BtnMid.SetActive(false);
		
		instance_.BtnLabelLeft.text = "排 名";
		instance_.BtnLabelRight.text = "确 定";
		
		// Result type 1 shows success, 2 shows fail, and any other value shows neither.
		if(ActivityData.Instance.mResultType == 1)
		{
			instance_.SpriteSucces.SetActive(true);
		}
		else if(ActivityData.Instance.mResultType == 2)
		{
			instance_.SpriteFail.SetActive(true);
		}
		
		// Left requests the rank list and keeps the window open; right closes and leaves the
		// dungeon.
		instance_.OnBtnLeftClick += OnWorldBossQueryRank;
		instance_.OnBtnRightClick += OnHandleClose;
	}
	
	private static void OpenEliteResult ()
	{
		WindowControl.ShowWindowWithCheckCoExist(25, true, true, true);
	}
	
	public static void OnHandleClose(EliteDumplicateResult instance)
	{
		instance.gameObject.SetActive(false);
		MainPlayer.Instance.ExitDungeon();
	}
	
	public static void OnWorldBossQueryRank(EliteDumplicateResult instance)
	{
		MainPlayer.Instance.RequestWorldBossRankList();
	}

	public void setDisPlay()
	{
		// Everything starts hidden so an amount of zero leaves nothing from an earlier result
		// showing.
		LabelExp.gameObject.SetActive(false);
		LabelMoney.gameObject.SetActive(false);
		
		ExpPrompt.SetActive(false);
		MoneyPrompt.SetActive(false);

        MoneyBackGround.SetActive(false);
				
		if(ActivityData.Instance.mDungeonExp > 0)
		{
			LabelExp.text =  string.Format ("{0}",ActivityData.Instance.mDungeonExp);
			LabelExp.gameObject.SetActive(true);
			
			ExpPrompt.SetActive(true);
		}
		
		if(ActivityData.Instance.mDungeonMoney > 0)
		{
			Vector3 labelMoneyPos = LabelMoney.gameObject.transform.localPosition;
			Vector3 MoneyPromptPos = MoneyPrompt.transform.localPosition;
			
			// Example: exp 0 and money 500 put the money label at -86.8 and its prompt at -173.5,
			// taking the empty exp slot.
			if(ActivityData.Instance.mDungeonExp > 0)
			{
				labelMoneyPos.x = MONEY_START_X;
				MoneyPromptPos.x = MONEY_PROPMT_START_X;
			}
			else
			{
				labelMoneyPos.x = EXP_START_X;
				MoneyPromptPos.x = EXP_PROMPT_START_X;
			}
			
			LabelMoney.gameObject.transform.localPosition = labelMoneyPos;
			MoneyPrompt.transform.localPosition = MoneyPromptPos;
			
			LabelMoney.text = string.Format ("{0}",ActivityData.Instance.mDungeonMoney);
			LabelMoney.gameObject.SetActive(true);
			
			MoneyPrompt.SetActive(true);

            MoneyBackGround.SetActive(true);
		}
		// Only the first four awards have a slot, and later ones are skipped because item stays
		// null. Slots beyond the award count are not touched here.
		for (int i=0; i<ActivityData.Instance.mItemAward.Count; i++)
		{	
			DungeonGoodsItem item = null;

			if (i==0)
				item = ItemOne;
			else if (i==1)
				item = ItemTwo;
			else if (i==2)
				item = ItemThree;
			else if (i==3)
				item = ItemFour;
			
			if(item != null)
			{
				item.setIcon(ActivityData.Instance.mItemAward[i].itemId, ActivityData.Instance.mItemAward[i].itemCount);
			}			
		}
		
		
	}
	
	/// <summary>
	/// Each click runs only the handlers added for the current open; with none, the click does
	/// nothing.
	/// </summary>
	public void OnButtonLeftClick()
	{
		if(OnBtnLeftClick != null)
		{
			OnBtnLeftClick(this);
		}
	}
	
	public void OnButtonMiddleClick()
	{
		if(OnBtnMiddleClick != null)
		{
			OnBtnMiddleClick(this);
		}
	}
	
	public void OnButtonRightClick()
	{
		if(OnBtnRightClick != null)
		{
			OnBtnRightClick(this);
		}
	}
	
	/// <summary>
	/// Places an icon at ItemOne's y and z with the given x, then sets its item; a null icon is
	/// ignored.
	/// </summary>
	private void setItemInfo(DungeonGoodsItem itemIcon,int itemID,int count,float posX)
    {
		if(itemIcon == null) return;
		
		Vector3 pos = ItemOne.gameObject.transform.localPosition;
		pos.x = posX;
		itemIcon.gameObject.transform.localPosition = pos;
		
		itemIcon.setIcon(itemID, count);
    }
};
