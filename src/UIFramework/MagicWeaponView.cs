using UnityEngine;

/// <summary>The magic weapon (god weapon) window: info, increase and cast-soul views.</summary>
public class MagicWeaponView : MonoBehaviour
{
    /// <summary>The open view, or null; a late asset load checks it before touching the view.</summary>
    public static MagicWeaponView Instance;

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    public static void OpenInfoView()
    {
        WindowControl.ShowWindowWithCheckCoExist(WindowControl.ID.WND_MAGICWEAPON_INFO, true, true, true);
    }

    public static void OpenIncreaseView()
    {
        WindowControl.ShowWindowWithCheckCoExist(WindowControl.ID.WND_MAGICWEAPON_INCREASE, true, true, true);
    }

    /// <summary>The cast-soul window, on its first slot.</summary>
    public static void OpenCastSoulView()
    {
        MagicWeaponCastSoulWindow.OpenWindow(0);
    }
}
