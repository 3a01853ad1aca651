using UnityEngine;

/// <summary>
/// The description of a hot activity (its time and its awards in words) above its awards; Height is the room it
/// takes, so the awards are laid out below it.
/// </summary>
public class HotTextInfoTpl : MonoBehaviour
{
    public UILabel TimeLabel;
    public UILabel AwardLabel;

    /// <summary>Room kept under the text.</summary>
    public int Padding = 10;

    ActivityReference ref_;

    public ActivityReference Ref
    {
        get { return ref_; }
    }

    /// <summary>The text's height (with padding), 0 before SetRef.</summary>
    public int Height
    {
        get
        {
            if (ref_ == null)
                return 0;
            float h = 0f;
            if (TimeLabel != null)
                h += NGUIMath.CalculateRelativeWidgetBounds(transform, TimeLabel.transform).size.y;
            if (AwardLabel != null)
                h += NGUIMath.CalculateRelativeWidgetBounds(transform, AwardLabel.transform).size.y;
            return Mathf.CeilToInt(h) + Padding;
        }
    }

    public void SetRef(ActivityReference ar)
    {
        ref_ = ar;
        if (ar == null)
            return;
        if (TimeLabel != null)
            TimeLabel.text = ar.TimeString;
        if (AwardLabel != null)
            AwardLabel.text = ar.Award;
    }
}
