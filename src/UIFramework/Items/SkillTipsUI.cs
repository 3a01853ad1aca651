using UnityEngine;

/// <summary>
/// The tip of a skill (shown from the hot-key skill list): the skill's icon, name and level, its
/// cooldown at that level, its description and its effect at that level. The tip lives in the same
/// UI as the slot it is shown for and is placed beside that slot.
/// </summary>
public class SkillTipsUI : MonoBehaviour
{
    public UISprite Icon;
    public UILabel NameLabel;
    public UILabel CdLabel;
    public UILabel DescLabel;
    public UILabel EffectLabel;

    /// <summary>
    /// Shows the tip of skill at level (from 1) beside anchor, which the camera cam draws; nothing
    /// happens when the anchor's UI holds no skill tip.
    /// </summary>
    public static void SetTips(Transform anchor, SkillReference skill, int level, Camera cam)
    {
        if (anchor == null || skill == null)
            return;
        SkillTipsUI[] tips = anchor.root.GetComponentsInChildren<SkillTipsUI>(true);
        if (tips.Length == 0)
            return;
        SkillTipsUI tip = tips[0];
        tip.Show(skill, level);
        tip.gameObject.SetActive(true);
        TipControl ctrl = tip.GetComponent<TipControl>();
        if (ctrl != null && cam != null)
            ctrl.SetTipPos(cam.WorldToScreenPoint(anchor.position));
    }

    void Show(SkillReference skill, int level)
    {
        SkillLevelConfig effect = null;
        if (skill.level_effect != null && skill.level_effect.Length > 0)
            effect = skill.level_effect[Mathf.Clamp(level - 1, 0, skill.level_effect.Length - 1)];
        if (Icon != null)
            Icon.spriteName = skill.Icon;
        if (NameLabel != null)
            NameLabel.text = skill.Name + " ( Lv." + level + " )";
        if (CdLabel != null)
            CdLabel.text = ErrorCodes.GetText(ErrorCodes.SKILL_TIPS_CD_LABEL)
                + (effect != null ? effect.cd / 1000.0f : 0f) + ErrorCodes.GetText(ErrorCodes.COMMON_SECOND);
        if (DescLabel != null)
            DescLabel.text = ErrorCodes.GetText(ErrorCodes.SKILL_TIPS_DES_LABEL) + skill.SkillDesc;
        if (EffectLabel != null)
        {
            string str = skill.EffectDesc;
            Tips.FixedDescript(ref str, effect);
            EffectLabel.text = ErrorCodes.GetText(ErrorCodes.SKILL_TIPS_EFFECT_LABEL) + str;
        }
    }
}
