/*
 * Plain data holders for game configuration. Each class is a set of public fields that LitJson or
 * the XmlSerializer struct-list reader fills by matching field names to keys in the data, so
 * renaming a field stops it from being loaded, with no error. Nested arrays of other config
 * classes make up the tree of one entry: for example, CountryConfig holds its VoteConfig,
 * Officials and KingAvatars arrays. No class has behaviour or validation. A key absent from the
 * data leaves its field at the type default (0, false or null), and any range or index rule lives
 * with the code that reads the values.
 */
using System;

// Config members read from the misc table's object_json (LitJson) and the struct-list cells of
// the reference tables (XmlSerializer): public fields named as in the data.

public class ActiveOptionConfig
{
    /// <summary>
    /// activeOption and activeReward are independent lists that may differ in length; nothing here
    /// links an option to a reward.
    /// </summary>
    public ActiveOption[] activeOption;
    public ActiveReward[] activeReward;
}

public class ActiveOption
{
    public int id;
    public int activeValueGet;
    public int activeGetMax;
    public bool rewardActiveUtilMax;
}

public class ActiveReward
{
    public int needActiveValue;
    public int rewardMoney;
    public int rewardExp;
    public int rewardItemID;
    public int rewardItemCount;
}

/// <summary>
/// Declares no fields, so deserializing an entry into it succeeds but keeps none of that entry's
/// values.
/// </summary>
public class AllPromptConfig
{
}

/// <summary>
/// Res is the only text field; the other five are ints, so the data can give them whole numbers
/// only.
/// </summary>
public class ArrowConfig
{
    public int Type;
    public int Score;
    public int Time;
    public int Interval;
    public int Rate;
    public string Res;
}

public class BloodyBattleConfig
{
}

/// <summary>
/// Time here belongs to the whole entry and is a separate value from the Time of each ArrowConfig
/// in Arrow.
/// </summary>
public class BoatArrowConfig
{
    public ArrowConfig[] Arrow;
    public int Time;
    public int Amount;
    public int DoubleMoney;
}

public class BorderBossConfig
{
}

public class BossSelectConfig
{
}

public class BuffDirectEffectConfig
{
    public int funcid;
    public int p1;
    public int p2;
    public int p3;
}

/// <summary>
/// Same funcid and p1–p3 shape as BuffDirectEffectConfig; the only difference is the extra time
/// field.
/// </summary>
public class BuffHoldEffectConfig
{
    public int funcid;
    public int p1;
    public int p2;
    public int p3;
    public int time;
}

public class ChooseCampConfig
{
}

public class ConstString
{
}

/// <summary>
/// Holds the whole country entry: voting rules, the list of official posts, the king avatars, and
/// the max counts for gifts, published tasks, border alerts and forbids.
/// </summary>
public class CountryConfig
{
    public CountryVoteConfig[] VoteConfig;
    public int VoterLimitLevel;
    public int PublishExpireTime;
    public string[] KingPrivileges;
    public OfficialConfig[] Officials;
    public KingAvatarConfig[] KingAvatars;
    public int SendGiftMaxCount;
    public int PublishTaskMaxCount;
    public int BorderAlertMaxCount;
    public int ForbidMaxCount;
}

/// <summary>
/// One official position; Officials[0] is the king.
/// </summary>
public class OfficialConfig
{
    public int Id;
    public string Name;
    public string Head;
    public ItemsConfig[] DailyAward;
}

/// <summary>
/// Each row ties a Camp and Occupation pair to an ItemId; nothing here stops two rows from having
/// the same pair.
/// </summary>
public class KingAvatarConfig
{
    public int Camp;
    public int Occupation;
    public int ItemId;
}

public class CountryVoteConfig
{
    public int CostAmount;
    public int LimitCount;
}

public class CountryWarConfig
{
    public CountryWarStoreConfig[] Store;
    /// <summary>
    /// The rule text and the award items the rule panel shows.
    /// </summary>
    public string RuleDes;
    public int[] RuleAwards;
}

public class CountryWarStoreConfig
{
    public int ItemId;
    public int Price;
}

/// <summary>
/// Field names use snake_case exactly as the data keys, sppeed_amount included, so they can't be
/// renamed without also changing the data.
/// </summary>
public class CropsConfig
{
    public int type;
    public string name;
    public string icon;
    public int quality;
    public int mature_time;
    public int sppeed_amount;
    public int buy_amount;
    public int buy_money;
    public int out_put_item_id;
    public int out_put_item_count;
}

