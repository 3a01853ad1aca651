using UnityEngine;

/// <summary>
/// An item icon of the dungeon windows (the drops of a team map, the awards of an elite dungeon
/// result): the item's icon, a frame in its quality colour and the count (none when 0, as for a
/// drop list that shows only what can drop).
/// </summary>
public class DungeonGoodsItem : MonoBehaviour
{
    public UISprite Icon;
    public UISprite FrameIcon;
    public UILabel CountLabel;

    /// <summary>Shows count pieces of the item itemId; an unknown item empties the icon.</summary>
    public void setIcon(int itemId, int count)
    {
        ItemReference item = Global.item_mgr.GetReference(itemId);
        if (Icon != null)
        {
            Icon.enabled = item != null;
            if (item != null)
            {
                Icon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(item.IconFile));
                Icon.spriteName = UIManager.GetUISprintname(item.IconFile);
            }
        }
        if (FrameIcon != null)
            FrameIcon.color = ItemReference.GetColorByQuality(item != null ? item.Quality : 0);
        if (CountLabel != null)
            CountLabel.text = item != null && count > 0 ? count.ToString() : string.Empty;
    }
}
