/*
 * Holds the game's configuration object model. GameConfig is the root and has one property per
 * game system. The Category and Description attributes let a property browser group and label
 * these properties. ExpandableObjectConverter on the nested types lets each one open as an
 * expandable node. The GameConfig constructor creates most sections up front, but the arrays
 * inside those sections stay null until something fills them. Two lookups live in the model:
 * SignManager.GetConfig picks a sign-in setting for a day count using SignSetting's ordering, and
 * CardMgr.GetSetting finds a gift card setting by a type string without regard to letter case.
 */
using System;
using System.Xml.Serialization;
namespace Model
{
    /// <summary>
    /// 总配置
    /// </summary>
    public partial class GameConfig 
    {        
        /// <summary>
        /// Each assignment builds an empty section with its constructor that takes no arguments, so
        /// a new GameConfig has non-null sections whose own fields are still at their defaults.
        /// This constructor creates nothing for limit_time_levelrank, horse_cost,
        /// equipEnchance_Lucky_config, quick_get_config or country_war. Those properties stay null
        /// until assigned, so code that reads them on a fresh instance must check for null first.
        /// </summary>
        public GameConfig()
        {
            // IntArray's constructor does not create its array, so delta_level_exp.data and
            // pickup_item_notice.data are null at this point. Anything that iterates them before a
            // loader fills them will throw.
            this.delta_level_exp = new IntArray();
            this.pickup_item_notice = new IntArray();
            this.learn_skill = new LearnSkillConfig();
            this.strings = new ConstString();
            this.client_strings = new ClientConstString();
            // CardMgr starts with cards set to null. Calling GetSetting on this fresh object
            // throws until a cards array has been assigned.
            this.card_mgr = new CardMgr();
            this.store_setting = new IBStoreSettings();
            this.relationship = new RelationshipConfig();
            // SignManager starts with sign_setting set to null. GetConfig's foreach throws
            // NullReferenceException until the table has been populated.
            this.sign_manager = new SignManager();
            this.equip_quality = new EquipQualityLevelUpCostConfig();
            this.equip_random_cost = new EquipRandomPropertyCostConfig();
            this.equip_recast_get = new EquipRecastGetConfig();
            this.equip_quality_affect = new EquipQualityAffect();
            this.star_soul_cost = new StarSoulCostConfig();
            this.hp_bottle = new HpBottleConfig();
            this.offlineExp_config = new OfflineExpConfigArray();
            this.active = new ActiveOptionConfig();
            this.item_push = new ItemPushConfig();
            this.story_dungeon = new StoryDungeonConfig();
            this.elite_dungeon = new EliteDungeonConfig();
            this.riding_alone = new RidingAloneConfig();
            this.king_defence = new KingDefenceConfig();
            this.online_arena = new OnlineArenaConfig();
            this.offline_arena = new OfflineArenaConfig();
            this.world_boss = new WorldBossConfig();
            this.mazefindgemConfig = new MazeFindGemArray();
            this.allpromptconfig = new AllPromptConfig();
            this.online_hook_conf = new OnlineHookConfig();
            this.groupConfig = new GroupConfig();
            this.vip_reward_config = new VipConfig();
            this.vip_cards_config = new QuickVipCards();
            this.hidden_attr_config = new HiddenAttrsConfig();
            this.country = new CountryConfig();
            this.military_order_config = new MilitaryOrderConfig();
            this.sky_book_config = new SkyBookGraspConfig();
            this.question = new QuestionConfig();
            this.quick_buygrids_config = new QuickBuyGrids();
            this.bloody_battle = new BloodyBattleConfig();
            this.boat_arrow = new BoatArrowConfig();
            this.emperor_config = new EmperorConfig();
            this.boss_select = new BossSelectConfig();
            this.group_pray = new GroupPrayConfig();
            this.warlords_config = new WarlordsConfig();
            this.palace_treasure_config = new PalaceTreasureConfig();
            this.money_tree = new MoneyTreeConfig();
            this.group_fete = new GroupFeteConfig();
            this.group_quest_config = new GroupQuestConfig();
            this.soul_temple = new SoulTempleConfig();
            this.open_server_gift = new OpenServerGiftConfig();
            this.limit_time_levelup = new LimitTimeLevelUpConfig();
            this.limit_time_fightvalue = new LimitTimeFightValueConfig();
            this.limit_time_multi = new LimitTimeMultiConfig();
            this.limit_time_gift = new LimitTimeGiftConfig();
            this.provender = new ProvenderConfig();
            this.group_tree_config = new GroupTreeConfig();
            this.group_dungeon_config = new GroupDungeonConfig();
            this.choose_camp = new ChooseCampConfig();
            this.group_territory = new GroupTerritoryBattleConfig();
            this.limit_time_levelup = new LimitTimeLevelUpConfig();
            this.horse_equips = new HorseEquips();
            this.horse_train_max = new HorseTrainMaxProperty();
            this.horse_train_step = new HorseTrainStepProperty();
            this.horse_avatar = new HorseAvatarsConfig();
            this.pay = new PayConfig();
            this.star_cirt_config = new StarCritConfig();
            this.fight_value_config = new FightValueParamConfig();
            this.cost_amount = new TLCostAmountArrayConfig();
            this.luckly_bag = new TLLucklyBagConfig();
            this.soullevelup_config = new SoulLevelUpFactorConfig();
            this.equip_randompropertyvalue = new EquipRandomFightValueConfig();
            this.online_gift = new OnlineGiftConfig();
            this.feed_back = new FeedbackConfig();
            this.horse_equip_show = new HorseEquipShowConfig();
            this.tl_pay_amount = new TLPayAmountArrayConfig();
            this.misc_factor = new MiscFactorConfig();
            this.tl_vip_lvup = new TLVipLvUpArrayConfig();
            this.farm_config = new FarmConfig();
            this.mars_tower = new MarsTowerConfig();
            this.tl_levelup = new TimeLimitLevelUpActivityConfig();
            this.tl_common_config = new LimitTimeCommonConfig();
            this.open_system = new OpenSystemConfig();
            this.decline = new DeclineConfig();
            this.imperial_contest = new ImperialContestConfig();
            this.levelfund_config = new LevelFundConfig();
            this.logingift_config = new LoginGiftConfig();
            this.wing_config = new WingConfig();
            this.borderboss_config = new BorderBossConfig();
            this.godweapon_config = new GodWeaponConfig();
            this.sword_pool_config = new SwordPoolConfig();
            this.single_pay = new SinglePayConfig();
        }

