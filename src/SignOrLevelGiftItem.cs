/*
 * One reward row, used both for sign-in days and for level gifts, filled from a SignItemInfo array
 * or from a MiscConfig row. For level gifts, p1 is the required level. The pairs p2/p3 through
 * p10/p11, plus p12/p13 parsed from strings, give item id and count for six slots. SetStatus
 * switches the row between received, claimable and locked looks. Claiming checks bag space, marks
 * the row received, updates the tab counter, sends the claim through MainPlayer and refreshes
 * ClientReWardIcon.
 */
using UnityEngine;
using System.Collections.Generic;

public class SignOrLevelGiftItem : MonoBehaviour
{
    private int             levelLimit;
    /// <summary>
    /// Status codes for SetStatus; any value other than RECEIVED or CAN_RECEIVE gets the locked
    /// look.
    /// </summary>
    public const int        RECEIVED = 1;
    public const int        CAN_RECEIVE = 2;
    public const int        CANT_RECEIVE = 3;
    public const int        MaxGoods = 6;
    public UILabel          lblCondition;
    public ThingItem[]      items;

    public UILabel          lblStatus;
    public UIImageButton    btnStatus;
    public GameObject       spriteRcvd;
    public UITabCheckbox    tabRefresh;

    /// <summary>
    /// Set only by the MiscConfig overload of SetItem, and read by OnReceiveLevelGift.
    /// </summary>
    private MiscConfig      giftConf;
    static Color            ColorGray = new Color(193f / 255f, 193f / 255f, 193f / 255f);
    static Color            ColorGreen = new Color(75f / 255f, 180f / 255f, 16f / 255f);
    static Color            ColorRed = new Color(255f / 255f, 0, 0);
    static Color            ColorYellow = new Color(213f / 255f, 213f, 155f);

    void Awake()
    {
        lblStatus.text = ErrorCodes.GetText(ErrorCodes.COMMON_RECEIVE);
    }

    public void SetItem(MiscConfig giftConf)
    {
        // A row with no condition label or fewer than MaxGoods slots is left unchanged.
        if (lblCondition == null || items == null || items.Length < MaxGoods)
        {
            return;
        }
        this.giftConf = giftConf;
        lblCondition.text = string.Format(ErrorCodes.GetText(ErrorCodes.ACTIVE_LEVEL_GIFT_LEVEL_LABEL), giftConf.p1);
        levelLimit = giftConf.p1;

        // An id of zero or below clears the slot, so no item from an earlier fill stays visible.
        if (giftConf.p2 > 0)
        {
            items[0].SetItemInfor(Global.item_mgr.GetReference(giftConf.p2), giftConf.p3, true);
        }
        else
        {
            items[0].Clear();
        }

        if (giftConf.p4 > 0)
        {
            items[1].SetItemInfor(Global.item_mgr.GetReference(giftConf.p4), giftConf.p5, true);
        }
        else
        {
            items[1].Clear();
        }

        if (giftConf.p6 > 0)
        {
            items[2].SetItemInfor(Global.item_mgr.GetReference(giftConf.p6), giftConf.p7, true);
        }
        else
        {
            items[2].Clear();
        }

        if (giftConf.p8 > 0)
        {
            items[3].SetItemInfor(Global.item_mgr.GetReference(giftConf.p8), giftConf.p9, true);
        }
        else
        {
            items[3].Clear();
        }

        if (giftConf.p10 > 0)
        {
            items[4].SetItemInfor(Global.item_mgr.GetReference(giftConf.p10), giftConf.p11, true);
        }
        else
        {
            items[4].Clear();
        }

        // p12 and p13 are strings; int.Parse throws FormatException if either is not numeric.
        if (int.Parse(giftConf.p12) > 0)
        {
            items[5].SetItemInfor(Global.item_mgr.GetReference(int.Parse(giftConf.p12)), int.Parse(giftConf.p13), true);
        }
        else
        {
            items[5].Clear();
        }
    }

