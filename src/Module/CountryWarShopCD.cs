/*
 * Shows the country-war shop purchase cooldown, refreshed at most once per second, and hides
 * itself once the cooldown is at or below zero.
 */
using UnityEngine;
namespace Module
{
    namespace UICtrl
    {
        // 功能控件 : 国家战争商店条目CD
        // 功能描述 : 物品CD不大于0时隐藏。
        public class   CountryWarShopCD : MonoBehaviour
            {
                public UILabel cdLabel;

                void Update()
                {
                    if (!OperateCD.IsOperate("CountryWarShopCD_Update", 1000f))
                        return;

                    cdLabel.text = ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_WAR_SHOP_ITEM_BUY_CD_PROMPT, MainPlayer.Instance.countryWarShopItemCD.cd);
                    // The label is updated before this check, so the last value shown may be zero
                    // or negative.
                    if (MainPlayer.Instance.countryWarShopItemCD.cd <= 0)
                    {
                        gameObject.SetActive(false);
                    }
                }
            }
    }
}
