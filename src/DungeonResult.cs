/*
 * Shows the end-of-dungeon reward screen, where the player picks one of five face-down cards.
 * Initialize hooks OnDetailDungeonResult to result key 4 and OnDungeonCardResult to the world's
 * card-result event, and both static handlers reach the window through instance_. Opening fills
 * the map's exp and money, stacks the cards, and Update spreads them over AnimationTime before
 * enabling clicks. A click sends the turn request and locks every card, and the server's reply
 * later fills the chosen card.
 */
using UnityEngine;

public class DungeonResult : MonoBehaviour, IUIEntry
{
	/// <summary>
	/// Spread duration in GameTimer.mtime units; Update measures elapsed time against it.
	/// </summary>
	private const int AnimationTime = 1000;
	/// <summary>
	/// Final gap between neighbouring cards; the outermost cards end at twice this from x = 0.
	/// </summary>
	private const float CardWidth = 160f;
	public UILabel LabelName;
	public UILabel LabelExp;
	public UILabel LabelMoney;
	/// <summary>
	/// Card last clicked: OnTurnCard stores it and OnDungeonCardResult writes the returned item
	/// into it.
	/// </summary>
	public GameObject Cardcurrent;
	/// <summary>
	/// Update animates only while this is set; startCardAnimation sets it together with startTime.
	/// </summary>
	private bool isStartAnimation = false;
	private int startTime = 0;
	/// <summary>
	/// Always addressed by fixed index; index 2 is the centre card the others spread from.
	/// </summary>
	public DungeonResultCard[] Cards = new DungeonResultCard[5];
	
	//Novice Guide Novice_Strong_Towers_Look_CardResult
	public Camera camera_;
	public GameObject NovicePng;
	public GameObject CloseBtn;
	
	public int GetDefineID ()
	{
		return 0;
	}

	private static DungeonResult instance_ = null;

	public static void Initialize()
	{
		World.DungeonResultUIOpener.RegisterOpener(4, OnDetailDungeonResult); 
		World.DungeonCardResult += OnDungeonCardResult;
	}
	
	void Awake()
	{
		instance_ = this;
	}
	
	void OnDisable()
	{
		////Novice Guide Novice_Strong_Towers_Look_CardResult 
		if ((NoviceGuideUI.IsDoNoviceGuideAction(6) == true))
		{
			NoviceGuideUI.SetNoviceAction(-1);
		}
	}

	void OnEnable()
	{
		GameMessgeUI.CloseBossChat();
	}

	public static void OnDetailDungeonResult(int act_type)
	{
		OpenDungeonResult();
		instance_.setDisPlay();
	}

	public static void OnDungeonCardResult(int roleSN, int itemRefid, int count, bool isVip)
	{
		// The event fires for any role's draw; only the local player's result is shown.
		if (MainPlayer.Instance.Sn != roleSN)
		{
			return;
		}

		// Writes into whichever object OnTurnCard stored; an object without DungeonResultCard is
		// skipped.
		DungeonResultCard card = instance_.Cardcurrent.GetComponent<DungeonResultCard>();
		if (card != null)
		{
			card.SetItemInfo(itemRefid, count);
		}
		
		//Novice Guide Novice_Strong_Towers_Look_CardResult 
		if((NoviceGuideUI.IsDoNoviceGuideAction((int)NoviceGuideUI.GuideAction.Novice_Strong_Towers_Look_CardResult)==true)
		    && (World.IsDungeon() == true)
		    )
		{
			NoviceGuideUI.SetGuideUI_static(instance_.camera_, instance_.CloseBtn, "OnClose", 
				instance_.gameObject, NoviceGuideUI.ArrowDir.RIGHT,
				false,
				ErrorCodes.GetText(ErrorCodes.ClickCloseBtnStr),
				true,
				null
				);	
			
		}
		
	}

	public static GameObject OpenDungeonResult()
	{
		WindowControl.ShowWindowWithCheckCoExist(16, true, false, true);

		if(instance_ != null)
		{
			return instance_.gameObject;
		}

		return null;
	}

    void OnClose()
    {
        gameObject.SetActive(false);
		MainPlayer.Instance.ExitDungeon();
    }

	/// <summary>
	/// Rewards come from the current map, and cards stay unclickable until Update ends the spread.
	/// </summary>
	private void setDisPlay()
	{
		MapReference map = World.currentMap;
		LabelName.text = map.Name;
		LabelExp.text = string.Format("{0}",map.ExpAward);
		LabelMoney.text = string.Format("{0}",map.MoneyAward);
		EnableAllButtons(false);
		startCardAnimation();
	}

