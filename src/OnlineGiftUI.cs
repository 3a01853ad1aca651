/*
 * Window that shows the current online gift's rewards, its countdown and a claim button. OnEnable
 * refreshes all three. Update refreshes the countdown each second and re-checks the button at
 * zero, and cooldown events also re-check the button. A click requests the award for currentIndex.
 * When the server reports the online gift count, that index is marked awarded, the items are
 * rebuilt for the next gift, and the window hides once the sequence has ended.
 */
using System.Collections.Generic;
using UnityEngine;

public class OnlineGiftUI : MonoBehaviour 
{
    public UILabel cdLabel;
    public List<FirstPayItem> itemList = new List<FirstPayItem>();
    public UIImageButton button;
    public GameObject itemsContainer;

    private float interval = 0;
    /// <summary>
    /// 1-based gift number set by UpdateItems. The claim request and the awarded mark both read it,
    /// so it must be refreshed before they run.
    /// </summary>
    private int currentIndex = 0;

	#region mono methods
	void Awake()
	{
        MainPlayer.OnEvent_ActiveEnterCount += OnEventActiveEnterCount;
        MainPlayer.OnlineGiftCDUpdate += OnlineGiftCDUpdate;
    }

	void OnDestroy()
	{
        MainPlayer.OnEvent_ActiveEnterCount -= OnEventActiveEnterCount;
        MainPlayer.OnlineGiftCDUpdate -= OnlineGiftCDUpdate;
    }

	void OnEnable()
    {
        UpdateCD();
        UpdateButton();
        UpdateItems(); 
    }


    void OnEventActiveEnterCount(int type, int count)
    {
        if (type == (int)ActiveLeftType.ALT_ONLINE_GIFT)
        {
            // Marks the index that was shown when claiming, before UpdateItems reads the next one.
            ActivityData.Instance.SetOnlineGiftAwarded(currentIndex);
            
            UpdateItems();
            gameObject.SetActive(!ActivityData.Instance.IsEndOnlineGift());
        }
    }

    void OnlineGiftCDUpdate(int cdRemain)
    {
        UpdateButton();
    }
	#endregion
	#region online gift cd
	void Update()
    {
        float realTime = Time.realtimeSinceStartup;
        //每秒
        if (realTime - interval >= 1.0f)
        {
            interval = realTime;
            UpdateCD();
        }
    }

    int GetCD()
    {
        int cdRemain = 0;

        var cd = MainPlayer.Instance.CDGetOnlineGift();
        if (cd != null)
        {
            cdRemain = cd.remain / 1000;
        }
        else
        {
            Debug.Log("在线送礼 CDObject=null");
        }
        return cdRemain;
    }

    void UpdateCD()
    {
        int cdRemain = GetCD();
        string strTime = GameTimer.GetTimeString(cdRemain);

		cdLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.ONLINE_GIFT_CDTIME), strTime);
        // Enables the button as soon as the local countdown hits zero, without waiting for a
        // cooldown event.
        if (cdRemain == 0)
        {
            UpdateButton();
        }     
    }
	#endregion
	#region button & items
	void UpdateButton()
    {
        // The button is enabled only while gifts remain and the cooldown is 0.
        if (!ActivityData.Instance.IsEndOnlineGift())
        {
            int cdRemain = GetCD();

            if (cdRemain > 0)
            {
                button.isEnabled = false;
            }
            else
            {
                button.isEnabled = true;
            }
        }
        else
        {
            button.isEnabled = false;
        }

	}

    void UpdateItems()
    {
        int i = 0;
        int itemCount = 0;


        currentIndex = ActivityData.Instance.GetOnlineGiftIndex();
        if (currentIndex <= ActivityData.Instance.MAX_ONLINE_GIFT)
        {
            if (Global.config.online_gift.info != null)
            {
                // The index is 1-based, so index 1 reads info[0].
                if (currentIndex - 1 < Global.config.online_gift.info.Length)
                {
                    var config = Global.config.online_gift.info[currentIndex - 1];
                    ItemsConfig[] items = config.award;
                    // Gold takes the first slot and award items fill the rest, up to three slots
                    // in all. For example, amount 50 with three award items shows gold plus the
                    // first two items, and the third is skipped.
                    if (config.amount > 0)
                    {
                        FirstPayItem itemUI = itemList[0];
                        itemUI.SetCount(config.amount);
                        itemUI.SetGoldIcon();
                        itemCount = 1;
                    }
                    for (; i < items.Length; ++i)
                    {
                        if (itemCount < 3)
                        {
                            FirstPayItem itemUI = itemList[itemCount++];
                            ItemsConfig item = items[i];
                            ItemReference itemRef = Global.item_mgr.GetReference(item.id);
                            itemUI.SetCount(item.count);
                            itemUI.SetRef(itemRef);
                        }
                    }
                }

                // Shifts the container by slot count so it stays centred: 1→204, 2→151, 3→107. A
                // count of 0 leaves the position unchanged.
                switch (itemCount)
                {
                    case 1:
                        itemsContainer.transform.localPosition = new Vector3(204, -136, 0);
                        break;
                    case 2:
                        itemsContainer.transform.localPosition = new Vector3(151, -136, 0);
                        break;
                    case 3:
                        itemsContainer.transform.localPosition = new Vector3(107, -136, 0);
                        break;
                }
            }
            else
            {
                LOG.Trace("配置错误: " + "Global.config.online_gift.info = null");
            }
        }
        // Hides the unused slots. When the index is past the maximum or the config is missing, all
        // three are hidden, so itemList needs at least three entries.
        for (; itemCount < 3; ++itemCount)
        {
            FirstPayItem itemUI = itemList[itemCount];
            itemUI.Hide();
        }
	}
	#endregion

	#region button click
	void OnAwardClick()
    {
        ActivityData.Instance.ReqOnlineGiftAward(currentIndex);
    }

    void Close()
    {
        gameObject.SetActive(false);
    }
	#endregion

	static public void ShowUI()
    {
        WindowControl.ShowWindowWithCheckCoExistDelay((int)WindowControl.WindowID.Window_onlinegift, true, true, true);
    }
}