public class DeclineConfig
{
}

public class DropTableConfig
{
    public int item_ref;
    public int count;
    public int rate;
}

/// <summary>
/// A section is just a list of dungeon ids; StoryDungeonConfig.story holds these sections as an
/// ordered array.
/// </summary>
public class DungeonSection
{
    public int[] dungeons;
}

public class EliteDungeonConfig
{
    public EliteDungeon[] elite;
}

public class EliteDungeon
{
    public int dungeon;
}

public class EmperorConfig
{
    public int[] Times;
    public int EmperorCanAccpet;
    public int FreeRefreshStarCount;
    public int RefreshStarPrice;
    public int CompleteRightNowPrice;
    public int EmperorNpcId;
    public int RefreshCompleteEmperorAmountCost;
}

/// <summary>
/// Element type of ItemReference.EquipConvertCost and ComposeEquipCost, filled from a struct-list
/// cell of the item table; costItem is an item ID and costCount its count.
/// </summary>
public class EquipConvertCostConf
{
    public int costItem;
    public int costCount;
}

public class EquipEnchanceLuckyConfig
{
}

/// <summary>
/// Element type of ItemReference.HoldEffect and QualityEffect. Besides funcid and p1, it carries a
/// second function id, enchanceFuncId, with its five parameters fp1–fp5.
/// </summary>
public class EquipHoldEffectConfig
{
    public int funcid;
    public int p1;
    public int enchanceFuncId;
    public int fp1;
    public int fp2;
    public int fp3;
    public int fp4;
    public int fp5;
}

public class EquipQualityAffect
{
}

public class EquipQualityLevelUpCost
{
    public int money;
    public int itemId;
    public int itemCount;
}

/// <summary>
/// One cost list per equipment slot, with no lookup by slot value, so a new slot needs a new field
/// named exactly like its data key.
/// </summary>
public class EquipQualityLevelUpCostConfig
{
    public EquipQualityLevelUpCost[] Head;
    public EquipQualityLevelUpCost[] Neck;
    public EquipQualityLevelUpCost[] Shoulder;
    public EquipQualityLevelUpCost[] Ring;
    public EquipQualityLevelUpCost[] Decor;
    public EquipQualityLevelUpCost[] Belt;
    public EquipQualityLevelUpCost[] Forearm;
    public EquipQualityLevelUpCost[] Body;
    public EquipQualityLevelUpCost[] Crus;
    public EquipQualityLevelUpCost[] Weapon;
}

public class EquipRandomFightValueConfig
{
}

public class EquipRandomPropertyCostConfig
{
}

/// <summary>
/// ItemReference.GetRecastEquipReward reads ReturnRate through Global.config.equip_recast_get; with
/// 5000, 30 spent items give back 15.
/// </summary>
public class EquipRecastGetConfig
{
    /// <summary>
    /// Share (1/10000) of the enhancement items that recasting gives back.
    /// </summary>
    public int ReturnRate;
}

/// <summary>
/// crops_config and open_land are separate arrays, and nothing here ties an open_land entry to a
/// crop.
/// </summary>
public class FarmConfig
{
    public CropsConfig[] crops_config;
    public int[] open_land;
}

public class FeedbackConfig
{
}

/// <summary>
/// Every field is an int array whose length comes only from the data; an absent key leaves that
/// array null.
/// </summary>
public class FightValueParamConfig
{
    public int[] star_tanlang;
    public int[] star_pojun;
    public int[] star_jidu;
    public int[] star_qisha;
    public int[] star_luohou;
    public int[] horse_equip_level;
    public int[] horse_quality;
    public int[] soul_level;
    public int[] soul_quality;
}

public class GatherConfig
{
    public int id;
    public int count;
}

public class GodWeaponConfig
{
    public GodWeaponLevelUp[] levelup;
}

public class GodWeaponLevelUp
{
    /// <summary>
    /// Stored as short, so it can hold item IDs only up to 32767, while ItemReference.ID is an int.
    /// </summary>
    public short ItemCostID;
    public int ItemCostCount;
    public int baseper;
}

public class GodWeaponRecastConfig
{
    /// <summary>
    /// Same short item ID as GodWeaponLevelUp.ItemCostID, with the same 32767 ceiling.
    /// </summary>
    public short ItemCostID;
    public int ItemCostCount;
}

