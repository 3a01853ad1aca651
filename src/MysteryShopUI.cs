/*
 * Shows the mystery shop window. It keeps a pool of ShopItem views, fills them from the player's
 * Mystery store entries sorted by their Sort value, and pages them through a UIPageScrollPanel
 * whose arrow buttons follow the current page. Player events keep the balance label, single store
 * entries and the open state current. The refresh and close countdown labels are redrawn whenever
 * the global time tick changes. Subscriptions made in Awake are removed in OnDestroy, and the list
 * is rebuilt each time the window is enabled.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

class MysteryShopUI : MonoBehaviour
{
    public ShopItem shopItem;
    public BuyPropTip buyPropTip;
    public UILabel amountLabel;
    public UIPageScrollPanel pageScrollPanel;
    public UIButton leftMoveBtn;
    public UIButton rightMoveBtn;
    public GameObject shopList;
    public UILabel nextRefreshTimeLabel;
    public UILabel closeTimeLabel;
    /// <summary>
    /// Pool of item views. Slot 0 is the inspector-assigned shopItem; further slots come from
    /// createItem and are reused by later rebuilds.
    /// </summary>
    private List<ShopItem> shopItems = new List<ShopItem>();
    private int _propCount;
    /// <summary>
    /// Global.TimeTick value for which the countdown labels were last drawn.
    /// </summary>
    private uint lastSecond;
    void Awake()
    {
        // The template goes into the pool first, so it serves as the first visible item rather
        // than staying a hidden prototype.
        shopItems.Add(shopItem);
        pageScrollPanel.OnPageIndexChange += OnPageIndexChange;
        MainPlayer.AmountChangedEvent += OnAmountChange;
        MainPlayer.OnLootStoreEvent += UpdateLootStore;
        MainPlayer.OnCloseMysteryshop += OnCloseMysteryShop;
        amountLabel.text = MainPlayer.Instance.amount.ToString();
    }

    void OnDestroy()
    {
        pageScrollPanel.OnPageIndexChange -= OnPageIndexChange;
        MainPlayer.AmountChangedEvent -= OnAmountChange;
        MainPlayer.OnLootStoreEvent -= UpdateLootStore;
        MainPlayer.OnCloseMysteryshop -= OnCloseMysteryShop;
    }
    public static void ShowUI()
    {
		WindowControl.ShowWindowWithCheckCoExistDelay((int)WindowID.WindowID_MysteyShop, true, true, true);
    }
    public static void Initialize()
    {
        // Registers the static ShowUI handler once, so repeated Initialize calls do not stack
        // extra handlers on the event.
        if (!MainPlayer.hasOnUpdateMysteryShopEvent("ShowUI"))
        {
            MainPlayer.OnUpdateMysteryshopEvent += ShowUI;
        }
    }
    public void OnEnable()
    {
        UpdateList();
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    void OnHandleRecharge()
    {
        RechargeView.OpenRechargeView();
    }

	void OnAmountChange() {
		amountLabel.text = MainPlayer.Instance.amount.ToString();
	}

	void OnCloseMysteryShop() {
		Close();
	}

	void UpdateLootStore(int storeId)
    {
		// The loop stops at the first inactive item, which relies on UpdateList activating exactly
		// the first _propCount pool entries ahead of any inactive ones.
		foreach (ShopItem item in shopItems) {
			if (item.gameObject.activeInHierarchy) {
				if (item.storeId == storeId) {
					item.updateInfo();
					break;
				}
			}else {
				break;
			}
		}
    }

    void ShowMysteryShopTime()
    {
        nextRefreshTimeLabel.text = GetTimeFormat(MainPlayer.Instance.MysteryShopNextOpenLeftTime);
        closeTimeLabel.text = GetTimeFormat(MainPlayer.Instance.MysteryShopCloseLeftTime);
    }

    private string GetTimeFormat(uint seconds)
	{
		uint Hour = seconds / 3600;
		// Minute holds the seconds covered by the whole hours. For example, 3725 s gives Hour 1,
		// Minute 3600, SecondMin (3725-3600)/60 = 2 and LastSecond 5, formatted as "01:02:05".
		// Hours are not wrapped, so 100 hours prints as "100".
		uint Minute = Hour*60*60;
		string hourStr = (Hour >= 10)? Hour.ToString():"0"+Hour.ToString();
		uint SecondMin = (seconds-Minute)/60;
		string minStr = (SecondMin >= 10)? SecondMin.ToString():"0"+SecondMin.ToString();
		uint LastSecond = seconds%60;
		string secStr = (LastSecond >= 10)? LastSecond.ToString():"0"+LastSecond.ToString();
		
        return hourStr + ":" + minStr + ":" + secStr;
    }

    ShopItem createItem()
    {
        // Clones the template at the list's position and rotation, parents it under shopList with
        // unit scale, and appends it to the pool.
        GameObject itemChirld = (GameObject)GameObject.Instantiate(shopItem.gameObject, shopList.transform.position, shopList.transform.rotation);
        itemChirld.transform.parent = shopList.transform;
        itemChirld.transform.localScale = new Vector3(1f, 1f, 1f);
        ShopItem itemCom = itemChirld.GetComponent<ShopItem>();
        shopItems.Add(itemCom);
        return itemCom;
    }
    void UpdateList()
    {
        if (MainPlayer.Instance == null)
        {
            return;
        }
        
        int itemsCount = shopItems.Count;
        ShopItem item;
        Dictionary<int, StoreReference> mysteryShopData = MainPlayer.Instance.mysteryShopData;
        List<StoreReference> sortedItems = new List<StoreReference>();
        // Only entries flagged Mystery are collected; every other entry in mysteryShopData is left
        // out of the list.
        foreach (StoreReference reference in mysteryShopData.Values)
        {
            if (reference.Mystery)
            {
                sortedItems.Add(reference);
            }
        }
        _propCount = sortedItems.Count;
        sortedItems.Sort(CompareStoreRef);
        int page = 0;
        for (int i = 0; i < _propCount; ++i)
        {
            var storeRef = sortedItems[i];
            // Pool slots are reused in order, and a new view is created only once the sorted list
            // outgrows the pool.
            if (i < itemsCount)
            {
                item = shopItems[i];
            }
            else
            {
                item = createItem();
            }
            item.storeReference = storeRef;
            item.gameObject.SetActive(true);
            ItemReference itemRef = Global.item_mgr.GetReference(storeRef.Item);
            if (itemRef != null && itemRef.IK3 == (int)D3EquipTypes.ScrollEquip && itemRef.Quality == (int)ItemReference.Quality_Purple)
            {
                page = i / 6;
            }
        }

        // Surplus pool entries are hidden, not destroyed, so later rebuilds can reuse them.
        for (int i = _propCount; i < itemsCount; ++i)
        {
            item = shopItems[i];
            item.gameObject.SetActive(false);
        }
        // The PropGrid lays out the now-visible items on its next Update.
        shopList.GetComponent<PropGrid>().repositionNow = true;
        // Nine items per page, rounded up: 10 entries give ceil(10/9) = 2 pages, and 0 entries
        // give 0 pages.
        int pageCount = Mathf.CeilToInt(_propCount / 9f);
        pageScrollPanel.PageCount = pageCount;
        pageScrollPanel.ReSet();
        hideArrow();

    }

    /// <summary>
    /// Orders entries ascending by Sort. List.Sort is not stable, so entries with equal Sort values
    /// keep no guaranteed relative order.
    /// </summary>
    private int CompareStoreRef(StoreReference a, StoreReference b)
    {
        if (a.Sort < b.Sort)
        {
            return -1;
        }
        else if (a.Sort == b.Sort)
        {
            return 0;
        }
        else
        {
            return 1;
        }
    }

    public void LeftScroll()
    {
        pageScrollPanel.forwardPage();
        hideArrow();
    }

    public void RightScroll()
    {
        pageScrollPanel.backwardPage();
        hideArrow();
    }

    private void hideArrow()
    {
        // Each arrow is hidden when the panel reports the page at its end of the range, and shown
        // otherwise.
        if (pageScrollPanel.isFirstPage)
            leftMoveBtn.gameObject.SetActive(false);
        else
            leftMoveBtn.gameObject.SetActive(true);

        if (pageScrollPanel.isLastPage)
            rightMoveBtn.gameObject.SetActive(false);
        else
            rightMoveBtn.gameObject.SetActive(true);

        // With no items, both arrows are hidden whatever the panel reports for the first or last
        // page.
        if (_propCount == 0)
        {
            leftMoveBtn.gameObject.SetActive(false);
            rightMoveBtn.gameObject.SetActive(false);
        }
    }

    void OnPageIndexChange(int curPageIndex)
    {
        hideArrow();
    }

    void Update()
    {
        // Redraws the countdown labels once per change of Global.TimeTick instead of every frame.
        if (lastSecond != (uint)Global.TimeTick)
        {
            UpdateTimeTip();
            lastSecond = Global.TimeTick;
        }
    }

    void UpdateTimeTip()
    {
        ShowMysteryShopTime();
    }

}
