/*
 * Builds the country-war shop grid once from configuration and keeps a cooldown indicator in step
 * with the player's shop cooldown. Awake subscribes to the buy-item event and OnDestroy
 * unsubscribes. Start hides the template and clones it once per store entry under the grid. Each
 * enable rewinds the scroll panel, but only after Start has run, and checks the cooldown again;
 * each purchase event checks it again as well.
 */
using ProtoBuf;
using UnityEngine;
using Module.UICtrl;

public class CountryWarShopUI : MonoBehaviour
{
    public UIDraggablePanel dragPanel;
    public PageUIGrid gridPage;
    public CountryWarShopItem itemTpl;
    public CountryWarShopCD countryWarShopCD;
    /// <summary>
    /// Set by Start so OnEnable can tell the first enable, which Unity runs before Start, from
    /// later ones.
    /// </summary>
    bool _started = false;

    void Awake()
    {
        MainPlayer.OnEventCountryWarShopBuyItem += OnEventCountryWarShopBuyItem;
    }

    void Start()
    {
        _started = true;
        itemTpl.gameObject.SetActive(false);
        InitShopItems();
    }

    void OnDestroy()
    {
        MainPlayer.OnEventCountryWarShopBuyItem -= OnEventCountryWarShopBuyItem;
    }

    void OnEnable()
    {
        // The reset is skipped on the first enable because Start has not yet built the items.
        if (_started)
            dragPanel.Reset();
        // The cooldown widget is shown only while cd is strictly positive.
        countryWarShopCD.gameObject.SetActive(MainPlayer.Instance.countryWarShopItemCD.cd > 0);
    }

    void OnEventCountryWarShopBuyItem()
    {
        countryWarShopCD.gameObject.SetActive(MainPlayer.Instance.countryWarShopItemCD.cd > 0);
    }

    void InitShopItems()
    {
        int number = MiscCountryWarConfig.countryWarStoreCount;
        for (int i = 0; i < number; ++i)
        {
            CountryWarStoreConfig countryWarStoreConfig = MiscCountryWarConfig.GetCountryWarStoreConfig(i);
            CountryWarShopItem countryWarShopItem = CreatWarLogItem();
            countryWarShopItem.SetCountryWarStoreConfig(i, countryWarStoreConfig);
        }
        gridPage.repositionNow = true;
        // Scrolling is turned on only above six entries; with six or fewer the panel stays fixed.
        dragPanel.enabled = number > 6;
    }

    CountryWarShopItem CreatWarLogItem()
    {
        // Clones the template, which Start deactivated, so the clone has to be activated
        // explicitly below.
        GameObject ins = Object.Instantiate(itemTpl.gameObject, gridPage.transform.position, gridPage.transform.rotation)as GameObject;
        ins.transform.parent = gridPage.transform;
        ins.transform.localScale = new Vector3(1f, 1f, 1f);
        CountryWarShopItem counryWarShopItem = ins.GetComponent<CountryWarShopItem>();
        ins.SetActive(true);
        return counryWarShopItem;
    }

    void Close()
    {
        gameObject.SetActive(false);
    }

    public static void OpenUI()
    {
        WindowControl.ShowWindowWithCheckCoExist(137, true, true, true);
    }
}
