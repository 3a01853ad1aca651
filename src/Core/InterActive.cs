using UnityEngine;

/// <summary>
/// The social window (friends, blacklist and mail tabs). Its title shows which list the friends
/// tab holds.
/// </summary>
public class InterActive : MonoBehaviour
{
    public enum CheckButtonType
    {
        Friend,
        Black,
    }

    public const string PrefabName = "InterActive";

    /// <summary>The titles of the friend list and of the blacklist; one shows at a time.</summary>
    public GameObject friendTitle;
    public GameObject blackTitle;
    /// <summary>The tab of the mail box.</summary>
    public UICheckbox mailTab;

    static InterActive instance_;
    static CheckButtonType title_ = CheckButtonType.Friend;

    void Awake()
    {
        instance_ = this;
        ShowTitle();
    }

    void OnDestroy()
    {
        if (instance_ == this)
        {
            instance_ = null;
        }
    }

    void ShowTitle()
    {
        if (friendTitle != null)
        {
            friendTitle.SetActive(title_ == CheckButtonType.Friend);
        }
        if (blackTitle != null)
        {
            blackTitle.SetActive(title_ == CheckButtonType.Black);
        }
    }

    /// <summary>Which list the title names; kept for the window when it is not open.</summary>
    public static void setTitle(CheckButtonType type)
    {
        title_ = type;
        if (instance_ != null)
        {
            instance_.ShowTitle();
        }
    }

    /// <summary>Shows the window (made once); null when its prefab is missing.</summary>
    public static GameObject OpenInterActive()
    {
        if (instance_ != null)
        {
            instance_.gameObject.SetActive(true);
            return instance_.gameObject;
        }
        GameObject go = UIManager.GetUIprefab(PrefabName);
        if (go != null && go.GetComponent<InterActive>() == null)
        {
            go.AddComponent<InterActive>();
        }
        return go;
    }

    /// <summary>Shows the window on its mail tab.</summary>
    public static void OpenMailTab()
    {
        OpenInterActive();
        if (instance_ != null && instance_.mailTab != null)
        {
            instance_.mailTab.isChecked = true;
        }
    }
}

/// <summary>The shop of the King Defence activity.</summary>
public static class KingDefenceShop
{
    public const string PrefabName = "KingDefenceShop";

    /// <summary>Opens the shop window; a missing prefab is reported by UIManager.</summary>
    public static void OpenKingDefenceShop()
    {
        UIManager.GetUIprefab(PrefabName);
    }
}
