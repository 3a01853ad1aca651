/*
 * Two singleton popups for an item the player lacks. QuickBuyItemUI buys a chosen quantity with
 * currency, while QuickGetItemUI sends the player to a screen tied to the item. Each CheckShow
 * picks by the item's IK3: 68 and 82 open only QuickGetItemUI, and every other value opens
 * QuickBuyItemUI. CheckShow opens the window and then calls SetNeedItemInfo on instance_, so it
 * relies on the opened window having run Awake. QuickBuyItemUI keeps the quantity in needCount_
 * and recomputes the price label as QuickBuyPrice times the quantity after each change.
 */
using UnityEngine;

internal class QuickBuyItemUI : MonoBehaviour {
    public UISprite ItemIcon;
    public UISprite FrameIcon;
    public UILabel BottomTipLabel;
    public UILabel NeedCountLabel;
    public UILabel NeedMoney;
    public ItemReference itemRef = null;
    public static QuickBuyItemUI instance_ = null;
    int needCount_ = 0;
    /// <summary>
    /// True once a digit has been typed since the popup was enabled or cleared. After that, the
    /// next digit appends instead of replacing the count.
    /// </summary>
    public bool firstInput = false;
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
        firstInput = false;
    }

    void Close()
    {
        gameObject.SetActive(false);
    }

    public static void CheckShow(ItemReference item, int needCount)
    {
        // Items whose IK3 is 68 or 82 are left to QuickGetItemUI.CheckShow.
        if (item.IK3 != 68 && item.IK3 != 82)
        {
            OpenQuickGetItemUI();
            instance_.SetNeedItemInfo(item, needCount);
        }
    }


    public static GameObject OpenQuickGetItemUI()
    {
        return WindowControl.ShowWindowWithCheckCoExist(124, false);
    }


    public void SetNeedItemInfo(ItemReference item,int needCount)
    {
        itemRef = item;
        if(itemRef == null)
        {
            return;
        }
        ItemIcon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(itemRef.IconFile));
        ItemIcon.spriteName = UIManager.GetUISprintname(itemRef.IconFile);
        FrameIcon.color = ItemReference.GetColorByQuality(itemRef.Quality);
        needCount_ = needCount;
        NeedCountLabel.text = needCount.ToString();

        // Each missing piece of tip config returns early, which also leaves the price label
        // unchanged for this call. The icon and count labels are already filled by then.
        if(Global.config.quick_get_config == null)
        {
            return;
        }
        if(Global.config.quick_get_config.tips == null)
        {
            return;
        }
        // IK3 indexes the tips array, so it must be below the array's length.
        if(item.IK3 >= Global.config.quick_get_config.tips.Length)
        {
            return;
        }
        BottomTipLabel.text = Global.config.quick_get_config.tips[item.IK3].tip;

        int needMoney = itemRef.QuickBuyPrice * needCount_;
        NeedMoney.text = needMoney.ToString();
    }

    void OnAddCount()
    {
        needCount_++;
        NeedCountLabel.text = needCount_.ToString();
        int needMoney = itemRef.QuickBuyPrice * needCount_;
        NeedMoney.text = needMoney.ToString();
    }
    void OnLessCount()
    {
        // Stepping down stops at 1, so the count never drops below one.
        if(needCount_ <= 1)
        {
            return;
        }
        needCount_--;
        NeedCountLabel.text = needCount_.ToString();
        int needMoney = itemRef.QuickBuyPrice * needCount_;
        NeedMoney.text = needMoney.ToString();
    }
    void OnQuickGet()
    {
        if(itemRef == null)
        {
            return;
        }
        int needMoney = itemRef.QuickBuyPrice * needCount_;
        // On a shortfall the popup shows a prompt and closes without sending the purchase.
        if(!MainPlayer.Instance.AmountIsEnough(needMoney))
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.COMMON_NOT_ENOUGH_AMOUNT);
            Close();
            return;
        }
        // The packet is disposed by the using block once Send returns.
        using(MsgPacket.QuickBuyItemMsg om = new MsgPacket.QuickBuyItemMsg(itemRef.ID,needCount_))
        {
            om.Send();
        }

        Close();
    }

    public void input0()
    {
        inputNum(0);
    }
    public void input1()
    {
        inputNum(1);
    }
    public void input2()
    {
        inputNum(2);
    }
    public void input3()
    {
        inputNum(3);
    }
    public void input4()
    {
        inputNum(4);
    }
    public void input5()
    {
        inputNum(5);
    }
    public void input6()
    {
        inputNum(6);
    }
    public void input7()
    {
        inputNum(7);
    }
    public void input8()
    {
        inputNum(8);
    }
    public void input9()
    {
        inputNum(9);
    }

    public void inputC()
    {
        // Resets the digit entry so the next digit replaces the count, then sets the count back to
        // 1.
        firstInput = false;
        if(itemRef == null)
        {
            return;
        }
        needCount_ = 1;
        NeedCountLabel.text = needCount_.ToString();
        int needMoney = itemRef.QuickBuyPrice * needCount_;
        NeedMoney.text = needMoney.ToString();
    }
    public void inputD()
    {
        if (itemRef == null)
        {
            return;
        }
        // Drops the last digit, so 123 becomes 12, then clamps into 1..itemRef.Count. For example,
        // 5 becomes 0, which is raised to 1.
        needCount_ = needCount_ / 10 ;
        if(needCount_ <= 1)
        {
            needCount_ = 1;
        }

        if(needCount_>= itemRef.Count )
        {
            needCount_ = itemRef.Count;
        }
        NeedCountLabel.text = needCount_.ToString();
        int needMoney = itemRef.QuickBuyPrice * needCount_;
        NeedMoney.text = needMoney.ToString();
    }

    void inputNum(int num)
    {
        if (itemRef == null)
        {
            return;
        }
        // The first digit after opening or clearing replaces the count, and later digits append.
        // Typing 1 then 2 gives 12, which a Count of 10 clamps to 10. Typing 0 first gives 0,
        // which is raised to 1.
        if (!firstInput)
        {
            needCount_ = num;
            firstInput = true;
        }
        else
        {
            needCount_ = needCount_ * 10 + num;
        }
        if (needCount_ <= 1)
        {
            needCount_ = 1;
        }
        if (needCount_ >= itemRef.Count)
        {
            needCount_ = itemRef.Count;
        }
        NeedCountLabel.text = needCount_.ToString();
        int needMoney = itemRef.QuickBuyPrice * needCount_;
        NeedMoney.text = needMoney.ToString();

    }



}
/// <summary>
/// Popup for items with IK3 68 or 82. Instead of buying, its button opens the screen tied to that
/// value.
/// </summary>
internal class QuickGetItemUI : MonoBehaviour {

