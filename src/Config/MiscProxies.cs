using System;
using System.Collections.Generic;

// The config proxies that the UI reads: each receives its GameConfig member through SetConfig when
// the misc table row that names it is loaded (MiscReference.LoadConfig -> MiscHelper.Init).

/// <summary>
/// 国家: votes, official positions and the king's privileges.
/// </summary>
public class MiscCountryConfig : MiscProxyT<CountryConfig>
{
    public static CountryConfig config { get; private set; }

    public override void SetConfig(object cfg)
    {
        config = (CountryConfig)cfg;
    }

    static OfficialConfig GetOfficial(int op_id)
    {
        if (config == null || config.Officials == null)
            return null;
        foreach (OfficialConfig o in config.Officials)
        {
            if (o.Id == op_id)
                return o;
        }
        return null;
    }

    /// <summary>
    /// The king is the first official position; 0 (no position) is never the king.
    /// </summary>
    public static bool IsKing(int op_id)
    {
        return op_id != 0 && config != null && config.Officials != null && config.Officials.Length > 0 && config.Officials[0].Id == op_id;
    }

    /// <summary>
    /// Empty for no or an unknown position.
    /// </summary>
    public static string GetOfficialName(int op_id)
    {
        OfficialConfig o = GetOfficial(op_id);
        return o == null ? string.Empty : o.Name;
    }

    public static string GetHeadString(int op_id)
    {
        OfficialConfig o = GetOfficial(op_id);
        return o == null ? string.Empty : o.Head;
    }

    /// <summary>
    /// Null when the position has no daily award.
    /// </summary>
    public static ItemsConfig[] GetDailyAward(int op_id)
    {
        OfficialConfig o = GetOfficial(op_id);
        return o == null ? null : o.DailyAward;
    }

    /// <summary>
    /// Gold cost of vote index (0 the free vote); 0 outside the table.
    /// </summary>
    public static int GetVoteCost(int index)
    {
        if (config == null || config.VoteConfig == null || index < 0 || index >= config.VoteConfig.Length)
            return 0;
        return config.VoteConfig[index].CostAmount;
    }

    /// <summary>
    /// The item whose model the king of this camp and occupation wears; -1 when none is set.
    /// </summary>
    public static int GetKingAvatar(int camp, int occupation)
    {
        if (config == null || config.KingAvatars == null)
            return -1;
        foreach (KingAvatarConfig a in config.KingAvatars)
        {
            if (a.Camp == camp && a.Occupation == occupation)
                return a.ItemId;
        }
        return -1;
    }

    public static int SendGiftMaxCount { get { return config == null ? 0 : config.SendGiftMaxCount; } }
    public static int PublishTaskMaxCount { get { return config == null ? 0 : config.PublishTaskMaxCount; } }
    public static int BorderAlertMaxCount { get { return config == null ? 0 : config.BorderAlertMaxCount; } }
    public static int ForbidMaxCount { get { return config == null ? 0 : config.ForbidMaxCount; } }
}

/// <summary>
/// 草船借箭: the arrow transmitters, the round length, the entry and double-award prices; the
/// award is the misc table's BOAT_ARROW rows (p1 player level, p2 money per point of score).
/// </summary>
public class MiscBorrowArrow : MiscProxyT<BoatArrowConfig>
{
    public static BoatArrowConfig config { get; private set; }

    public override void SetConfig(object cfg)
    {
        config = (BoatArrowConfig)cfg;
    }

    /// <summary>
    /// Money for the score at the player's level: the row of the highest level not above it.
    /// </summary>
    public static void GetAward(int level, int score, out int amount)
    {
        MiscReference mr = Global.misc_mgr.GetMiscReference(MiscConfType.BOAT_ARROW);
        amount = mr == null ? 0 : Award(mr.misc_conf, level, score);
    }

    /// <summary>
    /// Money for the score at the level by these BOAT_ARROW rows (the server stand-in reads the same rows).
    /// </summary>
    public static int Award(MiscConfig[] rows, int level, int score)
    {
        int amount = 0;
        if (rows == null)
            return amount;
        int best = -1;
        foreach (MiscConfig c in rows)
        {
            if (c.p1 <= level && c.p1 > best)
            {
                best = c.p1;
                amount = c.p2 * score;
            }
        }
        return amount;
    }
}

