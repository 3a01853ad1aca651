/*
 * Drives the hot-activity screen: a list of activity buttons and an info panel whose
 * HotActivityLogic supplies the bottom award bar. Selecting a button raises
 * ActivityButtonItem.selectedItemEvent, and OnSelectedItem swaps in the panel opened for that
 * activity, wires its logic and refreshes the bottom bar. List buttons are pooled, with the hidden
 * template kept as the first entry. Award clicks go to DoAward. The active-count event and
 * RefreshContainer query the logic again to update the button and the selected item's icon.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


/// <summary>
/// 热门活动的容器
/// </summary>
public class HotContainer : MonoBehaviour
{
    public UIDraggablePanel dragListPanel;

    public ActivityGrid grid;

    public GameObject activityList;

    public ActivityButtonItem activityButtonTpl;

    public GameObject bottomGO;

    public UIImageButton awardButton;

    public UILabel awardButtonLabel;

    public GameObject goButton;

    public UILabel kindlyLabel;

    public GameObject hotInfoLoc;
    /// <summary>
    /// Button pool. Index 0 is the hidden template itself, so ShowList reuses it as the first
    /// visible button.
    /// </summary>
    List<ActivityButtonItem> itemList = new List<ActivityButtonItem>();

    #region

    void Awake()
    {
        // These are static events, so OnDestroy must unsubscribe or the handlers keep referencing
        // this destroyed container.
        ActivityButtonItem.selectedItemEvent += OnSelectedItem;
        ActivityManager.OnEvent_ActiveHotCount += OnEventActiveHotCount;
        activityButtonTpl.gameObject.SetActive(false);
        itemList.Add(activityButtonTpl);
    }

    void Start()
    {
        // ShowList must run before ShowFirstItem, which selects the first button only if ShowList
        // made it active.
        ShowList();
        ShowFirstItem();
        // OnEnable also runs before the first Start, and this flag keeps it from selecting
        // anything until the list exists.
        _isStart = true;
    }

    void OnDestroy()
    {
        ActivityButtonItem.selectedItemEvent -= OnSelectedItem;
        ActivityManager.OnEvent_ActiveHotCount -= OnEventActiveHotCount;
    }

    void Close()
    {
        gameObject.SetActive(false);
    }

    void OnEnable()
    {
        if (_isStart)
        {
            ShowFirstItem();
        }
    }
    ///为了保证原信息面板常驻，需要在每frame设置父节点是激活状态
    void FixedUpdate()
    {
        if (null != currentInfoPanel)
        {
            currentInfoPanel.SetActive(true);
        }
    }
    #endregion

    bool _isStart = false;

    GameObject currentInfoPanel;

    HotActivityLogic hotActivityLogic;

    void OnSelectedItem(ActivityReference Ref)
    {
        // The panel comes from the opener that a subclass's Initialize registered for this
        // activity ID.
        GameObject infoPanel = ActivityUIOpener.Open(Ref.ID);
        if (null == infoPanel)
        {
            LOG.Trace("[热门活动] 加载右侧信息区失败 ID={0}", Ref.ID);
            return;
        }
        // The previous panel is hidden and detached, so FixedUpdate keeps only the new one active
        // at the info location.
        if (null != currentInfoPanel)
        {
            currentInfoPanel.SetActive(false);
            currentInfoPanel.transform.parent = null;
        }
        currentInfoPanel = infoPanel;
        currentInfoPanel.transform.parent = hotInfoLoc.transform.parent;
        currentInfoPanel.transform.localScale = Vector3.one;
        currentInfoPanel.transform.localPosition = hotInfoLoc.transform.localPosition;
        currentInfoPanel.SetActive(true);

        // Init, SetRef and UpdateInfo must run in this order: UpdateInfo reads Ref, and subclasses
        // call back into the container from their Start. UpdateBottom then reads the hooks of the
        // new logic.
        hotActivityLogic = infoPanel.GetComponent<HotActivityLogic>();
        if (null != hotActivityLogic)
        {
            hotActivityLogic.Init(this);
            hotActivityLogic.SetRef(Ref);
            hotActivityLogic.UpdateInfo();
            UpdateBottom();
        }
        else
        {
            LOG.Trace("[热门活动] ID={0} 活动脚本为null", Ref.ID);
        }
        Debug.Log("OnSelectedItem() ID=" + Ref.ID);
    }

    public void RefreshContainer()
    {
        UpdateBottom();
        // Requires a selected button. OnEventActiveHotCount checks that CurrentItem is set before
        // doing the same work.
        ActivityButtonItem.CurrentItem.UpdateAwardIcon();
    }

    void UpdateBottom()
    {
        Debug.Log("HasBottom=" + hotActivityLogic.HasBottom());
        // Requires hotActivityLogic to be set. The bar shows only when HasBottom is true, and the
        // button shows only when HasAward is also true, with CanAward deciding whether it is
        // enabled.
        if (hotActivityLogic.HasBottom())
        {
            bottomGO.SetActive(true);
            if (hotActivityLogic.HasAward())
            {
                awardButtonLabel.text = hotActivityLogic.GetAwardButtonText();
                awardButton.gameObject.SetActive(true);
                awardButton.isEnabled = hotActivityLogic.CanAward();
            }
            else
            {
                awardButton.gameObject.SetActive(false);
            }
            kindlyLabel.text = hotActivityLogic.GetWarmTip();
        }
        else
        {
            bottomGO.SetActive(false);
        }
    }

    /// <summary>
    /// 重置拖动区域
    /// </summary>
    void ResetDragPanel()
    {
        if (null != dragListPanel && null != dragListPanel.panel)
        {
            dragListPanel.ResetPos();
            // Fixed position and clip rectangle of the list, restored after ResetPos.
            dragListPanel.transform.localPosition = new Vector3(-71.57f, 164.67f, -1);
            dragListPanel.panel.clipRange = new Vector4(-227.3f, -182.1f, 277.0f, 465.3f);
        }
    }

    void ShowFirstItem()
    {
        // Only an active first button is selected, so nothing is selected when no activity is
        // open.
        if (itemList.Count >= 1)
        {
            ActivityButtonItem btn = itemList[0];
            if (btn.gameObject.activeInHierarchy)
            {
                btn.Select(true);
                ResetDragPanel();
            }
        }
    }

    /// <summary>
    /// 显示热门活动列表
    /// </summary>
    void ShowList()
    {
        int index = 0;
        int showCount = 0;
        Global.activity_mgr.ForEachHot(ar =>
        {
            // Only open activities get a button. index walks the pool, reusing existing buttons
            // and creating new ones past its end.
            if (ar.IsOpen)
            {
                ActivityButtonItem item;
                if (index < itemList.Count)
                {
                    item = itemList[index];
                }
                else
                {
                    item = ActivityButtonItem.Create(activityList, activityButtonTpl.gameObject);
                    itemList.Add(item);
                }
                item.Init(ar);
                item.gameObject.SetActive(true);
                ++index;
                ++showCount;
                Debug.Log("显示活动选项ID=" + ar.ID);
            }
        });
        // Pooled buttons left over from an earlier, longer list are hidden rather than destroyed.
        while (index < itemList.Count)
        {
            ActivityButtonItem item = itemList[index];
            item.gameObject.SetActive(false);
            ++index;
        }
        grid.repositionNow = true;
        // Dragging is enabled only for more than six buttons. Example: six open activities leave
        // it off, and seven turn it on.
        dragListPanel.enabled = showCount > 6;//当达到了一个屏幕的高度
    }



    /// <summary>
    /// 点击领取按钮
    /// </summary>
    void OnAwardClick()
    {
        if (null != hotActivityLogic)
        {
            hotActivityLogic.DoAward();
        }
    }

    void OnEventActiveHotCount(int count)
    {
        // The event can arrive when no activity is selected; in that case there is nothing to
        // refresh.
        if (null == hotActivityLogic || null == ActivityButtonItem.CurrentItem)
        {
            return;
        }
        UpdateBottom();
        ActivityButtonItem.CurrentItem.UpdateAwardIcon();
    }

    /// <summary>
    /// 便携的显示函数
    /// </summary>
    public static void ShowUI()
    {
        // Opens the window with bring-to-front, auto-close and the co-existence check enabled.
        WindowControl.ShowWindowWithCheckCoExist(
            72,
            true, //BringToFront
            true, //AutoClose
            true  //checkCoExistWnd
            );
    }

}
