/*
 * Draws one row of the friends list or blacklist and routes its buttons. SetFriendInfo stores the
 * member and list type, so the delete and blacklist buttons can pass them to FriendSubwndMgr,
 * private chat can use the name, and the view button can query by sn. setCountry leaves visible
 * only the camp icon whose index matches the member's camp.
 */
using UnityEngine;

public class UIFriendListItem : MonoBehaviour
{
	private string PlayerName_ = string.Empty;
	public UISprite playerHeadIcon_;
	public UILabel playerNameLabel_;
	public UISprite[] CampIcon_;
	public UILabel OccupLabel_;
	public UILabel OnLineLabel_;
	public UILabel vipIcon_;
	public UIButtonOffset pritvateButton_;
	FriendsUI.ListTypes friendType_;
	
	int Index_;
	ClientRelationMem CurRelationMem;
	
	public delegate void OnItemClickDlg(int index);
	public delegate void OnItemDoubleClickDlg(int index);
	public delegate void OnItemPressDlg(int index);

	public OnItemDoubleClickDlg OnItemDoubleClick;
	public OnItemClickDlg OnItemClick;
	public OnItemPressDlg OnItemPress;
	
	public int GetItemIndex()
	{
		return Index_;
	}
	
	public ClientRelationMem  GetCurItemInfo()
	{
		return CurRelationMem;
	}
	
	public void SetFriendInfo( int index , FriendsUI.ListTypes type ,ClientRelationMem mem )
	{
		// Stores whatever index the caller passes; FriendsUI passes the member's sn.
		Index_ = index;
		friendType_ = type;
		CurRelationMem = mem;
		
		PlayerName = mem.YourName;
		// For a member at level 12 this gives the name followed by "  Lv.12".
		playerNameLabel_.text =  mem.YourName + string.Format("  Lv.{0}",mem.YourLevel);	
		setCountry(mem.YourCamp);
		playerHeadIcon_.spriteName = ClientRole.HeadUIname(mem.YourOccupation);
		OccupLabel_.text = string.Format("[{0}]", OccupationKindDisplay.GetItemOccupationDisplay(mem.YourOccupation));
		if(mem.OnLine)
		{
			OnLineLabel_.text = ErrorCodes.GetText(ErrorCodes.RELATION_ONLINE);
			OnLineLabel_.color = new Color(0.07f, 0.7f, 0.18f);
		}
		else 
		{
			OnLineLabel_.text = ErrorCodes.GetText(ErrorCodes.RELATION_OFFLINE);
			OnLineLabel_.color = Color.gray;
		}
		// The online text and color are set, but the label is then hidden.
		OnLineLabel_.gameObject.SetActive(false);
		// The private chat button is shown only on friend rows.
		if(type == FriendsUI.ListTypes.Black)
		{
			pritvateButton_.gameObject.SetActive(false);
		}
		else if(type == FriendsUI.ListTypes.Friends)
		{
			pritvateButton_.gameObject.SetActive(true);
		}
		if(mem.IsVip)
		{
			vipIcon_.text =  HeadUI_Player.GetVipIconStr(mem.VipLevel);
			vipIcon_.gameObject.SetActive(true);
		}
		else
		{
			vipIcon_.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Lighter fill for search results: it does not change the head icon, the online label, the
	/// stored member or the VIP icon's visibility.
	/// </summary>
	public void SetFindInfo(ClientRelationMem mem)
	{
		PlayerName = mem.YourName;
		playerNameLabel_.text =  mem.YourName + string.Format("  Lv.{0}",mem.YourLevel);	
		setCountry(mem.YourCamp);
		OccupLabel_.text = string.Format("[{0}]",OccupationKindDisplay.GetItemOccupationDisplay(mem.YourOccupation));
		if(mem.IsVip)
		{
			vipIcon_.text =  HeadUI_Player.GetVipIconStr(mem.VipLevel);
		}
	}
	
	public string PlayerName
	{
		get{ return PlayerName_;}
		set{ PlayerName_ = value;}
	}
	
	/// <summary>
	/// With three icons and camp 1, only icon 1 stays active; a camp outside the array's range
	/// hides every icon.
	/// </summary>
	void setCountry(int index)
	{
		for(int i = 0 ; i < CampIcon_.Length ; i ++)
		{
			if( i == index)
			{
				CampIcon_[i].gameObject.SetActive(true);
			}
			else
			{
				CampIcon_[i].gameObject.SetActive(false);
			}
		}
	}
	
	void OnPrivateChat()
	{
		ChatUI.takePlayerToChat(PlayerName);
	}

	/// <summary>
	/// Shows the delete pane first, then fills its labels with this row's member and list type.
	/// </summary>
	void OnDeleteFriend()
	{
		FriendSubwndMgr.OpenGeneralWnd(FriendSubwndMgr.WndType.Del);
		FriendSubwndMgr.setPlayerInformation(FriendSubwndMgr.WndType.Del, friendType_, CurRelationMem);
	}
	
	void OnLookFriend()
	{
		// Opens the blacklist window, then fills in this row's member.
		FriendSubwndMgr.OpenGeneralWnd(FriendSubwndMgr.WndType.Black);
		FriendSubwndMgr.setPlayerInformation(FriendSubwndMgr.WndType.Black, friendType_, CurRelationMem);
	}
	
	void OnTakeLook()
	{
		// Queries by sn and needs SetFriendInfo to have stored a member first.
		QueryPlayer.SendQuery(CurRelationMem.YourSN);
	}
	
}