/// <summary>
/// 答题: questions a round, free rounds a day, the gold answer price and reward rates.
/// </summary>
public class MiscQuestionConfProxy : MiscProxyT<QuestionConfig>
{
    public static QuestionConfig config { get; private set; }

    public override void SetConfig(object cfg)
    {
        config = (QuestionConfig)cfg;
    }

    public static int GetTotalCount()
    {
        return config == null ? 0 : config.TotalCount;
    }

    public static int GetFreeCount()
    {
        return config == null ? 0 : config.FreeCount;
    }

    public static int GetAmount()
    {
        return config == null ? 0 : config.Amount;
    }

    /// <summary>
    /// Rounds left today: the free rounds less those entered (the question activity's count).
    /// </summary>
    public static int GetValidTimes()
    {
        int left = GetFreeCount() - MainPlayer.Instance.GetActEnterCount((int)Global_Define.ACTIVITY_TYPE.QUESTION);
        return left > 0 ? left : 0;
    }

    /// <summary>
    /// Questions left in the current round.
    /// </summary>
    public static int GetValidCount()
    {
        int left = GetTotalCount() - MainPlayer.Instance.QuestionCurCount;
        return left > 0 ? left : 0;
    }

    /// <summary>
    /// The reward rate of the index-th question (0 up); null past the table.
    /// </summary>
    public static QuestionIndexConfig GetIndexReward(int index)
    {
        if (config == null || config.IndexReward == null || index < 0 || index >= config.IndexReward.Length)
            return null;
        return config.IndexReward[index];
    }

    /// <summary>
    /// Rate (1/10000) a right answer earns of the level's base reward.
    /// </summary>
    public static int GetResultRightRate()
    {
        return config == null ? 0 : config.RightRate;
    }
}

/// <summary>
/// 充值: gold per RMB, the charge packages and the accumulated-charge awards.
/// </summary>
public class MiscPayConfig : MiscProxyT<PayConfig>
{
    public static PayConfig config { get; private set; }

    public override void SetConfig(object cfg)
    {
        config = (PayConfig)cfg;
    }

    public static void ForEachCharge(Action<PayAmountConfig> action)
    {
        if (config == null || config.charges == null)
            return;
        foreach (PayAmountConfig c in config.charges)
            action(c);
    }

    public static void ForEachAward(Action<PayAwardConfig> action)
    {
        if (config == null || config.award == null)
            return;
        foreach (PayAwardConfig a in config.award)
            action(a);
    }

    /// <summary>
    /// The store product of a charge of amount (in fen, 100 to the RMB); null when no package
    /// costs that.
    /// </summary>
    public static string Amount2ProductId(int amount)
    {
        string ret = null;
        ForEachCharge(delegate (PayAmountConfig c)
        {
            if (ret == null && c.RMB * 100 == amount)
                ret = c.product_id;
        });
        return ret;
    }
}

/// <summary>
/// 限时VIP冲级 awards.
/// </summary>
public class MiscVipTLAwardConfig : MiscProxyT<TLVipLvUpArrayConfig>
{
    public static TLVipLvUpArrayConfig config { get; private set; }

    public override void SetConfig(object cfg)
    {
        config = (TLVipLvUpArrayConfig)cfg;
    }

    public static void ForEachAward(Action<TLVipLvUpConfig> action)
    {
        if (config == null || config.config == null)
            return;
        foreach (TLVipLvUpConfig a in config.config)
            action(a);
    }
}

namespace SchemaInstance
{
    /// <summary>
    /// The same awards, under the name MainPlayer reads them by.
    /// </summary>
    public static class MiscVipTLAwardConfig
    {
        public static void ForEachAward(Action<TLVipLvUpConfig> action)
        {
            global::MiscVipTLAwardConfig.ForEachAward(action);
        }
    }
}

/// <summary>
/// 限时活动通用配置.
/// </summary>
public class MiscLimitTimeCommonConfig : MiscProxyT<LimitTimeCommonConfig>
{
    public static LimitTimeCommonConfig config { get; private set; }

    public override void SetConfig(object cfg)
    {
        config = (LimitTimeCommonConfig)cfg;
    }
}

/// <summary>
/// 等级基金 tiers.
/// </summary>
public class MiscLevelFundProxy : MiscProxyT<LevelFundConfig>
{
    public static LevelFundConfig config { get; private set; }

    public override void SetConfig(object cfg)
    {
        config = (LevelFundConfig)cfg;
    }

