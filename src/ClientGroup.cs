/*
 * Four plain data holders for group records: listing entries, members, requests and invites. Each
 * has a static Create that fills its properties from a native proto pointer through the matching
 * Proto accessors. The objects hold only the values read at that moment and have no further
 * behaviour.
 */
using System;

/// <summary>
/// Summary row for a group, with serial number, name, level, leader, member count and fight value.
/// </summary>
public class GroupInfoData {

    public GroupInfoData() {

    }

    public int Sn {
        get;
        set;
    }
	public string Name{
	get;
	set;	
}
	public int Level{
	get;
	set;
	}
	public string LeaderName{
	get;
	set;	
}
public int MemberCount{
	get;
	set;
}
public int FightValue{
	get;
	set;
}
/// <summary>
/// LeaderName comes from the proto's leader field, and every other property comes from the field of
/// the same name.
/// </summary>
public static GroupInfoData Create(IntPtr obj){
	
	return new GroupInfoData{
		Sn = Proto.GroupToJoin.get_sn(obj),
		Name = Proto.GroupToJoin.get_name(obj),
        Level = Proto.GroupToJoin.get_level(obj),
		LeaderName = Proto.GroupToJoin.get_leader(obj),
		MemberCount = Proto.GroupToJoin.get_member_count(obj),
		FightValue = Proto.GroupToJoin.get_fight_value(obj)
};

	
}


}

/// <summary>
/// One member's record. Create takes the online state from its caller as a separate argument.
/// </summary>
public class GroupMemberData {

    public GroupMemberData() {
        
    }
    
    public int Sn {
        get;
        set;
    }
    public string Name {
        get;
        set;
    }

    public int Post {
        get;
        set;
    }

	public int Level{
	get;
	set;
	}
	public int Occupation{
	get;
	set;
	}
	public int FightValue{
	get;
	set;
	}
public int Contribution{
	get;
	set;
}
public int TotalContibution{
	get;
	set;
}
    public int VipLevel {
        get;
        set;
    }
    public bool isOnline {
        get;
        set;
    }

    /// <summary>
    /// Post is filled from the proto's type field. isOnline is not read from the proto; it is the
    /// isonline argument passed as given.
    /// </summary>
    public static GroupMemberData Create(IntPtr obj, bool isonline) {
        return new GroupMemberData {
            Sn = Proto.GroupMember.get_sn(obj),
            Name = Proto.GroupMember.get_name(obj),
            Level = Proto.GroupMember.get_level(obj),
            Occupation = Proto.GroupMember.get_occupation(obj),
            Post = Proto.GroupMember.get_type(obj),
            Contribution = Proto.GroupMember.get_contribution(obj),
            TotalContibution = Proto.GroupMember.get_contribution_total(obj),
            FightValue = Proto.GroupMember.get_fight_value(obj),
            VipLevel = Proto.GroupMember.get_vip_level(obj),
            isOnline = isonline
        };
    }
}
/// <summary>
/// Request record carrying the requester's stats and the uint request time.
/// </summary>
public class GroupRequestData {

    public GroupRequestData(){
	}
public int Sn{
	get;
	set;
}
public string Name{
	get;
	set;
}
public int Level{
	get;
	set;
}
public int Occupation{
	get;
	set;
}
	public int FightValue{
	get;
	set;
	}
    public int VipLevel {
        get;
        set;
    }

    public uint RequestTime {
        get;
        set;
    }
	
	/// <summary>
	/// The vip level is optional in the proto. When has_vip_level is false, VipLevel keeps its
	/// default of 0.
	/// </summary>
	public static GroupRequestData Create(IntPtr obj){
       GroupRequestData data = new GroupRequestData();
       data.Sn =  Proto.GroupRequestInfo.get_sn(obj) ; 
       data.Name = Proto.GroupRequestInfo.get_name(obj) ;
       data.Level =Proto.GroupRequestInfo.get_level(obj) ;
       data.Occupation= Proto.GroupRequestInfo.get_occapution(obj) ;
       data.FightValue=  Proto.GroupRequestInfo.get_fight_value(obj) ;
       data.RequestTime= Proto.GroupRequestInfo.get_request_time(obj);
       if (Proto.GroupRequestInfo.has_vip_level(obj))
       {
           data.VipLevel = Proto.GroupRequestInfo.get_vip_level(obj);
       }
		return data;
}
}
/// <summary>
/// Invite record: the group's serial number and name, plus the name read from the proto's
/// player_name field.
/// </summary>
public class GroupInviteData {

    public GroupInviteData(){
	}
public int GroupSn{
	get;
	set;
}
public string GroupName{
	get;
	set;
}
public string GroupInviteName{
	get;
	set;
}
	
	public static GroupInviteData Create(IntPtr obj){
	    return new GroupInviteData{
            GroupSn = Proto.Group.InviteJoin.get_group_sn(obj), 
            GroupName = Proto.Group.InviteJoin.get_group_name( obj), 
            GroupInviteName = Proto.Group.InviteJoin.get_player_name(obj) 
        };
}
}
