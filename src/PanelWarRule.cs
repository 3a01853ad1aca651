/*
 * Fills the country war rule panel in Start with captions, the rule description and one award per
 * prepared slot. Unused slots are hidden.
 */
using UnityEngine;
using Module.UICtrl;
using System.Collections.Generic;

public class PanelWarRule : MonoBehaviour {
    public UILabel caption1Label;
    public UILabel caption2Label;
    public UILabel desptionLabel;
    public List<CountryWarRuleAwardItem> awardItemList = new List<CountryWarRuleAwardItem>();

    void Start () {
        caption1Label.text = ErrorCodes.GetText(ErrorCodes.COUNTRY_WAR_RULE_CAPTION1);
        caption2Label.text = ErrorCodes.GetText(ErrorCodes.COUNTRY_WAR_RULE_CAPTION2);
        CountryWarRule rule = MiscCountryWarConfig.GetCountryWarRule();
        if (rule != null) {
            desptionLabel.text = rule.des;
            int countryWarAwardItemsCount = awardItemList.Count;
            int index = 0;
            // Sets one slot per award; awards beyond the slot count are skipped. After the loop,
            // index equals awards.Length.
            for (index = 0;index < rule.awards.Length;++index) {
                if (index < countryWarAwardItemsCount) {
                    awardItemList[index].SetItemRef(rule.awards[index]);
                }
            }
            // Hides the leftover slots. For example, 3 awards and 5 slots hide slots 3 and 4; with
            // more awards than slots nothing is hidden. A null rule leaves all slots as they were.
            for(;index < countryWarAwardItemsCount;++index) {
                awardItemList[index].gameObject.SetActive(false);
            }
        }
    }

    private void Close() {
        gameObject.SetActive(false);
    }
}
