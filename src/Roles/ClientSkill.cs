using System;

/// <summary>
/// A skill the role has learned: its reference, level and slot. Its cooldown is the main
/// player's skill cooldown for the refid.
/// </summary>
public class ClientSkill
{
	/// <summary>SkillReference.TargetType values.</summary>
	public const int TARGET_SELF = 0;
	public const int TARGET_ENEMY = 1;
	public const int TARGET_FRIEND = 2;

	public int refid;
	public SkillReference reference;
	public int level = 1;
	/// <summary>Slot in the skill list; slot 0 is the normal attack.</summary>
	public int skillIndex;

	public ClientSkill()
	{
	}

	public static ClientSkill Create(int refid)
	{
		ClientSkill skill = new ClientSkill();
		skill.refid = refid;
		skill.reference = Global.sr_mgr.GetReference(refid);
		return skill;
	}

	/// <summary>Reads a Proto.Skill message (refid, level, index).</summary>
	public void Read(IntPtr ptr)
	{
		refid = Proto.Skill.get_refid(ptr);
		level = Proto.Skill.get_level(ptr);
		skillIndex = Proto.Skill.get_index(ptr);
		reference = Global.sr_mgr.GetReference(refid);
	}

	public bool IsNormalAttack { get { return skillIndex == 0; } }

	/// <summary>Cooldown length in milliseconds.</summary>
	public int cooldown { get { return reference == null ? 0 : reference.CoolDown; } }

	/// <summary>Milliseconds of cooldown left for this skill.</summary>
	public int cdremain
	{
		get
		{
			if (MainPlayer.Instance == null)
				return 0;
			return MainPlayer.Instance.CDGetSkill(refid).remain;
		}
	}

	/// <summary>Cast range.</summary>
	public float distance { get { return reference == null ? 0f : reference.Distance; } }

	public bool CastOnSelf { get { return reference != null && reference.TargetType == TARGET_SELF; } }
	public bool CastOnFriend { get { return reference != null && reference.TargetType == TARGET_FRIEND; } }
	/// <summary>Needs a selected role (enemy or friend); self and area skills do not.</summary>
	public bool NeedTarget
	{
		get { return reference != null && (reference.TargetType == TARGET_ENEMY || reference.TargetType == TARGET_FRIEND); }
	}
}
