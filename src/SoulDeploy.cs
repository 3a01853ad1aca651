/*
 * A deploy slot at a position and level, with its config row taken from the two-dimensional
 * Global.deploy_property table. Create and ReadFromProto both return null when that row is null.
 * CompareTo sorts higher levels first, and MoneyToLevelAndCost simulates spending money to predict
 * the level reached.
 */
using System;

public class SoulDeploy : IComparable<SoulDeploy> {

	public SoulDeploy() {
        
	}

    public SoulDeployReference Prop;
    public int PropAddRate {
        get { return Prop.PropAddRate; }
    }
    public int pos;
    public int level;
    public int spirit_value;

    public static SoulDeploy Create(int dpos, int level) {
        SoulDeploy sd = new SoulDeploy();
        sd.pos = dpos;
        // The fields are set before the null check, but the object is discarded when no row exists
        // for this position and level.
        sd.Prop = Global.deploy_property[dpos, level];
        sd.level = level;
        sd.spirit_value = 0;

        if (sd.Prop == null) {
            return null;
        }
        return sd;
    }

    public static SoulDeploy ReadFromProto(IntPtr obj) {

        SoulDeploy sd = new SoulDeploy();
        sd.pos = Proto.Deploy.get_pos(obj);
        sd.level = Proto.Deploy.get_level(obj);
        sd.spirit_value = Proto.Deploy.get_spirit(obj);
        sd.Prop = Global.deploy_property[sd.pos, sd.level];
        if (sd.Prop == null) {
            return null;
        }
        return sd;
    }

    public int CompareTo(SoulDeploy other) {
        int compare = other.level - this.level;

        //当等级相同时，比较开启等级较高的
        if(0 == compare) {
            // On equal levels, the lower OpenLevel sorts first.
            compare = this.Prop.OpenLevel - other.Prop.OpenLevel;
        }
        return compare;
    }

    /// <summary>
    /// Simulates spending money one step at a time and returns the level reached, capped at 12
    /// and at the last level with a row; cost_money adds up the spend.
    /// </summary>
    public int MoneyToLevelAndCost(int money, out int cost_money) {
        cost_money = 0;

        int result_lev = this.level;
        int result_spirit = this.spirit_value;

        // ref_sd changes only on a level-up. The loop stops when money is short of the current
        // row's CostMoney, at level 12, or when the next level has no row.
        for (SoulDeployReference ref_sd = Global.deploy_property[pos, result_lev]; 
            result_lev < 12 && Global.deploy_property[pos, result_lev + 1] != null && money >= ref_sd.CostMoney;
            ) 
        {
            money -= ref_sd.CostMoney;
            cost_money += ref_sd.CostMoney;
            result_spirit += ref_sd.AddSpirit;
            // Example: CostMoney 100, AddSpirit 30, NextLevelSpirit 60, spirit 0 and money 250.
            // Two steps reach 60 and level up with 50 money left, and the new row's CostMoney then
            // decides whether spending continues.
            if (result_spirit >= ref_sd.NextLevelSpirit) {
                ++result_lev;
                // Spirit beyond the threshold is dropped rather than carried into the new level.
                result_spirit = 0;
                ref_sd = Global.deploy_property[pos, result_lev];
            }
        }
        return result_lev;
    }
}
