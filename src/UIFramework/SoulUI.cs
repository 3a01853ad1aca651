using UnityEngine;

/// <summary>The soul (war spirit) window. sm is the tab it opens on.</summary>
public class SoulUI : MonoBehaviour
{
    public enum SoulMenu
    {
        SoulPreview,
        SOULUP,
    }

    /// <summary>The tab shown when the window opens; callers set it before OpenSoulUI.</summary>
    public static SoulMenu sm = SoulMenu.SoulPreview;

    public static GameObject OpenSoulUI()
    {
        return WindowControl.ShowWindowWithCheckCoExist(WindowControl.ID.WND_SOUL, true, true, true);
    }
}
