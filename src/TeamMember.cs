/*
 * A team member's identity, vitals, position and online flag. Create fills everything except
 * online from a MemberInfo proto, so online starts false until set. UpdateMemberData refreshes
 * only hp, max hp, level and position from a MemberCurrentInfo proto, and leaves sn, name,
 * occupation, camp and online as they were.
 */
using System;

public class TeamMember {
	public TeamMember() {
	}
	public int Sn {
		set;
		get;
	}
	public string Name {
		set;
		get;
	}
	public int Occupation {
	    set;
		get;
	}
	public int Camp {
	    set;
		get;
	}
    public int Level {
        get;
        set;
    }
	public int Hp {
		set;
		get;
	}
	public int MaxHp {
		set;
		get;
	}
	public float x {
		set;
		get;
	}
	public float y {
		set;
		get;
	}

    public bool online {
        get;
        set;
    }
	public static TeamMember Create(IntPtr obj){
		return new TeamMember{
			Sn = Proto.Team.MemberInfo.get_sn(obj),
			Name = Proto.Team.MemberInfo.get_name(obj),
			Occupation = Proto.Team.MemberInfo.get_occupation(obj),
			Camp = Proto.Team.MemberInfo.get_camp(obj),
			Level = Proto.Team.MemberInfo.get_level(obj),
			Hp = Proto.Team.MemberInfo.get_hp(obj),
			MaxHp = Proto.Team.MemberInfo.get_maxhp(obj),
			x = Proto.Team.MemberInfo.get_x(obj),
			y = Proto.Team.MemberInfo.get_y(obj)
		};
	}
    /// <summary>
    /// Call this on a member already built by Create, since it does not touch the identity fields.
    /// </summary>
    public void UpdateMemberData(IntPtr obj) {
        Hp = Proto.Team.MemberCurrentInfo.get_hp(obj);
        MaxHp = Proto.Team.MemberCurrentInfo.get_maxhp(obj);
        Level = Proto.Team.MemberCurrentInfo.get_level(obj);
        x = Proto.Team.MemberCurrentInfo.get_x(obj);
        y = Proto.Team.MemberCurrentInfo.get_y(obj);
    }
}