public class GroupConfig
{
    public int GroupContributionCount;
    public int MoneyContributionRate;
    public int AmountGroupMoneyRate;
    /// <summary>The group money to raise a group from level i+1 to i+2; the last level has no entry.</summary>
    public int[] LevelUpMoney;
}

public class GroupDungeonConfig
{
    public GatherConfig[] GatItems;
    public int killcount;
}

public class GroupFeteConfig
{
    /// <summary>
    /// The tree goes from here to GroupIkonConfig, then to its WishCost and Action lists, and each
    /// action has its own Cost list and FreeCount.
    /// </summary>
    public GroupIkonConfig[] Ikon;
    public string[] Name;
    public string Tips;
}

public class GroupIkonConfig
{
    public int BuffID;
    public int NextLvExp;
    public GroupFeteCost[] WishCost;
    public GroupFeteAction[] Action;
}

public class GroupFeteAction
{
    public GroupFeteCost[] Cost;
    public int FreeCount;
    /// <summary>The experience the action gives the group's idol.</summary>
    public int IkonExp;
}

public class GroupFeteCost
{
    public int Contribution;
    public int Amount;
}

public class GroupPrayConfig
{
    public int PraySpent;
    public ItemsConfig[] Items;
    public int PrayCount;
    public int GroupLevel;
    /// <summary>
    /// The only float in this class, so RunTime may hold fractions while the other fields are whole
    /// numbers.
    /// </summary>
    public float RunTime;
}

public class GroupQuestConfig
{
}

public class GroupTerritoryBattleConfig
{
    public GroupTerritoryMap[] Maps;
}

public class GroupTerritoryMap
{
    public int MapId;
    public int ScoreTime;
}

public class GroupTreeConfig
{
}

/// <summary>
/// All three fields are ints, so AddPercent can only be a whole number.
/// </summary>
public class HiddenAttr
{
    public int EnchanceLevel;
    public int QualityLevel;
    public int AddPercent;
}

public class HiddenAttrsConfig
{
    public HiddenAttr[] attrs;
}

public class HorseAvatarConf
{
    public string horse_name;
    public int horse_avatar;
}

public class HorseAvatarsConfig
{
    public HorseAvatarConf[] horses;
}

/// <summary>
/// Mixes single values with arrays. Each array is its own field, so its length is set by the data
/// alone and is not checked against the others.
/// </summary>
public class HorseCostConfig
{
    public int horse_train_cost_itemid;
    public int horse_train_cost_itemcount;
    public int horse_train_amount;
    public int horse_train_times;
    public int[] horse_free_train_times;
    public int many_horse_train_amount;
    public int many_horse_train_times;
    public int[] horse_advance_itemid;
    public int[] horse_advance_itemcount;
    public int[] horse_advance_base_per;
    public int[] horse_advance_add_lucky_value_max;
    public int[] horse_equip_itemid;
    public int[] horse_equip_itemcount;
    public int[] horse_equip_money;
    public int[] horse_equip_base_per;
}

public class HorseEquipShow
{
    public int equip_min_level;
    public int equip_max_level;
    public string equip_name;
    public string equip_icon;
    public string equip_icon_effect;
}

public class HorseEquipShowConfig
{
    public HorseEquipShow[] equip1;
    public HorseEquipShow[] equip2;
    public HorseEquipShow[] equip3;
    public HorseEquipShow[] equip4;
}

public class HorseEquips
{
    public HorseProperty[] equips;
}

public class HorseProperty
{
    public int max_hp;
    public int atk;
    public int def;
    public int hit;
    public int dodge;
    public int crit;
    public int crit_avoid;
    public int fire_atk;
    public int fire_def;
    public int wind_atk;
    public int wind_def;
    public int thunder_atk;
    public int thunder_def;
}

/// <summary>
/// Same thirteen fields as HorseProperty but a separate type, so a value of one cannot be assigned
/// to the other.
/// </summary>
public class HorseTrainMaxProperty
{
    public int max_hp;
    public int atk;
    public int def;
    public int hit;
    public int dodge;
    public int crit;
    public int crit_avoid;
    public int fire_atk;
    public int fire_def;
    public int wind_atk;
    public int wind_def;
    public int thunder_atk;
    public int thunder_def;
}

public class HorseTrainStepProperty
{
}

public class HpBottleConfig
{
    public HpBottleSuit[] suits;
}

public class HpBottleSuit
{
    public int count;
    public int price;
}

