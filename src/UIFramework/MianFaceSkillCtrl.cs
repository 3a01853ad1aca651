using UnityEngine;

/// <summary>
/// A skill button of the main screen, for hot key slot index: it shows the skill set on the slot
/// (the soul's skills while the player is turned into a soul) and casts it when clicked. Like the
/// main action button it has one background in cities and another elsewhere.
/// </summary>
public class MianFaceSkillCtrl : MonoBehaviour
{
    public int index;
    public UISprite Icon;
    public UISprite cityBack_;
    public UISprite dungeonBack_;

    void Start()
    {
        if (MainPlayer.Instance != null)
            MainPlayer.Instance.OnEvent_ShortCutChanged += OnShortCutChanged;
        UpdateIcon();
    }

    void OnDestroy()
    {
        if (MainPlayer.Instance != null)
            MainPlayer.Instance.OnEvent_ShortCutChanged -= OnShortCutChanged;
    }

    void OnShortCutChanged(int slot, ShortCut sc)
    {
        if (slot == index)
            UpdateIcon();
    }

    public void ChangeBg(bool isCity)
    {
        if (cityBack_ != null)
            cityBack_.gameObject.SetActive(isCity);
        if (dungeonBack_ != null)
            dungeonBack_.gameObject.SetActive(!isCity);
    }

    /// <summary>Shows the skill now on the slot; an empty slot hides the icon.</summary>
    public void UpdateIcon()
    {
        if (Icon == null)
            return;
        ClientSkill skill = GetSkill();
        Icon.enabled = skill != null && skill.reference != null;
        if (Icon.enabled)
            Icon.spriteName = skill.reference.Icon;
    }

    ClientSkill GetSkill()
    {
        MainPlayer player = MainPlayer.Instance;
        if (player == null)
            return null;
        ShortCut sc = player.GetShortCut(index);
        if (sc.refid == 0)
            return null;
        return player.SkillGetByRefid(sc.refid);
    }

    /// <summary>
    /// Casts the slot's skill: around the player when it needs no target, else on the selected
    /// role or the nearest enemy. A skill that cannot be cast says why.
    /// </summary>
    void OnClick()
    {
        ClientSkill skill = GetSkill();
        if (skill == null || skill.reference == null)
            return;
        MainPlayer player = MainPlayer.Instance;
        int res = player.CanCastSkill();
        if (ErrorCodes.IsOK(res))
            res = player.IsSkillReady(skill);
        if (!ErrorCodes.IsOK(res))
        {
            GameMessgeUI.ShowPrompt(res);
            return;
        }
        if (!skill.NeedTarget)
        {
            player.UseAroundSkill(skill);
            return;
        }
        ClientRole target = GameData.curSelected;
        if (target == null)
        {
            RoleObject near = NearRoleList.GetEnemyTarget();
            if (near != null)
                target = near.cr;
        }
        if (target == null)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.SKILL_NEED_TARGET);
            return;
        }
        res = player.CanCastSkillOnTarget(skill, target);
        if (!ErrorCodes.IsOK(res))
        {
            GameMessgeUI.ShowPrompt(res);
            return;
        }
        player.UseSkillOnTarget(skill, target.Sn);
    }
}