    public void SetItem(string condition, SignItemInfo[] signItem)
    {
        ItemReference reference = null;

        if (items == null)
        {
            return;
        }

        lblCondition.text = condition;

        // Only slots that have an entry in signItem are touched: a null entry clears its slot, and
        // slots past signItem.Length keep what they showed.
        for (int i = 0; i < items.Length; i++)
        {
            if (i < signItem.Length)
            {
                if (signItem[i] != null)
                {
                    reference = Global.item_mgr.GetReference(signItem[i].id);
                    items[i].SetItemInfor(reference, signItem[i].count, true);
                }
                else
                {
                    items[i].Clear();
                }
            }
        }
    }

    public void SetStatus(int status)
    {
        // If any widget is unassigned, the call returns without changing the row.
        if (!lblCondition || !lblStatus || !btnStatus || !spriteRcvd)
        {
            return;
        }

        // Received hides the button and shows the received sprite, claimable shows the button, and
        // any other value shows red condition text with no button.
        if (status == RECEIVED)
        {
            lblCondition.color = ColorGreen;
            lblStatus.text = ErrorCodes.GetText(ErrorCodes.COMMON_RECEIVED);
            btnStatus.gameObject.SetActive(false);
            spriteRcvd.SetActive( true);
        }
        else if (status == CAN_RECEIVE)
        {
            lblCondition.color = ColorGreen;
            lblStatus.color = ColorYellow;
            btnStatus.gameObject.SetActive(true);
            spriteRcvd.SetActive( false );
        }
        else
        {
            lblCondition.color = ColorRed;
            lblStatus.color = ColorGray;
            btnStatus.gameObject.SetActive(false);
            spriteRcvd.SetActive( false );
        }
    }

    void OnReceiveLevelGift()
    {
        List<ItemCheck> items = new List<ItemCheck>();
        // C# allows assigning fields of an unassigned local only for a struct, so ItemCheck is a
        // value type and each Add stores a copy; reusing item leaves earlier entries unchanged.
        ItemCheck item;

        if (giftConf.p2 > 0)
        {
            item.itemRef = giftConf.p2;
            item.itemCnt = giftConf.p3;
            items.Add(item);
        }

        if (giftConf.p4 > 0)
        {
            item.itemRef = giftConf.p4;
            item.itemCnt = giftConf.p5;
            items.Add(item);
        }

        if (giftConf.p6 > 0)
        {
            item.itemRef = giftConf.p6;
            item.itemCnt = giftConf.p7;
            items.Add(item);
        }

        if (giftConf.p8 > 0)
        {
            item.itemRef = giftConf.p8;
            item.itemCnt = giftConf.p9;
            items.Add(item);
        }

        if (giftConf.p10 > 0)
        {
            item.itemRef = giftConf.p10;
            item.itemCnt = giftConf.p11;
            items.Add(item);
        }

        if (int.Parse(giftConf.p12) > 0)
        {
            item.itemRef = int.Parse(giftConf.p12);
            item.itemCnt = int.Parse(giftConf.p13);
            items.Add(item);
        }

        for (int i = 0; i < items.Count; i++)
        {
            LOG.Trace("领奖物品:{0} ,个数:{1}", Global.item_mgr.GetReference(items[i].itemRef).Name, items[i].itemCnt);
        }

        // The bag check comes first, so a full bag leaves the row claimable and sends no request.
        if (!MainPlayer.Instance.HasEmptyPosInBag(items))
        {
            GameMessgeUI.ShowPrompt( ErrorCodes.COMMON_NOT_ENOUGH_BAG_SPACE );
            return;
        }
        SetStatus(RECEIVED);

        if (tabRefresh)
        {
            // The count is read before MainPlayer.OnReceiveLevelGift runs, and the tab shows it
            // minus one for this gift.
            tabRefresh.SetNumber(MainPlayer.Instance.GetLevelGiftCanRcvCount() - 1);
        }
        MainPlayer.Instance.OnReceiveLevelGift(levelLimit);

        if (ClientReWardIcon.instance_)
        {
            ClientReWardIcon.instance_.PushActivitySign();
        }
    }

}