public class ImperialContestConfig
{
    public int FirstMapId;
    public int SecondMapId;
}

public class ItemPushConfig
{
    public int[] PushItems;
    public int[] FreshmanGifts;
}

public class KingDefenceConfig
{
    public int MapRefId;
    public int KingRefId;
    public int MaxWave;
    public string NextWaveHint;
}

/// <summary>
/// One skill list per occupation field; another occupation would need another field.
/// </summary>
public class LearnSkillConfig
{
    public LearnSkill[] warrior;
    public LearnSkill[] mage;
    public LearnSkill[] warlock;
}

public class LevelFundConfig
{
    public LevelFundInfo[] Funds;
}

/// <summary>
/// One fund tier: its type (1 up), price in gold, and the gold paid back at each level.
/// </summary>
public class LevelFundInfo
{
    public int type;
    public int amount;
    public LevelFundItemInfo[] levelFundItemInfo;
}


public class LimitTimeCommonConfig
{
    public LimitTimeSection[] soullevelup;
    public LimitTimeSection[] equipval;
    public LimitTimeSection[] fightval;
}

public class LimitTimeFightValueConfig
{
}

public class LimitTimeGiftConfig
{
}

public class LimitTimeLevelRankCfg
{
}

public class LimitTimeLevelUpConfig
{
}

public class LimitTimeMultiConfig
{
}

/// <summary>
/// comment is a loaded data value, not a code comment. value and item are separate arrays with no
/// enforced length match.
/// </summary>
public class LimitTimeSection
{
    public int time;
    public string comment;
    public int[] value;
    public ItemsConfig[] item;
}

public class LoginGiftConfig
{
}

/// <summary>
/// Coordinates are floats, unlike most config values, so fractional positions are kept.
/// </summary>
public class MapPosConfig
{
    public float x;
    public float y;
}

public class MarsTowerConfig
{
    public int MapId;
    public MarsTowerLevel[] Levels;
}

public class MarsTowerLevel
{
    public string BossName;
    public int WipeCost;
}

public class MaterialListConfig
{
    public int p1;
    public int p2;
}

public class MazeFindGemArray
{
}

public class MilitaryOrderConfig
{
    public int MaxOrders;
}

public class MiscFactorConfig
{
}

public class MoneyTreeConfig
{
    public string Tips;
    public int Times;
    public int[] Money;
    public int[] CostGold;
}

public class OfflineArenaConfig
{
    public int MapRefId;
}

public class OfflineExpConfigArray
{
    public OfflineExpConsume[] consume;
    public OfflineExpPerLevel[] levelList;
}

public class OfflineExpConsume
{
    public int DoubleRate;
    public int Consumes;
}

public class OfflineExpPerLevel
{
    public int ExpPerHour;
}

public class OnlineArenaConfig
{
    public int MapRefId;
    public int MatchMapRefId;
    public int MatchInterval;
}

public class OnlineGiftConfig
{
    public OnlineGiftInfo[] info;
}

public class OnlineHookConfig
{
}

public class OpenServerGiftConfig
{
}

public class OpenSystemConfig
{
    public SingleOpenConfig[] all;
}

public class PalaceTreasureConfig
{
    public int SlideCD;
    public int SelectCD;
}

public class PassiveSkilllConfig
{
    public int funcid;
    public int p1;
    public int p2;
}

/// <summary>
/// product_id and icon are the text fields. onlyone and mcard are booleans, so the data must give
/// them as true or false values.
/// </summary>
public class PayAmountConfig
{
    public int RMB;
    public int amount;
    public bool onlyone;
    public string product_id;
    public bool mcard;
    public int mcard_amount;
    public string icon;
}

public class PayAwardConfig
{
    public int amount;
    public ItemsConfig[] items;
}

public class PayConfig
{
    /// <summary>
    /// Gold per RMB.
    /// </summary>
    public int RMB_amount;
    public PayAmountConfig[] charges;
    public PayAwardConfig[] award;
    public ItemsConfig[] first_pay_award;
}

public class ProductConfig
{
    public int p1;
    public int p2;
    public int rate;
}

public class ProvenderConfig
{
    public ProvenderInfoConfig[] Info;
    public int InterceptPercent;
}

public class ProvenderInfoConfig
{
    public string Name;
    public int Quality;
    public int Money;
    public int Exp;
    public int Reputation;
}

public class QuestionConfig
{
    public int TotalCount;
    public int FreeCount;
    public int Amount;
    public int RightRate;
    public QuestionIndexConfig[] IndexReward;
}