    public static LevelFundInfo[] levelfundinfo
    {
        get { return config == null || config.Funds == null ? new LevelFundInfo[0] : config.Funds; }
    }

    /// <summary>
    /// The highest tier type.
    /// </summary>
    public static int maxLevelFundInfoType
    {
        get
        {
            int max = 0;
            foreach (LevelFundInfo f in levelfundinfo)
            {
                if (f.type > max)
                    max = f.type;
            }
            return max;
        }
    }

    /// <summary>
    /// The tier the player bought, or tier 1 when none; null when the table lacks it.
    /// </summary>
    public static LevelFundInfo currentLevelFundInfo
    {
        get
        {
            int type = MainPlayer.Instance.levelFundType > 0 ? MainPlayer.Instance.levelFundType : 1;
            foreach (LevelFundInfo f in levelfundinfo)
            {
                if (f.type == type)
                    return f;
            }
            return null;
        }
    }
}

/// <summary>
/// 战神塔: one dungeon map with a boss per level.
/// </summary>
public class MiscAresTowerProxy : MiscProxyT<MarsTowerConfig>
{
    public static MarsTowerConfig config { get; private set; }

    public override void SetConfig(object cfg)
    {
        config = (MarsTowerConfig)cfg;
    }

    public static int MapID()
    {
        return config == null ? 0 : config.MapId;
    }

    public static bool IsAresTowerDungeon(int map_id)
    {
        return config != null && config.MapId != 0 && config.MapId == map_id;
    }

    public static int GetLevelCount()
    {
        return config == null || config.Levels == null ? 0 : config.Levels.Length;
    }

    static MarsTowerLevel GetLevel(int index)
    {
        if (index < 0 || index >= GetLevelCount())
            return null;
        return config.Levels[index];
    }

    /// <summary>
    /// Boss of the index-th level (0 up); empty outside the tower.
    /// </summary>
    public static string GetBossName(int index)
    {
        MarsTowerLevel l = GetLevel(index);
        return l == null ? string.Empty : l.BossName;
    }

    /// <summary>
    /// Gold to sweep up to the index-th level; 0 outside the tower.
    /// </summary>
    public static int GetWipCost(int index)
    {
        MarsTowerLevel l = GetLevel(index);
        return l == null ? 0 : l.WipeCost;
    }
}

/// <summary>
/// 御前比武: the first (group) and second (final) round maps.
/// </summary>
public class MiscContestProxy : MiscProxyT<ImperialContestConfig>
{
    public static ImperialContestConfig config { get; private set; }

    public override void SetConfig(object cfg)
    {
        config = (ImperialContestConfig)cfg;
    }

    public static bool IsContestFirstDungeon(int map_id)
    {
        return config != null && config.FirstMapId != 0 && config.FirstMapId == map_id;
    }

    public static bool IsContestSecondDungeon(int map_id)
    {
        return config != null && config.SecondMapId != 0 && config.SecondMapId == map_id;
    }

    public static bool IsContestDungeon(int map_id)
    {
        return IsContestFirstDungeon(map_id) || IsContestSecondDungeon(map_id);
    }
}

/// <summary>
/// 群雄逐鹿: level brackets with three maps each, awards by result and by rank.
/// </summary>
public class MiscWarlords : MiscProxyT<WarlordsConfig>
{
    public static WarlordsConfig config { get; private set; }

    public override void SetConfig(object cfg)
    {
        config = (WarlordsConfig)cfg;
        if (config.LvMap == null)
            return;
        foreach (WarlordsLvMap lv in config.LvMap)
        {
            if (lv.MapID == null)
                continue;
            foreach (int map in lv.MapID)
                SetDungeon(map, (int)MapBigType.Warlords);
        }
    }

    /// <summary>
    /// The bracket of a player level; -1 when none holds it.
    /// </summary>
    public static int GetIndexByLevel(int level)
    {
        if (config == null || config.LvMap == null)
            return -1;
        for (int i = 0; i < config.LvMap.Length; ++i)
        {
            if (level >= config.LvMap[i].MinLevel && level <= config.LvMap[i].MaxLevel)
                return i;
        }
        return -1;
    }

    /// <summary>
    /// The bracket a map belongs to; -1 for other maps.
    /// </summary>
    public static int GetIndexByMapId(int map_id)
    {
        if (config == null || config.LvMap == null)
            return -1;
        for (int i = 0; i < config.LvMap.Length; ++i)
        {
            if (config.LvMap[i].MapID != null && Array.IndexOf(config.LvMap[i].MapID, map_id) >= 0)
                return i;
        }
        return -1;
    }