        #region 游戏逻辑

        /// <summary>
        /// 经验
        /// </summary>
        [System.ComponentModel.Category("经验")]
        [System.ComponentModel.Description("与怪物等级差,经验衰减")]
        public IntArray delta_level_exp { get; set; }
        #endregion


        /// <summary>
        /// 服务端字符串
        /// </summary>
        [System.ComponentModel.Description("服务端用到的字符串常量")]
        [System.ComponentModel.Category("字符串")]
        public ConstString strings { get; set; }

        /// <summary>
        /// 客户端用到的字符串常量
        /// </summary>
        [System.ComponentModel.Description("客户端用到的字符串常量")]
        [System.ComponentModel.Category("字符串")]
        public ClientConstString client_strings
        {
            get;
            set;
        }

        /// <summary>
        /// 礼包卡配置
        /// </summary>
        [System.ComponentModel.Category("礼包卡")]
        [System.ComponentModel.Description("礼包卡配置")]
        public CardMgr card_mgr { get; set; }

        /// <summary>
        /// IB商城道具
        /// </summary>
        [System.ComponentModel.Category("IB商城")]
        [System.ComponentModel.Description("IB商城配置")]
        public IBStoreSettings store_setting { get; set; }

	    /// <summary>
        /// 关系
        /// </summary>
        [System.ComponentModel.Category("关系")]
        [System.ComponentModel.Description("关系相应配置")]
        public RelationshipConfig relationship { get; set; }

        /// <summary>
        /// 追踪的道具
        /// </summary>
        [System.ComponentModel.Description("道具ID列表")]
        [System.ComponentModel.Category("道具检取通知")]
        public IntArray pickup_item_notice { get; set; }

        /// <summary>
        ///技能学习
        /// </summary>
        [System.ComponentModel.Category("技能学习配置")]
        [System.ComponentModel.Description("技能学习")]
        public LearnSkillConfig learn_skill { get; set; }

        /// <summary>
        /// The sign-in section's lookup is SignManager.GetConfig. Before that call can succeed,
        /// sign_manager itself must be non-null and its sign_setting array must be filled.
        /// </summary>
        [System.ComponentModel.Description("签到")]
        [System.ComponentModel.Category("签到")]
        public SignManager sign_manager { get; set; }

        /// <summary>
        /// equip quality 品质
        /// </summary>
        [System.ComponentModel.Category("装备品质提升消耗")]
        [System.ComponentModel.Description("装备品质提升消耗")]
        public EquipQualityLevelUpCostConfig equip_quality { get; set; }
        
        /// <summary>
        /// 装备洗练消耗
        /// </summary>
        [System.ComponentModel.Description("装备洗练消耗")]
        [System.ComponentModel.Category("装备随机(洗练)消耗")]
        public EquipRandomPropertyCostConfig equip_random_cost { get; set; }

