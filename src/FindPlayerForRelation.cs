/*
 * Runs a find-player dialog: the typed name goes to MainPlayer.FindPlayerInfo, and the answer
 * comes back through the FindPlayerInfoBack event. The handler is subscribed only while the dialog
 * is enabled, so answers that arrive while it is hidden are not handled here. A successful answer
 * fills the detail labels and stores the member in CurMem_, which OnAddFriend turns into a friend
 * request. SetDlgInfo puts the dialog back into its empty state.
 */
using UnityEngine;

public class FindPlayerForRelation : MonoBehaviour 
{
	public UILabel	InputLabel;
	
	public UILabel	ShowNotFindPlayer;
	
	public GameObject ShowFindPlayer;
	public UILabel		   Name;
	public UILabel		   Level;
	public UILabel		   Occupation;
	public UILabel	       OnLine;
	public UILabel	       FightValue;
	public UILabel	       Camp;
	
	private static FindPlayerForRelation instance_;
	
	/// <summary>
	/// Member from the last successful lookup; null means there is nothing to add as a friend.
	/// </summary>
	private ClientRelationMem CurMem_;
	
	public static FindPlayerForRelation GetInstance()
	{
		return instance_;
	}
	
	void Awake()
	{
		instance_ = this;
	}
	
	public static void ShowDialog()
	{
		WindowControl.ShowWindowWithCheckCoExist(17, true, true, true);
	}
	
	/// <summary>
	/// Returns true only when the dialog exists and is active in the hierarchy.
	/// </summary>
	public static bool CheckDlgShow()
	{
		if(instance_!= null && instance_.gameObject.activeInHierarchy)
			return true;
		return false;
	}
	
	void OnEnable()
	{
		MainPlayer.FindPlayerInfoBack += OnFindPlayerInfoBack;
	}
	
	void OnDisable()
	{
		MainPlayer.FindPlayerInfoBack -= OnFindPlayerInfoBack;
	}
	
	void OnDestroy()
	{
		instance_ = null;
	}
	
	public static void SetDlgInfo()
	{
		if(instance_.ShowNotFindPlayer.gameObject.activeInHierarchy)
			instance_.ShowNotFindPlayer.gameObject.SetActive(false);
		if(instance_.ShowFindPlayer.activeInHierarchy)
			instance_.ShowFindPlayer.SetActive(false);
		
		// Resets the input label to the prompt text.
		instance_.InputLabel.text = ErrorCodes.GetText(ErrorCodes.RELATION_INPUT_PLAYER_NAME);
		// Clearing the member makes OnAddFriend do nothing until a new lookup succeeds.
		instance_.CurMem_ = null;
	}
	
	void OnFindPlayer()
	{
		string name = InputLabel.text;
		// An empty name sends no request, so no callback follows.
		if(name != string.Empty)
		{
			MainPlayer.Instance.FindPlayerInfo(name);
		}
		
	}
	
	void OnFindPlayerInfoBack(bool success , ClientRelationMem mem)
	{
		if(!success)
		{
			if(!ShowNotFindPlayer.gameObject.activeInHierarchy)
				ShowNotFindPlayer.gameObject.SetActive(true);
			
			if(ShowFindPlayer.activeInHierarchy)
				ShowFindPlayer.SetActive(false);
		}
		else
		{
			CurMem_ = mem;
			if(ShowNotFindPlayer.gameObject.activeInHierarchy)
				ShowNotFindPlayer.gameObject.SetActive(false);
			
			if(!ShowFindPlayer.activeInHierarchy)
				ShowFindPlayer.SetActive(true);
			Name.text = mem.YourName;
			Camp.text = CampType.GetCampName(mem.YourCamp);
			Occupation.text = OccupationKindDisplay.GetItemOccupationDisplay(mem.YourOccupation);
			// Level number followed by the localized level suffix, e.g. level 30 gives "30" plus
			// that suffix.
			Level.text = mem.YourLevel + ErrorCodes.GetText(ErrorCodes.COMMON_LEVEL);
			FightValue.text = ErrorCodes.GetText(ErrorCodes.ACTIVE_FIGHT_VALUE)+ mem.YourFightValue;
			OnLine.text = (mem.OnLine == true ? 
				ErrorCodes.GetText(ErrorCodes.RELATION_ONLINE) : ErrorCodes.GetText(ErrorCodes.RELATION_OFFLINE));
		}
	}
	
	void OnAddFriend()
	{
		// Nothing has been found yet, or the dialog has been reset, so there is no one to add.
		if(CurMem_ == null)
			return;
		MainPlayer.Instance.SendAddRelationMsg(CurMem_.YourSN, CurMem_.YourName, (int)Relation.RS_FRIEND);
	}
	
	void OnClose()
	{
		gameObject.SetActive(false);
	}
	
	
}
