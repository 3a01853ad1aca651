using System;
using UnityEngine;

/// <summary>
/// What the main player has picked in the scene: the selected role, and the ground point it is
/// walking to.
/// </summary>
public static class GameData
{
    static ClientRole curSelected_;

    /// <summary>The selected role (target); null when none.</summary>
    public static ClientRole curSelected
    {
        get { return curSelected_; }
    }

    /// <summary>The selection changed (null: cleared).</summary>
    public static event Action<ClientRole> SelectedTargetChanged;

    /// <summary>Selects a role (null clears); the change is announced once.</summary>
    public static void Select(ClientRole role)
    {
        if (curSelected_ == role)
        {
            return;
        }
        curSelected_ = role;
        if (SelectedTargetChanged != null)
        {
            SelectedTargetChanged(role);
        }
    }

    /// <summary>
    /// The ground point (x, 0, z) the automatic move is heading to on the current map;
    /// Vector3.zero when it heads nowhere there.
    /// </summary>
    public static Vector3 curTargetPos
    {
        get
        {
            AutoMove.Goal goal = AutoMove.Current;
            if (goal == null || !goal.hasPosition || goal.mapId != World.currentMapRefid)
            {
                return Vector3.zero;
            }
            return new Vector3(goal.x, 0f, goal.z);
        }
    }
}

/// <summary>
/// Picking roles in the scene: which role objects can be picked, and what operating a role does
/// (select it; attack it when it is an enemy).
/// </summary>
public static class XYRoleBound
{
    /// <summary>Makes the role's pick box active (pickable) or not.</summary>
    public static void BindToObject(RoleObject ro, bool pickable)
    {
        if (ro == null)
        {
            return;
        }
        ro.EnableRoleBound(pickable);
    }

    /// <summary>The role object goes away: it can no longer be picked, and stops being the selection.</summary>
    public static void UnbindToObject(RoleObject ro)
    {
        if (ro == null)
        {
            return;
        }
        ro.EnableRoleBound(false);
        if (ro.cr != null && GameData.curSelected == ro.cr)
        {
            GameData.Select(null);
        }
    }

    /// <summary>
    /// The player operates a role (picks it, or presses attack with it selected): it becomes the
    /// selection, and an enemy is attacked with the normal attack when that is ready; a reason
    /// it cannot be is prompted.
    /// </summary>
    public static void OnOperateRole(ClientRole role)
    {
        MainPlayer player = MainPlayer.Instance;
        if (role == null || player == null || role.Sn == player.Sn)
        {
            return;
        }
        GameData.Select(role);
        if (role.StateDead || !player.IsDefinitelyEnemy(role))
        {
            return;
        }
        ClientSkill attack = player.NormalAttack;
        if (attack == null)
        {
            return;
        }
        int error = player.CanAttack();
        if (ErrorCodes.IsOK(error))
        {
            error = player.CanCastSkillOnTarget(attack, role);
        }
        if (ErrorCodes.IsOK(error))
        {
            error = player.IsSkillReady(attack);
        }
        if (!ErrorCodes.IsOK(error))
        {
            // A skill still cooling down is not worth a prompt; the next press tries again.
            if (error != ErrorCodes.IN_PUBLIC_CD && error != ErrorCodes.SKILL_IN_CD)
            {
                GameMessgeUI.ShowPrompt(error);
            }
            return;
        }
        player.UseSkillOnTarget(attack, role.Sn);
    }
}