        /// <summary>
        /// EquipRecastGetConfig
        /// </summary>
        [System.ComponentModel.Category("装备重铸获得")]
        [System.ComponentModel.Description("装备重铸获得")]
        public EquipRecastGetConfig equip_recast_get { get; set; }

        /// <summary>
        /// equip quality affect
        /// </summary>
        [System.ComponentModel.Description("装备品质影响强化")]
        [System.ComponentModel.Category("装备品质影响强化")]
        public EquipQualityAffect equip_quality_affect { get; set; }

        /// <summary>
        /// 祈星
        /// </summary>
        [System.ComponentModel.Category("祈星消耗")]
        [System.ComponentModel.Description("祈星消耗")]
        public StarSoulCostConfig star_soul_cost{get;set;}
        
        /// <summary>
        /// 血瓶配置
        /// </summary>
        [System.ComponentModel.Description("血瓶配置")]
        [System.ComponentModel.Category("血瓶配置")]
        public HpBottleConfig hp_bottle { get; set; }
        
        /// <summary>
        /// 活跃度配置
        /// </summary>
        [System.ComponentModel.Description("活跃度配置")]
        [System.ComponentModel.Category("活跃度配置")]
        public ActiveOptionConfig active { get; set; }
        
        /// <summary>
        /// 离线经验配置
        /// </summary>
        [System.ComponentModel.Description("离线配置")]
        [System.ComponentModel.Category("离线经验")]
        public OfflineExpConfigArray offlineExp_config { get; set; }

        /// <summary>
        /// 道具推送
        /// </summary>
        [System.ComponentModel.Category("信息推送")]
        [System.ComponentModel.Description("道具推送")]
        public ItemPushConfig item_push { get; set; }

        /// <summary>
        /// 剧情副本
        /// </summary>
        [System.ComponentModel.Category("活动")]
        [System.ComponentModel.Description("剧情副本")]
        public StoryDungeonConfig story_dungeon { get; set; }

        /// <summary>
        /// 精英副本
        /// </summary>
        [System.ComponentModel.Category("活动")]
        [System.ComponentModel.Description("精英副本")]
        public EliteDungeonConfig elite_dungeon { get; set; }

        /// <summary>
        /// 千里走单骑
        /// </summary>
        [System.ComponentModel.Category("活动")]
        [System.ComponentModel.Description("千里走单骑")]
        public RidingAloneConfig riding_alone { get; set; }

        /// <summary>
        /// 汉帝守卫战
        /// </summary>
        [System.ComponentModel.Description("汉帝守卫战")]
        [System.ComponentModel.Category("活动")]
        public KingDefenceConfig king_defence { get; set; }

        /// <summary>
        /// 在线竞技场
        /// </summary>
        [System.ComponentModel.Category("活动")]
        [System.ComponentModel.Description("在线竞技场")]
        public OnlineArenaConfig online_arena { get; set; }

        /// <summary>
        /// 离线竞技场
        /// </summary>
        [System.ComponentModel.Category("活动")]
        [System.ComponentModel.Description("离线竞技场")]
        public OfflineArenaConfig offline_arena { get; set; }

        /// <summary>
        /// 世界boss
        /// </summary>
        [System.ComponentModel.Description("世界BOSS")]
        [System.ComponentModel.Category("活动")]
        public WorldBossConfig world_boss { get; set; }

        /// <summary>
        /// 迷宫寻宝
        /// </summary>
        [System.ComponentModel.Category("活动")]
        [System.ComponentModel.Description("迷宫寻宝")]
        public MazeFindGemArray mazefindgemConfig { get; set; }
        
        /// <summary>
        /// 信息提示配置
        /// </summary>
        [System.ComponentModel.Description("信息提示")]
        [System.ComponentModel.Category("信息提示")]
        public AllPromptConfig allpromptconfig { get; set; }	
 
	    /// <summary>
	    /// vip
	    /// </summary>
        [System.ComponentModel.Description("vip奖励")]
        [System.ComponentModel.Category("vip")]
        public VipConfig vip_reward_config{ get; set; }

        /// <summary>
        /// vip快速购买
        /// </summary>
        [System.ComponentModel.Category("vip")]
        [System.ComponentModel.Description("vip卡快速购买")]
        public QuickVipCards vip_cards_config { get; set; }
        
        /// <summary>
        /// 离线挂機（onlinehook）配置
        /// </summary>
        [System.ComponentModel.Description("OnlineHook")]
        [System.ComponentModel.Category("OnlineHook")]
        public OnlineHookConfig online_hook_conf { get; set; }

        /// <summary>
        /// 帮会系统
        /// </summary>
        [System.ComponentModel.Category("社交")]
        [System.ComponentModel.Description("帮会系统")]
        public GroupConfig groupConfig { get; set; }