public class QuestionIndexConfig
{
    public int Rate;
}

public class QuickBuyGrids
{
    public int BagBuyCount;
    public int BagBuyPrice;
    public int StoreBuyCount;
    public int StoreBuyPrice;
}

public class QuickGetItemConfig
{
    public QuickGetItemTip[] tips;
}

public class QuickGetItemTip
{
    public string tip;
}

public class QuickVipCards
{
    public QuickVipCard[] cards;
}

public class QuickVipCard
{
    public string title;
    public string icon;
    public int amount;
    public int item_id;
}

public class RidingAloneConfig
{
    public RidingAloneSchema[] schemas;
    public int[] relive_cost;
}

public class RidingAloneSchema
{
    public int[] levels;
    public int free_enter_count;
    public int single_pay;
    public int pay_enter_count;
    public int wipe_cost;
}

public class RolePropertyConfig
{
    public int max_hp;
    public int atk;
    public int def;
    public int hit;
    public int dodge;
    public int crit;
    public int crit_avoid;
    public int wind_atk;
    public int thunder_atk;
    public int fire_atk;
    public int wind_def;
    public int thunder_def;
    public int fire_def;
}

/// <summary>
/// One entry per tag, pairing an accept quest id with a commit quest id; duplicates of a tag are
/// not rejected here.
/// </summary>
public class SingleOpenConfig
{
    public int tag;
    public int accept_questid;
    public int commit_questid;
}

public class SinglePayConfig
{
}

public class SkillLevelConfig
{
    public int study_level;
    public int cd;
}

public class SkyBookEffectConfig
{
    public int level;
    public int funcid;
    public int p1;
    public int needexp;
}

public class SkyBookGraspConfig
{
    public int[] SkyBookHoleOpen;
    public int money;
}

public class SoulItemConfig
{
    public int item_ref;
    public int item_count;
}

public class SoulLevelUpFactorConfig
{
}

public class SoulPropertyConfig
{
    public int max_hp;
    public int normal_atk;
    public int normal_def;
    public int fire_atk;
    public int fire_def;
    public int wind_atk;
    public int wind_def;
    /// <summary>
    /// turn_time is the only float among the soul properties; the rest are whole numbers.
    /// </summary>
    public float turn_time;
    public int hit_value;
    public int dodge_value;
    public int crit_value;
    public int critavoid_value;
}

public class SoulSkillConfig
{
    public int skill_ref;
}

public class SoulTempleBtnConfig
{
    public int CostAmount;
    public int TenEvenPumpCost;
    public int FreeCount;
    public string Tips;
    public string TenEvenPumpTips;
    public string FirstTips;
    public int[] ShowSoulID;
}

public class SoulTempleConfig
{
    public SoulTempleBtnConfig[] Btn;
}

public class StarCritConfig
{
}

public class StarSoulConfig
{
    public int pos;
    public int level;
}

public class StarSoulCost
{
    public int costMoney;
    public int costItemId;
    public int costItemCount;
}

/// <summary>
/// One cost array per named star, mirroring the star_ fields of FightValueParamConfig.
/// </summary>
public class StarSoulCostConfig
{
    public StarSoulCost[] tanlang;
    public StarSoulCost[] pojun;
    public StarSoulCost[] jidu;
    public StarSoulCost[] qisha;
    public StarSoulCost[] luohou;
}

public class StoryDungeonConfig
{
    public DungeonSection[] story;
    public int wipe_cost;
}

public class SuitHoldEffectConfig
{
    public int suit_count;
    public int funcid;
    public int p1;
}

/// <summary>
/// time_score and hp_bottle_score share the SwordPoolScoreConfig shape (max_value, score) but are
/// separate lists.
/// </summary>
public class SwordPoolConfig
{
    public SwordPoolMapConfig[] maps;
    public SwordPoolScoreConfig[] time_score;
    public SwordPoolScoreConfig[] hp_bottle_score;
    public SwordPoolRewardConfig[] reward;
}

public class SwordPoolMapConfig
{
    public int map_id;
    public int wipe_cost;
}

public class SwordPoolScoreConfig
{
    public int max_value;
    public int score;
}

public class SwordPoolRewardConfig
{
    public int need_score;
}

public class TLCostAmountArrayConfig
{
    public TLCostAmountConfig[] config;
}

public class TLCostAmountConfig
{
    public int value;
    public string tip;
    public ItemsConfig[] award;
}

