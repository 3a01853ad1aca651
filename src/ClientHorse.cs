/*
 * Client-side model of a horse. It holds the advance level, four equipment levels packed into one
 * uint, thirteen trained stats and a luck value, all read from a proto pointer. GetAllProperty
 * adds the advance table property, the trained stats and the four equipment bonuses into one
 * HorseProperty. ProcessHorseFightValue sums three config-driven scores: equipment, advance and
 * training. The config tables in Global.config are indexed by these levels, and out-of-range
 * indexes give -1 or 0 instead of throwing.
 */
using System;

public class ClientHorse {
	/// <summary>
	/// Indexes both horse_avatar.horses and fight_value_config.horse_quality. It starts at 1 until
	/// a proto is read.
	/// </summary>
	public int AdvanceLevel_;
	/// <summary>
	/// Four 8-bit levels packed into one uint, with slot 0 in the top byte. The default 0x01010101
	/// puts every slot at level 1.
	/// </summary>
	public uint EquipLevel;
	
    public int train_max_hp;
    public int train_atk;
    public int train_def;
    public int train_hit;
    public int train_dodge;
    public int train_crit;
    public int train_crit_avoid;
    public int train_wind_atk;
    public int train_thunder_atk;
    public int train_fire_atk;
    public int train_wind_def;
    public int train_thunder_def;
    public int train_fire_def;
    public int horseAdvanceLucky;

    public ClientHorse() {
		AdvanceLevel_ = 1;
		EquipLevel = 0x01010101;
        horseAdvanceLucky = 0;
	}
	
	/// <summary>
    /// 坐骑外观Id；
    /// </summary>
    public int horseApprId {
        get {
            // A level outside the avatar table returns -1 rather than indexing out of range.
            if (this.AdvanceLevel_ < 0 || this.AdvanceLevel_ >= Global.config.horse_avatar.horses.Length) {
                return -1;
            }

            return Global.config.horse_avatar.horses[this.AdvanceLevel_].horse_avatar;
        }
    }

	public void ReadFromProto (IntPtr obj) {
		this.AdvanceLevel_ = Proto.DBHorse.get_advance_level(obj);
		this.EquipLevel    = Proto.DBHorse.get_equip_level(obj);
        this.horseAdvanceLucky = Proto.DBHorse.get_horse_train_lucky(obj);

        // The trained stats live in a nested message, so its pointer is fetched first and every
        // HorseTrain getter reads from it.
        IntPtr train_intptr = Proto.DBHorse.get_horse_train(obj);
        this.train_max_hp = Proto.DBHorse.HorseTrain.get_max_hp(train_intptr);
        this.train_atk = Proto.DBHorse.HorseTrain.get_atk(train_intptr);
        this.train_def = Proto.DBHorse.HorseTrain.get_def(train_intptr);
        this.train_hit = Proto.DBHorse.HorseTrain.get_hit(train_intptr);
        this.train_dodge = Proto.DBHorse.HorseTrain.get_dodge(train_intptr);
        this.train_crit = Proto.DBHorse.HorseTrain.get_crit(train_intptr);
        this.train_crit_avoid = Proto.DBHorse.HorseTrain.get_crit_avoid(train_intptr);
        this.train_wind_atk = Proto.DBHorse.HorseTrain.get_wind_atk(train_intptr);
        this.train_thunder_atk = Proto.DBHorse.HorseTrain.get_thunder_atk(train_intptr);
        this.train_fire_atk = Proto.DBHorse.HorseTrain.get_fire_atk(train_intptr);
        this.train_wind_def = Proto.DBHorse.HorseTrain.get_wind_def(train_intptr);
        this.train_thunder_def = Proto.DBHorse.HorseTrain.get_thunder_def(train_intptr);
        this.train_fire_def = Proto.DBHorse.HorseTrain.get_fire_def(train_intptr);
	}
	
	public int GetEquipLevel( int equipIndex )
	{
		//装备共四层
		if(equipIndex < 0 || equipIndex >= 4)
			return 0;
		
		//先取得装备阶级，每一阶占用8bit
		int shift = (3 - equipIndex) * 8;
		// Example: with EquipLevel 0x01020304 and equipIndex 1, the shift is 16 and the result is
		// 0x02. Index 3 reads the lowest byte, 0x04.
		int result = (int)(EquipLevel >> shift) & 0xff;
		return result;
	}
    /// <summary>
    /// 战马的培养属性是否全部变全大。
    /// </summary>
    /// <returns></returns>
    public bool IsTrainMax() {
        // Requires exact equality on all thirteen stats, so a stat that differs from the cap in
        // either direction makes this false.
        if (this.train_max_hp == Global.config.horse_train_max.max_hp
            && this.train_atk == Global.config.horse_train_max.atk
            && this.train_def == Global.config.horse_train_max.def
            && this.train_hit == Global.config.horse_train_max.hit
            && this.train_dodge == Global.config.horse_train_max.dodge
            && this.train_crit == Global.config.horse_train_max.crit
            && this.train_crit_avoid == Global.config.horse_train_max.crit_avoid
            && this.train_fire_atk == Global.config.horse_train_max.fire_atk
            && this.train_fire_def == Global.config.horse_train_max.fire_def
            && this.train_wind_atk == Global.config.horse_train_max.wind_atk
            && this.train_wind_def == Global.config.horse_train_max.wind_def
            && this.train_thunder_atk == Global.config.horse_train_max.thunder_atk
            && this.train_thunder_def == Global.config.horse_train_max.thunder_def) {
            return true;
        }
        return false;
    }
	