        /// 血战长坂坡
        [System.ComponentModel.Category("活动")]
        [System.ComponentModel.Description("血战长坂坡")]
        public BloodyBattleConfig bloody_battle { get; set; }

        /// boss选择
        [System.ComponentModel.Category("活动")]
        [System.ComponentModel.Description("Boss选择")]
        public BossSelectConfig boss_select { get; set; }

        /// 帮会祈福
        [System.ComponentModel.Description("帮会祈福")]
        [System.ComponentModel.Category("活动")]
        public GroupPrayConfig group_pray { get; set; }

        /// <summary>
        /// 装备隐藏属性
        /// </summary>
        [System.ComponentModel.Description("装备隐藏属性")]
        [System.ComponentModel.Category("装备隐藏属性")]
        public HiddenAttrsConfig hidden_attr_config { get; set; }
        
        /// <summary>
        /// 国家
        /// </summary>
        [System.ComponentModel.Category("国家")]
        [System.ComponentModel.Description("国家")]
        public CountryConfig country { get; set; }

        /// <summary>
        /// 军令
        /// </summary>
        [System.ComponentModel.Category("军令")]
        [System.ComponentModel.Description("军令")]
        public MilitaryOrderConfig military_order_config { get; set; }

	    /// <summary>
	    /// 天书领悟
	    /// </summary>
        [System.ComponentModel.Description("天书领悟")]
        [System.ComponentModel.Category("天书领悟")]
        public SkyBookGraspConfig sky_book_config{ get; set; }
        
        /// <summary>
        /// question
        /// </summary>
        [System.ComponentModel.Description("答题配置")]
        [System.ComponentModel.Category("答题配置")]
        public QuestionConfig question { get; set; }

        /// <summary>
        /// quick_buygrids_config
        /// </summary>
        [System.ComponentModel.Category("快速购买格子")]
        [System.ComponentModel.Description("快速购买格子")]
        public QuickBuyGrids quick_buygrids_config { get; set; }

        /// 草船借箭配置
        [System.ComponentModel.Description("草船借箭配置")]
        [System.ComponentModel.Category("草船借箭配置")]
        public BoatArrowConfig boat_arrow { get; set; }

        /// 皇榜任务奖励倍率配置
        [System.ComponentModel.Category("皇榜任务奖励倍率")]
        [System.ComponentModel.Description("皇榜任务奖励倍率")]
        public EmperorConfig emperor_config { get; set; }

        /// 群雄逐鹿配置
        [System.ComponentModel.Category("群雄逐鹿配置")]
        [System.ComponentModel.Description("群雄逐鹿配置")]
        public WarlordsConfig warlords_config { get; set; }

        /// 皇宫夺宝
        [System.ComponentModel.Category("皇宫夺宝")]
        [System.ComponentModel.Description("皇宫夺宝")]
        public PalaceTreasureConfig palace_treasure_config { get; set; }

        /// 摇钱树配置
        [System.ComponentModel.Description("摇钱树配置")]
        [System.ComponentModel.Category("摇钱树配置")]
        public MoneyTreeConfig money_tree { get; set; }

        /// 帮会祭神配置
        [System.ComponentModel.Description("帮会祭神配置")]
        [System.ComponentModel.Category("帮会祭神配置")]
        public GroupFeteConfig group_fete { get; set; }

        /// 帮会任务配置
        [System.ComponentModel.Category("帮会任务配置")]
        [System.ComponentModel.Description("帮会任务配置")]
        public GroupQuestConfig group_quest_config { get; set; }

        /// 战神殿
        [System.ComponentModel.Description("战神殿配置")]
        [System.ComponentModel.Category("战神殿配置")]
        public SoulTempleConfig soul_temple { get; set; }

        /// 开服七天礼
        [System.ComponentModel.Category("开服七天礼配置")]
        [System.ComponentModel.Description("开服七天礼配置")]
        public OpenServerGiftConfig open_server_gift { get; set; }

        /// 限时冲级
        [System.ComponentModel.Category("限时冲级配置")]
        [System.ComponentModel.Description("限时冲级配置")]
        public LimitTimeLevelUpConfig limit_time_levelup { get; set; }

        /// 限时战斗力
        [System.ComponentModel.Category("限时战斗力配置")]
        [System.ComponentModel.Description("限时战斗力配置")]
        public LimitTimeFightValueConfig limit_time_fightvalue { get; set; }

        /// 限时多倍
        [System.ComponentModel.Description("限时多倍配置")]
        [System.ComponentModel.Category("限时活动")]
        public LimitTimeMultiConfig limit_time_multi { get; set; }

        /// 限时礼包
        [System.ComponentModel.Category("限时礼包配置")]
        [System.ComponentModel.Description("限时礼包配置")]
        public LimitTimeGiftConfig limit_time_gift { get; set; }

