/*
 * Displays one shop entry and opens the shared purchase tip when tapped. Assigning storeReference
 * fills the icon, name, prices, currency and per-kind containers from the store entry and its item
 * reference; updateInfo refreshes the count labels later. Entries with a nonzero end tick are
 * timed loot entries, whose countdown is recomputed every frame from the player's begin and end
 * tick helpers. Other entries with the countdown enabled tick their own counter down once per real
 * second and deactivate the item when it runs out. A click that follows a drag of the parent list
 * is ignored.
 */
using UnityEngine;

public class ShopItem : MonoBehaviour
{
    public UISprite iconSprite;
    public UILabel nameLabel;
    public UILabel oldPriceLabel;
    public UILabel vipPriceLabel;
    public GameObject VIPContainer;
    public UILabel numLabel;
    public UILabel CDLabel;
    public BuyPropTip buyPropTip;
    public UISprite redLine;
    public UILabel labelVIP;
    public UILabel priceTypeLabel;
    public UISprite moneyIcon;
    public GameObject MystoreshopContainer;
    public UILabel MystoreshopCountLeftLabel;
    public UILabel MystoreshopPersonalLimitLeftLabel;
    
    /// <summary>
    /// Real time of the last cd assignment or countdown step, used to detect whole elapsed seconds.
    /// </summary>
    private float realtimeStart;
    /// <summary>
    /// Remaining countdown in seconds, shown in CDLabel through TimeFormat.
    /// </summary>
    private long _cdtime = 60;
    private bool _cdEnabled = false;
    private int _remnum = 1;
    private int _id;
    private int _storeId;
    private string description;
    private uint _show_tick;
    private uint _begin_tick;
    private uint _end_tick;
    private uint _curLootTimeStep;
    private float listLocX;
    
    private ItemReference itemRef;
    StoreReference storeRef;
    /// <summary>
    /// Seconds per day, hour and minute, used by TimeFormat.
    /// </summary>
    int DIV_DAY = 86400;
    int DIV_HOUR = 3600;
    int DIV_MINUTE = 60;

    void OnDestroy()
    {
        itemRef = null;
        storeRef = null;
    }

    void Update()
    {

        // Loot entries take their countdown from tick values each frame; the local per-second
        // countdown runs only for other entries with the flag set.
        if (isLootRef)
        {
            UpdateLootCD();
        }
        else if (_cdEnabled)
        {
            updateCD();
        }
    }

    private void UpdateLootCD()
    {
        // The end countdown wins while it is positive. The begin countdown is shown only once the
        // end countdown has run out, and when both are zero or less the countdown labels are
        // hidden. Each cd assignment also resets realtimeStart.
        cd = MainPlayer.Instance.GetLootEndCD(_end_tick);
        if (cd > 0)
        {
            cdEnabled = true;
            return;
        }
        cd = MainPlayer.Instance.GetLootBeginCD(_begin_tick);
        if (cd > 0)
        {
            cdEnabled = true;
            return;
        }
        
        cdEnabled = false;
    }

    public int storeId
    {
        get
        {
            return _storeId;
        }
    }

    public void UpdateItem()
    {
    }

    public void updateInfo()
    {
        // Requires storeRef to be set through storeReference. numLabel shows the current count
        // only for limited entries; unlimited ones (limited_count 0 or less) show an empty label.
        if (storeRef.limited_count > 0)
        {
            numLabel.text = storeRef.current_count.ToString();
        }
        else
        {
            numLabel.text = string.Empty;
        }
        if (null != MystoreshopCountLeftLabel)
        {
            MystoreshopCountLeftLabel.text = storeRef.current_count.ToString();
        }
        if (null != MystoreshopPersonalLimitLeftLabel)
        {
            MystoreshopPersonalLimitLeftLabel.text = MainPlayer.Instance.GetMysteryshopPersonalLimitTip(_storeId);
        }
    }

    void OnMouseDown()
    {
        Transform parent = gameObject.transform.parent.transform;
        // Records the parent list's x when the press begins, so OnClick can measure how far the
        // list moved.
        listLocX = parent.localPosition.x;
    }

