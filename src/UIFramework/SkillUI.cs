using UnityEngine;

/// <summary>Root of the skill window (the RoleSkillwindow panel is inside it).</summary>
public class SkillUI : MonoBehaviour
{
    public static SkillUI instance_;

    /// <summary>The window's UI camera (the guide arrows are placed with it).</summary>
    public UICamera GuiCamera;

    void Awake()
    {
        instance_ = this;
    }

    void OnDestroy()
    {
        if (instance_ == this)
            instance_ = null;
    }

    public static GameObject OpenSkillMianFace()
    {
        return WindowControl.ShowWindowWithCheckCoExist(WindowControl.ID.WND_SKILL, true, true, true);
    }
}