        /// 押运粮草
        [System.ComponentModel.Category("押运粮草配置")]
        [System.ComponentModel.Description("押运粮草配置")]
        public ProvenderConfig provender { get; set; }

        /// 帮会神树
        [System.ComponentModel.Category("帮会神树")]
        [System.ComponentModel.Description("帮会神树")]
        public GroupTreeConfig group_tree_config { get; set; }

        /// 帮会副本
        [System.ComponentModel.Category("帮会副本")]
        [System.ComponentModel.Description("帮会副本")]
        public GroupDungeonConfig group_dungeon_config { get; set; }

        /// 选择阵营
        [System.ComponentModel.Category("选择阵营")]
        [System.ComponentModel.Description("选择阵营")]
        public ChooseCampConfig choose_camp { get; set; }

        /// 帮会领地战
        [System.ComponentModel.Category("帮会领地战配置")]
        [System.ComponentModel.Description("帮会领地战配置")]
        public GroupTerritoryBattleConfig group_territory { get; set; }
        
        /// <summary>
        /// 限时冲等级排行榜
        /// </summary>
        [System.ComponentModel.Category("限时活动")]
        [System.ComponentModel.Description("等级排行榜")]
        public LimitTimeLevelRankCfg limit_time_levelrank { get; set; }
        
        /// <summary>
        /// 坐骑装备
        /// </summary>
        [System.ComponentModel.Description("坐骑装备")]
        [System.ComponentModel.Category("坐骑装备")]
        public HorseEquips horse_equips { get; set; }

        /// 坐骑最大值
        [System.ComponentModel.Description("坐骑培养顶值")]
        [System.ComponentModel.Category("坐骑培养顶值")]
        public HorseTrainMaxProperty horse_train_max { get; set; }

        /// 坐骑步长
        [System.ComponentModel.Category("坐骑培养步长")]
        [System.ComponentModel.Description("坐骑培养步长")]
        public HorseTrainStepProperty horse_train_step { get; set; }

        /// 坐骑avatar
        [System.ComponentModel.Description("坐骑avatar")]
        [System.ComponentModel.Category("坐骑avatar")]
        public HorseAvatarsConfig horse_avatar { get; set; }

        /// 坐骑培养消耗
        [System.ComponentModel.Category("坐骑培养消耗")]
        [System.ComponentModel.Description("坐骑培养消耗")]
        public HorseCostConfig horse_cost { get; set; }

        /// <summary>
        /// 充值配置
        /// </summary>
        [System.ComponentModel.Category("充值")]
        [System.ComponentModel.Description("充值配置")]
        public PayConfig pay { get; set; }

        /// 占星暴击
        [System.ComponentModel.Description("占星经验暴击")]
        [System.ComponentModel.Category("占星经验暴击")]
        public StarCritConfig star_cirt_config { get; set; }

        /// 战力计算参数
        [System.ComponentModel.Description("战斗力计算参数")]
        [System.ComponentModel.Category("战斗力计算参数")]
        public FightValueParamConfig fight_value_config { get; set; }

        /// 累计消费
        [System.ComponentModel.Category("累计消费元宝")]
        [System.ComponentModel.Description("累计消费元宝")]
        public TLCostAmountArrayConfig cost_amount { get; set; }

        /// 福袋
        [System.ComponentModel.Category("福袋")]
        [System.ComponentModel.Description("福袋")]
        public TLLucklyBagConfig luckly_bag { get; set; }
        
        /// 战魂升级属性参数配置
        [System.ComponentModel.Description("战魂升级属性参数")]
        [System.ComponentModel.Category("战魂升级属性参数")]
        public SoulLevelUpFactorConfig soullevelup_config { get; set; }

        /// 装备随机属性加成最大值
        [System.ComponentModel.Description("装备随机属性最大值")]
        [System.ComponentModel.Category("装备随机属性最大值")]
        public EquipRandomFightValueConfig equip_randompropertyvalue { get; set; }

        /// <summary>
        /// 限时冲级配置
        /// </summary>
        [System.ComponentModel.Category("限时冲级配置")]
        [System.ComponentModel.Description("限时冲级配置")]
        public TimeLimitLevelUpActivityConfig tl_levelup { get; set; }

        /// 在线送礼
        [System.ComponentModel.Category("在线送礼配置")]
        [System.ComponentModel.Description("在线送礼配置")]
        public OnlineGiftConfig online_gift { get; set; }

        /// 回归反馈
        [System.ComponentModel.Description("回归反馈")]
        [System.ComponentModel.Category("回归反馈")]
        public FeedbackConfig feed_back { get; set; }

        /// 坐骑装备显示
        [System.ComponentModel.Description("坐骑装备显示")]
        [System.ComponentModel.Category("坐骑装备显示")]
        public HorseEquipShowConfig horse_equip_show { get; set; }

