using UnityEngine;

/// <summary>
/// The treasure-bag shortcut of the main screen: the item RefId (the bag item last used through
/// the treasury) with its icon and how many of it the bag holds. The main screen shows it after a
/// use and hides it again after a while.
/// </summary>
public class TreasuryIcon : MonoBehaviour
{
    public UISprite Icon;
    public UILabel CountLabel;

    public int RefId
    {
        set
        {
            ItemReference itemRef = Global.item_mgr.GetReference(value);
            if (Icon != null)
            {
                Icon.enabled = itemRef != null;
                if (itemRef != null)
                {
                    Icon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(itemRef.IconFile));
                    Icon.spriteName = UIManager.GetUISprintname(itemRef.IconFile);
                }
            }
            if (CountLabel != null)
                CountLabel.text = itemRef != null && MainPlayer.Instance != null ? MainPlayer.Instance.BagGetItemCountsByRef(value).ToString() : string.Empty;
        }
    }
}
