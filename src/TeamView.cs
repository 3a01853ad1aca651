/*
 * Team window for dungeon rooms with two modes: a paged list of rooms for a map, and the joined
 * team's map info, drops and up to four members, plus an invite panel of online friends.
 * Initialize hooks the static openers to EliteDungeonData events. An opener redraws the live
 * instance if the window is shown; otherwise it stores MapId_ and the mode in statics and opens
 * the window, and OnEnable picks the mode. CanEnter is computed while drawing the room list and
 * gates quick join and room creation.
 */
using UnityEngine;

public class TeamView : MonoBehaviour , IUIEntry
{

	/*--------- 成员变量 ------------------*/
	public UILabel Title;
	public UILabel FreeCount;
	public UILabel ProtectKingFreeCount;
	public GameObject NoRoomPrompt;						// 无房间提示
	public GameObject RoomOperateButtons;
	public GameObject ButtonLeft;
	public GameObject ButtonRight;

	public GameObject TeamInfoView;						// 组队的view
	public UILabel MapName;								// 地图名字
	public UILabel MapDescription;						// 地图描述
	public UILabel MemberCount;							// 角色个数展示5/5
	public UILabel MapLevel;							// 角色等级描述
	public GameObject GoodsItemTemplate;					// 物品描述组件
	public MemberInfoItem MemberOne;						// 成员信息描述信息的
	public MemberInfoItem MemberTwo;
	public MemberInfoItem MemberThree;
	public MemberInfoItem MemberFour;
	public GameObject ButtonStart;							// 开始地图
	public GameObject TeamOperateButtons;

	/// <summary>
	/// Set from the map's MaxPlayer in setMapInfo and read by setMembers and HandleInvite, so it is
	/// zero until team info has been drawn once.
	/// </summary>
	private int MaxMemberCount;			// 最大成员数量
	public GameObject RoomInfoView;						// roomInfo的
	public GameObject RoomContainer;						// roomInfoItem的容器
	public GameObject RoomIntoItemTemplate;				// 创建roominfoItem 的模板容器
	public GameObject ItemContainer;		// 物品容器

	public GameObject InviteView;
	public GameObject FriendInfoTemplate;
	public GameObject FriendPanel;
	public GameObject FriendContainer;
	public GameObject WaitPrompt;
	public GameObject LabelNoFriendOnline;
	private static bool RoomListOrTeamInfoView_;			// true   = RoomListView  false = TeamInfoView
	/// <summary>
	/// Static so the openers can set it before any window instance exists.
	/// </summary>
	public static int MapId_;
	/// <summary>
	/// Set only by OpenEliteTeam or OpenProtectKing; for other maps it keeps its last value, false
	/// at first.
	/// </summary>
	private bool CanEnter;
	public const int InviteSendInterval = 15000;
	/// <summary>
	/// Time of the last invite sent, compared with GameTimer.mtime in HandleInvite.
	/// </summary>
	private int LastInviteSendTime = 0;