    /// <summary>
    /// True for the kill combos that are announced.
    /// </summary>
    public static bool IsComboNeedPrompt(int combo)
    {
        return config != null && config.ComboPrompt != null && Array.IndexOf(config.ComboPrompt, combo) >= 0;
    }

    static void GetBracketAward(int bracket, bool by_rank, int index, out int money, out int exp, out int honor)
    {
        money = 0;
        exp = 0;
        honor = 0;
        if (config == null || config.LvMap == null || bracket < 0 || bracket >= config.LvMap.Length)
            return;
        WarlordsAward[] awards = by_rank ? config.LvMap[bracket].RankAward : config.LvMap[bracket].ResultAward;
        if (awards == null || index < 0 || index >= awards.Length)
            return;
        money = awards[index].money;
        exp = awards[index].exp;
        honor = awards[index].honor;
    }

    /// <summary>
    /// The award of the map's bracket for result type 1 win, 2 loss, 3 draw; a map outside the
    /// fight takes the bracket of the player's level.
    /// </summary>
    public static void GetAward(int map_id, int result_type, int level, out int money, out int exp, out int honor)
    {
        int bracket = GetIndexByMapId(map_id);
        if (bracket < 0)
            bracket = GetIndexByLevel(level);
        GetBracketAward(bracket, false, result_type - 1, out money, out exp, out honor);
    }

    /// <summary>
    /// The award of rank (1 up) in a bracket; a bracket of -1 takes that of the player's level.
    /// </summary>
    public static void GetRankAward(int bracket, int rank, int level, out int money, out int exp, out int honor)
    {
        if (bracket < 0)
            bracket = GetIndexByLevel(level);
        GetBracketAward(bracket, true, rank - 1, out money, out exp, out honor);
    }
}

/// <summary>
/// 帮会副本: the objects to gather and the monsters to kill.
/// </summary>
public class MiscGroupDungeonPorxy : MiscProxyT<GroupDungeonConfig>
{
    public static GroupDungeonConfig config { get; private set; }

    public override void SetConfig(object cfg)
    {
        config = (GroupDungeonConfig)cfg;
    }

    public static int GetGatherItemCount()
    {
        return config == null || config.GatItems == null ? 0 : config.GatItems.Length;
    }
}

/// <summary>
/// 帮会领地战: its maps (registered as territory maps, which the HUD's territory panel and rank button
/// look for) and the seconds between score ticks on each map.
/// </summary>
public class MiscGroupTerritoryPorxy : MiscProxyT<GroupTerritoryBattleConfig>
{
    public static GroupTerritoryBattleConfig config { get; private set; }

    public override void SetConfig(object cfg)
    {
        config = (GroupTerritoryBattleConfig)cfg;
        if (config.Maps != null)
            foreach (GroupTerritoryMap m in config.Maps)
                SetDungeon(m.MapId, (int)MapBigType.ArchFairy);
    }

    /// <summary>
    /// 0 for a map outside the battle.
    /// </summary>
    public static int GetScoreTimeByID(int map_id)
    {
        if (config == null || config.Maps == null)
            return 0;
        foreach (GroupTerritoryMap m in config.Maps)
        {
            if (m.MapId == map_id)
                return m.ScoreTime;
        }
        return 0;
    }
}

/// <summary>
/// 道具推送: items worth pushing to the player when picked up, and the new-player gift packs.
/// </summary>
public class MiscItemPushProxy : MiscProxyT<ItemPushConfig>
{
    public static ItemPushConfig config { get; private set; }

    public override void SetConfig(object cfg)
    {
        config = (ItemPushConfig)cfg;
    }

    public static bool NeedPush(int item_ref)
    {
        return config != null && config.PushItems != null && Array.IndexOf(config.PushItems, item_ref) >= 0;
    }

    public static bool IsFreshmanGift(int item_ref)
    {
        return config != null && config.FreshmanGifts != null && Array.IndexOf(config.FreshmanGifts, item_ref) >= 0;
    }
}

/// <summary>
/// PVP invitations.
/// </summary>
public static class MiscPVP
{
    /// <summary>
    /// Seconds (server ticks) an invitation icon stays up: as long as the invitation lasts.
    /// </summary>
    public const uint PVP_REQUEST_TIME = (uint)MainPlayer.PVP_TIMEOUT;
}
