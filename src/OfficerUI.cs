/*
 * Each time the panel is enabled, it shows the player's prestige, the office name and the daily
 * award items for that office, and it sets the award button from a country count. Start loads the
 * background texture asynchronously and subscribes to count changes. A change of count type 5
 * refreshes the buttons.
 */
using UnityEngine;
using System.Collections.Generic;

public class OfficerUI : MonoBehaviour
{
    public UILabel prestigeLabel;
    public UILabel officerLabel;
    public UIImageButton awardButton;
    public UIImageButton giftButton;
    public List<PropsItem> itemList = new List<PropsItem>();
    public UITexture bgPaper;

    void Start()
    {
        // The background stays hidden until the callback assigns the texture and activates it.
        XYSingleAssetLoader.AsyncLoad("res/gui/guojia_2.tex", OnCountryOfficerPaperBg);
        MainPlayer.OnEvent_CountryCount += OnEventCountryCount;
    }

    void OnCountryOfficerPaperBg(object context, UnityEngine.Object res)
    {
        bgPaper.mainTexture = res as Texture2D;
        bgPaper.gameObject.SetActive(true);
    }

    void OnDestroy()
    {
        MainPlayer.OnEvent_CountryCount -= OnEventCountryCount;
    }

    void OnEnable()
    {
        LOG.Trace("[OfficerUI] official_position={0}", MainPlayer.Instance.official_position);
        prestigeLabel.text = ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_MY_PRESTIGE_NAME, MainPlayer.Instance.reputation);
        officerLabel.text = ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_MY_OFFICIAL_NAME, MiscCountryConfig.GetOfficialName(MainPlayer.Instance.official_position));
        // Awards fill the PropsItem slots in order. i carries over to the second loop, which
        // clears every slot beyond the awards, or every slot when GetDailyAward returns null.
        ItemsConfig[] itemsList = MiscCountryConfig.GetDailyAward(MainPlayer.Instance.official_position);
        int i = 0;
        PropsItem pItem;
        ItemsConfig itemConfig;
        if (itemsList != null)
        {
            for (i = 0; i < itemsList.Length; ++i)
            {
                pItem = itemList[i];
                itemConfig = itemsList[i];
                pItem.SetItemsConfig(itemConfig);
                pItem.Show();
            }
        }
        for (; i < itemList.Count; ++i)
        {
            itemList[i].Clear();
        }
        UpdateButton();
    }

    void OfficialAwardClick()
    {
        MainPlayer.Instance.RequestOfficialDaliyAward();
    }

    void GetKingGiftClick()
    {
        MainPlayer.Instance.GetKingGift();
    }

    void PrestigeRankClick()
    {
        PrestigeRankUI.OpenUI();
    }

    void UpdateButton()
    {
        int curCount = MainPlayer.Instance.GetCountryEnterCount(5);
        // The award button is enabled only while count type 5 is zero or less. The gift button is
        // hidden for the king and shown for everyone else.
        awardButton.isEnabled = (curCount <= 0);
        giftButton.gameObject.SetActive(!MainPlayer.Instance.IsKing);
    }

    void OnEventCountryCount(int type, int count)
    {
        if (type == 5)
        {
            UpdateButton();
        }
    }
}