	/* ------实例对象--------*/
	private static TeamView instance_ = null;
	public static TeamView Instance
	{
		get
		{
			return instance_;
		}
	}
	/**
	 * 实现IUIEntry接口
	 * @return
	 */
	public int GetDefineID()
	{
		return 0;
	}
	/*--------------静态函数--------*/
	public static void Initialize()
	{
		// Must run before these events fire. Activity 3 gets an opener that only requests the
		// king-defence room list and returns no window.
		EliteDungeonData.OnRoomList += OpenRoomListView;
		EliteDungeonData.OnMemberList += OpenTeamInfoView;
		ActivityUIOpener.RegOpener(3, OnHandleProtectKing);
	}
	/// <summary>
	/// Opening the window is left to the OnRoomList handler; this returns null.
	/// </summary>
	private static GameObject OnHandleProtectKing()
	{
		MainPlayer.Instance.RefreshDungeonRoomList(Global.config.king_defence.MapRefId);
		return null;
	}
	//-------------成员函数----------
	void Awake()
	{
		instance_ = this;
	}
	void OnDestroy()
	{
		instance_ = null;
	}
	void OnEnable()
	{
		// Both subscriptions are removed in OnDisable, so these handlers run only while the window
		// is enabled.
		EliteDungeonData.OnMemberExit += OnMemberExit;
		MainPlayer.RelationShipChanged += this.OnFreshIniteView;
		if (RoomListOrTeamInfoView_)
		{
			ShowRoomListView();
		}
		else
		{
			ShowTeamInfoView();
		}
	}
	/// <summary>
	/// Hides both count labels first, then shows the one for the map type and recomputes CanEnter.
	/// With no map reference, the title and room list are left as they were.
	/// </summary>
	public void ShowRoomListView()
	{
		RoomInfoView.SetActive(true);
		RoomOperateButtons.SetActive(true);
		TeamInfoView.SetActive(false);
		TeamOperateButtons.SetActive(false);
		InviteView.SetActive(false);
		FreeCount.gameObject.SetActive(false);
		ProtectKingFreeCount.gameObject.SetActive(false);
		if (MiscDungeon.IsEliteDungeon(MapId_))
		{
			OpenEliteTeam(MapId_);
		}
		else if (MiscDungeon.IsKingDefence(MapId_))
		{
			OpenProtectKing(MapId_);
		}
		MapReference mf = Global.mapr_mgr.GetReference(MapId_);
		if (mf == null)
			return;
		this.Title.text = mf.Name;
		setRoomInfo();
	}
	/// <summary>
	/// setMapInfo must run before setMembers because it sets MaxMemberCount, which the member count
	/// label shows.
	/// </summary>
	public void ShowTeamInfoView()
	{
		TeamInfoView.SetActive(true);
		TeamOperateButtons.SetActive(true);
		RoomInfoView.SetActive(false);
		RoomOperateButtons.SetActive(false);
		InviteView.SetActive(false);
		this.Title.text = string.Format(ErrorCodes.GetText(ErrorCodes.TEAM_TEAMER_HALL));
		MapReference mr = Global.mapr_mgr.GetReference(MapId_);
		setMapInfo(mr);
		setMembers();
	}
	public void OnClose()
	{
		// Leaves the room only if the player is in a team, then clears the spawned rooms and drop
		// items. For elite maps it reopens the elite dungeon window before hiding this one.
		if (EliteDungeonData.IsSelfInTeam())
		{
			MainPlayer.Instance.ExitDungeonRoom(MapId_);
		}
		// The loop ends because NGUITools.Destroy detaches each child from the container at once,
		// so the count drops on each pass.
		while (RoomContainer.transform.GetChildCount() > 0)
		{
			NGUITools.Destroy(RoomContainer.transform.GetChild(0).gameObject);
		}
		while (ItemContainer.transform.GetChildCount() > 0)
		{
			NGUITools.Destroy(ItemContainer.transform.GetChild(0).gameObject);
		}

		if (MiscDungeon.IsEliteDungeon(MapId_))
		{
			EliteDumplicate.OpenEliteDumplicate();
		}

		this.gameObject.SetActive(false);
	}
	void OnDisable()
	{
		EliteDungeonData.OnMemberExit -= OnMemberExit;
		MainPlayer.RelationShipChanged -= this.OnFreshIniteView;
	}
	// 以下函数调用请 判断 activeInHierarchy
	public static void OpenRoomListView(int mapId)
	{
		//gui
		if (WindowControl.CheckWindowShow((int)WindowID.WindowID_TeamView))
		{
			// When the window is already showing, mapId is ignored and the list is redrawn for the
			// stored MapId_.
			if (Instance != null)
			{
				Instance.ShowRoomListView();
			}
		}
		else
		{
			// Stored before opening so OnEnable draws the room list for this map.
			MapId_ = mapId;
			RoomListOrTeamInfoView_ = true;
			WindowControl.ShowWindowWithCheckCoExist((int)WindowID.WindowID_TeamView, true, true, true);
		}
	}
	/// <summary>
	/// Once all free entries are used and some are bought, the label shows bought entries left;
	/// otherwise it shows free ones. With normalFree 3, buyCount 2 and countNow 4 it shows 1/2;
	/// with countNow 1 it shows 2/3. Entry is allowed while countNow is below 5.
	/// </summary>
	void OpenEliteTeam(int mapId)
	{
		FreeCount.gameObject.SetActive(true);
		int normalFree;
		int buyCount;
		int countNow = MainPlayer.Instance.GetDungeonEnterCount(mapId, out normalFree, out buyCount);
		if (countNow >= normalFree && buyCount > 0)
		{
			FreeCount.text = string.Format(ErrorCodes.GetText(ErrorCodes.DUNGEON_TODAY_PAY_TIME) + ": {0}/{1}", normalFree + buyCount - countNow, buyCount);
		}
		else
		{
			FreeCount.text = string.Format(ErrorCodes.GetText(ErrorCodes.DUNGEON_TODAY_FREE_TIME) + ": {0}/{1}", normalFree - countNow, normalFree);
		}
		CanEnter = countNow < normalFree + buyCount;
	}
	/// <summary>
	/// Works like OpenEliteTeam for activity 3, but it switches to the paid text only when countNow
	/// exceeds normalFree. At countNow equal to normalFree it shows 0 free left.
	/// </summary>
	void OpenProtectKing(int mapId)
	{
		ProtectKingFreeCount.gameObject.SetActive(true);
		int countNow = MainPlayer.Instance.GetActEnterCount(3);
		ActivityReference aref = Global.activity_mgr.GetReference(3);
		int normalFree = aref.FreeEnterCount;
		int buyCount = aref.PayEnterCount;
		if (countNow > normalFree && buyCount > 0)
		{
			ProtectKingFreeCount.text = string.Format(ErrorCodes.GetText(ErrorCodes.KING_PROTECT_PAY_COUNT) + ": {0}/{1}", normalFree + buyCount - countNow, buyCount);
		}
		else
		{
			ProtectKingFreeCount.text = string.Format(ErrorCodes.GetText(ErrorCodes.KING_PROTECT_FREE_COUNT) + ": {0}/{1}", normalFree - countNow, normalFree);
		}
		CanEnter = countNow < normalFree + buyCount;
	}
	/// <summary>
	/// Builds one room item per page of four teams: 9 teams give 9 / 4 = 2 plus 1 for the
	/// remainder, so 3 items starting at team indexes 0, 4 and 8. The arrows are refreshed from the
	/// page panel. An empty list shows the no-room prompt and builds nothing.
	/// </summary>
	public void setRoomInfo()
	{
		while (RoomContainer.transform.GetChildCount() > 0)
		{
			NGUITools.Destroy(RoomContainer.transform.GetChild(0).gameObject);
		}
		int teamCount = EliteDungeonData.s_teamList.Count / 4;
		if (EliteDungeonData.s_teamList.Count % 4 > 0)
		{
			teamCount++;
		}
		UIPageScrollPanel pageScroll = RoomContainer.GetComponent<UIPageScrollPanel>();
		pageScroll.PageCount = teamCount;
		ButtonLeft.gameObject.SetActive(!pageScroll.isFirstPage);
		ButtonRight.gameObject.SetActive(!pageScroll.isLastPage);
		if (teamCount == 0)
		{
			NoRoomPrompt.SetActive(true);
			return;
		}
		else
		{
			NoRoomPrompt.SetActive(false);
		}

		for (int i = 0; i < teamCount; i++)
		{
			GameObject item = NGUITools.AddChild(RoomContainer, RoomIntoItemTemplate);

			RoomInfoItem itemInfo = item.GetComponent<RoomInfoItem>();
			if (itemInfo)
			{
				itemInfo.setRoomInfo(i * 4);
			}
		}
		UIGrid grid = RoomContainer.GetComponent<UIGrid>();
		grid.Reposition();
	}
	/// <summary>
	/// Moves one page back, then re-shows the arrows so that the first page hides left and the last
	/// page hides right.
	/// </summary>
	public void OnHandleLeft()
	{
		UIPageScrollPanel pageScroll = RoomContainer.GetComponent<UIPageScrollPanel>();
		pageScroll.SetPageDirect(pageScroll.CurPageIndex - 1);
		ButtonLeft.gameObject.SetActive(!pageScroll.isFirstPage);
		ButtonRight.gameObject.SetActive(!pageScroll.isLastPage);
	}
	public void OnHandleRight()
	{
		UIPageScrollPanel pageScroll = RoomContainer.GetComponent<UIPageScrollPanel>();
		pageScroll.SetPageDirect(pageScroll.CurPageIndex + 1);
		ButtonLeft.gameObject.SetActive(!pageScroll.isFirstPage);
		ButtonRight.gameObject.SetActive(!pageScroll.isLastPage);
	}
	public static void JoinRoom(EliteDungeonData.STeamData teamData)
	{
		// Null team data or a missing window sends nothing; otherwise it joins by the team's index
		// and leader on the stored map.
		if (teamData == null)
		{
			return;
		}
		if (Instance != null)
		{
			MainPlayer.Instance.JoinDungeonRoom(MapId_, teamData.index, teamData.leaderSn, string.Empty);
		}
	}
	public void OnButtonJoinQuick()
	{
		if (!CanEnter)
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.OFFLINE_ARENA_NO_COUNT);
			return;
		}
		// Unlike JoinRoom, this passes -1 for both the team index and the leader.
		MainPlayer.Instance.JoinDungeonRoom(MapId_, -1, -1, string.Empty);
	}
	public void OnButtonCreateRoom()
	{
		if (!CanEnter)
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.OFFLINE_ARENA_NO_COUNT);
			return;
		}
		MainPlayer.Instance.CreateDungeon(-1, (short)MapId_, null);
	}
	/// <summary>
	/// 发送申请列表
	/// </summary>
	/// <param name="mapId"></param>
	public static void RequestList(int mapId)
	{
		MainPlayer.Instance.RefreshDungeonRoomList(mapId);
	}
	/// <summary>
	/// Mirrors OpenRoomListView for team mode: an open window is redrawn with its stored MapId_,
	/// and a closed one is opened for mapId.
	/// </summary>
	public static void OpenTeamInfoView(int mapId)
	{
		//gui
		if (WindowControl.CheckWindowShow((int)WindowID.WindowID_TeamView))
		{
			if (Instance != null)
			{
				Instance.ShowTeamInfoView();
			}
		}
		else
		{
			MapId_ = mapId;
			RoomListOrTeamInfoView_ = false;
			WindowControl.ShowWindowWithCheckCoExist((int)WindowID.WindowID_TeamView,true,true,true);
		}
	}
	/// <summary>
	/// Drop items are laid out six per row from (50, -90), 70 apart across and 66 down. For
	/// example, i = 7 is row 1, column 1, at (120, -156). The start button shows only for the
	/// leader. A null map returns before that, keeping the button state and MaxMemberCount.
	/// </summary>
	private void setMapInfo(MapReference mr)
	{
		while (ItemContainer.transform.GetChildCount() > 0)
		{
			NGUITools.Destroy(ItemContainer.transform.GetChild(0).gameObject);
		}
		if (mr == null)
		{
			return;
		}

		MapName.text = mr.Name;
		MapDescription.text = mr.MapDesc;
		MapLevel.text = string.Format("{0}" + ErrorCodes.GetText(ErrorCodes.COMMON_LEVEL), mr.RecommendLevel);
		MaxMemberCount = mr.MaxPlayer;
		DropTableConfig[] drop = mr.DropItem;
		if (drop != null)
		{
			int itemWidth = 60;
			int xx = 0;
			int yy = 0;
			for (int i = 0; i < drop.Length; i++)
			{
				GameObject dungeonGoodsItem = NGUITools.AddChild(ItemContainer, GoodsItemTemplate);
				yy = i / 6;
				xx = i % 6;
				Vector3 pos = new Vector3(50, -90, 0);
				pos.x += xx * (itemWidth + 10);
				pos.y -= yy * (itemWidth + 6);
				dungeonGoodsItem.transform.localPosition = pos;
				DungeonGoodsItem comp = dungeonGoodsItem.GetComponent<DungeonGoodsItem>();
				if (comp)
				{
					comp.setIcon(drop[i].item_ref, 0);
				}
			}
		}
		else
		{
			Debug.Log("dropItem count null");
		}

		ButtonStart.SetActive(EliteDungeonData.IsSelfLeader());
	}
	/// <summary>
	/// Hides all four slots, then shows one slot per member in list order, stopping at the first
	/// index past the list. Members beyond the fourth are not shown.
	/// </summary>
	private void setMembers()
	{
		MemberCount.text = string.Format("{0}/{1}", EliteDungeonData.GetMemberCount(), MaxMemberCount);
		MemberOne.gameObject.SetActive(false);
		MemberTwo.gameObject.SetActive(false);
		MemberThree.gameObject.SetActive(false);
		MemberFour.gameObject.SetActive(false);
		int memberMeet = 0;
		if (memberMeet >= EliteDungeonData.s_memberList.Count)
			return;
		MemberOne.gameObject.SetActive(true);
		MemberOne.setItemInfo(memberMeet);
		memberMeet++;

		if (memberMeet >= EliteDungeonData.s_memberList.Count)
			return;
		MemberTwo.gameObject.SetActive(true);
		MemberTwo.setItemInfo(memberMeet);
		memberMeet++;

		if (memberMeet >= EliteDungeonData.s_memberList.Count)
			return;
		MemberThree.gameObject.SetActive(true);
		MemberThree.setItemInfo(memberMeet);
		memberMeet++;

		if (memberMeet >= EliteDungeonData.s_memberList.Count)
			return;
		MemberFour.gameObject.SetActive(true);
		MemberFour.setItemInfo(memberMeet);
	}
	public void OnButonExit()
	{
		// Leaves the room, then asks for the map's room list again.
		MainPlayer.Instance.ExitDungeonRoom(MapId_);
		RequestList(MapId_);
	}
	// 接受到退出地图的消息
	public static void OnMemberExit(int sn)
	{
		// Ignored unless the window exists and is active. The player's own exit requests the room
		// list again; anyone else's redraws the member slots.
		if (instance_ == null)
		{
			return;
		}
		if (instance_.gameObject.activeInHierarchy)
		{
			if (MainPlayer.Instance.Sn == sn)
			{
				RequestList(MapId_);
			}
			else
			{
				instance_.setMembers();
			}
		}
	}
	public void OnButtonEnter()
	{
		// Only the first (OK) button of this box starts the dungeon, in OnCommonMsgBox.
		CommonMsgBoxUI.CreateCommonMsgBox(this.OnCommonMsgBox, ErrorCodes.GetText(ErrorCodes.COMMON_PROMPT), ErrorCodes.GetText(ErrorCodes.DUNGEON_IS_ENTER_DUNGEON), ErrorCodes.GetText(ErrorCodes.COMMON_OK), ErrorCodes.GetText(ErrorCodes.COMMON_CANCEL));
	}
	void OnCommonMsgBox(CommonMsgBoxUI.CommonMsg om)
	{
		if (om.ct_ == CommonMsgBoxUI.ClickType.First)
		{
			MainPlayer.Instance.StartDungeon(MapId_);
		}
	}
	void OnHandleChat()
	{
		ChatUI.OpenChatMianFace();
	}
	public void HandleInvite()
	{
		// Sends at most one message per InviteSendInterval. The timer resets only once the map
		// reference is found. The text gives the free places as MaxMemberCount minus current
		// members.
		if (GameTimer.mtime - LastInviteSendTime > InviteSendInterval)
		{
			string info = null;
			MapReference mr = Global.mapr_mgr.GetReference(MapId_);
			if (mr == null) return;
			LastInviteSendTime = GameTimer.mtime;
			int needNum = MaxMemberCount - EliteDungeonData.GetMemberCount();
			if (MiscDungeon.IsEliteDungeon(MapId_))
			{
				info = string.Format(ErrorCodes.GetText(ErrorCodes.TEAMVIEW_HERO_HALL), mr.Name, needNum);
			}
			else if (MiscDungeon.IsKingDefence(MapId_))
			{
				info = string.Format(ErrorCodes.GetText(ErrorCodes.TEAMVIEW_KING_PROTECT), needNum);
			}
			Chat.Instance.SendChat(1, info, 1);
		}
	}
	public void OnHanldeInviteViewButtonClose()
	{
		OnCloseIniteView();
	}
	/// <summary>
	/// Static so it can run without a reference; hides the invite panel and destroys its friend
	/// entries.
	/// </summary>
	public static void OnCloseIniteView()
	{
		Debug.Log("OnCloseIniteView");
		if (instance_ == null)
		{
			return;
		}
		instance_.InviteView.SetActive(false);
		while (instance_.FriendContainer.transform.GetChildCount() > 0)
		{
			NGUITools.Destroy(instance_.FriendContainer.transform.GetChild(0).gameObject);
		}
	}
	/// <summary>
	/// Runs on relationship changes, but only while the invite panel is visible. Rebuilds one entry
	/// per online friend and lets the list drag only above five entries. It shows the no-friend
	/// label when none were added and never hides that label.
	/// </summary>
	public void OnFreshIniteView()
	{
		Debug.Log("refresh inviteview");
		if (this.InviteView.activeInHierarchy == false)
		{
			return;
		}
		WaitPrompt.SetActive(false);
		while (FriendContainer.transform.GetChildCount() > 0)
		{
			NGUITools.Destroy(FriendContainer.transform.GetChild(0).gameObject);
		}
		UIGrid container = FriendContainer.GetComponent<UIGrid>();
		if (container == null)
		{
			return;
		}
		foreach (int friend in MainPlayer.Instance.Friends.Keys)
		{
			if (MainPlayer.Instance.Friends[friend] != null && MainPlayer.Instance.Friends[friend].OnLine)
			{
				GameObject go = NGUITools.AddChild(FriendContainer, FriendInfoTemplate);
				if (go != null)
				{
					go.transform.localPosition = new Vector3(0, 0, -5);
					go.SetActive(true);
					InvitiFrientInfo itemInfo = go.GetComponent<InvitiFrientInfo>();
					if (itemInfo != null)
					{
						itemInfo.FriendInfo = MainPlayer.Instance.Friends[friend];
					}
				}
			}
		}
		container.Reposition();
		FriendPanel.GetComponent<UIDraggablePanel>().enabled = FriendContainer.transform.GetChildCount() > 5;

		if (0 == FriendContainer.transform.GetChildCount())
		{
			LabelNoFriendOnline.SetActive(true);
		}
	}
	public void OnQuickInvite()
	{
		Debug.Log("发送快速邀请消息");
		OnCloseIniteView();
	}
}
