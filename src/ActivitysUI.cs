/*
 * Shows the daily activity list with four category filters, and offers static helpers that open
 * activities and item tips. On enable, InitActivityList destroys the grid's rows, walks the daily
 * activities from Global.activity_mgr, keeps those matching the current filter and creates one
 * PerActivityItem row per match under listGrid_. SortList then orders the activity references and
 * writes them into the rows by index, so activityItemList_ and activityList_ must stay the same
 * length. A daily active-count event re-runs SortList, and instance_ lets static callers and rows
 * tell whether the window exists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

public class ActivitysUI : MonoBehaviour
{
    /// <summary>
    /// Filter values stored in SortListType: 0 shows every daily activity, while 1, 2 and 3 keep
    /// those whose category passes IsExp, IsMaterial or IsHonor.
    /// </summary>
    const int SortListType_All = 0;
    const int SortListType_Exp = 1;
    const int SortListType_Item = 2;
    const int SortListType_Honor = 3;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy; CloseTheWnd and PerActivityItem.OnIconLoaded check it
    /// against null.
    /// </summary>
    public static ActivitysUI instance_;
    /// <summary>
    /// Template row cloned by InstanceObj for each listed activity.
    /// </summary>
    public PerActivityItem perItemObj_;

    public UIPanel listScrollPannel;
    public UIGrid listGrid_;

    /// <summary>
    /// Current filter; InitActivityList skips rebuilding when asked for this same value unless
    /// refresh is true.
    /// </summary>
    private int SortListType = 0;

    /// <summary>
    /// Parallel to activityItemList_: after SortList, the row at index i displays activityList_[i].
    /// </summary>
    private List<ActivityReference> activityList_ = new List<ActivityReference>();
    private List<PerActivityItem> activityItemList_ = new List<PerActivityItem>();

	void Awake(){
        instance_ = this;
        // Removed again in OnDestroy; removing a new delegate works because delegates on the same
        // method and target compare equal.
        ActivityManager.OnEvent_ActiveDailyCount += new Action<int>(OnActiveCount);
	}

    void OnDestroy()
    {
        ActivityManager.OnEvent_ActiveDailyCount -= new Action<int>(OnActiveCount);
        instance_ = null;
    }

	void OnEnable ()
	{
        // OnEnable passes refresh, so reopening the window rebuilds the list even though the
        // filter is unchanged.
        InitActivityList(SortListType, true);
	}

    void InitActivityList(int type, bool refresh = false)
    {
        // Clicking the tab already shown does nothing, so its rows and scroll position stay.
        if (SortListType == type && !refresh)
            return;
        SortListType = type;
        while (listGrid_.transform.GetChildCount() > 0)
        {
            NGUITools.Destroy(listGrid_.transform.GetChild(0).gameObject);
        }
        activityItemList_.Clear();
        activityList_.Clear();
        // Rows are created in the order ForEachDaily yields activities; their content is filled
        // only later by SortList.
        Global.activity_mgr.ForEachDaily(delegate (ActivityReference Ar)
        {
            if (SortListType == 0 ||
                (SortListType == 1 && ActivityCategory.IsExp(Ar.Category)) ||
                (SortListType == 2 && ActivityCategory.IsMaterial(Ar.Category)) ||
                (SortListType == 3 && ActivityCategory.IsHonor(Ar.Category)))
            {
                activityItemList_.Add(InstanceObj(Ar));
                activityList_.Add(Ar);
            }
        });
        // Sorting runs after all rows exist, because SortList reassigns content by index rather
        // than moving rows.
        SortList();
        listGrid_.Reposition();
        // Dragging is enabled only with more than four rows, so a list of four or fewer stays
        // fixed in the panel.
        bool IsNeedDragContent = activityItemList_.Count > 4;
        for (int i = 0; i < activityItemList_.Count; ++i)
        {
            UIDragPanelContents dragContent = activityItemList_[i].gameObject.GetComponent<UIDragPanelContents>();
            if (dragContent != null)
            {
                dragContent.enabled = IsNeedDragContent;
            }
        }
        // Grid and panel position, the clip area and any SpringPanel are reset to fixed values so
        // the previous list's scroll offset and spring motion do not carry over.
        listGrid_.transform.localPosition = new Vector3(-200, 171, 0);
        listScrollPannel.transform.localPosition = new Vector3(61.6f, -15, -100);
        listScrollPannel.clipRange = new Vector4(0, 0, 800, 520);
        SpringPanel SpringPan = listScrollPannel.GetComponent<SpringPanel>();
        if (SpringPan != null)
        {
            SpringPan.enabled = false;
        }
    }

    void SortList()
    {
        // Only the references are sorted; the row objects keep their grid order and are re-filled
        // from the sorted list.
        activityList_.Sort(CompareByLevel);
        for (int i = 0; i < activityList_.Count; i++)
        {
            activityItemList_[i].SetItemInfor(activityList_[i]);
        }
    }

	public PerActivityItem InstanceObj(ActivityReference Ref)
	{
		// Clones the template under the grid with the template's local scale and position; the
		// grid's Reposition lays the rows out afterwards.
		PerActivityItem obj=(PerActivityItem)GameObject.Instantiate(perItemObj_); 
        obj.transform.parent = listGrid_.transform;
        obj.transform.localScale = perItemObj_.transform.localScale;
        obj.transform.localPosition = perItemObj_.transform.localPosition;
        obj.gameObject.SetActive(true);
        return obj;
    }
    /// <summary>
    /// 活动比较器
    /// </summary>
    static int CompareByLevel(ActivityReference one, ActivityReference other)
    {
        // Activities whose enter check passes come before those that fail, and within each group
        // the lower MinLevel comes first. OFFLINE_ARENA_NO_COUNT counts as passing, so running out
        // of arena attempts alone does not move an entry down. For example, A passes with MinLevel
        // 30 and B fails with MinLevel 10: the method returns -1 and A is listed first.
        int ret = ActivityManager.CheckEnterCondition(one, true);
        if (ErrorCodes.IsOK(ret == ErrorCodes.OFFLINE_ARENA_NO_COUNT ? ErrorCodes.NONE : ret))
        {
            ret = ActivityManager.CheckEnterCondition(other, true);
            if (ErrorCodes.IsOK(ret == ErrorCodes.OFFLINE_ARENA_NO_COUNT ? ErrorCodes.NONE : ret))
            {
                return one.MinLevel.CompareTo(other.MinLevel);
            }
            return -1;
        }
        else
        {
            ret = ActivityManager.CheckEnterCondition(other, true);
            if (ErrorCodes.IsOK(ret == ErrorCodes.OFFLINE_ARENA_NO_COUNT ? ErrorCodes.NONE : ret))
            {
                return 1;
            }
            return one.MinLevel.CompareTo(other.MinLevel);
        }
    }
    /// <summary>
    /// 活跃值变更
    /// </summary>
    void OnActiveCount(int count)
    {
        // Enter conditions can change with the active count, so the existing rows are re-sorted
        // and re-filled without being recreated.
        SortList();
    }
	void OnHandleAll()
	{
		// Tab handlers: each switches the filter and rebuilds the list only when it differs from
		// the current one.
		InitActivityList(SortListType_All);
	}

	void OnHandleExp()
	{
		InitActivityList(SortListType_Exp);
	}

	void OnHandleItem()
	{
		InitActivityList(SortListType_Item);
	}

	void OnHandleHonor()
	{
		InitActivityList(SortListType_Honor);
	}

	//点击显示物品栏信息有关的接口-------------------------------------------------------------
	public static void ShowItemTips(ClientItem items)
	{
        // An IK1 of 0 takes the equipment path: if the player wears an item found by the same IK3,
        // a comparison tip shows both, otherwise a single equipment tip; any other IK1 shows a
        // plain item tip. Each tip is placed at the mouse position.
        if (items.reference.IK1 == 0)
        {
            ClientItem EquipTemp = MainPlayer.Instance.GetEquipByIK3FromEquips(items.reference.IK3);
            if (EquipTemp != null)
            {
                GameObject equiptip = MianFaceUI.ShowCompareEquipTip();
                CompareEquipTipUI equipUI = equiptip.GetComponent<CompareEquipTipUI>();
                equipUI.UpdateEquipsInfo(items, EquipTemp, 0, "UseInChat");
                TipControl tipControl = equiptip.GetComponent<TipControl>();
                tipControl.SetTipPos(Input.mousePosition);
            }
            else
            {
                GameObject equiptip = MianFaceUI.ShowEquipTip();
                EquipTipUI equipUI = equiptip.GetComponent<EquipTipUI>();
                equipUI.UpdateEquipInfo(items, 0, "UseInChat");
                TipControl tipControl = equiptip.GetComponent<TipControl>();
                tipControl.SetTipPos(Input.mousePosition);
            }
        }
        else
        {
            GameObject itemtip = MianFaceUI.ShowItemTip();
            ItemTipUI itemUI = itemtip.GetComponent<ItemTipUI>();
            itemUI.UpdateItemInfo(items, 0, "UseInChat");
            TipControl tipControl = itemtip.GetComponent<TipControl>();
            tipControl.SetTipPos(Input.mousePosition);
        }
	}
    //打开全民福利界面
	static void OpenActivitysUI()
	{
		WindowControl.ShowWindowWithCheckCoExist(60);
	}
	
	public static void OpenActivityView(int activityid)
	{
        // The reference is used without a null check, so activityid must name a known activity.
        ActivityReference Ar = Global.activity_mgr.GetReference(activityid);
        // The level check comes first, so a player below MinLevel sees the level prompt even when
        // the activity is also closed.
        if (MainPlayer.Instance.Level < Ar.MinLevel)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.ACTIVITY_LEVEL_TOO_LOWER), false, 0, 40, 1.5f);
            return;
        }  

        // Activity 55 runs its assist action even when IsOpen is false; any other activity must be
        // open.
        if( Ar.IsOpen || activityid == 55) // 竞技场特殊处理，不能开才能开
            AssistActionContainer.Excute(Ar.AssType);
        else
            GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.ACTIVITY_IS_CLOSED), false, 0, 40, 1.5f);
            
	}
	
	public static void CloseTheWnd()
	{
		if(instance_!=null) 
			instance_.gameObject.SetActive(false);
	}

	public static void OpenActivitysById(int id=-1)
	{
		// Opens the window only while World.IsCity() is true; elsewhere the call does nothing.
		if(World.IsCity())
		{
			OpenActivitysUI();
		}
	}
}