    public UISprite ItemIcon;
    public UISprite FrameIcon;
    public UILabel BottomTipLabel;
    public ItemReference itemRef = null;
    public static QuickGetItemUI instance_ = null;

    void Awake()
    {
        instance_ = this;
    }

    void OnDestroy()
    {
        instance_ = null;
    }

    public static GameObject OpenQuickGetItemUI()
    {
        return WindowControl.ShowWindowWithCheckCoExist(123, false);
    }
    public static void CheckShow(ItemReference item)
    {
        if(item.IK3 == 68 || item.IK3 == 82)
        {
            OpenQuickGetItemUI();
            instance_.SetNeedItemInfo(item);
        }
        
    }
    void Close()
    {
        gameObject.SetActive(false);
    }
    public void SetNeedItemInfo(ItemReference item)
    {
        itemRef = item;
        if (itemRef == null)
        {
            return;
        }
        ItemIcon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(itemRef.IconFile));
        ItemIcon.spriteName = UIManager.GetUISprintname(itemRef.IconFile);
        FrameIcon.color = ItemReference.GetColorByQuality(itemRef.Quality);
        // Same early returns as the buy popup: the tip stays unchanged when config is missing or
        // IK3 is past the end of the tips array.
        if (Global.config.quick_get_config == null)
        {
            return;
        }
        if (Global.config.quick_get_config.tips == null)
        {
            return;
        }
        if (item.IK3 >= Global.config.quick_get_config.tips.Length)
        {
            return;
        }
        BottomTipLabel.text = Global.config.quick_get_config.tips[item.IK3].tip;
    }
    void OnQuickGet()
    {
        if(itemRef == null)
        {
            return;
        }
        // 68 calls SoulFactoryUI.OpenSoulFactoryUI, and 82 closes all normal windows before
        // calling QuickEnterUI.StroyDungeon. Any other value does nothing, and this popup is not
        // closed here in either case.
        if (itemRef.IK3 == 68)
        {
            SoulFactoryUI.OpenSoulFactoryUI();
        }
        else if (itemRef.IK3 == 82)
        {
            WindowControl.CloseAllNormalWindowShow();
            QuickEnterUI.StroyDungeon();
        }
    }
}