public class TLLucklyBagConfig
{
}

/// <summary>
/// Same shape as TLCostAmountArrayConfig, yet a distinct type, so the two can't be swapped in code.
/// </summary>
public class TLPayAmountArrayConfig
{
    public TLPayAmountConfig[] config;
}

public class TLPayAmountConfig
{
    public int value;
    public string tip;
    public ItemsConfig[] award;
}

public class TLVipLvUpArrayConfig
{
    public TLVipLvUpConfig[] config;
}

public class TLVipLvUpConfig
{
    public int amount;
    public int value;
    public ItemsConfig[] award;
}

public class TimeLimitLevelUpActivityConfig
{
}

/// <summary>
/// VIP privileges; the lookups by VIP level are in VipConfig.cs.
/// </summary>
public partial class VipConfig
{
}

public class WarlordsConfig
{
    public WarlordsLvMap[] LvMap;
    public string Tips;
    public int[] ComboPrompt;
}

/// <summary>
/// One level bracket of the warlords fight: its three maps and its awards by result (win, loss,
/// draw) and by rank.
/// </summary>
public class WarlordsLvMap
{
    public int MinLevel;
    public int MaxLevel;
    public int[] MapID;
    public WarlordsAward[] ResultAward;
    public WarlordsAward[] RankAward;
}

public class WarlordsAward
{
    public int money;
    public int exp;
    public int honor;
}

/// <summary>
/// Four independent arrays; an index into one says nothing about the matching entry of another
/// unless the data keeps them aligned.
/// </summary>
public class WingConfig
{
    public WingApprConfig[] apprConfig;
    public WingAdvanceConfig[] advanceConfig;
    public WingStarConfig[] starConfig;
    public string[] wingEffectPath;
}

public class WingApprConfig
{
    public string wing_name;
}

public class WingAdvanceConfig
{
    public int itemId;
    public int itemCount;
    /// <summary>
    /// Spelled lukcyMax here and luckyMax in WingStarConfig; each must match its own data key
    /// exactly.
    /// </summary>
    public int lukcyMax;
    public int probability;
}

public class WingStarConfig
{
    public int money;
    public int luckyMax;
    public int probability;
}

public class WorldBossConfig
{
    public int MapRefId;
    public int[] RoleRefId;
}

/// <summary>
/// p1 and p2 are strings here, unlike the int parameters of the effect configs, so any numeric
/// value must be parsed by its reader.
/// </summary>
public class AIEventConfig
{
    public int funcid;
    public string p1;
    public string p2;
}
public class LearnSkill
{
    public int SkillRef;
    public int PosIndex;
    public int NeedPoint;
}

public class OnlineGiftInfo
{
    public int amount;
    public ItemsConfig[] award;
}

/// <summary>
/// Each field is one text looked up by its exact key; a key absent from the data leaves the field
/// null.
/// </summary>
public class ClientConstString
{
    public string ActivityBeginNotify;
    public string ArenaTopRankHint;
    public string ArenaWinStreakHint;
    public string CountryDeclareWarHint;
    public string CountryPublishQuestHint;
    public string CountryVoteBeginHint;
    public string CountryVoteEndHint;
    public string CountryWarCrystalDieTip;
    public string CountryWarOPDieTip;
    public string EquipEnchLevelTo100Hint;
    public string EquipPerfectYellowQualityHint;
    public string EquipYellowQualityHint;
    public string GodWeaponAdvance;
    public string GroupTerritoryFirst;
    public string HorseAdvance;
    public string ImperialContestFirst;
    public string ItemTimeOutTip;
    public string KillBossNpcHint;
    public string KillPlayerHint;
    public string KingDefWinHint;
    public string KingOfflineHint;
    public string KingOnlineHint;
    public string LimitActShopDiscount;
    public string LimitActShopNumbers;
    public string ObtainSoulHint;
    public string ObtainSpecialItem;
    public string OnlineArenaWinStreakHint;
    public string OnlineArenaWinStreakHintDay;
    public string RidingPassAllHint;
    public string RidingPassLevelHint;
    public string SendKingGiftHint;
    public string SkyBookLevelupMax;
    public string TitleGetGoldHint;
    public string VipLevelUp;
    public string WarlordsComboHintFormat;
    public string WarlordsComboHintInfo;
    public string WingAdvance;
    public string WorldBossFailureHint;
    public string WorldBossWinHint;
}
