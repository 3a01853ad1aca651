/*
 * Item slot that shows an icon and a count and opens a tip for its ID on click. Clear sets ID to
 * -1, which blanks the slot and disables the tip. Show brings back the icon hidden by Clear.
 */
using UnityEngine;

public class PropsItem : MonoBehaviour {
    public UISprite iconSprite;
    public UILabel countLabel;
    public int ID
    {
        get; set;
    }

    public int Count
    {
        get; set;
    }

    public void SetItemsConfig(ItemsConfig itemCfg) {
        // A null config leaves the previous content in place.
        if (itemCfg == null) {
            return;
        }
        ID = itemCfg.id;
        Count = itemCfg.count;
        countLabel.text = GlobalFun.CountFormat(itemCfg.count);
        iconSprite.spriteName = itemCfg.icon;
    }

    void OnClick() {
        // A cleared slot (ID -1) does not open a tip.
        if (ID != -1) {
            MianFaceUI.ShowTip(ID, Count, Input.mousePosition);
        }
    }

    public void Show() {
        iconSprite.gameObject.SetActive(true);
        gameObject.SetActive(true);
    }

    public void Hide() {
        gameObject.SetActive(false);
    }

    public void Clear() {
        ID = -1;
        countLabel.text = string.Empty;
        iconSprite.gameObject.SetActive(false);
    }
}
