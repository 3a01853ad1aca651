/*
 * Shop window with two lists. Six fixed slots show one page of the current tab's store entries and
 * are stepped with the previous and next buttons. A growing pool of loot entries is laid out by a
 * PageUIGrid and paged through a scroll panel. The selected tab is static, so it persists between
 * openings until OnDisable resets it to defaultTab. Start builds the slots and fills everything;
 * later enables refill the lists, and player events update loot entries, gold and honor while the
 * window is enabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopUI : MonoBehaviour
{
    public const string TAB_ALL = "all";
    public const string TAB_MATERIAL = "material";
    public const string TAB_GIFT = "gift";
    public const string TAB_HONOR = "honor";
    public const string TAB_OTHER = "other";

	/// <summary>
	/// Static fields, so the selection is shared across instances and survives the window being
	/// destroyed.
	/// </summary>
	public static string currentTab = TAB_ALL;
	public static string defaultTab = TAB_ALL;
	
    public BuyPropTip buyPropTip;
    public TabButtonGroup tabButtonGroup;
    public UIPageScrollPanel pageScrollPanel;
    public ShopItem shopItemTpl;
    public UIGrid pageGrid;
    public PageUIGrid lootGrid;
    
    public GameObject pageList;
    public GameObject lootList;
    
    public UIImageButton previousButton;
    public UIImageButton nextButton;
    public UILabel myGoldLabel;
    public UILabel myHonorLabel;
  
   

    private int currentPage = 0;
    private bool mStarted = false;
    private List<ShopItem> pageItems = new List<ShopItem>();
    private List<ShopItem> lootItems = new List<ShopItem>();
    private static Dictionary<string, int> px;
    
    

    public static void Initialize()
    {
        if (!MainPlayer.hasOnUpdateStoreEvent("ShowUI"))
        {
            // Registers the static ShowUI handler once, even if Initialize runs repeatedly.
            MainPlayer.OnUpdateStoreEvent += ShowUI;
        }
    }

    void Start()
    {
        mStarted = true;
        // The template is hidden so it never shows as an entry; CreateItem activates each clone.
        shopItemTpl.gameObject.SetActive(false);
        InitPageList();
        UpdatePageList();
        UpdateLootList();
        UpdateInfo();
    }

    void OnEnable()
    {
        MainPlayer.OnLootStoreEvent += UpdateLootStore;
        MainPlayer.AmountChangedEvent += UpdateInfo;
        buyPropTip.gameObject.SetActive(false);
        currentPage = 0;
        tabButtonGroup.selectedTabName = currentTab;
        // On the first activation OnEnable runs before Start, when the slot lists do not exist
        // yet. Start fills them itself, so only later activations refresh here.
        if (mStarted)
        {
            UpdatePageList();
            UpdateLootList();
            UpdateInfo();
        }
        // Registers the honor handler with the same property list that OnDisable unregisters.
        MainPlayer.Instance.RegBasePropertyHandler( OnBasePropertyChanged, new int[]{ (int)BasePropertyType.HONOR } );
    }

    void OnDisable()
    {
        MainPlayer.OnLootStoreEvent -= UpdateLootStore;
        MainPlayer.AmountChangedEvent -= UpdateInfo;
        MainPlayer.Instance.UnregBasePropertyHandler(OnBasePropertyChanged, new int[] { (int)BasePropertyType.HONOR });
        currentTab = defaultTab;
    }
	int mainType
	{
		get{
			int mainType = -1;
			// Maps the tab name to a Prop_Type value. TAB_ALL and any unknown name give -1, which
			// is passed on to ShopTotalPage and GetShopPageRefEnumerator as the type filter.
			switch (currentTab)
	        {
	            case TAB_ALL:
					mainType = -1;
					break; 
				case TAB_MATERIAL: 
					mainType = (int)Prop_Type.MATERIAL;
					break;
				case TAB_GIFT:
					mainType = (int)Prop_Type.GIFT;
					break;
				case TAB_HONOR:
					mainType = (int)Prop_Type.HONOR;
					break;
				case TAB_OTHER:
					mainType = (int)Prop_Type.OTHER; 
					break;
	        }
			return mainType;
		}
	}
    void OnAfterSelectedCheckBox(UITabCheckbox checkBox)
    {
        // Tab events before Start are ignored, because Start reads currentTab itself.
        if (!mStarted)
        {
            return;
        }

        currentTab = checkBox.tabName;
        // Switching tabs returns to the first page.
        currentPage = 0;

        UpdatePageList();
    }

    private void OnPreviousClick()
    {
        if (HasPreviousPage)
        {
            currentPage--;
        }
        UpdatePageList();
    }

    private void OnNextClick()
    {
        if (HasNextPage)
        {
            currentPage++;
        }
        UpdatePageList();
    }

    private bool HasPreviousPage
    {
        get { return currentPage > 0; }
    }

    private bool HasNextPage
    {
		// Page numbers are zero-based: with 3 pages, next is enabled on pages 0 and 1 only. A
		// total of 0 or 1 keeps it disabled on page 0.
		get { return currentPage < MainPlayer.Instance.ShopTotalPage(mainType) - 1; }
    }

    private void InitPageList()
    {
        // Creates the six fixed slots. Each clone loses its UIPageScorllContent component, which
        // the loot items keep.
        for (int i = 0; i < 6; i++)
        {
            ShopItem item = CreateItem(pageList.transform);
            pageItems.Add(item);

            UIPageScorllContent scrollContent = item.GetComponent<UIPageScorllContent>();
			if (null != scrollContent) {
				Destroy (scrollContent);
			}
        }
        pageGrid.repositionNow = true;
    }

    private void UpdatePageList()
    {
        int i = 0;
		// The enumerator must yield no more than six entries, the number of slots built in
		// InitPageList. Any unused slots are hidden afterwards.
		foreach (StoreReference storeRef in MainPlayer.Instance.GetShopPageRefEnumerator(mainType, currentPage))
        {
            pageItems[i].storeReference = storeRef;
            pageItems[i].gameObject.SetActive(true);
            i++;
        }
        for (int j = i; j < 6; j++)
        {
            pageItems[j].gameObject.SetActive(false);
        }
        previousButton.isEnabled = HasPreviousPage;
        nextButton.isEnabled = HasNextPage;
    }
    private void UpdateLootList()
    {
        ShopItem item;
        int C = lootItems.Count;
        int i = 0;
        foreach (StoreReference storeRef in MainPlayer.Instance.GetShopLootRefEnumerator())
        {
            // i advances only for reused slots. Once the pool is used up, new clones are appended,
            // so i ends at C and the hiding loop below does nothing.
            if (i < C)
            {
                item = lootItems[i++];
            }
            else
            {
                item = CreateItem(lootList.transform);
                lootItems.Add(item);
            }
            item.storeReference = storeRef;
            item.gameObject.SetActive(true);
        }
        for (int j = i; j < C; j++)
        {
            lootItems[j].gameObject.SetActive(false);
        }

        lootGrid.repositionNow = true;
        pageScrollPanel.PageCount = MainPlayer.Instance.LootPageCount;
        pageScrollPanel.ReSet();
        // Swiping is enabled only when there is more than one loot page.
        pageScrollPanel.enabled = pageScrollPanel.PageCount > 1;
    }

    void UpdateLootStore(int storeId)
    {
        // Events are ignored while the window is inactive; otherwise the first loot item with the
        // matching id is refreshed.
        if (!gameObject.activeInHierarchy)
            return;
        foreach (ShopItem ii in lootItems)
        {
            if (ii.storeId == storeId)
            {
                ii.updateInfo();
                break;
            }
        }
    }

    private void UpdateInfo()
    {
        myGoldLabel.text = MainPlayer.Instance.amount.ToString();
        myHonorLabel.text = MainPlayer.Instance.Honor.ToString();
    }

    void OnBasePropertyChanged( ClientRole cr, int stateType,  object oldValue  )
	{
		// Ignores roles other than the main player and properties other than honor.
		if( cr != MainPlayer.Instance )
						return;
		switch( (BasePropertyType)stateType )
		{
		case BasePropertyType.HONOR:
			myHonorLabel.text = MainPlayer.Instance.Honor.ToString();
			break;
		}
	}

    private ShopItem CreateItem(Transform parentTransform)
    {
        GameObject itemChirld = (GameObject)GameObject.Instantiate(shopItemTpl.gameObject, parentTransform.position, parentTransform.rotation);
        itemChirld.transform.parent = parentTransform;
        // The clone keeps the template's scale and is activated explicitly, because the template
        // itself is hidden in Start.
        itemChirld.transform.localScale = shopItemTpl.transform.localScale;
        ShopItem item = itemChirld.GetComponent<ShopItem>();
        itemChirld.SetActive(true);
        return item;
    }

    private void Close()
    {
        gameObject.SetActive(false);
    }

    void OnPayClick()
    {
        RechargeView.OpenRechargeView();
    }

	public static void OpenRushShopping()
	{
		FuncUI.instance_.OpenShopUI();
		// Let FuncUI to handle everything.
	}

	public static void ShowUI()
	{
		WindowControl.ShowWindowWithCheckCoExist( (int)WindowID.WindowID_Shopping, true, true, true);
	}
}
