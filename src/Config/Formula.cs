/// <summary>
/// Numbers the game computes from config rows.
/// </summary>
public static class Formula
{
    /// <summary>
    /// A soul's property at level and step (5 steps a level): the level's row of LevelProperty,
    /// plus step/5 of the way to the next level's row.
    /// </summary>
    public static SoulPropertyConfig SoulLevelup(SoulReference soul, int level, int step)
    {
        SoulPropertyConfig ret = new SoulPropertyConfig();
        if (soul == null || soul.LevelProperty == null || soul.LevelProperty.Length == 0)
            return ret;
        int last = soul.LevelProperty.Length - 1;
        SoulPropertyConfig cur = soul.LevelProperty[level < 0 ? 0 : (level > last ? last : level)];
        SoulPropertyConfig next = soul.LevelProperty[level + 1 < 0 ? 0 : (level + 1 > last ? last : level + 1)];
        ret.max_hp = cur.max_hp + (next.max_hp - cur.max_hp) * step / 5;
        ret.normal_atk = cur.normal_atk + (next.normal_atk - cur.normal_atk) * step / 5;
        ret.normal_def = cur.normal_def + (next.normal_def - cur.normal_def) * step / 5;
        ret.fire_atk = cur.fire_atk + (next.fire_atk - cur.fire_atk) * step / 5;
        ret.fire_def = cur.fire_def + (next.fire_def - cur.fire_def) * step / 5;
        ret.wind_atk = cur.wind_atk + (next.wind_atk - cur.wind_atk) * step / 5;
        ret.wind_def = cur.wind_def + (next.wind_def - cur.wind_def) * step / 5;
        ret.hit_value = cur.hit_value + (next.hit_value - cur.hit_value) * step / 5;
        ret.dodge_value = cur.dodge_value + (next.dodge_value - cur.dodge_value) * step / 5;
        ret.crit_value = cur.crit_value + (next.crit_value - cur.crit_value) * step / 5;
        ret.critavoid_value = cur.critavoid_value + (next.critavoid_value - cur.critavoid_value) * step / 5;
        ret.turn_time = cur.turn_time;
        return ret;
    }
}
