using UnityEngine;

/// <summary>
/// Base of the main-screen reward and activity icons. Target is the icon's button (shown while the
/// reward can be taken), NameLabel its caption. TotalClientActivityIcon counts the icons whose
/// target is shown and lights its mark when one of them asks for it.
/// </summary>
public class RewardType : MonoBehaviour
{
    public GameObject Target;
    public UILabel NameLabel;

    public virtual bool IsTargetActive()
    {
        return Target != null && Target.activeSelf;
    }

    /// <summary>How many entries the icon stands for in the total: 1 while it is shown and asks for the mark.</summary>
    public virtual int GetCount()
    {
        return IsTargetActive() && ShowMark() ? 1 : 0;
    }

    /// <summary>Does the icon want the red mark lit?</summary>
    public virtual bool ShowMark()
    {
        return false;
    }
}
