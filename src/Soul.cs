/*
 * A soul wraps a SoulReference config together with its level, step, bind deploy and level-up
 * luck. Create attaches the config and returns null if the id has none. ReadFromProto must be
 * called on a created soul, because its Calc step reads Prop to build the current property, the
 * next step's property and the fight value. Costs and sealing output come from the same config for
 * the current level and step. Sorting with CompareTo puts the highest fight value first.
 */
using System;
using System.Collections.Generic;

public class Soul : IComparable<Soul> {
    public const int FIRST_SOUL_REFID = 4001;                               // 第一个战魂的物品ID,拾取时引导魂灵
    public const int SOUL_ITEM_IK3 = ItemKind3.ITEM_EQUIP_MATERIAL_SOUL;    // 战魂灵石,拾取时引导魂灵升级
	/// <summary>
	/// An item reference id paired with a quantity. Empty uses RefId -1 and count 0.
	/// </summary>
	public struct ItemCount
    {
        public ItemCount(int refId, int count)
        {
            this.RefId = refId;
            this.Count = count;
        }

        public int RefId;
        public int Count;
    }

    public static readonly SoulPropertyConfig empty = new SoulPropertyConfig();

	/// <summary>
	/// Private so that every Soul comes from Create and has Prop set before Calc runs.
	/// </summary>
	private Soul()
	{
		level_ = 1;
		fightvalue_ = 0;
		step_ = 0;
		property = new SoulPropertyConfig();
		next_property = new SoulPropertyConfig();
	}

    public static Soul Create(int refId)
    {
        SoulReference config = Global.soul_mgr.GetReference(refId);
        if (config == null) {
            return null;
        }

        Soul soul = new Soul();
        soul.Prop = config;

        return soul;
    }

    public void ReadFromProto(IntPtr obj)
    {
        this.level_ = Proto.Soul.get_level(obj);
        this.bind_deploy_ = Proto.Soul.get_bind_deploy(obj);
        this.levelUpLucky_ = Proto.Soul.get_levelup_lucky(obj);
        this.step_ = Proto.Soul.get_step(obj);
        Calc();
    }

	///<summary>
	///正式的提升计算放在服务器,这里的计算仅作整阶数据
	///</summary>
    private void Calc()
    {
        property = Formula.SoulLevelup(this.Prop, level_, step_);
        // Steps wrap at 5 into the next level, since the division binds before the addition. Level
        // 3 step 4 gives level 4 step 0, and level 3 step 2 gives level 3 step 3.
        next_property = Formula.SoulLevelup(Prop, (level_ + ((step_ + 1)) / 5), ((step_ + 1) % 5));
        fightvalue_ = ComputeFightValue(property);
    }

    public static readonly ItemCount Empty = new ItemCount(-1, 0);

	private int ComputeFightValue(SoulPropertyConfig prop)
	{
		int result = 0;

        // Flattens level and step into one table index with five steps per level. Level 2 step 3
        // gives 1*5+3+1 = 9.
        int level = (this.level_ - 1) * 5 + this.step_ + 1;
        if (level < 0 || level >= Global.config.fight_value_config.soul_level.Length) {
            return result;
        }
        int level_factor = Global.config.fight_value_config.soul_level[level];
        // The config star indexes soul_quality. A star or flat level outside its table gives a
        // fight value of 0.
        if (Prop.Star < 0 || Prop.Star >= Global.config.fight_value_config.soul_quality.Length) {
            return result;
        }
        int quality_factor = Global.config.fight_value_config.soul_quality[this.Prop.Star];

        // Example: level factor 10000 and quality factor 20000 give 480000 * 1 * 2 = 960,000.
        result = (int)(96000.0f * 5.0f * (level_factor/10000.0f) * (quality_factor/10000.0f));
		return result;
	}

    public SoulReference Prop;

	private int level_;
    public int Level { get { return level_; } }
	private int fightvalue_;
    public int FightValue { get { return fightvalue_; } }
	private int step_;
    public int Step { get { return step_; } }

    public SoulPropertyConfig property = new SoulPropertyConfig();
    public SoulPropertyConfig next_property = new SoulPropertyConfig();


    /// <summary>
    /// Stays -1 until a proto is read or the setter is used.
    /// </summary>
    private int bind_deploy_ = -1;
	public int BindDeploy
    {
        get { return bind_deploy_; }
        set { this.bind_deploy_ = value; }
    }

    private int levelUpLucky_;
    public int levelUpLucky {
        get { return levelUpLucky_; }
    }

    public int TurnTime { get; set; }

    public int RefId
    {
        get { return this.Prop.ID; }
    }

	public static void PrintProperty(string prefix, SoulPropertyConfig config)
    {
        LOG.Trace("{0}===========================", prefix);
        LOG.Trace("maxhp {0}.", config.max_hp);
        LOG.Trace("normalatk {0}.", config.normal_atk);
        LOG.Trace("normaldef {0}.", config.normal_def);
        LOG.Trace("fireatk {0}.", config.fire_atk);
        LOG.Trace("firedef {0}.", config.fire_def);
        LOG.Trace("fireatk {0}.", config.fire_atk);
        LOG.Trace("windatk {0}.", config.wind_atk);
        LOG.Trace("winddef {0}.", config.wind_def);
    }

    public int CompareTo(Soul other)
    {
        // Ordering is by fight value descending. On a tie, the higher config star comes first.
        int compare = other.FightValue - this.FightValue;
        if (compare == 0)
        {
            compare = other.Prop.Star - this.Prop.Star;
        }
        return compare;
    }

    public ItemCount LevelUpCost()
    {
        SoulItemConfig cost = this.Prop.GetLevelUpConsume(this.level_, this.step_);
        return new ItemCount(cost.item_ref, cost.item_count);
    }

    /// <summary>
    /// Seals the get.
    /// </summary>
    /// <returns>
    /// The get.
    /// </returns>
    public List<ItemCount> SealGet()
    {
        List<ItemCount> ret = new List<ItemCount>();
        // A null product list from the config yields an empty list, not null.
        List<SoulItemConfig> product = this.Prop.GetSealedProduce(this.level_, this.step_);
        if (product != null)
        {
            for (int i = 0 ; i < product.Count; ++i)
            {
                ret.Add(new ItemCount(product[i].item_ref, product[i].item_count));
            }
        }
        return ret;
    }

    // 为了天道顺变做需要占用的背包空格子
    public int GetSoulSealbagSize() {
        int size = 0;
        List<ItemCount> product = this.SealGet();
        if (product != null) {
            Dictionary<ItemReference, int> merge = new Dictionary<ItemReference, int>();
            for (int i = 0; i < product.Count; ++i) {
                ItemReference reference = Global.item_mgr.GetReference(product[i].RefId);
                if (reference == null) {
                    continue;
                }

                int count = product[i].Count;
                if (!merge.ContainsKey(reference)) {
                    merge[reference] = count;
                } else {
                    count += merge[reference];
                    merge[reference] = count;
                }
            }
            foreach (KeyValuePair<ItemReference, int> pair in merge) {
                // With Count 0 this adds 0, so such items take no slots and the division below is
                // never reached.
                if (pair.Key.Count == 0) {
                    size += pair.Key.Count;
                    continue;
                }

                int remain = pair.Value % pair.Key.Count;
                if (remain == 0) {
                    size += pair.Value / pair.Key.Count;
                } else {
                    size += pair.Value / pair.Key.Count + 1;
                }
            }
        }


        return size;
    }
}
