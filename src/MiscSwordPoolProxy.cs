/// <summary>
/// Loads the sword pool config, registers each of its maps as a CivilWarOrPlunder dungeon, and
/// answers per-map level and wipe-cost lookups. It also scores a clear from time taken and healing
/// bottles used, then picks the reward row for a score.
/// </summary>
public class MiscSwordPoolProxy : MiscProxyT<SwordPoolConfig>
{

    public static SwordPoolConfig config { get; private set; }

    public override void SetConfig(object cfg)
    {
        config = (SwordPoolConfig)cfg;
		for (int i = 0; i < config.maps.Length; i++) {
			SetDungeon(config.maps[i].map_id, (int)MapBigType.CivilWarOrPlunder);
		}
    }

    /// <summary>
    /// The level is the map's position in config.maps. An unknown id also returns 0, the same as
    /// the first map.
    /// </summary>
    public static int GetDungeonLevel(int dungeonId)
    {
        for (int i = 0; i < config.maps.Length; i++)
        {
            if (dungeonId == config.maps[i].map_id)
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// 元轩之墓通关时获得的基本分及额外分
    /// </summary>
    public static int GetScore(int hpBottleUseCount, int time)
    {
        // The first row in array order whose max_value exceeds the value is used, because of the
        // break. With time_score max values 60, 120, 300, a time of 90 picks the 120 row.
        int score = 0; //响应值
        int index = 0; //数组下标
        int curMax = int.MaxValue; //当前比较中大的最小值
        /// <summary>
        /// 获得时间对应的分值
        /// </summary>
        for (int i = 0; i < config.time_score.Length; i++)
        {
            // curMax starts at int.MaxValue, so the first row whose max_value exceeds time
            // qualifies. When nothing matches, index stays 0 and row 0's score is used.
            if (time < config.time_score[i].max_value && config.time_score[i].max_value <= curMax)
            {
                curMax = config.time_score[i].max_value;
                index = i;
                break;
            }
        }
        score += config.time_score[index].score;

        /// <summary>
        /// 获得使用药水次数对应的分值
        /// </summary>
        index = 0;
        curMax = int.MaxValue;
        // Bottle count is looked up the same way, and its score is added to the time score.
        for (int i = 0; i < config.hp_bottle_score.Length; i++)
        {
            if (hpBottleUseCount < config.hp_bottle_score[i].max_value && config.hp_bottle_score[i].max_value <= curMax)
            {
                curMax = config.hp_bottle_score[i].max_value;
                index = i;
                break;
            }
        }
        score += config.hp_bottle_score[index].score;
        return score;
    }

    /// <summary>
    /// 获得得分对应的奖励
    /// </summary>
    public static SwordPoolRewardConfig GetRewardConfig(int score)
    {
        int index = 0; //数组下标
        int curMax = 0; //当前比较中大的最小值
        // There is no break here, so the row with the highest need_score strictly below the score
        // wins, and on ties the later row wins. With need_score 0, 100, 200, a score of 150 picks
        // row 1. A score at or below every need_score falls back to row 0.
        for (int i = 0; i < config.reward.Length; i++)
        {
            if (score > config.reward[i].need_score && config.reward[i].need_score >= curMax)
            {
                curMax = config.reward[i].need_score;
				index = i;
            }
        }
		return config.reward [index];
    }

	/// <summary>
	/// Maps that are not in config.maps cost 0.
	/// </summary>
	public static int GetWipeCost(int dungeonId)
	{
		for (int i = 0; i < config.maps.Length; i++) {
			if (config.maps[i].map_id == dungeonId) {
				return config.maps[i].wipe_cost;
			}
		}
		return 0;
	}
}
