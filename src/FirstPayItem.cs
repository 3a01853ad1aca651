/*
 * One reward slot that shows either an item's icon or a fixed gold icon, with a formatted count.
 * Clicking shows a tip for the stored item with the stored count. Clear hides only the icon and
 * count, while Hide hides the whole slot.
 */
using UnityEngine;

public class FirstPayItem : MonoBehaviour
{
    public UISprite icon;
    public UILabel countLabel;

    ItemReference itemRef;

    private int _count = 0;

    public void SetRef(ItemReference itemRef)
    {
        // A null reference leaves the previous item and icon in place and does not show the slot.
        if (itemRef != null)
        {
            this.itemRef = itemRef;
            icon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(itemRef.IconFile));
            icon.spriteName = UIManager.GetUISprintname(itemRef.IconFile);
            Show();
        }
    }

    public void SetGoldIcon()
    {
        icon.atlas = UIManager.GetMainFaceAtlas();
        icon.spriteName = "icon_yuanbaodui";
        Show();
    }

    public void SetCount(int count)
    {
        _count = count;
        // A count of zero or less shows no text, but the value is still stored and passed to the
        // click tip.
        if (count > 0)
        {
            countLabel.text = GlobalFun.CountFormat(count);
        }
        else
        {
            countLabel.text = string.Empty;
        }
    }

    public void Clear()
    {
        icon.gameObject.SetActive(false);
        countLabel.text = string.Empty;
    }

    public void Show()
    {
        gameObject.SetActive(true);
        icon.gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void OnClick()
    {
        // The gold icon sets no item reference, so clicking it shows no tip unless an earlier
        // SetRef stored one.
        if (null != itemRef)
        {
            MianFaceUI.ShowTip((int)(itemRef.ID), _count, Input.mousePosition);
        }
    }

    private void OnDestroy()
    {
        itemRef = null;
    }
}
