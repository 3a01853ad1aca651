/*
 * One country-war shop entry showing name, effect and price from a store config. Clicking sends a
 * buy request for its stored index, unless the shared shop cooldown is still running, in which
 * case a prompt is shown instead.
 */
using UnityEngine;
namespace Module
{
    namespace UICtrl
    {
        public class CountryWarShopItem : MonoBehaviour
        {
            public UILabel nameLabel;
            public UILabel effectLabel;
            public UILabel priceLabel;
            /// <summary>
            /// Set by SetCountryWarStoreConfig, and 0 until then.
            /// </summary>
            int index = 0;
            void Start()
            {

            }

            void OnClick()
            {
                if (MainPlayer.Instance.countryWarShopItemCD.cd <= 0)
                {
                    MainPlayer.Instance.RequestCountryWarShopBuyItem(index);
                }
                else
                {
                    GameMessgeUI.ShowPrompt(ErrorCodes.COUNTRY_WAR_SHOP_ITEM_CDING_PROMPT, false, 0, 40, 1.5f);
                }
            }

            public void SetCountryWarStoreConfig(int index, CountryWarStoreConfig config)
            {
                this.index = index;
                ItemReference itemref = Global.item_mgr.GetReference(config.ItemId);
                // An unknown item id only logs a trace and leaves the labels as they were, while
                // index has already been updated.
                if (itemref != null)
                {
                    nameLabel.text = itemref.Name;
                    effectLabel.text = ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_WAR_SHOP_ITEM_EFFECT, itemref.Comment);
                    priceLabel.text = ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_WAR_SHOP_ITEM_PRICE, config.Price);
                }
                else
                {
                    LOG.Trace("未找到物品 ID={0}", config.ItemId);
                }
            }
        }
    }
}
