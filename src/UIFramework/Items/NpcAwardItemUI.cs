using UnityEngine;

/// <summary>
/// One award of the quest window (TaskMianFaceUI): an item's icon, its count and a frame in the
/// item's quality colour. active_ marks the entries of the award pool the current quest uses.
/// </summary>
public class NpcAwardItemUI : MonoBehaviour
{
    public UISprite Icon;
    public UISprite FrameIcon;
    public UILabel CountLabel;

    public bool active_ = false;

    /// <summary>Shows count pieces of the item whose icon file is icon, framed in colour c.</summary>
    public void setAward(string icon, int count, Color c)
    {
        if (Icon != null)
        {
            Icon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(icon));
            Icon.spriteName = UIManager.GetUISprintname(icon);
        }
        if (FrameIcon != null)
            FrameIcon.color = c;
        if (CountLabel != null)
            CountLabel.text = count > 1 ? count.ToString() : string.Empty;
    }
}
