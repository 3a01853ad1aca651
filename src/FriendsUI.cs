/*
 * Shows the player's friends list or blacklist from MainPlayer's relation dictionaries. Rows are
 * sorted online first, then by level from highest to lowest, and are drawn with pooled
 * UIFriendListItem clones that are reused, created or hidden to match the count. curListType_
 * records which list is shown; it toggles the header buttons and is exposed statically for
 * FriendSubwndMgr. While enabled, RelationShipChanged rebuilds whichever list is current.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FriendsUI : MonoBehaviour
{
	public enum ListTypes
	{
		Friends,
		Black,
	}
	
	private static FriendsUI instance_;
	public UIDraggablePanel friendPanel_;
	public GameObject      commonWnd_;
	public UIFriendListItem    listItemObj_;
	public UIGrid              listGrid_;
	
	public UILabel friendNumLabel_;
	
	public UIButtonOffset blackButton_;
	public UIButtonOffset friendButton_;
	public UIButtonOffset lookupButton_;
	private ListTypes        curListType_ = ListTypes.Friends;
	
	/// <summary>
	/// Pool of created row items, in display order; index i always holds the i-th row's item.
	/// </summary>
	private System.Collections.ArrayList relationList_ = new System.Collections.ArrayList();
	
	int becomeFriendSn = 0;
	string becomeFriendName = string.Empty;
	int becomeRs;
	
	void Awake()
	{
		instance_ = this;
		// Builds the friend list once at creation, before any enable.
		InitFriendList();
	}
	
	void OnDestroy()
	{
		instance_ = null;
	}
	
	void OnRelationShipChanged()
	{
		Debug.Log("有事件过来吗？？？");
		if(curListType_ == ListTypes.Friends)
			InitFriendList();
		else if(curListType_ == ListTypes.Black)
			InitBlackList();
	}
	
	/// <summary>
	/// Sends the stored add-relation request only when the message box's first button was clicked.
	/// </summary>
	void ClickOk(CommonMsgBoxUI.CommonMsg om)
	{
		if(om.ct_ == CommonMsgBoxUI.ClickType.First )
		{	
			MainPlayer.Instance.SendAddRelationMsg(becomeFriendSn, becomeFriendName,becomeRs );
		}
	}
	
	void OnEnable()
	{
		if(instance_ != null)
		{
			MainPlayer.RelationShipChanged += OnRelationShipChanged;
			InterActive.setTitle(InterActive.CheckButtonType.Friend);
			// The panel is deactivated in OnDisable, so every re-enable switches back to the
			// friend view.
			if(!friendPanel_.gameObject.activeInHierarchy)
			{
				ShowFriendPanel();
				friendPanel_.gameObject.SetActive(true);
			}
			// The list is rebuilt here only when GetReletionList returns true; otherwise the rows
			// already built stay on screen.
			if(MainPlayer.Instance.GetReletionList())
			{
				InitFriendList();
			}
			
			FriendSubwndMgr.CleanWnd();
		}
	}
	
	void OnDisable()
	{
		if(instance_ != null)
		{
			MainPlayer.RelationShipChanged -= OnRelationShipChanged;
			friendPanel_.gameObject.SetActive(false);
		}
	}
	
	void InitFriendList()
	{
		friendNumLabel_.text =  string.Format(ErrorCodes.GetText(ErrorCodes.RELATION_FRIEND_NUMBER),
				MainPlayer.Instance.Friends.Count);
		makeFriendList(MainPlayer.Instance.Friends, ListTypes.Friends);
	}
	
	void InitBlackList()
	{
		friendNumLabel_.text =  string.Format(ErrorCodes.GetText(ErrorCodes.RELATION_BLACK_NUMBER),
				MainPlayer.Instance.Blacks.Count);
		makeFriendList(MainPlayer.Instance.Blacks, ListTypes.Black);
	}
	
	/// <summary>
	/// Orders by level, highest first: with A at level 10 and B at 20 it returns 1, so B sorts
	/// before A.
	/// </summary>
	int friendListSort(ClientRelationMem A, ClientRelationMem B)
	{
		if(B.YourLevel > A.YourLevel)
			return 1;
		else if(B.YourLevel < A.YourLevel)
			return -1;
		else
			return 0;
	}
	
	/// <summary>
	/// Online and offline members are sorted separately and then joined, so every online member
	/// comes before every offline one. Example: 10 members with 8 pooled items reuse items 0-7 and
	/// create 2; 5 members with 8 pooled items reuse 0-4 and hide 5-7.
	/// </summary>
	void makeFriendList(Dictionary<int, ClientRelationMem> directMem, ListTypes type)
	{
		Dictionary<int, ClientRelationMem> tempDict = directMem;
		List<ClientRelationMem> online = new List<ClientRelationMem>();
		List<ClientRelationMem> offline = new List<ClientRelationMem>();
		List<ClientRelationMem> tempMemList = new List<ClientRelationMem>();
		foreach(int temp in tempDict.Keys)
		{
			if(tempDict[temp].OnLine)
			{
				online.Add(tempDict[temp]);
			}
			else
			{
				offline.Add(tempDict[temp]);
			}
		}
		online.Sort(friendListSort);
		offline.Sort(friendListSort);
		tempMemList.AddRange(online);
		tempMemList.AddRange(offline);

		int tempFriendNum = tempMemList.Count;
		int tempRelationListSum = relationList_.Count;//这个是ui池子里面的对象。
		UIFriendListItem   tempLitentInfo;
		ClientRelationMem tempRMem;
		for(int i = 0; i  <    tempFriendNum ; i ++)//开始生成与激活ui
		{
			tempRMem = tempMemList[i];
			if(i < tempRelationListSum)
			{
				tempLitentInfo = relationList_[i] as UIFriendListItem;
			}
			else
			{
				tempLitentInfo = CreateFriendItem();
			}
			// The member's sn is passed as the item's index.
			tempLitentInfo.SetFriendInfo(
				tempRMem.YourSN, type,
				tempRMem);
			tempLitentInfo.gameObject.SetActive(true);
		}
		
		tempRelationListSum = relationList_.Count;//判定在ui池子里的对象个数，是否有比现在的多，如果有则把池子里多余的对象隐藏
		for(int i = tempFriendNum; i < tempRelationListSum ; ++i)
		{
			(relationList_[i] as UIFriendListItem).gameObject.SetActive(false);
		}
		
		// Asks the grid to lay the rows out again after items were shown, hidden or added.
		listGrid_.repositionNow = true;
	}
	
	/// <summary>
	/// Clones the template under the same parent, with its scale and position, and appends it to
	/// the pool so its index matches the row it fills.
	/// </summary>
	UIFriendListItem    CreateFriendItem()
	{
		UIFriendListItem   ret = GameObject.Instantiate(listItemObj_) as UIFriendListItem;
		ret.gameObject.SetActive(true);
		ret.transform.parent = listItemObj_.transform.parent;
		ret.transform.localScale = listItemObj_.transform.localScale;
		ret.transform.localPosition = listItemObj_.transform.localPosition;
		relationList_.Add(ret);
		return ret;
	}
	
	public void OnBlackFriend()
	{
		ShowBlackPanel();
		InitBlackList();
	}
	
	public void OnFriend()
	{
		ShowFriendPanel();
		InitFriendList();
	}
	
	public void ShowBlackPanel()
	{
		InterActive.setTitle(InterActive.CheckButtonType.Black);
		MainPlayer.Instance.GetReletionList();
		curListType_ = ListTypes.Black;
		blackButton_.gameObject.SetActive(false);
		lookupButton_.gameObject.SetActive(false);
		friendButton_.gameObject.SetActive(true);
		rePosition();
	}
	
	public void ShowFriendPanel()
	{
		InterActive.setTitle(InterActive.CheckButtonType.Friend);
		MainPlayer.Instance.GetReletionList();
		curListType_ = ListTypes.Friends;
		blackButton_.gameObject.SetActive(true);
		lookupButton_.gameObject.SetActive(true);
		friendButton_.gameObject.SetActive(false);
		rePosition();
	}
	
	/// <summary>
	/// Sets the panel's local y and its clip-range y to fixed values, keeping the other components,
	/// so switching lists restores the same scroll placement.
	/// </summary>
	void rePosition()
	{
		friendPanel_.transform.localPosition = new Vector3(friendPanel_.transform.localPosition.x,
			143, 
			friendPanel_.transform.localPosition.z);
		UIPanel panel = friendPanel_.GetComponent<UIPanel>();
		panel.clipRange = new Vector4(panel.clipRange.x, -86,
			panel.clipRange.z, panel.clipRange.w);
	}
	
	void openGeneralWnd()
	{
		if(!commonWnd_.gameObject.activeInHierarchy)
			commonWnd_.gameObject.SetActive(true);
	}
	
	void closeGeneralWnd()
	{
		if(commonWnd_.gameObject.activeInHierarchy)
			commonWnd_.gameObject.SetActive(false);
	}
	
	void OnLookUP()
	{
		FriendSubwndMgr.OpenGeneralWnd(FriendSubwndMgr.WndType.LookUp);
	}
	
	
	
	/// <summary>
	/// Dereferences instance_ without a check, so it only works while a FriendsUI exists.
	/// </summary>
	public static ListTypes CurListTypes
	{
		get{ return instance_.curListType_;}
		set{ instance_.curListType_ = value;}
	}
}
