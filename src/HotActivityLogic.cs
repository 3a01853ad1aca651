/*
 * Base MonoBehaviour for one hot-activity info panel: it holds the activity reference passed in by
 * HotContainer, sizes the scrollable description area and lays out time-limited award groups.
 * Subclasses pass a LimitTimeSection array to CreateLimitTimeCommon, which copies it into
 * subGroupConfigList and builds one sub-group panel per section, filling each with pooled award
 * items. RefreshSubGroupAwardCaption then labels every group through the IsGetSubGroupAward and
 * IsSubGroupCanAward hooks and sets isCanAward, which the container reads through CanAward to
 * enable its button. The container calls Init, SetRef and UpdateInfo in that order before it
 * queries the bottom-area hooks. HotAwardItemTpl is the item cell that shows an icon and a
 * description line.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 活跃度活动 显示逻辑基类
/// </summary>
public class HotActivityLogic : MonoBehaviour
{
    public UIDraggablePanel dragPanel; //拖动裁剪框
    public UIGrid awardUIGrid; //奖励格子
    public HotAwardItemTpl awardItemTpl; //奖励模版
    public GameObject groupContainer; //分组父容器
    public HotGroupAwardTpl awardGroupTpl; //分组活动模版
    public HotSubGroupAwardTpl awardSubGroupTpl; //子分组活动模版
    public HotTextInfoTpl hotTextInfoTpl; //文字描述模版
    public GameObject hotAwardArea; //底部奖励显示区，需根据描述高度调整位置
    public BoxCollider scrollCollider; //触发滚动的colider

    protected int _height; // 不包括奖励部分
    /// <summary>
    /// Pool of award item instances. CreateSubGroupAwardLayout reuses them by index and
    /// instantiates only when the pool runs out, and this class never removes entries from it.
    /// </summary>
    protected List<HotAwardItemTpl> itemList = new List<HotAwardItemTpl>();
    protected List<HotGroupAwardTpl> groupList = new List<HotGroupAwardTpl>();
    /// <summary>
    /// Sub-group panels of the current layout. They are destroyed and the list is cleared at the
    /// start of every layout pass.
    /// </summary>
    protected List<HotSubGroupAwardTpl> groupSubList = new List<HotSubGroupAwardTpl>();
    /// <summary>
    /// Rebuilt from the section array by CreateLimitTimeCommon. Position i in this list is the
    /// groupIndex passed to the subclass hooks.
    /// </summary>
    protected List<SubGroupAwardConfig> subGroupConfigList = new List<SubGroupAwardConfig>();

    /// <summary>
    /// 活动ID
    /// </summary>
    public int ID
    {
        get
        {
            // Needs SetRef to have run first, because Ref is null until then and is set back to
            // null in OnDestroy.
            return Ref.ID;
        }
    }

    /// <summary>
    /// 当前活动的关联数据
    /// </summary>
    public ActivityReference Ref;

    /// <summary>
    /// 设置此活动的关联数据
    /// </summary>
    /// <param name="ar"></param>
    public void SetRef(ActivityReference ar)
    {
        Ref = ar;
    }

    /// <summary>
    /// 信息描述区的高度
    /// </summary>
    public int Height
    {
        get
        {
            return _height;
        }
    }

    /// <summary>
    /// 热门活动全屏区容器
    /// </summary>
    protected HotContainer hotContainer;

    /// <summary>
    /// 外界初始化调用，提供了容器的控制器句柄
    /// </summary>
    /// <param name="hotContainer"></param>
    public void Init(HotContainer hotContainer)
    {
        this.hotContainer = hotContainer;
    }

    /// <summary>
    /// 是否已经启动
    /// </summary>
    protected bool started = false;

    /// <summary>
    /// 是否有可领取的奖励
    /// </summary>
    protected bool isCanAward;

    #region 各个活动子类需要重写的几个方法

    /// <summary>
    /// 外界通知更新
    /// </summary>
    public virtual void UpdateInfo()
    {
        // The base version only resets scrolling and hands Ref to the text block. It leaves
        // _height and the scroll collider unchanged, so the text-only subclasses set those in
        // their own overrides.
        ResetDragPanel();
        hotTextInfoTpl.SetRef(Ref);
    }

    /// <summary>
    /// 是否有底部区域
    /// </summary>
    /// <returns></returns>
    public virtual bool HasBottom()
    {
        return false;
    }

    /// <summary>
    /// 底部区域是否有按钮显示
    /// </summary>
    /// <returns></returns>
    public virtual bool HasAward()
    {
        return false;
    }

    /// <summary>
    /// 按钮是否可以点击
    /// </summary>
    /// <returns></returns>
    public virtual bool CanAward()
    {
        // Passes true as the second argument. The button counts as clickable only when the
        // enter-condition check returns an OK code.
        return ErrorCodes.IsOK(ActivityManager.CheckEnterCondition(Ref, true));//验证开启条件
    }

    /// <summary>
    /// 底部的温馨提示文字
    /// </summary>
    /// <returns></returns>
    public virtual string GetWarmTip()
    {
        return string.Empty;
    }

    /// <summary>
    /// 按钮显示的文字
    /// </summary>
    /// <returns></returns>
    public virtual string GetAwardButtonText()
    {
        return ErrorCodes.GetText(ErrorCodes.HOT_ACTIVITY_GET_AWARD_LABEL);
    }

    /// <summary>
    /// 按钮的点击
    /// </summary>
    public virtual void DoAward()
    {
    }

    #endregion 各个活动子类需要重写的几个方法

    #region

    protected virtual void CreateAwardLayout()
    {

    }

    #endregion

    #region 热门活动面板的区域控制

    /// <summary>
    /// 重置拖动区域
    /// </summary>
    protected void ResetDragPanel()
    {
        if (null != dragPanel && null != dragPanel.panel)
        {
            dragPanel.ResetPos();
            // After ResetPos, a fixed position and clip rectangle are restored, so every newly
            // shown activity starts from the same scroll offset and visible area.
            dragPanel.transform.localPosition = new Vector3(260.19f, 210.0f, -2);
            dragPanel.panel.clipRange = new Vector4(-100.7f, -172.8f, 530.9f, 390.1f);
        }
    }

    /// <summary>
    /// 根据高度更新滚动触发区
    /// </summary>
    protected void UpdateScrollCollider()
    {
        // Scrolling is enabled only when _height is 380 or more; below that the collider is
        // switched off. Example: a _height of 500 gives size.y -500 and center.y -250.
        if (_height >= 380)
        {
            Vector3 tempSize = scrollCollider.size;
            Vector3 tempCenter = scrollCollider.center;
            tempSize.y = -_height;
            tempCenter.y = tempSize.y / 2;
            scrollCollider.size = tempSize;
            scrollCollider.center = tempCenter;
            scrollCollider.enabled = true;
        }
        else
        {
            scrollCollider.enabled = false;
        }
    }

    #endregion

    #region 奖励

    protected HotAwardItemTpl CreatAwardItem()
    {
        // Clones the template under the current awardUIGrid and adds the clone to the pool.
        // CreateSubGroupAwardLayout points awardUIGrid at the grid of the sub-group being filled.
        GameObject obj = Instantiate(awardItemTpl.gameObject, awardUIGrid.transform.position, awardUIGrid.transform.rotation) as GameObject;
        obj.SetActive(true);
        obj.transform.parent = awardUIGrid.transform;
        // Assigning parent keeps the world transform, so local scale is reset to one relative to
        // the new parent.
        obj.transform.localScale = new Vector3(1, 1, 1);
        HotAwardItemTpl item = obj.GetComponent<HotAwardItemTpl>();
        itemList.Add(item);
        return item;
    }

    /// <summary>
    /// Places a group panel at (x, y) inside groupContainer, with z fixed at 1, and records it in
    /// groupList.
    /// </summary>
    protected HotGroupAwardTpl CreateGroupAward(int x, int y)
    {
        GameObject obj = Instantiate(awardGroupTpl.gameObject, groupContainer.transform.position, groupContainer.transform.rotation) as GameObject;
        obj.SetActive(true);
        obj.transform.parent = groupContainer.transform;
        obj.transform.localPosition = new Vector3(x, y, 1);
        obj.transform.localScale = new Vector3(1, 1, 1);
        HotGroupAwardTpl item = obj.GetComponent<HotGroupAwardTpl>();
        groupList.Add(item);
        return item;
    }

    /// <summary>
    /// Same as CreateGroupAward, but for sub-group panels tracked in groupSubList, which the layout
    /// pass destroys and rebuilds.
    /// </summary>
    protected HotSubGroupAwardTpl CreateSubGroupAward(int x, int y)
    {
        GameObject obj = Instantiate(awardSubGroupTpl.gameObject, groupContainer.transform.position, groupContainer.transform.rotation) as GameObject;
        obj.SetActive(true);
        obj.transform.parent = groupContainer.transform;
        obj.transform.localPosition = new Vector3(x, y, 1);
        obj.transform.localScale = new Vector3(1, 1, 1);
        HotSubGroupAwardTpl item = obj.GetComponent<HotSubGroupAwardTpl>();
        groupSubList.Add(item);
        return item;
    }

    protected void CreateLimitTimeCommon(LimitTimeSection[] timeSection)
    {
        // With no sections, the previous configs and layout stay as they are.
        if (timeSection == null)
        {
            LOG.Trace("热门活动 timeSection = null");
            return;
        }
        // Clearing first keeps positions aligned with the section array, so groupIndex i always
        // maps to timeSection[i].
        subGroupConfigList.Clear();
        int count = timeSection.Length;
        for (int i = 0; i < count; ++i)
        {
            SubGroupAwardConfig subGroupAwardConfig = new SubGroupAwardConfig();
            subGroupAwardConfig.itemsConfigs = timeSection[i].item;
            subGroupAwardConfig.time = timeSection[i].time;
            subGroupAwardConfig.subCaption = timeSection[i].comment;
            subGroupConfigList.Add(subGroupAwardConfig);
        }
        CreateSubGroupAwardLayout();
    }

    protected void CreateSubGroupAwardLayout()
    {
        int itemListIndex = 0;
        int layoutX = 0;
        int layoutY = 0;
        // Pooled items are hidden and moved under groupContainer before the old sub-group panels
        // are destroyed. Destroying a GameObject also destroys its children, so without this step
        // the pooled items would be destroyed with the panels.
        for (int i = 0; i < itemList.Count; ++i)
        {
            itemList[i].gameObject.SetActive(false);
            itemList[i].transform.parent = groupContainer.transform;
        }
        for (int i = 0; i < groupSubList.Count; ++i)
            Destroy(groupSubList[i].gameObject);
        groupSubList.Clear();
        //子奖励分组
        string subCaption;
        SubGroupAwardConfig config;
        HotAwardItemTpl item;
        int count = subGroupConfigList.Count;
        for (int subGroupIndex = 0; subGroupIndex < count; ++subGroupIndex)
        {
            config = subGroupConfigList[subGroupIndex];
            subCaption = config.subCaption;
            ItemsConfig[] itemAward = config.itemsConfigs;
            if (itemAward != null)
            {
                // groupIndex, the end time and the panel are set only for sections that have
                // items. Sections with null items keep their place in subGroupConfigList but get
                // no panel.
                config.groupIndex = subGroupIndex;
                config.CalSubEndDateTime(Ref);
                HotSubGroupAwardTpl subGroupAward = CreateSubGroupAward(layoutX, layoutY);
                subGroupAward.SetSubCaption(subCaption);
                config.subGroupAwardTpl = subGroupAward;
                // Redirects awardUIGrid so that CreatAwardItem parents new items to this
                // sub-group's grid. After the loop, it refers to the last grid that was filled.
                awardUIGrid = subGroupAward.uigrid;
                int itemCount = itemAward.Length;
                for (int i = 0; i < itemCount; i++)
                {
                    var itemsConfig = itemAward[i];
                    ItemReference iRef = Global.item_mgr.GetReference(itemsConfig.id);
                    if (iRef != null)
                    {
                        // itemListIndex runs across all sub-groups, so pooled items are handed out
                        // in order, and new ones are created only once the pool is used up.
                        if (itemListIndex < itemList.Count)
                        {
                            item = itemList[itemListIndex];
                            item.transform.parent = awardUIGrid.transform;
                            item.transform.localScale = new Vector3(1, 1, 1);
                        }
                        else
                            item = CreatAwardItem();
                        ++itemListIndex;
                        string name = iRef.Name;
                        int count1 = itemsConfig.count;
                        item.SetRef(iRef);
                        item.SetDescription(name + "x" + count1);
                        item.gameObject.SetActive(true);
                    }
                    else
                        LOG.Trace("奖励物品 ID={0} 未配置", itemsConfig.id);
                }
                awardUIGrid.repositionNow = true;
                // Items sit two per row, so the row count is itemCount / 2 rounded up. Each row
                // takes 100 units, plus 60 per group. Example: 3 items give 2 rows, moving layoutY
                // down by 260. itemCount also counts entries whose item reference was missing.
                int lineCount = itemCount % 2 == 0 ? (itemCount / 2) : (itemCount / 2 + 1);
                layoutY -= lineCount * 100 + 60;
            }
        }
        Vector3 pos = hotAwardArea.transform.localPosition;
        // The award area starts just below the description text, at the text's y minus its height.
        pos.y = hotTextInfoTpl.transform.localPosition.y - hotTextInfoTpl.Height;
        hotAwardArea.transform.localPosition = pos;
        // layoutY is zero or negative, so _height is the total group height plus the text height.
        // It must be set before UpdateScrollCollider reads it.
        _height = -layoutY + hotTextInfoTpl.Height;
        UpdateScrollCollider();
        RefreshSubGroupAwardCaption();
    }

    protected void RefreshSubGroupAwardCaption()
    {
        // Reset so the flag reflects only this pass.
        isCanAward = false;
        {
            string strText;
            SubGroupAwardConfig config;
            int count = subGroupConfigList.Count;
            for (int i = 0; i < count; ++i)
            {
                config = subGroupConfigList[i];
                // Checks run in priority order: expired, then already claimed, then claimable.
                // Only the claimable branch sets isCanAward, so an expired or claimed group never
                // enables the button.
                if (config.subEndDateTime < XYTime.Now)
                    strText = config.caption + ErrorCodes.GetText(ErrorCodes.HOT_SOUL_LEVELUP_OVERDUE_AWARD);
                else if (IsGetSubGroupAward(i))
                    strText = config.caption + ErrorCodes.GetText(ErrorCodes.HOT_SOUL_LEVELUP_READY_AWARD);
                else if (IsSubGroupCanAward(i))
                {
                    strText = config.caption + ErrorCodes.GetText(ErrorCodes.HOT_SOUL_LEVELUP_CAN_AWARD);
                    isCanAward = true;
                }
                else
                    strText = config.caption;
                // Sections without items never got a panel, so their caption is computed but not
                // shown.
                if (config.subGroupAwardTpl != null)
                    config.subGroupAwardTpl.SetCaption(strText);
            }
        }
    }

    /// <summary>
    /// Used with List.Sort to order values from highest to lowest: it returns 1 when A is smaller,
    /// so A sorts after B. Example: 3, 7, 5 becomes 7, 5, 3.
    /// </summary>
    protected int Comparer(int A, int B)
    {
        if (A < B)
            return 1;
        else if (A == B)
            return 0;
        return -1;
    }

    /// <summary>
    /// With these default hooks, every unexpired group shows its plain caption and isCanAward stays
    /// false.
    /// </summary>
    protected virtual bool IsSubGroupCanAward(int groupIndex)
    {
        return false;
    }

    protected virtual bool IsGetSubGroupAward(int groupIndex)
    {
        return false;
    }

    #endregion

    #region 释放
    /// <summary>
    /// Drops references and has each config clear its panel and item links.
    /// </summary>
    void OnDestroy()
    {
        Ref = null;
        hotContainer = null;
        int count = subGroupConfigList.Count;
        for (int i = 0; i < count; ++i)
            subGroupConfigList[i].Dispose();
    }
    #endregion
}



/// <summary>
/// 替代AwardItemTpl，解耦热门活动与奖励模版
/// </summary>
public class HotAwardItemTpl : MonoBehaviour
{

    /// <summary>
    /// 图标
    /// </summary>
    public UISprite icon;


    /// <summary>
    /// 描述
    /// </summary>
    public UILabel desLabel;

    /// <summary>
    /// 设置图集
    /// </summary>
    public void SetAtlas(UIAtlas atlas)
    {
        icon.atlas = atlas;
    }

    /// <summary>
    /// 设置 物品
    /// </summary>
    public void SetRef(ItemReference itemRef)
    {
        // The icon file value gives both the atlas name and the sprite name through UIManager.
        icon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(itemRef.IconFile));
        icon.spriteName = UIManager.GetUISprintname(itemRef.IconFile);
    }

    /// <summary>
    /// 设置图标
    /// </summary>
    public void SetIcon(string spriteName)
    {
        icon.spriteName = spriteName;
    }

    /// <summary>
    /// 设置描述
    /// </summary>
    public void SetDescription(string des)
    {
        desLabel.text = des;
    }
}