        /// 限时充值
        [System.ComponentModel.Description("限时充值")]
        [System.ComponentModel.Category("限时充值")]
        public TLPayAmountArrayConfig tl_pay_amount { get; set; }

        /// 杂项参数
        [System.ComponentModel.Category("杂项参数")]
        [System.ComponentModel.Description("杂项参数")]
        public MiscFactorConfig misc_factor { get; set; }

        /// 限时VIP冲级
        [System.ComponentModel.Description("限时VIP冲级")]
        [System.ComponentModel.Category("限时VIP冲级")]
        public TLVipLvUpArrayConfig tl_vip_lvup { get; set; }

        /// 农场
        [System.ComponentModel.Description("农场")]
        [System.ComponentModel.Category("农场")]
        public FarmConfig farm_config { get; set; }

        /// 战神塔
        [System.ComponentModel.Description("战神塔")]
        [System.ComponentModel.Category("战神塔")]
        public MarsTowerConfig mars_tower { get; set; }

        /// 限时活动通用配置
        [System.ComponentModel.Category("限时活动通用配置")]
        [System.ComponentModel.Description("限时活动通用配置")]
        public LimitTimeCommonConfig tl_common_config { get; set; }

        /// 系统开放
        [System.ComponentModel.Description("系统开放")]
        [System.ComponentModel.Category("系统开放")]
        public OpenSystemConfig open_system { get; set; }

        /// 衰减配置
        [System.ComponentModel.Category("衰减配置")]
        [System.ComponentModel.Description("衰减配置")]
        public DeclineConfig decline { get; set; }

        /// 装备强化祝福值配置
        [System.ComponentModel.Category("装备强化祝福值")]
        [System.ComponentModel.Description("装备强化祝福值")]
        public EquipEnchanceLuckyConfig equipEnchance_Lucky_config { get; set; }

        /// 快速购买
        [System.ComponentModel.Category("快速购买")]
        [System.ComponentModel.Description("快速购买")]
        public QuickGetItemConfig quick_get_config { get; set; }

        /// <summary>
        /// 御前比武
        /// </summary>
        [System.ComponentModel.Category("御前比武")]
        [System.ComponentModel.Description("御前比武")]
        public ImperialContestConfig imperial_contest { get; set; }
        
        /// 等级基金
        [System.ComponentModel.Description("等级基金")]
        [System.ComponentModel.Category("等级基金")]
        public LevelFundConfig levelfund_config { get; set; }
        
        /// 登录送礼
        [System.ComponentModel.Description("登录送礼")]
        [System.ComponentModel.Category("登录送礼")]
        public LoginGiftConfig logingift_config { get; set; }
        
        /// 翅膀配置
        [System.ComponentModel.Category("翅膀")]
        [System.ComponentModel.Description("翅膀")]
        public WingConfig wing_config { get; set; }

        /// 边境boss配置
        [System.ComponentModel.Description("边境boss")]
        [System.ComponentModel.Category("边境boss")]
        public BorderBossConfig borderboss_config { get; set; }

        /// 神兵
        [System.ComponentModel.Category("神兵")]
        [System.ComponentModel.Description("神兵")]
        public GodWeaponConfig godweapon_config { get; set; }

        /// 国战
        [System.ComponentModel.Category("国战")]
        [System.ComponentModel.Description("国战")]
        public CountryWarConfig country_war { get; set; }

        /// 御剑池
        [System.ComponentModel.Description("御剑池")]
        [System.ComponentModel.Category("御剑池")]
        public SwordPoolConfig sword_pool_config { get; set; }

        /// 单次充值返利
        [System.ComponentModel.Description("单次充值返利")]
        [System.ComponentModel.Category("单次充值返利")]
        public SinglePayConfig single_pay{ get; set; }
    }

