/*
 * Loads the solo riding config, which has three difficulty schemas, each an ordered list of
 * dungeon ids. Loading registers every level as a SingleRiding dungeon and records its 1-based
 * level and schema index. It also sums the free and paid entry counts over all schemas. Static
 * queries then return per-schema first dungeons, level counts, entry counts and costs, with -1, 0
 * or null returned for unknown input.
 */
using System.Collections.Generic;
public class MiscRidingProxy : MiscProxyT<RidingAloneConfig>
{
    public static RidingAloneConfig config { get; private set; }

    public static int TotalFreeEnterCount { get; private set; }

    public static int TotalPayEnterCount { get; private set; }

    public class SchemaType
    {
        /// <summary>
        /// 普通
        /// </summary>
        public const int Simple = 0;
        /// <summary>
        /// 困难
        /// </summary>
        public const int Difficulty = 1;
        /// <summary>
        /// 噩梦
        /// </summary>
        public const int Nightmare = 2;
        /// <summary>
        /// 三种
        /// </summary>
        public const int Max = 3;
    }
    /// <summary>
    /// Maps a dungeon id to its LevelInfo, and it is filled only by SetConfig.
    /// </summary>
    static Dictionary<int, LevelInfo> levelsinfo = new Dictionary<int, LevelInfo>();
    
    public struct LevelInfo
    {
        public int RefId;
        public int level;
        public int schema_type;
        public LevelInfo(int Ref, int level, int schema_type)
        {
            this.RefId = Ref;
            this.level = level;
            this.schema_type = schema_type;
        }
    }

    public override void SetConfig(object cfg)
    {
        // Only the totals are reset here. levelsinfo and the dungeon map keep their entries and
        // Dictionary.Add throws on a repeated id, so each dungeon id may occur only once over all
        // schemas and loads.
        TotalFreeEnterCount = 0;
        TotalPayEnterCount = 0;

        config = (RidingAloneConfig)cfg;
        if (config.schemas == null)
        {
            return;
        }
        for (int iSchema = 0; iSchema < config.schemas.Length; ++iSchema)
        {
            RidingAloneSchema schema = config.schemas[iSchema];
            for (int dungeon = 0; dungeon < schema.levels.Length; ++dungeon)
            {
                SetDungeon(schema.levels[dungeon], (int)MapBigType.SingleRiding);
                // Level is the position in the schema plus one. For example, the second entry of
                // schema 1 gets level 2 and schema_type 1.
                levelsinfo.Add(schema.levels[dungeon],new LevelInfo(schema.levels[dungeon], dungeon + 1, iSchema));
            }

            TotalFreeEnterCount += config.schemas[iSchema].free_enter_count;
            TotalPayEnterCount += config.schemas[iSchema].pay_enter_count;
        }
    }

    /// <summary>
    /// Returns -1 when no config is loaded, the schema index is out of range, or the schema has no
    /// levels.
    /// </summary>
    public static int GetFirstLevelDungeon(int schema_type)
    {
        if (config == null)
        {
            return -1;
        }
        RidingAloneSchema schema = GetSchemaConfig(schema_type);
        if (schema == null)
        {
            return -1;
        }
        if (schema.levels == null || schema.levels.Length <= 0)
        {
            return -1;
        }
        return schema.levels[0];
    }

    /// <summary>
    /// 得到最大等级
    /// </summary>
    /// <returns></returns>
    public static int GetMaxLevel(int schema_type)
    {
        if (config == null)
        {
            return 0;
        }
        RidingAloneSchema schema = GetSchemaConfig(schema_type);
        if (schema == null)
        {
            return 0;
        }
        if (schema.levels == null)
        {
            return 0;
        }
        return schema.levels.Length;
    }

    /// <summary>
    /// Only ids registered through SetDungeon can match, and ids registered under another type
    /// return false.
    /// </summary>
    public static bool IsRidingDungeon(int Ref)
    {
        int dungeon_type;
        if (MiscDungeon.IsActivityDungeon(Ref, out dungeon_type))
        {
            return dungeon_type == (int)MapBigType.SingleRiding;
        }
        return false;
    }

    /// <summary>
    /// Unknown ids give level 0 and schema_type -1.
    /// </summary>
    public static int GetDungeonLevel(int Ref, out int schema_type)
    {
        LevelInfo info;
        if (levelsinfo.TryGetValue(Ref, out info))
        {
            schema_type = info.schema_type;
            return info.level;
        }

        schema_type = -1;
        return 0;
    }

    public static int GetFreeEnterCount(int schema_type)
    {
        RidingAloneSchema schema = GetSchemaConfig(schema_type);
        if (null != schema)
        {
            return schema.free_enter_count;
        }
        return 0;
    }

    public static int GetPayEnterCount(int schema_type, out int single_pay)
    {
        single_pay = 0;
        RidingAloneSchema schema = GetSchemaConfig(schema_type);
        if (null != schema)
        {
            single_pay = schema.single_pay;
            return schema.pay_enter_count;
        }
        return 0;
    }

    /// <summary>
    /// The schema type is used directly as the array index, and values outside 0..Length-1 give
    /// null.
    /// </summary>
    private static RidingAloneSchema GetSchemaConfig(int schema_type)
    {
        if (schema_type < 0 || schema_type >= config.schemas.Length)
        {
            return null;
        }
        return config.schemas[schema_type];
    }

    public static int GetWipCost(int schema_type)
    {
        RidingAloneSchema schema = GetSchemaConfig(schema_type);
        if (null != schema)
        {
            return schema.wipe_cost;
        }
        return -1;
    }

    /// <summary>
    /// Counts past the end of the table use its last entry, so with relive_cost [10, 20, 50] a
    /// death count of 5 costs 50. A negative count or an empty table costs 0.
    /// </summary>
    public static int GetReliveCost(int death_count)
    {
        if (death_count < 0 || config.relive_cost.Length == 0)
        {
            return 0;
        }
        if (death_count >= config.relive_cost.Length)
        {
            death_count = config.relive_cost.Length - 1;
        }
        return config.relive_cost[death_count];
    }

}
