/*
 * Manages the friend panel's sub-windows (lookup, delete, add friend, remove from blacklist) over
 * a shared background. OpenGeneralWnd activates the manager, hides every pane, then shows the
 * requested one. The lookup input drives MainPlayer.FindPlayerInfo, and findBt_switch records
 * which button started the search so the result handler either sends a friend request or queries
 * the player. The delete pane receives a member from setPlayerInformation and removes it from the
 * relation type matching FriendsUI's current list. playerSn_ and playerName_ are shared by find
 * results and row selections, and the last writer wins.
 */
using UnityEngine;

public class FriendSubwndMgr : MonoBehaviour
{
	public enum WndType
	{
		LookUp,
		Del,
		AddFrined,
		Black,
	}
	
	private static FriendSubwndMgr instance_;

	public GameObject background_;
	public GameObject lookupWnd_;
	public GameObject deleteWnd_;
	public GameObject addFriendWnd_;
	public GameObject remvBlackWnd_;
	
	public UIFriendListItem friendItem_;
	
	public UILabel remvTitleLabel_;
	public UILabel deleteName_;
	
	public UIInput input_;
	public UILabel findWarnning_;
	
	string playerName_   = string.Empty;
	int    playerSn_;
	/// <summary>
	/// Search purpose: 0 sends a friend request on success, 1 queries the player's info; any other
	/// value does nothing on success.
	/// </summary>
	int findBt_switch;
	
	void Awake()
	{
		instance_ = this;
	}
	
	/// <summary>
	/// Hides the manager as soon as it starts, so it stays closed until OpenGeneralWnd activates
	/// it.
	/// </summary>
	void Start()
	{
		gameObject.SetActive(false);
	}
	
	void OnDestroy()
	{
		instance_ = null;
	}
	
	/// <summary>
	/// The find result handler is attached only while enabled, so a search started here must
	/// complete while the window is open.
	/// </summary>
	void OnEnable()
	{
		MainPlayer.FindPlayerInfoBack += OnFindPlayerEvent;
	}
	
	void OnDisable()
	{
		MainPlayer.FindPlayerInfoBack -= OnFindPlayerEvent;
	}
	
	/// <summary>
	/// Hides the background, every pane and the item row, and empties the name input.
	/// </summary>
	void clearWnd()
	{
		if(background_.gameObject.activeInHierarchy) background_.gameObject.SetActive(false);
		if(lookupWnd_.gameObject.activeInHierarchy)    lookupWnd_.gameObject.SetActive(false);
		if(deleteWnd_.gameObject.activeInHierarchy)    deleteWnd_.gameObject.SetActive(false);
		if(addFriendWnd_.gameObject.activeInHierarchy) addFriendWnd_.gameObject.SetActive(false);
		if(remvBlackWnd_.gameObject.activeInHierarchy) remvBlackWnd_.gameObject.SetActive(false);
		input_.text = string.Empty;
		if(friendItem_.gameObject.activeInHierarchy)   friendItem_.gameObject.SetActive(false); 
	}
	
	public static void CleanWnd()
	{
		// Does nothing if the manager was never created or has been destroyed.
		if(instance_ != null) instance_.clearWnd();
	}
	
	public static void OpenGeneralWnd(FriendSubwndMgr.WndType type)
	{
		if(instance_ != null)
		{
			// Activating first triggers OnEnable, so the find event is hooked before any search.
			// clearWnd then hides the background again, and each display method shows it back; a
			// type without a case leaves everything hidden.
			instance_.OpenTheWnd();
			instance_.clearWnd();
			switch(type)
			{
			case FriendSubwndMgr.WndType.LookUp:instance_.displayLookUP();break;
			case FriendSubwndMgr.WndType.AddFrined:instance_.displayAddFriend();break;
			case FriendSubwndMgr.WndType.Del:instance_.displayDelete();break;
			case FriendSubwndMgr.WndType.Black:instance_.displayBlack();break;
				
			}
		}
	}
	
	void OnBtnClose()
	{
		gameObject.SetActive(false);
	}
	
	void OpenTheWnd()
	{
		gameObject.SetActive(true);
		if(!background_.gameObject.activeInHierarchy) background_.gameObject.SetActive(true);
	}
	
	void displayLookUP()
	{
		if(!background_.gameObject.activeInHierarchy) background_.gameObject.SetActive(true);
		if(!lookupWnd_.gameObject.activeInHierarchy)  lookupWnd_.gameObject.SetActive(true);
	}
	
	void displayDelete()
	{
		if(!background_.gameObject.activeInHierarchy) background_.gameObject.SetActive(true);
		if(!deleteWnd_.gameObject.activeInHierarchy)  deleteWnd_.gameObject.SetActive(true);
	}
	
