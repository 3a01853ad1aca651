/*
 * Lists pending compensation entries from MainPlayer.Instance.CompensateCache and shows the
 * details of the selected one. CompensationButtonItem buttons form a single-selection group
 * through the static currentItem and raise selectedItemEvent. GameCompensationUI handles that
 * event by filling in the name, expiry date, text, currency amounts and up to six item slots.
 * CompensationGrid lays out the active buttons on its next Update after repositionNow is set.
 * Claiming sends a request for currentItem's id; the result event rebuilds the list and reselects
 * the first row, and an empty cache closes the window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class CompensationButtonItem : MonoBehaviour
{
    private string _id;
    private bool _select;
    public UILabel nameLabel;
    public UISprite awardIcon;
    public UISprite downSprite;
    public UISprite upSprite;

    /// <summary>
    /// Shared by all buttons, so only one of them is selected at a time; deselecting does not clear
    /// it.
    /// </summary>
    static public CompensationButtonItem currentItem = null;
    static public event System.Action<string> selectedItemEvent;

    public void Awake()
    {
        // _select starts false, so this call does nothing because of the change guard; the sprites
        // keep their scene state.
        Select(false);
    }
    public string ID
    {
        set
        {
            _id = value;
        }
        get
        {
            return _id;
        }
    }
    public void SetName(string name)
    {
        nameLabel.text = name;
    }
    /// <summary>
    /// Acts only on a change. Selecting first deselects the previous currentItem (that nested call
    /// leaves currentItem alone), takes its place, then raises the event. Re-selecting the selected
    /// button therefore raises no event.
    /// </summary>
    public void Select(bool b)
    {
        if (_select != b)
        {
            _select = b;
            downSprite.gameObject.SetActive(b);
            upSprite.gameObject.SetActive(!b);
            if (_select)
            {
                if (null != currentItem)
                {
                    currentItem.Select(false);
                }

                currentItem = this;
            }

            if (null != selectedItemEvent && _select)
            {
                //选中，设置currentItem，并且发送事件
                selectedItemEvent(ID);
            }
        }
    }
    private void OnClick()
    {
        Select(true);
    }
}

/// <summary>
/// A very simple grid. Attach to an empty game object and place your
/// prefabs as its children. The script will then arrange them in a
/// grid pattern.
/// </summary>
public class CompensationGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }
    public Arrangement arrangement;

    public float cellWidth = 200f;
    public float cellHeight = 200f;
    /// <summary>
    /// 0 lays the children out in a single column going downwards; a positive value wraps them into
    /// columns of that many rows.
    /// </summary>
    public int maxPerLine = 0;
    public bool repositionNow = false;
    public BoxCollider backGroundBoxCollider = null;

    float startX = 0f;
    float startY = 0f;

    void Start()
    {
        Debug.Log("ActivityGrid startX=" + startX + ",startY=" + startY);
    }

    void Update()
    {
        // Layout is deferred to Update, so repeated requests within one frame cause only one
        // Reposition.
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    public void Reposition()
    {
        float x = 0;
        float y = 0;

        int isActiveChildCount = 0;

        if (arrangement == Arrangement.Horizontal)
        {
            for (int i = 0; i < gameObject.transform.childCount; ++i)//it may not all have active
            {
                Transform t = gameObject.transform.GetChild(i);
                if (t.gameObject.activeInHierarchy)
                {

                }
            }
        }
        else//根据要求会从最右侧 排列
        {
            for (int i = 0; i < gameObject.transform.childCount; ++i)//it may not all have active
            {
                Transform t = gameObject.transform.GetChild(i);

                //注册，都从最右侧开始
                if (t.name != "bg" && t.gameObject.activeInHierarchy)
                {
                    // Index / maxPerLine picks the column and index % maxPerLine the row; e.g.
                    // maxPerLine 3, cellWidth 200, cellHeight 100 puts the fifth active child
                    // (index 4) at x 200, y 100.
                    if (maxPerLine > 0)
                    {
                        x = (isActiveChildCount / maxPerLine) * cellWidth;
                        y = (isActiveChildCount % maxPerLine) * cellHeight;
                    }
                    else
                    {
                        // Without wrapping, each active child sits cellHeight lower than the one
                        // before.
                        y = startY - cellHeight * isActiveChildCount;
                    }
                    t.localPosition = new Vector3(startX + x, y, t.localPosition.z);
                    isActiveChildCount++;
                    Debug.Log("Reposition Name=" + t.name);
                }
            }
            if (backGroundBoxCollider)
            {
                // The box is sized to the active children and centred at half its size with y
                // negated, so it extends right and down from the grid origin; e.g. 4 children
                // without wrapping at cellHeight 100 give size.y 400 and center.y -200.
                Vector3 v = backGroundBoxCollider.size;
                Vector3 v2 = backGroundBoxCollider.center;
                if (arrangement == Arrangement.Horizontal)
                {
                    if (maxPerLine > 0)
                    {
                        v.x = (((float)isActiveChildCount) * cellWidth) / maxPerLine + cellWidth;
                    }
                }
                else
                {
                    if (maxPerLine > 0)
                    {
                        v.y = (((float)isActiveChildCount) * cellHeight) / maxPerLine + cellHeight;
                    }
                    else
                    {
                        v.y = cellHeight * isActiveChildCount;
                    }
                }
                v2.x = v.x / 2;
                v2.y = -v.y / 2;
                backGroundBoxCollider.size = v;
                backGroundBoxCollider.center = v2;
            }
        }
    }
}

//奖励列表为空 不需要显示这个窗口
public class GameCompensationUI : MonoBehaviour
{
    public Camera uiCamer;
    public UIDraggablePanel dragListPanel;
    public GameObject activityList;
    public CompensationGrid grid;
    public CompensationButtonItem activityButtonItem;
    public UILabel Label_Name;
    public UILabel Label_DaoQiTime;
    public UILabel Label_Des;
    public UILabel gold_text;
    public UILabel money_text;
    /// <summary>
    /// Needs at least six slots; Awake and OnSelectedItem index entries 0 to 5.
    /// </summary>
    public List<UIBagItem> bagItemList = new List<UIBagItem>();
    /// <summary>
    /// Starts with the template button and grows only through CreateItem; rows are reused across
    /// refreshes and surplus ones hidden.
    /// </summary>
    private List<CompensationButtonItem> itemList = new List<CompensationButtonItem>();
    private TipControl CurTip_;
    void Awake()
    {
        CompensationButtonItem.selectedItemEvent += OnSelectedItem;

        // The template is hidden but kept as itemList[0], so it becomes the first row once
        // ShowList activates it.
        activityButtonItem.gameObject.SetActive(false);
        itemList.Add(activityButtonItem);
        for (int i = 0; i < 6; i++)
        {
            bagItemList[i].OnItemClick += OnBagItemClick;
        }
    }
    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable means results are handled only while
    /// visible; the list is rebuilt every time the window opens.
    /// </summary>
    void OnEnable()
    {
        MainPlayer.ResponseCompensateResultEvent += OnResponseCompensateResultEvent;
        ShowList();
        ShowFirstItem();      
    }
    void OnDisable()
    {
        MainPlayer.ResponseCompensateResultEvent -= OnResponseCompensateResultEvent;
    }
    void OnDestroy()
    {
        CompensationButtonItem.selectedItemEvent -= OnSelectedItem;
    }
    void ShowList()
    {
        int index = 0;
        int showCount = 0;
        // Rows follow cache order; existing buttons are reused before new ones are cloned, and
        // index and showCount always advance together.
        for (int i = 0; i < MainPlayer.Instance.CompensateCache.Count; ++i)
        {
            MainPlayer.CompensateData v = MainPlayer.Instance.CompensateCache.GetByIndex(i);
            //show one.
            CompensationButtonItem c;
            if (index < itemList.Count)
            {
                c = itemList[index];
            }
            else
            {
                c = CreateItem();
            }
            c.ID = v.id;
            c.SetName(v.id);
            c.gameObject.SetActive(true);
            index++;
            showCount++;
        }
        //hide unused
        for (; index < itemList.Count; index++)
        {
            CompensationButtonItem c = itemList[index];
            c.gameObject.SetActive(false);
        }
        grid.repositionNow = true;

        // Dragging is enabled only when there are more than six rows.
        dragListPanel.enabled = showCount > 6;

        // With no entries, the icon is hidden and the window deactivates itself.
        if (showCount == 0)
        {
            CompensateIcon.Instance.Hide();
            Close();
        }
    }
    void ShowFirstItem()
    {
        // Selects the first row when it is active. If that row is already selected, Select's guard
        // means no event is raised.
        if (itemList.Count >= 1)
        {
            CompensationButtonItem item = itemList[0];
            if (item.gameObject.activeInHierarchy)
            {
                item.Select(true);
            }
        }      
    }
    private CompensationButtonItem CreateItem()
    {
        // Clones the template at the list's position; assigning transform.parent keeps the world
        // scale, so the local scale is reset to 1 afterwards.
        GameObject itemGo = UnityEngine.GameObject.Instantiate(activityButtonItem.gameObject, activityList.transform.position, activityList.transform.rotation) as UnityEngine.GameObject;
        itemGo.transform.parent = activityList.transform;
        itemGo.transform.localScale = new Vector3(1, 1, 1);
        CompensationButtonItem c = itemGo.GetComponent<CompensationButtonItem>();
        itemList.Add(c);
        return c;
    }
    void OnSelectedItem(string ID)
    {
        MainPlayer.CompensateData data = MainPlayer.Instance.CompensateCache.Get(ID);
        if (data != null)
        {
            // Unknown ids leave every field unchanged. Months and days go into the expiry text
            // without zero padding.
            Label_Name.text = data.id;
            
            DateTime dt = GlobalFun.GetDateTime(data.expire_time);
            Label_DaoQiTime.text = ErrorCodes.GetText(ErrorCodes.COMMON_DAO_QI_TIME) + dt.Year + "-" + dt.Month + "-" + dt.Day;

            Label_Des.text = data.comment;
            gold_text.text = data.amount.ToString();
            money_text.text = data.money.ToString();
            // All slots are hidden first, and only the first six item references that resolve are
            // shown; item_cnt_list is read at the same index as item_ref_list.
            for (int i = 0; i < 6; i++)
            {
                bagItemList[i].gameObject.SetActive(false);
            }
            Debug.Log("GameCompensationUI.OnSelectedItem item_ref_list.Count=" + data.item_ref_list.Count);
            for (int i = 0; i < data.item_ref_list.Count; i++)
            {
                int itemRef = data.item_ref_list[i];
                int cnt = data.item_cnt_list[i];
                if (i < 6)
                {
                    ItemReference item = Global.item_mgr.GetReference(itemRef);
                    if (item != null)
                    {
                        bagItemList[i].SetItemInfo(item, cnt, 0, true, true);
                        bagItemList[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        LOG.Debug("not find");
                    }
                }

            }
        }

    }
    void OnBagItemClick(int index)
    {
        // Slots are filled in list order, so the clicked slot index maps straight into the
        // selected entry's ref and count lists.
        MainPlayer.CompensateData data = MainPlayer.Instance.CompensateCache.Get(CompensationButtonItem.currentItem.ID);
        int itemRef = data.item_ref_list[index];
        int cnt = data.item_cnt_list[index];

        ItemReference tip_item = Global.item_mgr.GetReference(itemRef);

        if (tip_item != null)
        {
            MianFaceUI.ShowTip((int)tip_item.ID, cnt, Input.mousePosition);
        }
        else
        {
            LOG.Debug("not find");
        }
    }

    void Close()
    {
        gameObject.SetActive(false);
    }
    void OnGetClick()
    {
        // Sends a claim for the currently selected entry; the using block disposes the packet
        // after sending.
        using (MsgPacket.RequestCompensateBase packet = new MsgPacket.RequestCompensateBase())
        {
            packet.setID(CompensationButtonItem.currentItem.ID);
            packet.Send();
            LOG.Debug("GameCompensationUI.OnGetClick " + CompensationButtonItem.currentItem.ID);
        }
    }
    void OnResponseCompensateResultEvent(string id)
    {
        // Rebuilds the list from the updated cache. OnSelectedItem is then called directly because
        // ShowFirstItem raises no event when the first row is already selected, which would leave
        // stale details.
        ShowList();
        ShowFirstItem();

        if (itemList.Count >= 1)
        {
            CompensationButtonItem item = itemList[0];
            OnSelectedItem(item.ID);
        }
    }

    public static void ShowUI()
    {
        // Opens the window through WindowControl with window id 80.
        WindowControl.ShowWindowWithCheckCoExist(80, true, true, true);
    }
}
