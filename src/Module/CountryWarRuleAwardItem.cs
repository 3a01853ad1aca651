/*
 * Shows one award item's name and icon from the item reference for an id; both the icon's atlas
 * and its sprite name come from IconFile. An unknown id hides the whole object, and a known id
 * shows it again.
 */
using UnityEngine;
namespace Module
{
    namespace UICtrl
    {
        public class CountryWarRuleAwardItem : MonoBehaviour
        {
            public UISprite iconSprite;
            public UILabel nameLabel;

            public void SetItemRef(int refID)
            {
                ItemReference itemref = Global.item_mgr.GetReference(refID);

                if (itemref != null)
                {
                    nameLabel.text = itemref.Name;
                    iconSprite.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(itemref.IconFile));
                    iconSprite.spriteName = UIManager.GetUISprintname(itemref.IconFile);
                    gameObject.SetActive(true);
                }
                else
                {
                    gameObject.SetActive(false);
                }
            }
        }
    }
}