	void displayAddFriend()
	{
		if(!background_.gameObject.activeInHierarchy) background_.gameObject.SetActive(true);
		if(!addFriendWnd_.gameObject.activeInHierarchy)  addFriendWnd_.gameObject.SetActive(true);
	}
	
	void displayBlack()
	{
		if(!background_.gameObject.activeInHierarchy) background_.gameObject.SetActive(true);
		if(!remvBlackWnd_.gameObject.activeInHierarchy) remvBlackWnd_.gameObject.SetActive(true);
	}
	
	void displayitem()
	{
		if(!friendItem_.gameObject.activeInHierarchy) friendItem_.gameObject.SetActive(true);
	}
	
	void OnAddFriend()
	{
		findBt_switch = 0;
		SendFindMsg();
	}
	
	/// <summary>
	/// On success stores the found player, then acts according to findBt_switch; on failure shows a
	/// "player not found" prompt.
	/// </summary>
	void OnFindPlayerEvent(bool isfind ,ClientRelationMem Mem)
	{
		if(isfind)
		{
			playerName_ = Mem.YourName;
			playerSn_ = Mem.YourSN;
			if(findWarnning_ != null && findWarnning_.gameObject.activeInHierarchy)
				findWarnning_.gameObject.SetActive(false);
			
			switch(findBt_switch)
			{
			case 0 : MainPlayer.Instance.SendAddRelationMsg( playerSn_ ,playerName_  , (int)Relation.RS_FRIEND);
				break;
			case 1 :QueryPlayer.SendQuery( playerSn_ ); 
				break;
			}
		}
		else
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.RELATION_NOT_FIND_THE_PLAYER),false,0,40,1.5f);
		}
	}
	
	void OnLookPlayerInfo()
	{
		findBt_switch = 1;
		SendFindMsg();
	}
	
	/// <summary>
	/// With an empty input no request is sent and a prompt asks for a name.
	/// </summary>
	void SendFindMsg()
	{
		if(input_.text != string.Empty)
		{
			MainPlayer.Instance.FindPlayerInfo(input_.text);
		}
		else
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.RELATION_INPUT_PLAYER_NAME),false,0,40,1.5f);
		}
		
	}
	
	/// <summary>
	/// Removes playerSn_ from the friends or the blacklist, depending on which list FriendsUI is
	/// showing, then closes the window. Any other list type sends nothing but still closes.
	/// </summary>
	void OnDeleteFriend()
	{
		if(FriendsUI.CurListTypes == FriendsUI.ListTypes.Friends)
			MainPlayer.Instance.SendRemoveRelationMsg(playerSn_, (int)Relation.RS_FRIEND);
		else if(FriendsUI.CurListTypes == FriendsUI.ListTypes.Black)
			MainPlayer.Instance.SendRemoveRelationMsg(playerSn_,  (int)Relation.RS_BLACKLIST);
		OnBtnClose();
		
	}
	
	/// <summary>
	/// Stores the member's sn and name for every type, but sets the title and confirmation labels
	/// only for Del. The label text depends on whether the row came from the friends list or the
	/// blacklist.
	/// </summary>
	public void setPlayerItemInfo(FriendSubwndMgr.WndType type, FriendsUI.ListTypes friendType, ClientRelationMem  Mem)
	{
		playerSn_ = Mem.YourSN;
		playerName_ = Mem.YourName;
		switch(type)
		{
		case WndType.Del :
			if(friendType == FriendsUI.ListTypes.Friends)
			{
				remvTitleLabel_.text = ErrorCodes.GetText(ErrorCodes.RELATION_DELETE_FRIEND);
				instance_.deleteName_.text = string.Format(ErrorCodes.GetText(ErrorCodes.RELATION_IS_DELETE_FRIENDS), playerName_);
			}
			else if(friendType == FriendsUI.ListTypes.Black)
			{
				remvTitleLabel_.text = ErrorCodes.GetText(ErrorCodes.RELATION_REMOVE_BLACK);
				instance_.deleteName_.text = string.Format(ErrorCodes.GetText(ErrorCodes.RELATION_IS_DELETE_BLACKS), playerName_);
			}
			
			break;
		}
	}
	
	/// <summary>
	/// Does not null-check instance_, so the manager must exist before rows call this.
	/// </summary>
	public static void setPlayerInformation(FriendSubwndMgr.WndType type, FriendsUI.ListTypes friendType, ClientRelationMem Mem)
	{
		instance_.setPlayerItemInfo(type , friendType , Mem);
	}
}
