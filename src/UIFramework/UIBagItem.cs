using UnityEngine;

/// <summary>
/// One item cell (bag grids, reward lists, the soul-stone grid): the item's icon, a frame in its
/// quality colour (with the QualityIconEffect on the cell), the count, the enchant stars, a lock
/// mark and a selection mark. index is the cell's place in its grid (set on the cell, or by the
/// SetItemInfo(index, ...) forms) and is what OnItemClick and OnItemPress report; BagIndex_ is the
/// bag slot of the item shown (-1 when it is not from the bag). A click selects the cell.
/// </summary>
public class UIBagItem : MonoBehaviour
{
    public delegate void ItemEvent(int index);

    public int index;
    public UISprite Icon;
    public UISprite FrameIcon;
    public UILabel CountLabel;
    public UILabel StarsLabel;
    public UISprite LockIcon;
    public UISprite SelectedIcon;
    /// <summary>The arrow the enchant list lights on its entries.</summary>
    public UISprite ArrowIcon;

    public event ItemEvent OnItemClick;
    public event ItemEvent OnItemPress;

    public int BagIndex_ = -1;

    ClientItem item_;

    public ClientItem GetCurItemInfo()
    {
        return item_;
    }

    /// <summary>
    /// Shows count pieces of an item that is not in the bag (a reward, a preview); a null reference
    /// empties the cell. stars above 0 are shown as "+stars"; showCount shows the count (a count
    /// of 1 is not written), showQuality the quality frame colour and effect.
    /// </summary>
    public void SetItemInfo(ItemReference itemRef, int count = 1, int stars = 0, bool showCount = true, bool showQuality = true)
    {
        BagIndex_ = -1;
        if (itemRef == null)
        {
            Show(null, false, false, false);
            return;
        }
        ClientItem item = ClientItem.Create(itemRef.ID, count);
        item.stars = Mathf.Max(0, stars);
        Show(item, false, showCount, showQuality);
    }

    /// <summary>Shows a bag item in cell index (bagIndex its slot); a null item empties the cell.</summary>
    public void SetItemInfo(int index, bool isLock, ClientItem item, int bagIndex = -1)
    {
        this.index = index;
        BagIndex_ = item != null ? bagIndex : -1;
        Show(item, isLock, true, true);
    }

    /// <summary>Shows an item with its place (the enchant lists).</summary>
    public void SetItemInfoExt(int index, bool isLock, ClientItemWithIndex extItemInfo)
    {
        this.index = index;
        ClientItem item = extItemInfo != null ? extItemInfo.itemInfo : null;
        BagIndex_ = item != null ? extItemInfo.index : -1;
        Show(item, isLock, true, true);
    }

    public void OnClick()
    {
        if (SelectedIcon != null && item_ != null)
            SelectedIcon.enabled = true;
        if (OnItemClick != null)
            OnItemClick(index);
    }

    void OnPress(bool pressed)
    {
        if (pressed && OnItemPress != null)
            OnItemPress(index);
    }

    public void UnSelect()
    {
        if (SelectedIcon != null)
            SelectedIcon.enabled = false;
    }

    void Show(ClientItem item, bool isLock, bool showCount, bool showQuality)
    {
        item_ = item;
        int quality = item != null && showQuality ? Mathf.Max(0, item.quality) : 0;
        if (Icon != null)
        {
            Icon.enabled = item != null && item.reference != null;
            if (Icon.enabled)
            {
                Icon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(item.reference.IconFile));
                Icon.spriteName = UIManager.GetUISprintname(item.reference.IconFile);
            }
        }
        if (FrameIcon != null)
            FrameIcon.color = ItemReference.GetColorByQuality(quality);
        if (CountLabel != null)
            CountLabel.text = item != null && showCount && item.count > 1 ? item.count.ToString() : string.Empty;
        if (StarsLabel != null)
            StarsLabel.text = item != null && item.stars > 0 ? "+" + item.stars : string.Empty;
        if (LockIcon != null)
            LockIcon.enabled = item != null && isLock;
        if (item == null)
            UnSelect();
        QualityIconEffect effect = GetComponent<QualityIconEffect>();
        if (effect != null)
            effect.SetQuality(quality);
    }
}
