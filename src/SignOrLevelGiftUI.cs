/*
 * Level gift window with one row per config row of the misc reference LEVEL_GIFT_MISC_INDEX; row
 * states refresh each time the window is enabled. Awake creates rows only for gifts not yet
 * claimed. UpdateState later destroys rows whose gift has been claimed, so the list shrinks to
 * unclaimed gifts. When none are left, the all-received label shows.
 */
using UnityEngine;
using System.Collections.Generic;

public class SignOrLevelGiftUI : MonoBehaviour 
{
    private const int           LEVEL_GIFT_MISC_INDEX = 9;

    public GameObject           lblAllRcvd;
    public UIGrid               itemGrid;
    public SignOrLevelGiftItem  itemTemplate;
    public UIDraggablePanel     dragPanel;

    /// <summary>
    /// Parallel to misc_conf: entry i belongs to config row i, and null marks a gift that was
    /// already claimed or a row that was destroyed.
    /// </summary>
    List<SignOrLevelGiftItem>   items = new List<SignOrLevelGiftItem>();

    void Awake()
    {
        InitItem();
    }

    void OnEnable()
    {
        UpdateState();
    }

    void Close()
    {
        this.gameObject.SetActive( false );
    }

    void InitItem()
    {
        MiscReference miscRef = Global.misc_mgr.GetMiscReference(LEVEL_GIFT_MISC_INDEX);

        if (miscRef == null || miscRef.misc_conf == null || miscRef.misc_conf.Length == 0 || itemTemplate == null)
        {
            return;
        }
        int count = miscRef.misc_conf.Length;

        itemTemplate.gameObject.SetActive(false);

        for (int i = 0; i < count; i++)
        {
            if (!MainPlayer.Instance.HasLevelGift(miscRef.misc_conf[i].p1))
            {
                GameObject goItem = NGUITools.AddChild(itemGrid.gameObject, itemTemplate.gameObject);
                goItem.SetActive(true);
                // Names are zero-padded indices, so row 7 becomes "0007" and the names sort in
                // config order.
                goItem.name = i.ToString("0000");
                items.Add(goItem.GetComponent<SignOrLevelGiftItem>());
                // items[i] is the row just added, because exactly one entry is appended for each
                // index.
                items[i].SetItem(miscRef.misc_conf[i]);
            }
            else
            {
                items.Add( null );
            }
        }

        itemGrid.Reposition();
    }

    void UpdateState()
    {
        MiscReference miscRef = Global.misc_mgr.GetMiscReference(LEVEL_GIFT_MISC_INDEX);

        if (miscRef == null || miscRef.misc_conf == null || miscRef.misc_conf.Length == 0)
        {
            return;
        }

        int cannotRcvd = 0;
        int status = 0;

        // cannotRcvd counts gifts not yet claimed, both claimable and level-locked. Example: with
        // three rows where the first is claimed and the player's level reaches only the second,
        // the count is 2.
        for (int i = 0; i < miscRef.misc_conf.Length && i < items.Count; i++)
        {
            if (MainPlayer.Instance.HasLevelGift(miscRef.misc_conf[i].p1))
            {
                status = SignOrLevelGiftItem.RECEIVED;
            }
            else if (MainPlayer.Instance.Level >= miscRef.misc_conf[i].p1)
            {
                status = SignOrLevelGiftItem.CAN_RECEIVE;
                cannotRcvd++;
            }
            else
            {
                status = SignOrLevelGiftItem.CANT_RECEIVE;
                cannotRcvd++;
            }

            if (status == SignOrLevelGiftItem.RECEIVED && items[i])
            {
                items[i].gameObject.SetActive(false);
                // Destroy takes effect at the end of the frame, so the row is deactivated first to
                // hide it at once.
                Destroy(items[i].gameObject);
                items[i] = null;
            }
            else if (items[i])
            {
                items[i].SetStatus(status);
            }
        }

        itemGrid.repositionNow = true;
        lblAllRcvd.SetActive(cannotRcvd == 0);

        dragPanel.Reset();
        // Dragging is allowed only while seven or more gifts are unclaimed; the panel is reset
        // first either way.
        dragPanel.enabled = cannotRcvd >= 7 ? true : false;
    }

    public static void ShowUI()
    {
        WindowControl.ShowWindowWithCheckCoExist(WindowID.ID_GIFT);
    }
}
