using System.Collections.Generic;

/// <summary>
/// Static holder for server selection, shared configuration managers and client-wide lookup tables.
/// Every field is process-wide and shared by all callers.
/// </summary>
static partial class Global
{
	/// <summary>
	/// Identity of the selected server. Nothing here sets these values; they start as zero and
	/// null.
	/// </summary>
	public static int server_id;
	public static string server_name;
	public static string server_ip;
	public static int server_port;

	/// <summary>
	/// 0	私服
	/// 1	内网
	/// 2	外网 Google
	/// 3	外网 百度
	/// 4	整合版(只有最新的地图每次更新才一起推送)
	/// </summary>
	public static readonly int edition_type = 4;


	/// <summary>
	/// 物品引用管理器
	/// </summary>
	public static readonly ItemReferenceManager item_mgr = new ItemReferenceManager();

	/// <summary>
	/// 角色引用管理器
	/// </summary>
	public static readonly RoleReferenceManager role_mgr = new RoleReferenceManager();

	/// <summary>
	/// 技能引用管理器
	/// </summary>
	public static readonly SkillReferenceManager sr_mgr = new SkillReferenceManager();

	/// <summary>
	/// BUFF引用管理器
	/// </summary>
	public static readonly BuffReferenceManager buff_r_mgr = new BuffReferenceManager();

	/// <summary>
	/// 地图物件引用管理器
	/// </summary>
	public static readonly MapObjectReferenceManager mapobj_r_mgr = new MapObjectReferenceManager();

	/// <summary>
	/// 地图引用管理器
	/// </summary>
	public static readonly MapReferenceManager mapr_mgr = new MapReferenceManager();

	/// <summary>
	/// 杂项管理器
	/// </summary>
	public static readonly MiscManager misc_mgr = new MiscManager();

	/// <summary>
	/// 地图物件配置
	/// </summary>
	public static MapObjectConfigReferenceManager mapobj_config_mgr = new MapObjectConfigReferenceManager();

	/// <summary>
	/// 星级配置
	/// </summary>
	public static readonly StarReferenceManager stars_mgr = new StarReferenceManager();

	/// <summary>
	/// 游戏配置
	/// </summary>
	public static readonly GameConfig config = new GameConfig();
   
    /// <summary>
    /// 任务引用管理器
    /// </summary>
    public static readonly QuestReferenceManager quest_mgr = new QuestReferenceManager();

	/// <summary>
	/// 精灵配置数据管理器
	/// </summary>
	public static readonly SoulManager soul_mgr = new SoulManager();

	/// <summary>
	/// 时间表配置数据管理器
	/// </summary>
	public static readonly ScheudleManager schedule_mgr = new ScheudleManager();

	/// <summary>
	/// 活动配置数据管理器
	/// </summary>
	public static readonly ActivityManager activity_mgr = new ActivityManager();

	/// <summary>
	/// 套装配置数据管理器
	/// </summary>
	public static readonly SuitReferenceManager suit_mgr = new SuitReferenceManager();

	/// <summary>
	/// 成就配置管理器
	/// </summary>
	public static readonly TitleReferenceManager title_mgr = new TitleReferenceManager();

	/// <summary>
	/// 商店配置管理器
	/// </summary>
	public static readonly ProductReferenceManager product_mgr = new ProductReferenceManager();

	/// <summary>
	/// 阵法配置管理器
	/// </summary>
	public static readonly SoulDeployManager deploy_mgr = new SoulDeployManager();

	/// <summary>
	/// 天书配置管理器
	/// </summary>
	public static readonly SkyBookReferenceManager skybook_mgr = new SkyBookReferenceManager();

	/// <summary>
	/// 答题活动配置管理器
	/// </summary>
	public static readonly QuestionReferenceManager question_mgr = new QuestionReferenceManager();

	/// <summary>
	/// 神兵配置管理器
	/// </summary>
	public static readonly GodWeaponReferenceManager godweapon_mgr = new GodWeaponReferenceManager();

    /// <summary>
    /// 角色随机名称配置
    /// </summary>
    public static List<string> Name = new List<string>();
	/// <summary>
	/// 角色随机名称（男）配置
	/// </summary>
	public static List<string> Male = new List<string>();
	/// <summary>
	/// 角色随机名称（女）配置
	/// </summary>
	public static List<string> Female = new List<string>();

    /// <summary>
    /// 角色温馨提示配置
    /// </summary>
    public static List<string> Warmprompt = new List<string>();

    /// <summary>
    /// 归元修正字词
    /// </summary>
    public static string FixBrokenWord = string.Empty;

    /// <summary>
    /// 角色属性配置
    /// 1-201(有效)
    /// </summary>
    public static RoleReference[,] player_property = new RoleReference[3,201];

    /// <summary>
    /// 阵法属性
    /// </summary>
    public static SoulDeployReference[,] deploy_property = new SoulDeployReference[4, 13];

    /// <summary>
    /// 聊天敏感词配置数据
    /// </summary>
    public static BadWordChecker chatBadWord_ = new BadWordChecker();

	/// <summary>
	/// URL配置
	/// </summary>
	public static UrlConfig url_config = new UrlConfig();

	/// <summary>
	/// 本地资源表(包括WWW& AssetBundle)
	/// </summary>
	public static LocalAssetTable asset_table = new LocalAssetTable();

	/// <summary>
	/// 客户端版本
	/// </summary>
	public static ClientVersion client_version = new ClientVersion();

	/// <summary>
	/// 服务器版本
	/// </summary>
	public static ClientVersion server_version = new ClientVersion();

	/// <summary>
	/// 需要更新的列表
	/// </summary>
	public static List<AssetInfo> update_list = new List<AssetInfo>();

	//服务器列表
	public static ServerList server_list = new ServerList();

	//url表
	public static DynamicUrl dynamic_url = new DynamicUrl();

	//玩家公告
	public static Announced announce = new Announced();

	//游戏条约
	public static GameTerms gameterms = new GameTerms();

	/// <summary>
	/// Stays null until something assigns it, so readers must check for null first.
	/// </summary>
	public static PreloadRespath preload_path = null;
	//时间戳
    public static uint TimeTick
    {
        // Current time in whole UTC seconds as an unsigned value. It is read fresh from XYTime on
        // every access and is never cached.
        get
        {
            return XYTime.UtcSeconds;
        }
    }

}