    /// <summary>
    /// One reward line: an item id, a count, a rate and an icon name. The converter lets a property
    /// browser edit these fields inline under the owning property instead of showing only the type
    /// name.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class ItemsConfig
    {
        /// <summary>
        /// Leaves id, count and rate at 0 and icon at null. A default entry therefore refers to
        /// item 0 with zero count.
        /// </summary>
        public ItemsConfig()
        {

        }
        /// <summary>
        /// id
        /// </summary>
        [System.ComponentModel.Description("道具ID")]
        public int id { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        [System.ComponentModel.Description("道具数量")]
        public int count { get; set; }
        /// <summary>
        /// rate
        /// </summary>
        [System.ComponentModel.Description("机率")]
        public int rate { get; set; }
        /// <summary>
        /// icon
        /// </summary>
        [System.ComponentModel.Description("图标")]
        public string icon { get; set; }
    }

    /// <summary>
    /// Wraps an ItemsConfig array in an object so the expandable converter can show the list as a
    /// node with its own description. The items array is null until assigned.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class ItemsConfigArray
    {
        public ItemsConfigArray()
        {

        }
        /// <summary>
        /// datas
        /// </summary>
        [System.ComponentModel.Description("数组")]
        public ItemsConfig[] items { get; set; }
    }

    /// <summary>
    /// Wraps an Int32 array for the same reason as ItemsConfigArray. A new instance has data set to
    /// null, not an empty array, so callers must handle null before reading its Length.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class IntArray
    {
        public IntArray()
        {

        }
        /// <summary>
        /// data
        /// </summary>
        [System.ComponentModel.Description("数组")]
        public Int32[] data { get; set; }
    }


    /// <summary>
    /// Maps a gift card type string to the item id it grants. CardMgr.GetSetting finds an entry by
    /// comparing ItemFlag without regard to letter case.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class CardSetting
    {
        public CardSetting()
        {

        }
        /// <summary>
        /// GetSetting lower-cases this value before comparing. If an entry with a null ItemFlag is
        /// reached during a lookup, that lookup throws NullReferenceException.
        /// </summary>
        [System.ComponentModel.Description("礼包卡类型")]
        public string ItemFlag { get; set; }
        /// <summary>
        /// The item id that matches the card type. A lookup returns it only through the CardSetting
        /// object, never by itself.
        /// </summary>
        [System.ComponentModel.Description("道具ID")]
        public Int32 ItemId { get; set; }
    }

    /// <summary>
    /// Owns the table of sign-in settings. Several entries may share a day count; GetConfig chooses
    /// among them by level.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class SignManager
    {
        /// <summary>
        /// 签到配置
        /// </summary>
	    public SignManager()
	    {
            
	    }
        /// <summary>
        /// Entries need not be unique or sorted. GetConfig scans the whole array on every call, so
        /// the order only matters for entries with equal sign_count and equal level.
        /// </summary>
        [System.ComponentModel.Description("签到配置")]
		public SignSetting[] sign_setting { get; set; }

		/// <summary>
		/// Scans every entry. Among those whose sign_count equals the argument, it returns the one
		/// that compares greatest; with the day count equal, SignSetting.CompareTo decides by
		/// level, so the highest level wins. For example, with entries {3, level 10}, {3, level 30}
		/// and {5, level 20}, GetConfig(3) returns the level 30 entry and GetConfig(4) returns
		/// null. The level field is only used to break ties between entries; no caller level is
		/// passed in.
		/// </summary>
		public SignSetting GetConfig(int sign_count)
		{
			// Null means no match has been found yet. It is also the return value when no entry
			// has the requested day count, including when the array is empty.
			SignSetting result = null;
			// A null sign_setting array makes the foreach throw NullReferenceException. A null
			// element also throws, when its sign_count is read.
			foreach(SignSetting each in sign_setting)
			{
				// Entries for other days are skipped before any comparison. This leaves CompareTo
				// comparing only same-day entries, so its sign_count branch never decides here and
				// level alone does.
				if(each.sign_count != sign_count) continue;
				// The first match must be taken directly. Calling CompareTo on a null result, or
				// passing null into it, would throw NullReferenceException.
				if (result == null)
                {
                    result = each;
                }
                else if (result.CompareTo(each) < 0)
                {
                    // An entry replaces the current result only when it is strictly greater. When
                    // two matching entries have the same level, the one earlier in the array is
                    // kept.
                    result = each;
                }
			}
            // Returns a reference to the element stored in the array, so changes made by the
            // caller affect the configuration itself.
            return result;
		}
    }


    /// <summary>
    /// One item granted by a sign-in entry, as an id and a count. Both are 0 after construction.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class SignItemInfo
    {
        public SignItemInfo()
        {
            
        }

        [System.ComponentModel.Description("道具ID")]
        public int id { get; set; }

        [System.ComponentModel.Description("道具数量")]
        public int count { get; set; }
    }

    /// <summary>
    /// Orders by sign_count first, then by level, both ascending. Because it implements the
    /// non-generic IComparable, Array.Sort or List.Sort with no comparer can sort a sign_setting
    /// array with this ordering.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class SignSetting: IComparable
    {
        /// <summary>
        /// Leaves sign_count and level at 0 and items at null. An entry with no items configured
        /// therefore has a null array, not an empty one.
        /// </summary>
        public SignSetting()
		{
	}

	/// <summary>
	/// 天数
	/// </summary>
        [System.ComponentModel.Description("签到天数")]
	    public int sign_count { get; set; }
	
	/// <summary>
	/// 等级
	/// </summary>
        [System.ComponentModel.Description("等级")]
        public int level { get; set; }
	
	/// <summary>
	/// 签到获取的物品
	/// </summary>
        [System.ComponentModel.Description("道具")]
	    public SignItemInfo[] items { get; set; }

        /// <summary>
        /// Returns a negative value, zero or a positive value through int.CompareTo. For example,
        /// {sign_count 2, level 40} against {sign_count 3, level 10} gives a negative result
        /// because day 2 comes first. Level is only looked at when the day counts are equal, so {3,
        /// 10} against {3, 30} is also negative.
        /// </summary>
        public int CompareTo(object obj)
        {
            // The as cast gives null when obj is null or is not a SignSetting. The following line
            // then throws NullReferenceException rather than ArgumentException.
            SignSetting other = obj as SignSetting;

            // The day count is the primary key, so entries for an earlier day always sort before
            // entries for a later day, whatever their levels.
            if (sign_count != other.sign_count)
            {
                // int.CompareTo is used instead of subtracting the two values, so extreme
                // sign_count values cannot overflow into the wrong sign.
                return sign_count.CompareTo(other.sign_count);
            }

            // Reached only when the day counts are equal. Equal levels return 0, which is why
            // GetConfig keeps the earlier of two tied entries.
            return level.CompareTo(other.level);
        }
    }


    /// <summary>
    /// Size limits for the social lists. All three are 0 after construction until values are
    /// loaded.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class RelationshipConfig
    {
        public RelationshipConfig()
        {
            
        }
        
        /// <summary>
        /// This limit has no Description attribute, unlike its two siblings, so a property browser
        /// shows it with no description text.
        /// </summary>
        public int MaxEnemy { get; set; }
        [System.ComponentModel.DescriptionAttribute("黑名单上限")]
        public Int32 MaxBlack { get; set; }

        [System.ComponentModel.DescriptionAttribute("好友上限")]
        public int MaxFriend { get; set; }
    }


    /// <summary>
    /// Text for the mail sent from the item store: one title for the buyer's own purchase and one
    /// for a gift, plus a single body shared by both.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class IBStoreSettings
    {
        public IBStoreSettings()
        {

        }

        /// <summary>
        /// According to its description, this title applies to a player's own purchase when the bag
        /// is full. The model holds the text only; it does not decide when mail is sent.
        /// </summary>
        [System.ComponentModel.Description("商城邮件标题，本人购买背包满的情况")]
        public string title { get; set; }

        /// <summary>
        /// The title for the gift case. It is paired with the same content string as the buyer's
        /// own purchase.
        /// </summary>
        [System.ComponentModel.Description("商城邮件标题，赠送")]
        public string title_gift { get; set; }

        /// <summary>
        /// The single body text for both mail titles above. It is null until loaded.
        /// </summary>
        [System.ComponentModel.Description("商城邮件内容")]
        public string content { get; set; }

    }


    /// <summary>
    /// Holds the gift card mail text and the table that maps card types to items. GetSetting
    /// searches that table.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class CardMgr
    {
        public CardMgr()
        {
        }
        /// <summary>
        /// The mail title for gift cards. It is null on a fresh instance.
        /// </summary>
        [System.ComponentModel.Description("礼包卡邮件标题")]
        public string title { get; set; }
        /// <summary>
        /// The mail body for gift cards. It is null on a fresh instance.
        /// </summary>
        [System.ComponentModel.Description("礼包卡邮件内容")]
        public string content { get; set; }
        /// <summary>
        /// Searched in order by GetSetting. If two entries have flags that differ only in letter
        /// case, the first one shadows the second.
        /// </summary>
        [System.ComponentModel.Description("礼包卡配置")]
        public CardSetting[] cards { get; set; }

        /// <summary>
        /// Linear search over cards for the first entry whose ItemFlag equals card_type, ignoring
        /// letter case. For example, "VIP" matches an entry flagged "Vip". It returns null when no
        /// flag matches or the array is empty. It throws if card_type, cards or a reached ItemFlag
        /// is null.
        /// </summary>
        public CardSetting GetSetting(String card_type)
        {
            // Returns on the first hit, so the cost is proportional to the position of the
            // matching entry. A null cards array throws on the Length read before any element is
            // checked.
            for (int i = 0; i < this.cards.Length; ++i)
            {
                // Both strings go through ToLower, which uses the current culture. A culture with
                // special casing rules can therefore change which flags match. Non-matching
                // entries are skipped with continue.
                if (!card_type.ToLower().Equals(this.cards[i].ItemFlag.ToLower())) continue;
                // Returns the array element itself, not a copy. Changes made by the caller show up
                // in the configuration.
                return this.cards[i];
            }
            // Null signals an unknown card type. Callers must check for it before reading ItemId.
            return null;
        }
    }
}
