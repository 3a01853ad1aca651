/*
 * Client model of a star, created through Create, which returns null when stars_mgr has no config
 * for the id. ReadFromProto then overwrites the reference id, level and exp. GetFightValue picks a
 * per-star fight-value table by Ref and scales that table's entry for the current level.
 */
using System;

public class ClientStars {

    private ClientStars() {
        this.level = 0 ;
        this.exp = 0 ;
	}

    public static ClientStars Create(int refId) {
        StarReference config = Global.stars_mgr.GetReference(refId);
        if (config == null) {
            return null;
        }
		
		return new ClientStars {
			Prop = config,
			Ref  = refId,
		};
    }

	public StarReference Prop ;	
	public int Ref ;					// 外观
	public int exp ;
	public short level ;

    /// <summary>
    /// Ref, level and exp are always overwritten. Prop is replaced only when the new Ref has a
    /// config, otherwise it keeps its previous value.
    /// </summary>
    public void ReadFromProto(IntPtr obj) {
        Ref = Proto.Stars.get_type_id(obj);
        level = (short)Proto.Stars.get_level(obj);
        exp = Proto.Stars.get_exp(obj);
        StarReference skill = Global.stars_mgr.GetReference(Ref);
        if (skill == null) {
            return ;
        }
        Prop = skill;
    }

    //用于战力计算
    public int GetFightValue() {
        int result = 0;

        int guardian_bonus_factor = 0;
        // Ref values 1 to 5 each select their own table. Any other Ref, or a level outside the
        // selected table, leaves the factor at 0 and the result at 0.
        switch (Ref) {
            case 1:
                if (level < 0 || level >= Global.config.fight_value_config.star_tanlang.Length) {
                    break;
                }
                guardian_bonus_factor = Global.config.fight_value_config.star_tanlang[level];
                break;
            case 2:
                if (level < 0 || level >= Global.config.fight_value_config.star_pojun.Length) {
                    break;
                }
                guardian_bonus_factor = Global.config.fight_value_config.star_pojun[level];
                break;
            case 3:
                if (level < 0 || level >= Global.config.fight_value_config.star_jidu.Length) {
                    break;
                }
                guardian_bonus_factor = Global.config.fight_value_config.star_jidu[level];
                break;
            case 4:
                if (level < 0 || level >= Global.config.fight_value_config.star_qisha.Length) {
                    break;
                }
                guardian_bonus_factor = Global.config.fight_value_config.star_qisha[level];
                break;
            case 5:
                if (level < 0 || level >= Global.config.fight_value_config.star_luohou.Length) {
                    break;
                }
                guardian_bonus_factor = Global.config.fight_value_config.star_luohou[level];
                break;
        }


        // Reduces to 200 times the factor. A factor of 5000 gives 1,000,000.
        result += (int)(200.0f * 10000.0f * (guardian_bonus_factor/10000.0f));

        return result;
    }
};