	public void OnTurnCard(GameObject card)
	{
	    // Only a non-VIP turn is requested here; the item arrives later through
	    // OnDungeonCardResult.
	    using (MsgPacket.DungeonTurnCard dtc = new MsgPacket.DungeonTurnCard())
	    {
	        dtc.SetIsVip(false);
	        dtc.Send();
	    }
		Cardcurrent = card;
		// Locking every card after one click allows a single pick, until the next spread finishes.
		EnableAllButtons(false);
	}

	private void EnableAllButtons(bool ret)
	{
		EnableButton(Cards[0].gameObject,ret);
		EnableButton(Cards[1].gameObject,ret);
		EnableButton(Cards[2].gameObject,ret);
		EnableButton(Cards[3].gameObject,ret);
		EnableButton(Cards[4].gameObject,ret);
	}

	private void EnableButton(GameObject button,bool ret)
	{
		// Without an enabled collider the card receives no clicks; objects lacking one are left
		// alone.
		BoxCollider box = button.GetComponent<BoxCollider>();
		if (box)
		{
			box.enabled = ret;
		}
	}

	private void startCardAnimation()
	{
		isStartAnimation = true;
		startTime = GameTimer.mtime;
		// Outer cards start stacked on the centre card, all face down, so the spread begins from
		// one point.
		Cards[0].transform.localPosition = Cards[2].transform.localPosition;
		Cards[1].transform.localPosition = Cards[2].transform.localPosition;
		Cards[3].transform.localPosition = Cards[2].transform.localPosition;
		Cards[4].transform.localPosition = Cards[2].transform.localPosition;
		Cards[0].SetUnkownState();
		Cards[1].SetUnkownState();
		Cards[2].SetUnkownState();
		Cards[3].SetUnkownState();
		Cards[4].SetUnkownState();
	}
	
	void Update()
	{
		if(isStartAnimation)
		{
			if(GameTimer.mtime - startTime < AnimationTime)
			{
				// n grows linearly from 0 to CardWidth: 500 elapsed gives n = 160 * 500 / 1000 =
				// 80, so cards 0, 1, 3 and 4 sit at x = -160, -80, 80, 160.
				float n = DungeonResult.CardWidth * (GameTimer.mtime - startTime) / AnimationTime;
				Vector3 v2 = Cards[2].transform.localPosition ;
				// Only y and z come from the centre card; x is absolute, so the row spreads around
				// x = 0.
				Cards[0].transform.localPosition = new Vector3 (n*(-2) , v2.y, v2.z);
				Cards[1].transform.localPosition = new Vector3 (n*(-1) , v2.y, v2.z);
				Cards[3].transform.localPosition = new Vector3 (n, v2.y, v2.z);
				Cards[4].transform.localPosition = new Vector3 (n*2 , v2.y, v2.z);
			}
			else
			{
				// Once time is up the cards snap to -320, -160, 160, 320, clicks are enabled and
				// the animation stops.
				EnableAllButtons(true);
				Vector3 v2 = Cards[2].transform.localPosition ;
				Cards[0].transform.localPosition = new Vector3 (CardWidth*(-2) , v2.y, v2.z);
				Cards[1].transform.localPosition = new Vector3 (CardWidth*(-1) , v2.y, v2.z);
				Cards[3].transform.localPosition = new Vector3 (CardWidth, v2.y, v2.z);
				Cards[4].transform.localPosition = new Vector3 (CardWidth*2, v2.y, v2.z);
				isStartAnimation = false;
				// When no other guide or feature-open step is running, a dungeon run without guide
				// flag 6 starts the card guide, routing its click to OnTurnCard with card 0.
				if((NoviceGuideUI.IsDoNoviceGuideOrFuncOpen()) == false)
				{
					if ((World.IsDungeon() == true ) && (MainPlayer.Instance.IsGuideFlagSet(6) == false))
					{
						NoviceGuideUI.SetNoviceAction ((int)NoviceGuideUI.GuideAction.Novice_Strong_Towers_Look_CardResult);
						NoviceGuideUI.SetGuideUI_static(camera_, NovicePng, "OnTurnCard", this.gameObject,
						                                NoviceGuideUI.ArrowDir.DOWN, false,
						                                ErrorCodes.GetText(ErrorCodes.ClickCardBtnStr),
						                                false, Cards[0].gameObject
						                                );
					}
				}
			}
		}
	}
}
