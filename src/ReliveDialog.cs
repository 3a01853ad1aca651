/*
 * Shows the relive choice after death and counts down to an automatic relive in town.
 * openReliveDialog shows the window and, if an instance exists, stores the death type and calls
 * setDisplay. setDisplay records the start time, the cost and the button layout, and Update counts
 * down from the map's relive countdown. When the count reaches zero, Update takes the second
 * button's path. The first button pays to relive in place, with a confirmation box on edition type
 * 2.
 */
using UnityEngine;

public class ReliveDialog : MonoBehaviour 
{
	public GameObject FirstButton;
	public GameObject SecondButton;
	public UILabel ReliveMoney;
	public UILabel TitleTime;
	public UILabel TilePrompt;
	public UILabel Context;
	/// <summary>
	/// Set in Awake and cleared in OnDestroy; openReliveDialog sets up the dialog only when this is
	/// non-null.
	/// </summary>
	private static ReliveDialog instance_;
	private DeadType currentType;
	/// <summary>
	/// GameTimer.mtime value when the display started; 0 means no countdown is running.
	/// </summary>
	private int startDisplayTime;
	public static void openReliveDialog(DeadType type)
	{
        WindowControl.ShowWindowWithCheckCoExist(WindowID.WindowID_DungeonComplete, true, true, true);
		if(instance_ != null){
			instance_.currentType = type;
			instance_.setDisplay();
		}
	}
	
	public void setDisplay(){

		startDisplayTime = GameTimer.mtime;
		// Riding dungeons price the relive by the death count; other maps use the map's fixed
		// ReliveCost.
		int cost = 0;
		if (MiscRidingProxy.IsRidingDungeon (World.currentMapRefid))
			cost = MiscRidingProxy.GetReliveCost (MainPlayer.Instance.DeathCount);
		else
			cost = World.currentMap.ReliveCost;
		ReliveMoney.text = string.Format("{0}",cost);
			
		// One-option deaths show only the first button, centred at x 0; otherwise both buttons sit
		// at x -125 and 125 on the first button's y and z.
		if(currentType == DeadType.DeadType_OneOption){
			TilePrompt.text = string.Format(ErrorCodes.GetText(ErrorCodes.DUNGEON_DEFAULT_EXIT_BY_SECOND));
			Context.text = string.Format(ErrorCodes.GetText(ErrorCodes.DUNGEON_SPEND_AMOUNT_RELIVE), cost);
			FirstButton.SetActive(true);
			SecondButton.SetActive(false);
			Vector3 v = FirstButton.transform.localPosition;
			v.x = 0;
			FirstButton.transform.localPosition = v;
		}else{
			TilePrompt.text = string.Format(ErrorCodes.GetText(ErrorCodes.DUNGEON_DEFAULT_EXIT_BY_SECOND));
			Context.text = string.Format (ErrorCodes.GetText (ErrorCodes.DUNGEON_SPEND_AMOUNT_RELIVE), cost);
			FirstButton.SetActive(true);
			SecondButton.SetActive(true);
			Vector3 v = FirstButton.transform.localPosition;
			v.x = -125;
			FirstButton.transform.localPosition = v;
			v.x = 125;
			SecondButton.transform.localPosition = v;
		}
	}
	
	void Awake()
	{
		instance_ = this;
		startDisplayTime = 0;
	}
	
	void OnDestroy(){
		instance_ = null;
	}
	
	/// <summary>
	/// Computes the cost the same way as setDisplay. If the player can afford it, edition type 2
	/// relives only when the first choice of the confirmation box is picked, and other editions
	/// relive at once. Otherwise the not-enough prompt is shown.
	/// </summary>
	public void OnHandleFirstButton(){
		int cost = 0;
		if (MiscRidingProxy.IsRidingDungeon (World.currentMapRefid))
			cost = MiscRidingProxy.GetReliveCost (MainPlayer.Instance.DeathCount);
		else
			cost = World.currentMap.ReliveCost;
        if(MainPlayer.Instance.AmountIsEnough(cost))
        {
            if (Global.edition_type == 2)
            {
                MainPlayer.Instance.CostAmountReconfirm(string.Empty, cost, delegate(CommonMsgBoxUI.CommonMsg om)
                {
                    if (om.ct_ == CommonMsgBoxUI.ClickType.First)
                    {
                         MainPlayer.Instance.ReliveSitu();
                        gameObject.SetActive(false);
                    }
                });
            }
            else
            {
                MainPlayer.Instance.ReliveSitu();
                gameObject.SetActive(false);
            }
        }
        else
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.COMMON_NOT_ENOUGH_AMOUNT, false);
        }
	}
	
	public void OnHandleSecondButton(){
        MainPlayer.Instance.ReliveOnTown();
        gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Remaining seconds are the countdown minus the elapsed milliseconds divided by 1000, using
	/// integer division, e.g. a countdown of 10 with 3500 ms elapsed gives 7. At 0 or below,
	/// startDisplayTime is reset first, so the relive in town fires only once.
	/// </summary>
	void Update(){
		if(startDisplayTime != 0){
			int offTime = World.currentMap.ReliveCountDown - (GameTimer.mtime - startDisplayTime) / 1000;
			if(offTime > 0){
				TitleTime.text = string.Format("{0}",World.currentMap.ReliveCountDown - (GameTimer.mtime - startDisplayTime) / 1000);
			}else{
				startDisplayTime = 0;
				OnHandleSecondButton();	
			}
		}
	}
}
