/*
 * Holds one related player's summary: serial number, name, relation bits, level, occupation, camp,
 * fight value, online state and vip level. It can be filled from either of two proto message
 * types, whose getters differ in name. IsVip is derived from VipLevel.
 */
using System;

public class ClientRelationMem
{
    public ClientRelationMem() { }
    
    public int YourSN;
    public string YourName;
    public int YourRelationBits;
    public int YourLevel;
    public int YourOccupation;
    public int YourCamp;
    public int YourFightValue;
    public bool OnLine;
    public int VipLevel;
    
    /// <summary>
    /// Any vip level above 0 counts as vip. A level of 0 or below does not.
    /// </summary>
    public bool IsVip {
        get { return this.VipLevel > 0; }
    }

    /// <summary>
    /// 从关系信息中更新关系成员信息。
    /// </summary>
    /// <param name='obj'>
    /// Object.
    /// </param>
    public void ReadFromProto(IntPtr obj)
    {
        this.YourSN = Proto.RelationDigest.get_sn(obj);
        this.YourName = Proto.RelationDigest.get_name(obj);
        this.YourRelationBits = Proto.RelationDigest.get_bits(obj);
        this.YourLevel = Proto.RelationDigest.get_level(obj);
        this.YourOccupation = Proto.RelationDigest.get_occupation(obj);
        this.YourCamp = Proto.RelationDigest.get_camp(obj);
        this.YourFightValue = Proto.RelationDigest.get_fight_value(obj);
        this.OnLine = Proto.RelationDigest.get_online(obj);
        this.VipLevel = Proto.RelationDigest.get_viplevel(obj);
    }

    /// <summary>
    /// Fills the same fields from the RelationMem message, whose level, occupation, camp and fight
    /// value getters carry a your_ prefix.
    /// </summary>
    public void ReadFromMemProto(IntPtr obj)
    {
        this.YourSN = Proto.RelationMem.get_sn(obj);
        this.YourName = Proto.RelationMem.get_name(obj);
        this.YourRelationBits = Proto.RelationMem.get_bits(obj);
        this.YourLevel = Proto.RelationMem.get_your_level(obj);
        this.YourOccupation = Proto.RelationMem.get_your_occupation(obj);
        this.YourCamp = Proto.RelationMem.get_your_camp(obj);
        this.YourFightValue = Proto.RelationMem.get_your_fightvalue(obj);
        // This message has no online field, so the member is marked online unconditionally.
        this.OnLine = true;
        this.VipLevel = Proto.RelationMem.get_vip_level(obj);
    }
}
