/*
 * Handles the main function button: in a city it opens the fight values UI, elsewhere it performs
 * a normal attack on the selected role or else on the nearest enemy target. Its two background
 * sprites are shown one at a time, with ClearState hiding both before ChangeBg or OnTargetChanged
 * shows one.
 */
using UnityEngine;

public class MainFaceFuncBt : MonoBehaviour
{
	public UISprite dungeonBack_;
    public UISprite selectBack_;
    private int btstate_;

    void OnClick()
    {
        if (MianFaceUI.instance_)
        {
            MianFaceUI.instance_.NoviceFirstUseSkill();
        }
        if (World.IsCity())
        {
            FightValuesUI.OpenFightValuesUI();
        }
        else
        {
            // While the normal attack is on cooldown the press is ignored, after the novice skill
            // hook has already run.
            if (MainPlayer.Instance.NormalAttack.cdremain > 0)
                return;

            if (GameData.curSelected != null)
            {
                XYRoleBound.OnOperateRole(GameData.curSelected);
            }
            else
            {
                var role = NearRoleList.GetEnemyTarget();
                if (role != null)
                {
                    XYRoleBound.OnOperateRole(role.cr);
                }
            }
        }
    }
    public int btState
    {
        get
        {
            return btstate_;
        }
        set
        {
            btstate_ = value;
        }
    }

	private void OnTargetChanged(ClientRole target)
	{
		if(target!=null)
		{
			ClearState();
			// A target the normal attack can hit shows the dungeon background, and any other
			// target shows the select background.
			int res = MainPlayer.Instance.CanCastSkillOnTarget(MainPlayer.Instance.NormalAttack, target);
			if(ErrorCodes.IsOK(res))
			{
				dungeonBack_.gameObject.SetActive(true);
			}
			else
			{
				selectBack_.gameObject.SetActive(true);
			}
		}
		else
		{
			selectBack_.gameObject.SetActive(false);
			dungeonBack_.gameObject.SetActive(false);
		}
	}
	
	public void ChangeBg(bool isCity)
	{
		ClearState();
		if(isCity)
		{
			selectBack_.gameObject.SetActive(true);
		}
		else
		{
			dungeonBack_.gameObject.SetActive(true);
		}
	}
	
	private void ClearState()
	{
		if(selectBack_.gameObject.activeInHierarchy)
		{
			selectBack_.gameObject.SetActive(false);
		}
		if(dungeonBack_.gameObject.activeInHierarchy)
		{
			dungeonBack_.gameObject.SetActive(false);
		}
	}
}