	public HorseProperty GetAllProperty()
	{
		//进阶、培养、装备属性加起来
		HorseProperty result = MiscHorse.GetAdvanceProperty(AdvanceLevel_);
        result.max_hp += this.train_max_hp;
        result.atk += this.train_atk;
        result.def += this.train_def;
        result.hit += this.train_hit;
        result.dodge += this.train_dodge;
        result.crit += this.train_crit;
        result.crit_avoid += this.train_crit_avoid;
        result.fire_atk += this.train_fire_atk;
        result.fire_def += this.train_fire_def;
        result.wind_atk += this.train_wind_atk;
        result.wind_def += this.train_wind_def;
        result.thunder_atk += this.train_thunder_atk;
        result.thunder_def += this.train_thunder_def;
        for (int i = 0; i < 4; ++i) {
            HorseProperty eqip_prop = MiscHorse.GetEquipEnchanceProperty(i, GetEquipLevel(i));
            result.max_hp += eqip_prop.max_hp;
            result.atk += eqip_prop.atk;
            result.def += eqip_prop.def;
            result.hit += eqip_prop.hit;
            result.dodge += eqip_prop.dodge;
            result.crit += eqip_prop.crit;
            result.crit_avoid += eqip_prop.crit_avoid;
            result.fire_atk += eqip_prop.fire_atk;
            result.fire_def += eqip_prop.fire_def;
            result.wind_atk += eqip_prop.wind_atk;
            result.wind_def += eqip_prop.wind_def;
            result.thunder_atk += eqip_prop.thunder_atk;
            result.thunder_def += eqip_prop.thunder_def;
		}
		
		return result;
	}
	/// <summary>
	/// 计算战马的战斗力。
	/// </summary>
	/// <returns>
	/// The fight value.
	/// </returns>
	public int ProcessHorseFightValue()
	{
		int result = 0;
		
		//战马的战斗力分为三个部分。1.装备，2.进阶，3.培养。
		
		//装备部分
		result += this.ProcessHorseEquipFightValue();
		//进阶部分
		result += this.ProcessHorseAdvanceFightValue();
		//培养部分
		result += this.ProcessHorseTrainFightValue();
		
		return result;
	}
	
	public int ProcessHorseEquipFightValue()
	{
		int result = 0;
		
		//战马的四个部位的装备分别是什么级。
		int outside = (int)(this.EquipLevel >> 24) & 0xff;
		int middle = (int)(this.EquipLevel >> 16) & 0xff;
		int inside = (int)(this.EquipLevel >> 8) & 0xff;
		int fork = (int)this.EquipLevel & 0xff;
		
		result += this.ProcessOneHorseEquipFightValue(outside);
		result += this.ProcessOneHorseEquipFightValue(middle);
		result += this.ProcessOneHorseEquipFightValue(inside);
		result += this.ProcessOneHorseEquipFightValue(fork);

		return result;
	}
	
	public int ProcessOneHorseEquipFightValue(int equipLevel)
	{
		int result = 0;
		// An equipment level outside the config table scores 0.
		if (equipLevel < 0 || equipLevel >= Global.config.fight_value_config.horse_equip_level.Length) {
			return result;
		}
        // The constants reduce to 160 times the table factor. A factor of 15000 gives 1,600,000 *
        // 1.5 = 2,400,000, computed in float and then truncated.
        result = (int)(160.0f * 3.0f * 10000.0f/3.0f * (Global.config.fight_value_config.horse_equip_level[equipLevel]/10000.0f));
		
		return result;
	}
	
	public int ProcessHorseAdvanceFightValue()
	{
		int result = 0;
		
		//通过查表，战马的进阶对应到分数上的修正系数
		if (AdvanceLevel_ < 0 || AdvanceLevel_ >= Global.config.fight_value_config.horse_quality.Length) {
			return result;
		}
        // Reduces to 320 times the quality factor. A factor of 10000 gives 3,200,000.
        result = (int)(320.0f * 3.0f * 10000.0f / 3.0f * (Global.config.fight_value_config.horse_quality[AdvanceLevel_]/ 10000.0f)); 
        return result;
	}
	
	public int ProcessHorseTrainFightValue()
	{
		int result = 0;
		
		// Each stat adds 49230 * value / cap, multiplying before the integer division. A stat at
		// its cap adds 49230, and a stat at half its cap adds 24615. All thirteen at cap give
		// 639,990.
		result += 49230 * this.train_max_hp / Global.config.horse_train_max.max_hp;
		result += 49230 * this.train_atk / Global.config.horse_train_max.atk; ; 
		result += 49230 * this.train_def / Global.config.horse_train_max.def;
		result += 49230 * this.train_hit / Global.config.horse_train_max.hit;
		result += 49230 * this.train_dodge / Global.config.horse_train_max.dodge;
		result += 49230 * this.train_crit / Global.config.horse_train_max.crit;
		result += 49230 * this.train_crit_avoid / Global.config.horse_train_max.crit_avoid;
		result += 49230 * this.train_fire_atk / Global.config.horse_train_max.fire_atk;
		result += 49230 * this.train_fire_def / Global.config.horse_train_max.fire_def ;
        result += 49230 * this.train_wind_atk / Global.config.horse_train_max.wind_atk;
        result += 49230 * this.train_wind_def / Global.config.horse_train_max.wind_def;
        result += 49230 * this.train_thunder_atk / Global.config.horse_train_max.thunder_atk;
		result += 49230 * this.train_thunder_def / Global.config.horse_train_max.thunder_def;
		
		return result;
	}
}
