using UnityEngine;

/// <summary>
/// One skill of the skill window's list: the skill at list position Pos, its icon, its level
/// ("level/max"), a mark when it can be levelled up, and the check box that selects it.
/// </summary>
public class SkillSelectItem : MonoBehaviour
{
    public int Pos;
    public UISprite Icon;
    public UILabel levelLabel_;
    public UICheckbox checkBox_;
    /// <summary>The mark shown while the skill can be levelled up.</summary>
    public GameObject levelUpMark_;

    public bool IsCanLevelup
    {
        set
        {
            if (levelUpMark_ != null)
                levelUpMark_.SetActive(value);
        }
    }

    /// <summary>Shows the entry (a skill is at its position) or hides it.</summary>
    public void showGameObject(bool show)
    {
        gameObject.SetActive(show);
    }

    /// <summary>The skill's icon: a sprite of the skill atlas the entry's icon uses.</summary>
    public void SetIcon(string icon)
    {
        if (Icon != null)
            Icon.spriteName = icon;
    }
}