    void OnClick()
    {
        // A shift of more than 70 units between OnMouseDown and the click is treated as a drag.
        Transform parent = gameObject.transform.parent.transform;
        //滑动界面等同点击无效
        if (Mathf.Abs(parent.localPosition.x - listLocX) > 70)
        {
            return;
        }
        // The entry is looked up again by id, so an entry the player no longer has gives the
        // nothing-left prompt instead of opening the tip.
        StoreReference _storeRef = MainPlayer.Instance.GetStoreRef(_storeId);
        if (_storeRef == null)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.SHOP_LOOT_NOTHING), false, 0, 40, 1.5f);
            return;
        }
        buyPropTip.price = int.Parse(oldPriceLabel.text);
        // A timed loot entry must have begun, must not have ended, must have a positive countdown
        // and, if limited, must still have stock. Each failed check shows its own prompt and
        // leaves the tip closed.
        if (!_storeRef.Mystery && isLootRef)
        {

            if (MainPlayer.Instance.GetLootBeginCD(_begin_tick) > 0)
            {
                GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.SHOP_LOOT_NO_BEGIN), false, 0, 40, 1.5f);
                return;
            }
            if (MainPlayer.Instance.GetLootEndCD(_end_tick) <= 0)
            {
                GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.SHOP_LOOT_TIME_END), false, 0, 40, 1.5f);
                return;
            }
            if (_cdtime <= 0)
            {
                GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.SHOP_LOOT_TIME_END), false, 0, 40, 1.5f);
                return;
            }
            if (_storeRef.limited_count > 0 && _storeRef.current_count <= 0)
            {
                GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.SHOP_LOOT_NOTHING), false, 0, 40, 1.5f);
                return;
            }
            buyPropTip.price = int.Parse(vipPriceLabel.text);
        }
        buyPropTip.storeId = _storeId;
        buyPropTip.iconSprite.spriteName = iconSprite.spriteName;
        buyPropTip.nameLabel.text = nameLabel.text;
        buyPropTip.nameLabel.color = nameLabel.color;
        buyPropTip.price = int.Parse(oldPriceLabel.text);
        buyPropTip.desLabel.text = description;
        buyPropTip.moneyIcon.spriteName = moneyIcon.spriteName;
        buyPropTip.moneyCountIcon.spriteName = moneyIcon.spriteName;
        // The price finally set is the discount price for non-mystery loot entries and the normal
        // price otherwise. Both are parsed back from the labels the storeReference setter filled.
        if (!_storeRef.Mystery && isLootRef)
        {
            buyPropTip.price = int.Parse(vipPriceLabel.text);
        }
        else
        {
            buyPropTip.price = int.Parse(oldPriceLabel.text);
        }
        if (itemRef != null)
        {
            // The input maximum is set only when an item reference was found; otherwise the tip
            // keeps its previous value.
            buyPropTip.MaxInput = itemRef.Count;
        }
        buyPropTip.gameObject.SetActive(true);
    }

    private bool isLootRef
    {
        // A nonzero end tick marks a timed loot entry, and a null storeRef counts as not loot.
        get { return storeRef != null && storeRef.end_tick != 0; }
    }

    public StoreReference storeReference
    {
        get { return storeRef; }
        set
        {
            // Ids and ticks are copied before the item lookup. If no item reference is found, the
            // setter logs and returns before touching any label, so the view keeps what it showed
            // before.
            storeRef = value;
            _storeId = storeRef.ID;
			_show_tick = storeRef.begin_tick;
            _begin_tick = storeRef.begin_tick;
            _end_tick = storeRef.end_tick;
            _id = storeRef.Item;
            itemRef = Global.item_mgr.GetReference(_id);
            if (itemRef != null)
            {
				iconSprite.atlas = UIManager.GetUIAtlas (UIManager.Getatlaname(itemRef.IconFile));
                iconSprite.spriteName = UIManager.GetUISprintname(itemRef.IconFile);
                nameLabel.text = storeRef.Name;
                nameLabel.color = ItemReference.GetColorByQuality(itemRef.Quality);
                oldPriceLabel.text = storeRef.Price.ToString();
                vipPriceLabel.text = storeRef.DiscountPrice.ToString();
                if (null != MystoreshopCountLeftLabel)
                {
                    MystoreshopCountLeftLabel.text = storeRef.current_count.ToString();
                }
                if (null != MystoreshopPersonalLimitLeftLabel)
                {
                    MystoreshopPersonalLimitLeftLabel.text = MainPlayer.Instance.GetMysteryshopPersonalLimitTip(_storeId);
                }
                description = itemRef.Comment;
                // CostType 0, 1 and 2 each get their own label text and icon. Any other value uses
                // the old-price text with the same icon as 0.
                switch (storeRef.CostType)
                {
                    case 0:
                        priceTypeLabel.text = ErrorCodes.GetText(ErrorCodes.ITEM_LABEL_COPPER);
                        moneyIcon.spriteName = "icon_tongqian";
                        break;
                    case 2:
                        priceTypeLabel.text = ErrorCodes.GetText(ErrorCodes.ITEM_LABEL_HONOR);
                        moneyIcon.spriteName = "icon_rongyu";
                        break;
                    case 1:
                        priceTypeLabel.text = ErrorCodes.GetText(ErrorCodes.ITEM_LABEL_PRICE);
                        moneyIcon.spriteName = "icon_yuanbao";
                        break;
                    default:
                        priceTypeLabel.text = ErrorCodes.GetText(ErrorCodes.ITEM_LABEL_OLD);
                        moneyIcon.spriteName = "icon_tongqian";
                        break;
                }
                VIPContainer.SetActive(false);
                // Mystery entries show the mystery container. Loot entries show the discount
                // label, strike line, countdown and VIP container. Remaining entries hide the
                // countdown, strike line and VIP container.
                if (storeRef.Mystery)
                {
                    MystoreshopContainer.SetActive(true);
                    VIPContainer.SetActive(false);
                }
                else if (isLootRef)
                {
                    updateInfo();
                    labelVIP.text = ErrorCodes.GetText(ErrorCodes.ITEM_LABEL_DISCOUNT);
                    redLine.gameObject.SetActive(true);
                    cdEnabled = true;
                    priceTypeLabel.text = ErrorCodes.GetText(ErrorCodes.ITEM_LABEL_OLD);
                    VIPContainer.SetActive(true);
                }
                else
                {
                    labelVIP.text = ErrorCodes.GetText(ErrorCodes.ITEM_LABEL_VIP);
                    cdEnabled = false;
                    redLine.gameObject.SetActive(false);
                    VIPContainer.SetActive(false);
                }
            }
            else
            {
                Debug.Log("ShopItem NO Find Prop Config (id="+_id+")");
                return;
            }
        }
    }

    public int id
    {
        get { return _id; }
    }

    public bool cdEnabled
    {
        get { return _cdEnabled; }
        set
        {
            // The flag also shows or hides the count and countdown labels, so enabling it makes
            // both visible.
            _cdEnabled = value;
            numLabel.gameObject.SetActive(_cdEnabled);
            CDLabel.gameObject.SetActive(_cdEnabled);
        }
    }

    public long cd
    {
        get
        {
            return _cdtime;
        }
        set
        {
            // Assigning a value restarts the one-second step timer and redraws the label at once.
            realtimeStart = Time.realtimeSinceStartup;
            _cdtime = value;
            CDLabel.text = TimeFormat(_cdtime);
        }
    }

    public int remnum
    {
        get { return _remnum; }
        set
        {
            _remnum = value;
            numLabel.text = _remnum.ToString();
        }
    }
    private void updateCD()
    {
        float realtimeNow = Time.realtimeSinceStartup;
        // At most one second is counted per frame, so a frame gap longer than a second still
        // counts as a single step.
        if (realtimeNow - realtimeStart >= 1)
        {
            realtimeStart = realtimeNow;
            _cdtime--;
            // Once the countdown drops below zero or no count remains, the countdown stops and the
            // whole item is deactivated.
            if (_cdtime >= 0 && _remnum > 0)
            {
                CDLabel.text = TimeFormat(_cdtime);
            }
            else
            {
                _cdEnabled = false;
                gameObject.SetActive(false);
            }
        }
    }

    private string TimeFormat(long second)
    {
        // For example, 90061 s is 1 day, 1 hour, 1 minute and 1 second. Day, hour and minute parts
        // of zero are omitted, but the seconds part is appended even when it is 0, so 3600 gives
        // the hour part followed by 0 seconds. Unit texts come from ErrorCodes.
        int day = (int)(second / DIV_DAY);
        int dayRemain = day * DIV_DAY;
        int hour = (int)((second - dayRemain) / DIV_HOUR);
        int hourRemain = hour * DIV_HOUR;
        int minute = (int)((second - dayRemain - hourRemain) / DIV_MINUTE);
        int remain_second = (int)(second % DIV_MINUTE);

        string timeStr = string.Empty;
        if (day > 0)
        {
            timeStr += day + ErrorCodes.GetText(ErrorCodes.COMMON_DAY);
        }
        if (hour > 0)
        {
            timeStr += hour + ErrorCodes.GetText(ErrorCodes.COMMON_HOURS);
        }
        if (minute > 0)
        {
            timeStr += minute + ErrorCodes.GetText(ErrorCodes.COMMON_MINUTE);
        }
        timeStr += remain_second + ErrorCodes.GetText(ErrorCodes.COMMON_SECOND);
		return timeStr;
    }
}
