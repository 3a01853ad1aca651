/*
 * Shared game definitions, mostly integer constant classes used as enums, many tagged with
 * EditorEnum labels for the editor. GetMapCampName and GetMapTypeName turn a camp or map-type
 * value into display text through ErrorCodes.GetText. DescribeAttribute carries message text, such
 * as the text on each stall error code. BuffReference, MiscSubReference and EffectReference fill
 * their public fields in LoadReference by reading a ResourceUtilReader column by column name.
 * Numbers are parsed with TryParse, flags count as set only when the column is "1", and nested
 * config lists are built from XML through StructListToXML, with any failure rethrown carrying the
 * record's ID.
 */
using System;

/// <summary>
/// 阵营类型
/// </summary>
public class MapCampType
{
    //阵营
    [EditorEnum("蜀")]
    public const int A = 0;
    [EditorEnum("魏")]
    public const int B = 1;
    [EditorEnum("吴")]
    public const int C = 2;
    

    //没有阵营
    [EditorEnum("无")]
    public const int NONE = -1;

    /// <summary>
    /// Maps a camp value to display text. A, B and C each select their own text id, and every other
    /// value, NONE (-1) included, falls to the default branch and gets the ErrorCodes.NONE text.
    /// For example camp 1 matches B and returns the CAMP_WEI text, while 7 returns the same text as
    /// -1.
    /// </summary>
    public static string GetMapCampName( int camp )
    {
	    // The case labels are the constants themselves, so renumbering A, B or C changes which
	    // integer picks which text without editing this switch. Two constants given the same value
	    // would stop it compiling as duplicate case labels.
	    switch( camp )
	    {
		    case A: 
            {
                return ErrorCodes.GetText( ErrorCodes.CAMP_SHU );
            }
		    case B: 
		    {
			    return ErrorCodes.GetText( ErrorCodes.CAMP_WEI);
		    }
		    case C: 
		    {
			    return ErrorCodes.GetText( ErrorCodes.CAMP_WU);
		    }
		    default : 
		    {
			    return ErrorCodes.GetText( ErrorCodes.NONE);
            }
	    }
    }
}

/// <summary>
/// 地图类型
/// </summary>
public class MapType
{
	//城市
	[EditorEnum("城市")]
    public const int CITY = 0;
	//边境
	[EditorEnum("边境")]
	public const int BORDER = 1;
	//副本
	[EditorEnum("副本")]
	public const int DUNGEON = 2;
	//战场
	[EditorEnum("战场")]
	public const int BATTLEFIELD = 3;
	//竞技场
	[EditorEnum("竞技场")]
	public const int ARENA = 4;
	//新手村
	[EditorEnum("新手村")]
	public const int BORN_CITY = 5;
    //国家战场
    [EditorEnum("国家战场")]
    public const int COUNTRY_WAR = 6;

    /// <summary>
    /// Maps a map-type value to display text, with one case for each type from CITY to BORN_CITY.
    /// COUNTRY_WAR (6) has no case here, so it and any out-of-range value return the
    /// ErrorCodes.NONE text. A new map type needs both a constant and a case to get a name of its
    /// own.
    /// </summary>
    public static string GetMapTypeName( int type )
    {
	    switch( type )
	    {
		    case CITY: 
            {
                return ErrorCodes.GetText( ErrorCodes.CITY);
            }
		    case BORDER: 
		    {
			    return ErrorCodes.GetText( ErrorCodes.BORDER);
		    }
		    case DUNGEON: 
		    {
			    return ErrorCodes.GetText( ErrorCodes.DUNGEON);
		    }
		    case BATTLEFIELD: 
		    {
			    return ErrorCodes.GetText( ErrorCodes.BATTLEFIELD);
		    }
		    case ARENA: 
		    {
			    return ErrorCodes.GetText( ErrorCodes.ARENA);
            }
		    case BORN_CITY: 
		    {
			    return ErrorCodes.GetText( ErrorCodes.BORN_CITY);
		    }
		    // This branch takes 6 and any value below 0 or above 6, for example -1 or 9.
		    default : 
            {		
                return ErrorCodes.GetText( ErrorCodes.NONE);
            }
	    }
    }
}


/// <summary>
/// Difficulty levels numbered 0 to 4 with no gaps, each paired with its editor label by EditorEnum.
/// </summary>
public class DungeonType
{
	[EditorEnum("普通")]
	public const int NORMAL = 0;
	[EditorEnum("困难")]
	public const int HARD = 1;
	[EditorEnum("英雄")]
	public const int HERO = 2;
	[EditorEnum("史诗")]
	public const int EPIC = 3;
    [EditorEnum("个人")]
    public const int Single = 4;
};

public class CastTargetType
{
	[EditorEnum("目标")]
	public const int TARGET = 0;
	[EditorEnum("自己")]
	public const int SELF = 1;
	[EditorEnum("可选位置")]
	public const int AREA = 2;
};

/// <summary>
/// The values are 0, 1 and 3, with nothing at 2. Code that walks these targets must list the
/// constants rather than count up from 0.
/// </summary>
public class EffectTargetType
{
	[EditorEnum("敌人")]
	public const int ENEMY = 0;
	[EditorEnum("友军")]
	public const int FRIEND = 1;
    [EditorEnum("队友")]
    public const int TEAM = 3;
};

/// <summary>
/// NONE (0) applies no exclusion, PLAYER (1) and NPC (2) each name one side the effect skips; the
/// values are plain ids, not combinable bits.
/// </summary>
public class TargetFilter
{
	[EditorEnum("无")]
	public const int NONE = 0;
	[EditorEnum("对玩家无效")]
	public const int PLAYER = 1;
	[EditorEnum("对NPC无效")]
	public const int NPC = 2;
};


/// <summary>
/// Minimum interval per chat channel. WORLD is 15 while the other listed channels share 5. SYSTEM
/// and PROMPT from ChatChannelType have no entry here, and the two classes are linked only by
/// matching names, not by value.
/// </summary>
public class ChatChannelMiniTime
{
    //世界聊天频道最小聊天时间
    public const int WORLD = 15;
    //帮派
    public const int GROUP = 5;
    //私聊频道
    public const int PRIVATE = 5;
    //国家
    public const int CAMP = 5;
    //队伍
    public const int TEAM = 5;
}
/// <summary>
/// Channel ids run 0 to 6 without gaps, PRIVATE first.
/// </summary>
public class ChatChannelType
{
    public const int PRIVATE = 0;
	public const int WORLD	 = 1;
	public const int TEAM    = 2;
	public const int GROUP   = 3;
	public const int CAMP    = 4;
	public const int SYSTEM  = 5;
	public const int PROMPT  = 6;
};

/// <summary>
/// Score categories 0 to 12 without gaps, with TOTAL at 0 ahead of the individual categories.
/// </summary>
public class DungeonScoreType
{
	public const int TOTAL           = 0;
	public const int PLAYER_DIE_COUNT = 1;
	public const int USE_TIME         = 2;
	public const int TRIGGE_TRIP      = 3;
	public const int USE_ITEM         = 4;
	public const int KILL_NPC         = 5;
	public const int COLLECT_ITEM     = 6;
	public const int KILL_BOSS        = 7;
	public const int USE_SKILL        = 8;	
	public const int NOT_USE_ITEM     = 9;
    public const int ESCORT_NPC       = 10;
    public const int PERFORMANCE      = 11;
    public const int PLAYER_COUNT     = 12;
};


/// <summary>
/// Event codes 100 to 102, outside the 0-based constant groups elsewhere in this file.
/// </summary>
public class C2SEvent
{
	public const int Accept    = 100;
	public const int Disconnect= 101;
    public const int RecvData = 102;
};

/// <summary>
/// Nested types group the constants by feature: Relation holds its Main id 115 and its sub-ids, and
/// Stall holds the stall result codes. SYSTEM is 500 and MAX_PROTOCOL is 1000.
/// </summary>
public class Protocol
{
	public const int SYSTEM = 500;
    public const int MAX_PROTOCOL = 1000;

	/////////////////////////////////////////////////////////////////////
	//relation

    public struct Relation 
	{
        #region ADD const
		/// <summary>
		/// Sub-ids below are not contiguous (1, 2, 4, 5, 6, 8, 12, 13, 14), so a new one must avoid
		/// the listed values rather than take the next count.
		/// </summary>
		public const int Main             = 115;

		public const int AddInvite	      = 1;//	---客服端添加好友请求
		public const int EchoAdd		  = 2;//	---回复客户端添加请求
		
		
		public const int AddByWhole		  = 4;	//	---全服添加 普通好友
		
		public const int Delete		      = 5;	//	---删除好友


		public const int SyncData		  = 6;//	---同步数据


		public const int QueryInfo		  = 8;//	---查询玩家详细信息
		
		public const int OnlineStateChanged = 12;	//	---在线状态改变

		public const int AddByName		 =   13;//	    ---根据名称添加好友

		public const int FamiliarityChange = 14;
        #endregion
    };
	/////////////////////////////////////////////////////////////////////
	//stall
	public static class Stall 
	{
		/// <summary>
		/// Stall result codes. Each member's Describe attribute holds its message text, which
		/// DescribeAttribute exposes as Name. Values run from Ok = 0 to 26 with no gaps, so the
		/// integer value maps one-to-one to a message.
		/// </summary>
		public enum ErrorCode
		{
			[Describe( "成功" )]
			Ok = 0,

			[Describe( "内部错误" )]
			Internal = 1,
                             
			[Describe( "级别不足" )]
			LevelNotEnough = 2,
			                 
			[Describe( "此摊位已有主了" )] 
			StallAlreadyHasOwner = 3,
			                
			[Describe( "已在摆摊中" )]
			AlreadyStalling = 4,
			
			[Describe( "无效的货物" )]
			InvalidGoods = 5,
			
			[Describe( "无效的摆摊时间" )]
			InvalidTime = 6,
			
			[Describe( "摊位名字长度超限或其中含有不被允许的字符" )]
			InvalidStallName = 7,

			[Describe( "摊位吆喝语长度超限或其中含有不被允许的字符" )]
			InvalidShopSign = 8,
			
			[Describe( "铜钱不足" )]
			NotEnoughMoney_ForCreate = 9, // create stall
			
			[Describe( "活力不足" )]
			NotEnoughVigour_ForCreate = 10, // create stall

			[Describe( "无效的NPC" )]
			InvalidNPC = 11,
			
			[Describe( "太远了" )]
			TooFar = 12,
			
			[Describe( "主角已死亡" )]
			PlayerDead = 13,
			
			[Describe( "未知错误" )]
			Generic = 14,

			[Describe( "不是摊位的所有者" )]
			NotOwner = 15,
			
			[Describe( "无效的价格" )]
			InvalidPrice = 16,
			
			[Describe( "无效的数量" )]
			InvalidCount = 17,
			
			[Describe( "买家背包空间不足" )]
			NotEnoughBag = 18,
			
			[Describe( "买家铜钱不足" )]
			NotEnoughMoney_ForBuyer = 19,
			
			[Describe( "卖家已离线" )]
			OwnerNotExists = 20,
			
			[Describe( "金钱上溢出（卖家钱太多）" )]
			MoneyOverflow = 21,
			
			[Describe( "当前不能摆摊" )]
			CannotNow = 22,
			
			[Describe( "摆摊时间已到" )]
			TimeOut = 23,
			
			[Describe( "该物品不能被交易" )]
			ItemNotTradable = 24,

			[Describe( "卖家处于防沉迷状态，不能出售物品" )]
			SellerInAntiAddiction = 25,

			[Describe( "买家处于沉迷状态，无法购买" )]
			BuyerInAntiAddiction = 26,
		}
    };
};

/// <summary>
/// Invite kinds 1 to 6, declared as byte. Comparing them with an int widens implicitly, but storing
/// an int into a byte variable needs an explicit cast.
/// </summary>
public class EchoInviteType
{
	public const  byte Trade = 1;//请求交易
	public const  byte Team  = 2;//请求组队
	public const  byte Group = 3;//请求入帮
	public const  byte PVP   = 4;//请求PK
    public const  byte InviteGroupLeague = 5;//邀请帮派订盟
    public const byte ApplyGroupLeague = 6;//申请帮派结盟
};

/// <summary>
/// ALLOW is 1 and REFUSE is 2, so a zero byte matches neither answer.
/// </summary>
public class EchoInvite
{
	public const  byte ALLOW = 1;//允许
	public const  byte REFUSE = 2;//拒绝
};

/// <summary>
/// Trade states 0 to 5 in the order of their summaries. INVITE and INVITED are the sender's and the
/// receiver's side of the same invitation, and NONE (0) is the value before any invitation.
/// </summary>
public class P2PTradeState
{
	/// <summary>
	/// 无交易状态
	/// </summary>
	public const int NONE = 0;

	/// <summary>
	/// 已发送邀请
	/// </summary>
	public const int INVITE = 1;

	/// <summary>
	/// 已收到邀请
	/// </summary>
	public const int INVITED = 2;

	/// <summary>
	/// 双方达成交易
	/// </summary>
	public const int AGREED = 3;

	/// <summary>
	/// 物品已上锁，可以交易
	/// </summary>
	public const int ITEMLOCKED = 4;

	/// <summary>
	/// 正在交易
	/// </summary>
	public const int ITEMTRADE = 5;
};

/// <summary>
/// 描述道具附加功能的类别
/// </summary>
public class ItemConfigExFunType
{
    /// <summary>
    /// Function types start at 1, so 0 matches no function here.
    /// </summary>
    [EditorEnum("藏宝图")]
    public const int ICF_Treasury = 1;             ////藏宝图
    [EditorEnum("随机道具")]
    public const int ICF_RandomItem = 2;           ////随机道具
}

/// <summary>
/// 任务接取条件
/// </summary>
public class QuestRequestConditionType
{
    /// <summary>
    /// Condition ids start at 1. The trailing comments list the parameter layout each condition
    /// expects.
    /// </summary>
    [EditorEnum("领取需防外挂验证")]
    public const int NeedVerify = 1;            ///<领取需防外挂验证,对应:0,1
    [EditorEnum("前置任务(或)")]
    public const int MultiBeforeQuest = 2;      ///<前置任务(或),对应:列表
}
/// <summary>
/// 任务接取时的动作
/// </summary>
public class QuestAcceptActionType
{
    [EditorEnum("添加BUFF")]
    public const int AddBuff = 1;           ///<添加BUFF,对应:buffid,duration
    /// <summary>
    /// The layout stores coordinates as integers scaled by 100, so an x of 12.34 is written as
    /// 1234.
    /// </summary>
    [EditorEnum("传送")]
    public const int Teleport = 2;          ///<传送,对应:mapid,x*100,y*100
}
/// <summary>
/// 任务完成条件
/// </summary>
public class QuestConditionType
{
    /// <summary>
    /// Goal conditions use ids 1 to 11. The ids 101 to 103 are labelled as actions run after
    /// completion, so both ranges share this one id space.
    /// </summary>
    [EditorEnum("杀等级怪")]
    public const int QCT_KillMonsterLvlRange = 1;   ///<杀等级怪,对应:countmin,countmax,lvlmin,lvlmax
    [EditorEnum("随机使用道具")]
    public const int QCT_RandomUseItem = 2;         ///<随机使用道具,对应:not use:mapid,x*100;use:itemid,mapid,x*100,count
    [EditorEnum("AI触发")]
    public const int QCT_AI = 3;     ////AI触发
    [EditorEnum("执行动作")]
    public const int QCT_ACTION = 4;       //执行动作
    [EditorEnum("访问网址")]
    public const int QCT_OPEN_URL = 5;      //访问网址
    [EditorEnum("完成副本")]
    public const int QCT_DUNGEON = 6;       //完成副本
    [EditorEnum("选择阵营/国家")]
    public const int QCT_CHOOSECAMP = 7;       //选择阵营
    [EditorEnum("完成活动副本")]
    public const int QCT_ACTDUNGEON = 8;       //完成活动副本
    [EditorEnum("参加活动")]
    public const int QCT_JOINACTIVITY= 9;       //参加活动
    [EditorEnum("加入帮派")]
    public const int QCT_JOINGROUP = 10;       //加入帮派

    [EditorEnum("完成后-传送")]
    public const int QCT_QE_Teleport = 101;       //完成任务后传送
    [EditorEnum("完成后-发送邮件给自己")]
    public const int QCT_QE_SelfEmail = 102;       //完成任务后发送邮件
    [EditorEnum("完成后-传送绑定地图")]
    public const int QCT_QE_TeleportBind=103; //完成任务后传送绑定
    /// <summary>
    /// Declared last, but its id 11 sits in the goal range, not among the after-completion actions
    /// numbered from 101.
    /// </summary>
    [EditorEnum("杀其他玩家")]
    public const int QCT_KILL_PLAYER = 11; //阵营战杀死玩家
}

/// <summary>
/// 国家建筑类型
/// </summary>
public class GroupBuildingType
{
    /// <summary>
    /// Core, Res and Defense are 0 to 2, so a loop from 0 to below Max visits each building once.
    /// </summary>
    [EditorEnum( "结义堂" )]
    public const int Core    = 0;  //中央建筑物
    [EditorEnum( "资源作坊" )]
    public const int Res     = 1;  //资源送达点
    [EditorEnum( "城防 " )]
    public const int Defense = 2;  //防御性建筑
    
    /// <summary>
    /// Max equals the number of building types and has no EditorEnum label, unlike the three
    /// entries above it.
    /// </summary>
    public const int Max     = 3;  //最大值
}

/// <summary>
/// 国家任务组标志
/// </summary>
public class QuestGroupType
{
    /// <summary>
    /// Values are 0, 2 and 3, with no member at 1.
    /// </summary>
    [EditorEnum( "非发布" )]
    public const int NoGroup      = 0;  //非组任务
    [EditorEnum( "仅发布" )]
    public const int PutOut       = 2;  //只发布
    [EditorEnum( "任务+发布" )]
    public const int All          = 3;  //任务+发布
}

/// <summary>
/// 日常任务放弃后再接取的完成处理类型
/// </summary>
public class QuestCleanType
{
    /// <summary>
    /// Three handling modes, 0 to 2, for a daily quest that is given up and then taken again.
    /// </summary>
    [EditorEnum( "放弃不完成" )]
    public const int NORMAL = 0;          //复位不处理任务
    [EditorEnum( "放弃完成1次" )]
    public const int CompletedOne = 1;    //放弃后默认完成任务一次
    [EditorEnum( "放弃完成所有" )]
    public const int CompletedAll = 2;    //放弃后默认完成所有次数
}


public class QuestType
{
	[EditorEnum("普通任务")]
	public const int NORMAL   = 0;
	[EditorEnum("每日任务")]
	public const int DAILY    = 1;
	[EditorEnum("活动任务")]
	public const int HOLIDAY  = 2;
	[EditorEnum("皇榜任务")]
	public const int EMPEROR  = 3;
	[EditorEnum("帮会任务")]
	public const int GROUP    = 4;
    [EditorEnum("国家任务")]
    public const int COUNTRY  = 5;
};

/// <summary>
/// Group values step by 5 (0, 5, 10 up to 35) instead of counting by 1.
/// </summary>
public class QuestGroup
{
	[EditorEnum("主线")]
	public const int MAIN    = 0;
    [EditorEnum("支线")]
    public const int BRANCH  = 5;
    [EditorEnum("日常")]
	public const int DAILY   = 10;
	[EditorEnum("活动")]
	public const int HOLIDAY = 15;
	[EditorEnum("副本")]
	public const int DUNGEON = 20;
	[EditorEnum("阵营")]
	public const int CAMP    = 25;
	[EditorEnum("皇榜")]
	public const int EMPEROR = 30; 
	[EditorEnum("帮会")]
	public const int GROUP   = 35;
};

public class MilitaryOrderUseType
{
    [EditorEnum("剧情副本")]
    public const int StoryDungeon = 0;
};
/// <summary>
/// Title condition ids run 1 to 19 with no gaps. OfflneArena (14) and OnlineArena (15) are separate
/// conditions.
/// </summary>
public class TitleConditionType
{
	[EditorEnum("达到等级")]
	public const int LevelUp         = 1;
	[EditorEnum("完成任务")]
	public const int CompeleteQuest  = 2;
	[EditorEnum("杀死玩家数")]
	public const int KillPlayer      = 3;
	[EditorEnum("拥有元宝")]
	public const int HasAmount       = 4;
	[EditorEnum("拥有铜钱")]
	public const int HasMoney        = 5;
	[EditorEnum("拥有荣誉值")]
	public const int HasHonour       = 6;
	[EditorEnum("战斗力达到")]
    public   const int FightValue     = 7;
    [EditorEnum("参加活动")]
    public const int JoinActivity     = 8;
    [EditorEnum("杀死NPC")]
    public const int KillNpc          = 9;
    [EditorEnum("迷宫寻宝")]
    public const int JoinMaze         = 10;
    [EditorEnum("蛮族入侵")]
    public const int WorldBoss        = 11;
    [EditorEnum("千里走单骑")]
    public const int RidingAlone      = 12;
    [EditorEnum("守卫汉帝")]
    public const int KingDefence      = 13;
	[EditorEnum("竞技场")]
	public const int OfflneArena      = 14;
    [EditorEnum("沙场点将")]
    public const int OnlineArena      = 15;
	[EditorEnum("群英会")]
	public const int EliteDungeon     = 16;
    [EditorEnum("藏宝图")]
    public const int TreasureMap      = 17;
	[EditorEnum("战神塔")]
	public const int MarsTower        = 18;
	[EditorEnum("帮会领地战战神称号")]
	public const int GroupTerritory   = 19;
};

/// <summary>
/// Qualities run 0 to 3, so a valid quality q satisfies 0 &lt;= q &lt; MAX_QUALITY.
/// </summary>
public class TitleQuality
{
	[EditorEnum("绿")]
	public const int Green = 0;
	[EditorEnum("蓝")]
	public const int Blue  = 1;
	[EditorEnum("紫")]
	public const int Pruple = 2;
	[EditorEnum("金")]
	public const int Glod  = 3;

    /// <summary>
    /// Equals the number of qualities above it (4).
    /// </summary>
    public const int MAX_QUALITY   = 4;
};

/// <summary>
/// Attribute that pairs an enum member or field with a name, optional data text and an integer tag.
/// </summary>
public class DescribeAttribute:System.Attribute
{
	/// <summary>
	/// Name is a plain public field and can be changed after construction, while Data and Tag are
	/// readonly and set only by the constructors.
	/// </summary>
	public string Name;
    public readonly string Data;
    public readonly int Tag;

	/// <summary>
	/// Base constructor. Every other overload chains to it, so Name is always assigned before Data
	/// or Tag.
	/// </summary>
	public DescribeAttribute(string name)
	{
		Name = name;
	}

    /// <summary>
    /// Chains to the name-only constructor, then stores data. Tag stays 0.
    /// </summary>
    public DescribeAttribute(string name, string data)
		: this( name )
	{
        Data = data;
	}

    /// <summary>
    /// Chains to the name-only constructor, so Data stays null here, not empty.
    /// </summary>
    public DescribeAttribute(string name, int tag)
        : this(name)
    {
        Tag = tag;
    }

    /// <summary>
    /// Chains through (name, data) and then (name), so all three values are set in that order.
    /// </summary>
    public DescribeAttribute(string name, string data, int tag)
        : this(name, data)
    {
        Tag = tag;
    }

    /// <summary>
    /// One shared instance with empty strings and tag 0. Because Name is writable, assigning
    /// Empty.Name changes it for every user of Empty.
    /// </summary>
    static public readonly DescribeAttribute Empty = new DescribeAttribute(string.Empty, string.Empty, 0);
};

public class TaskHolidayType
{
    
    [EditorEnum("无")]
    public const int THT_NONE = 0;
    [EditorEnum("新手倒计时")]
    public const int THT_NEWPLAYER = 1;      //新手倒计时
    [EditorEnum("IB商城领取")]
    public const int THT_IBSHOP = 2;         //免费道具领取专用
    [EditorEnum("答题活动")]
    public const int THT_QUESTION = 3;
};

public class AwardCfgType
{
    [EditorEnum("无")]
    public const int AC_NONE = 0;
    [EditorEnum("等级")]
    public const int AC_LEVEL = 1;            //等级奖励
    [EditorEnum("完成次数")]
    public const int AC_REPEAT = 2;           //完成次数
}

/// <summary>
/// Each state is a distinct power of two from 0x01 to 0x100, so states combine with | and are
/// tested with &amp;. For example AS_NEXT | AS_AWARD is 0x03, and (state &amp; AS_ERROR) != 0 tests
/// for failure whatever other bits are set.
/// </summary>
public class AskState 
{
    public const int AS_NEXT    = 0x01;  // 进入下一题
    public const int AS_AWARD   = 0x02;  // 获得奖励
    public const int AS_NEXT_PHASE = 0x04;  // 进入下一阶段

    public const int AS_ERROR_MODIFY    = 0x08;  // 修改答案
    public const int AS_ERROR_REPEAT    = 0x10;  // 重复提交
    public const int AS_ERROR_AWARD     = 0x20;  // 领取奖励失败

    public const int AS_ERROR   = 0x40;  // 答题失败

    public const int AS_UNKNOWN = 0x80;   // 未知阶段
    public const int AS_OVER    = 0x100;  // 下一阶段已经完成,请稍后再试。
};

/// <summary>
/// Normal (0) is a single question and QSet (1) a question set.
/// </summary>
public class AskFunType
{
    [EditorEnum("一般问题")]
    public const int Normal       = 0;      //一般问题
    [EditorEnum("问题集")]
    public const int QSet         = 1;      //问题集
}
/// <summary>
/// Values are declared out of numeric order. AutoTask is 2 but listed after AddItemOrSetting (4);
/// together they still cover 1 to 7 with no gaps.
/// </summary>
public class AwardFunType
{
    [EditorEnum("奖励道具(必奖)")]
    public const int AddItem    = 1;      //增加物品(int类型的数组,每两个一组,指定物品数量)
    [EditorEnum("奖励道具(随机)")]
    public const int AddItemOr  = 3;      //随机增加物品(int类型的数组,读取奖励模板,指定奖励种类)
    [EditorEnum("奖励道具配置(随机)")]
    public const int AddItemOrSetting = 4;  //随机增加物品(从全局奖励配置中读取)
    [EditorEnum("自动接取任务")]
    public const int AutoTask   = 2;      //自动接取某一任务(int类型数组,某一任务id)
    [EditorEnum("铜钱奖励")]
    public const int AddMoney   = 5;      //增加铜钱(int类型数组,数量)
    [EditorEnum("经验奖励")]
    public const int AddExp     = 6;      //增加经验(int类型数组，数量)
    [EditorEnum("声望奖励")]
    public const int AddReputation =7;    //增加声望(int类型数组，数量)
}

/// <summary>
/// Monday is 1 through Sunday 7. System.DayOfWeek uses Sunday = 0, so Monday to Saturday match by
/// value and only Sunday must be mapped from 0 to 7.
/// </summary>
public class TaskDayRange
{
    [EditorEnum("周一")]
    public const int Monday = 1;
    [EditorEnum("周二")]
    public const int Tuesday = 2;
    [EditorEnum("周三")]
    public const int Wendesday = 3;
    [EditorEnum("周四")]
    public const int Thursday = 4;
    [EditorEnum("周五")]
    public const int Friday = 5;
    [EditorEnum("周六")]
    public const int Saturday = 6;
    [EditorEnum("周日")]
    public const int Sunday = 7;
};


/// 好友关系队形
public class RelationshipType
{
	/// <summary>
	/// FRIENDS (0x01), ENEMY (0x02) and BLACK (0x80) are single bits, and NONE is 0. Testing with
	/// &amp; still works when several relations are set on one value.
	/// </summary>
	public const int NONE = 0x00000000;
	public const int FRIENDS = 0x00000001;
	public const int BLACK = 0x00000080;		// 黑名单
	public const int ENEMY = 0x00000002;
}

/// <summary>
/// Kinds of shortcut slot content, 0 to 2.
/// </summary>
public class ShortcutElementType
{
    public const int PD_SKILL = 0;
    public const int PD_ITEM = 1;
    public const int PD_SOUL = 2;
};

// 动作操作类型
public class GuideActionType
{
    //////////////////////////////////////////////////////////////////////////
    // 操作类型

    public const int FirstLogin = 0;
    /// <summary>
    /// Action ids run 0 to 25, but 5 is unused: FirstSkill is 4 and FirstDungeonResult is 6.
    /// </summary>
    public const int FreshMan = 1;
    public const int FirstEquip = 2;
    public const int FirstDungeon = 3;
    public const int FirstSkill = 4;
    public const int FirstDungeonResult = 6;
    public const int FirstBlood = 7;
    public const int FirstEquipStrengthen = 8;
    public const int FirstSoul = 9;
    public const int FirstEquipSoul = 10;                        //  第一装备战魂
    public const int FirstEquipForge = 11;
    public const int FirstAutoFight = 12;
    public const int FirstEquipConbine = 13;                     //  第一装备合成
    public const int FirstSoulDeploy = 14;                       //  第一战魂炼阵
    public const int FirstStars = 15;                            //  第一面占星
    public const int FirstERSkyBook = 16;                        //  第一枚天书
    public const int FirstVIP = 17;                              //  第一张VIP卡
    public const int FirstTreasury = 18;                        //   第一张藏宝图
    public const int FirstPushEquip = 19;                       //第一个推图装备
    public const int FirstSoulTemple = 20;                       //  第一战魂太庙祭魂
    public const int FirstSoulUp = 21;                            // 太庙祭魂后战魂升级
    public const int FirstEquipRandomP = 22;                     //第一次装备洗练
    public const int FirstUesTouch = 23;                          //第一次摇杆控制移动
    public const int FirstDialogue = 24;                          //第一次进行对话
    public const int FirstWing = 25;                              //第一次打开羽翼面板
    /// <summary>
    /// Max (64) is a bound, not the count of listed actions. Ids 26 to 63 are free below it.
    /// </summary>
    public const int Max = 64;                      // 操作类型总数	// 操作类型最大值

    // 操作感叹号显示状态	// 动作状态
    #region const string
    ////////////////////////////////////////////////////////////////////////
    public const string ClickQuestAccBtnStr = "单击接取按钮,接取任务";
    /// <summary>
    /// Prompt texts for the guided steps, one per click or action being taught.
    /// </summary>
    public const string ClickQuestCompleteBtnStr = "单击提交按钮,交付任务";
    public const string ClickQuestAutomoveBtnStr = "单击寻路按钮,自动寻路";
    public const string ClickQuestTalkBtnStr = "单击继续按钮,继续对话";
    public const string ClickBagStr = "单击人物按钮,打开背包";
    public const string OpenBagStr = "单击角色头像,打开背包";
    public const string SelectEquipStr = "单击装备";
    public const string ClickEquipCombineStr = "单击进阶";
    public const string ClickEquipRandomstr = "单击洗练";
    public const string ClickEquipStrengthenStr = "单击强化";
    public const string ClickEquipStr = "单击穿戴装备";
    public const string ClickCloseBtnStr = "单击关闭";
    public const string ClickStars = "单击占星";
    public const string ClickStarsTL = "单击贪狼";
    public const string ClickERSkyBook = "单击天书";
    public const string ClickERSkyBookStudy = "单击领悟";
    public const string ClickChallegeBtnStr = "单击可挑战按钮,选择该副本";
    public const string GotoMapStr = "单击进入关卡按钮,进入副本";
    public const string ClickCardBtnStr = "单击任意纸牌,获取额外奖励";
    public const string OpenFuncUIStr = "单击角色头像,打开功能栏";
    public const string OpenSkillStr = "单击技能,打开技能界面";
    public const string StudySkillStr = "单击学习按钮,学习该技能";
    public const string UpSkillStr = "单击升级按钮,升级该技能";
    public const string ShorttCutStr = "单击热键标签,查看快捷键设置";
    public const string UseSkillBtnStr = "使用技能进行技能攻击";
    public const string UseTaskTrackStr = "单击任务目标,进行任务追踪";
    public const string UseBloodStr = "受到伤害时,单击血瓶进行补血";
    public const string OpenEquipStrengthenStr = "单击打造,打开打造界面";
    public const string EquipStrengthenUpStr = "单击强化按钮,进行强化";
    public const string OpenEquipForgeStr = "单击锻造标签";
    public const string EquipQualityUpStr = "单击锻造按钮";
    public const string EquipRandomStr = "单击洗练按钮";
    public const string ClickSoulStr = "单击战魂";
    public const string ClickUseSoulStr = "单击使用战魂";
    public const string GotoSoulFaceStr = "单击战魂按钮,进入战魂界面";
    public const string GotoSoulUpFaceStr = "单击培养标签";
    public const string ClickSoulTabStr = "单击战魂标签";
    public const string ClickSoulUpBtnStr = "单击升级按钮,提升战魂等级";
    public const string ClickPlaySoulStr = "单击战魂变身按钮,提升战斗力";
    public const string ClickSoulDepleyStr = "单击阵法";
    public const string ClickSoulDepleyFaceStr = "单击阵法,进入炼阵界面";
    public const string ClickUpSoulDepleyStr = "单击炼阵";
    public const string ClickAutoFighstr = "单击使用自动战斗";
    public const string ClickVIPStr = "单击VIP卡";
    public const string ClickUseVIPStr = "单击使用VIP卡";
    public const string ClickCheckVIPStr = "单击查看特权";
    public const string ClickAwardStr = "单击领奖";
    public const string ClickTreasuryStr = "单击藏宝图";
    public const string ClickUseTreasuryStr = "单击使用藏宝图";
    /// <summary>
    /// Holds the same text as SelectEquipStr, so these two prompts cannot be told apart by their
    /// text.
    /// </summary>
    public const string ClickPushEquipStr = "单击装备";
    public const string ClickSoulTempleStr = "单击战神殿";
    public const string ClickSoulTempleBtnStr = "单击太庙祭魂";
    public const string ClickSureBtnStr = "单击确定";
    public const string ClickgetSoulBtnStr = "单击兑换";
    public const string GotoSoulPreviewFaceStr = "单击兑换标签";
    public const string ClickTouchStr = "摇杆控制角色移动";
    public const string ClickOkStr = "使用大键进行普通攻击";
    public const string ClilckReplaceAttriStr = "单击替换属性按钮";
    public const string GotoWingFaceStr = "单击羽翼按钮,进入羽翼界面";
    public const string ClickOnWingStr = "单击展翼按钮";
    /////////////////////////////////////////////////
    public const int SoulGuideItem_ID = 2401;          // 指定玩家引导使用的战魂ID
    #endregion
}

// 战阵 - 战魂部署
public class SoulDeployPos
{
    /// <summary>
    /// Four deployment positions, 0 to 3. MAX_POS equals their count, so a valid position p
    /// satisfies 0 &lt;= p &lt; MAX_POS.
    /// </summary>
    [EditorEnum( "青龙" )]
    public const int GreeGragon = 0;
    [EditorEnum( "白虎" )]
    public const int WhiteTiger = 1;
    [EditorEnum( "朱雀" )]
    public const int RedBird = 2;
    [EditorEnum( "玄武" )]
    public const int BlackTortoise = 3;
    /////////
    public const int MAX_POS = 4;
}

/// <summary>
/// One buff definition. Each field's EditorAttribute gives its editor label, and LoadReference
/// fills the fields from a resource reader.
/// </summary>
[Serializable]
public class BuffReference : PropDefine
{
    ///ID
    [EditorAttribute( "ID,40" )]
    public short ID;
    ///Buff名字
    [EditorAttribute( "Buff名字,100" )]
    public string Name;
    ///版本
    [EditorAttribute( "版本,40" )]
    public short Version;
    ///版本类型
    [EditorAttribute( "版本类型,60", "EditionType" )]
    public short EditionType;
    ///是否隐藏
    [EditorAttribute( "是否隐藏,60" )]
    public bool Hide;
    ///能否覆盖
    [EditorAttribute( "能否覆盖,60" )]
    public bool CanOverride;
    ///增益
    [EditorAttribute( "增益,60" )]
    public bool IsBuff;
    ///存档
    [EditorAttribute( "存档,60" )]
    public bool IsSave;
    ///能否驱散
    [EditorAttribute( "能否驱散,60" )]
    public bool CanBeDispel;
    ///死亡消失
    [EditorAttribute( "死亡消失,60" )]
    public bool IsDeleteWhenDie;
    ///对玩家无效
    [EditorAttribute( "对玩家无效,60" )]
    public bool PveBuff;
    [EditorAttribute( "回到城市消失,60" )]
    public bool IsDeleteWhenAddToCity;
    ///类型ID
    [EditorAttribute( "类型ID,60" )]
    public short TypeID;
    ///属性类型
    [EditorAttribute( "属性类型,100", "BuffPropertyType" )]
    public short PropType;
    ///作用时机
    [EditorAttribute( "作用时机,80", "BuffProcessType" )]
    public short ProcessType;
    ///一直作用效果
    [EditorAttribute( "一直作用效果,100" )]
    public BuffHoldEffectConfig[] HoldEF;
    ///触发效果
    [EditorAttribute( "触发效果,100" )]
    public BuffDirectEffectConfig[] DirectEF;
    ///被攻击时|消失
    [EditorAttribute( "被攻击时|消失,60" )]
    public bool RemoveOnAttack;
    ///被攻击时|机率
    [EditorAttribute( "被攻击时|机率,60" )]
    public short RemoveRate;
    ///图标|图标ID
    [EditorAttribute( "图标|图标ID,150" )]
    public string Icon;
    ///图标|图标路径
    [EditorAttribute( "图标|图标路径,150" )]
    public string IconFile;
    ///客户端表现
    [EditorAttribute( "客户端表现,150" )]
    public string ClientEffect;
    ///描述信息
    [EditorAttribute( "描述信息,500" )]
    public string Comment;
    [EditorAttribute( "注释,500" )]
    public string BuffComment;

    /// <summary>
    /// Fields keep their defaults (0, false, null) until LoadReference runs.
    /// </summary>
    public BuffReference()
    {
    }

    /// <summary>
    /// Reads each field from resource_reader by column name. short.TryParse sets the field to 0
    /// when the text is not a valid short: "abc" gives 0, and "70000", which is beyond short's
    /// range, also gives 0, with no error raised. Flags are true only for the exact string "1", so
    /// "0", "true", " 1" or empty all give false. ID is parsed first so the effect-list error
    /// messages below can include it.
    /// </summary>
    public override void LoadReference( ResourceUtilReader resource_reader )
    {
        /// ID
        short.TryParse( resource_reader.GetValueByCol( "ID" ), out ID );

        /// Buff名字
        Name = resource_reader.GetValueByCol( "Name" );

        /// 版本类型
        short.TryParse( resource_reader.GetValueByCol( "EditionType" ), out this.EditionType );

        /// 是否隐藏
        Hide = (resource_reader.GetValueByCol( "Hide" ) == "1" ? true : false);

        /// 能否覆盖
        CanOverride = (resource_reader.GetValueByCol( "CanOverride" ) == "1" ? true : false);

        /// 增益
        IsBuff = (resource_reader.GetValueByCol( "IsBuff" ) == "1" ? true : false);

        /// 存档
        IsSave = (resource_reader.GetValueByCol( "IsSave" ) == "1" ? true : false);

        /// 能否驱散
        CanBeDispel = (resource_reader.GetValueByCol( "CanBeDispel" ) == "1" ? true : false);

        /// 死亡消失
        IsDeleteWhenDie = (resource_reader.GetValueByCol( "IsDeleteWhenDie" ) == "1" ? true : false);

        /// 对玩家无效
        PveBuff = (resource_reader.GetValueByCol( "PveBuff" ) == "1" ? true : false);

        // Same flag rule as the other flags: true only when the column reads exactly "1".
        IsDeleteWhenAddToCity = (resource_reader.GetValueByCol( "IsDeleteWhenAddToCity" ) == "1" ? true : false);

        /// 类型ID
        short.TryParse( resource_reader.GetValueByCol( "TypeID" ), out TypeID );

        /// 属性类型
        short.TryParse( resource_reader.GetValueByCol( "PropType" ), out PropType );

        /// 作用时机
        short.TryParse( resource_reader.GetValueByCol( "ProcessType" ), out ProcessType );

        /// 一直作用效果
        try
        {
            // Resolves the array type from its name. XMLToArray then builds an Array of that
            // element type from the column's XML text.
            Type structType = StructListToXML.GetStructListType( "BuffHoldEffectConfig[]" );

            string item_data = resource_reader.GetValueByCol( "HoldEF" );
			
            // The result is typed only as System.Array. The cast on the next line throws
            // InvalidCastException unless its element type is BuffHoldEffectConfig, and the catch
            // below takes that exception too.
            Array holdEF = StructListToXML.XMLToArray( item_data, structType );
			
            HoldEF = (BuffHoldEffectConfig[])holdEF;
        }
        catch( Exception ex )
        {
            // Wraps any failure in a new Exception whose message holds the buff ID and the
            // original ex.ToString(). The original is not passed as an inner exception, so its
            // type is lost but its text is kept. If ID failed to parse, the message shows 0.
            throw new Exception( string.Format( "ID:{0} {1} ", ID, ex.ToString() ) );
        }


        /// 触发效果
        try
        {
            Type structType = StructListToXML.GetStructListType( "BuffDirectEffectConfig[]" );

            string item_data = resource_reader.GetValueByCol( "DirectEF" );

            // This local is named DirectEF and hides the field, so the assignment below needs
            // this. to reach the field; without it the array would only be stored in the local.
            Array DirectEF = StructListToXML.XMLToArray( item_data, structType );

            this.DirectEF = (BuffDirectEffectConfig[])DirectEF;
        }
        catch( Exception ex )
        {
            // Same wrapping as for the hold effects, with the buff ID in the message.
            throw new Exception( string.Format( "ID:{0} {1} ", ID, ex.ToString() ) );
        }

        /// 被攻击时|消失
        RemoveOnAttack = (resource_reader.GetValueByCol( "RemoveOnAttack" ) == "1" ? true : false);

        /// 被攻击时|机率
        short.TryParse( resource_reader.GetValueByCol( "RemoveRate" ), out RemoveRate );

        /// 图标|图标ID
        Icon = resource_reader.GetValueByCol( "Icon" );

        /// 图标|图标路径
        IconFile = resource_reader.GetValueByCol( "IconFile" );

        /// 客户端表现
        ClientEffect = resource_reader.GetValueByCol( "ClientEffect" );

        /// 描述信息
        Comment = resource_reader.GetValueByCol( "Comment" );

        //注释
        BuffComment = resource_reader.GetValueByCol( "BuffComment" );
    }
}



/// <summary>
/// Overrides LoadReference and assigns fields not declared in this class, so they are inherited.
/// base.LoadReference is not called, so only the columns read here are loaded.
/// </summary>
[Serializable]
public class MiscSubReference : MiscReference
{
    public MiscSubReference()
    {
    }

    public override void LoadReference( ResourceUtilReader resource_reader )
    {
        //	ID
        short.TryParse( resource_reader.GetValueByCol( "ID" ), out ID );

        //	Name
        Name = resource_reader.GetValueByCol( "Name" );

        //	版本类型
        short.TryParse( resource_reader.GetValueByCol( "EditionType" ), out this.EditionType);


        //	注释
        Comment = resource_reader.GetValueByCol( "Comment" );

        // UseServer follows the exact-"1" flag rule, and Type falls back to 0 when its column is
        // not a valid short.
        UseServer = (resource_reader.GetValueByCol( "UseServer" ) == "1" ? true : false);
        short.TryParse( resource_reader.GetValueByCol( "Type" ), out this.Type );
        // Kept as raw text; it is not parsed here.
        object_json = resource_reader.GetValueByCol( "object_json" );


        // misc_conf is built from XML the same way as the buff effect lists, and any failure,
        // including the cast, is rethrown with the ID in the message.
        try
        {
            Type structType = StructListToXML.GetStructListType( "MiscConfig[]" );

            string item_data = resource_reader.GetValueByCol( "misc_conf" );
            Array array = StructListToXML.XMLToArray( item_data, structType );

            misc_conf = (MiscConfig[])array;
        }
        catch( Exception ex )
        {
            throw new Exception( string.Format( "ID:{0} {1} ", ID, ex.ToString() ) );
        }
    }
};

/// <summary>
/// One effect definition: effect type, value range and matching equipment quality, level and random
/// level. LoadReference fills the fields from the reader.
/// </summary>
[Serializable]
public class EffectReference : PropDefine
{
    /////////////////////////////////
    ///ID
    [EditorAttribute( "ID,40" )]
    public short ID;
    ///名称
    [EditorAttribute( "名称,100" )]
    public string Name;
    ///版本
    [EditorAttribute( "版本,40" )]
    public short Version;
    ///版本类型
    [EditorAttribute( "版本类型,60", "EditionType" )]
    public short EditionType;
    ///对应品质
    [EditorAttribute( "对应品质,60" )]
    public short EquipQuality;
    ///对应装备等级
    [EditorAttribute( "对应装备等级,60" )]
    public short EquipLevel;
    ///伪随机等级
    [EditorAttribute( "伪随机等级,60" )]
    public short RandomLevel;
    ///效果类型
    [EditorAttribute( "效果类型,80", "HoldEffectType" )]
    public short EffectType;
    ///下限值
    [EditorAttribute( "下限值,60" )]
    public int MinVal;
    ///上限值
    [EditorAttribute( "上限值,60" )]
    public int MaxVal;

    public EffectReference()
    {
    }


    /// <summary>
    /// The short fields fall back to 0 on text that is invalid or out of range. MinVal and MaxVal
    /// are int, so "50000" is kept as 50000 there, while the same text in EquipLevel would give 0.
    /// Version is not read here and keeps its default.
    /// </summary>
    public override void LoadReference( ResourceUtilReader resource_reader )
    {
        /// ID
        short.TryParse( resource_reader.GetValueByCol( "ID" ), out ID );

        /// 名称
        Name = resource_reader.GetValueByCol( "Name" );

        /// 版本类型
        short.TryParse( resource_reader.GetValueByCol( "EditionType" ), out this.EditionType );

        /// 对应品质
        short.TryParse( resource_reader.GetValueByCol( "EquipQuality" ), out this.EquipQuality );


        /// 对应装备等级
        short.TryParse( resource_reader.GetValueByCol( "EquipLevel" ), out EquipLevel );

        /// 伪随机等级
        short.TryParse( resource_reader.GetValueByCol( "RandomLevel" ), out RandomLevel );

        /// 效果类型
        short.TryParse( resource_reader.GetValueByCol( "EffectType" ), out EffectType );

        /// 下限值
        int.TryParse( resource_reader.GetValueByCol( "MinVal" ), out MinVal );

        /// 上限值
        int.TryParse( resource_reader.GetValueByCol( "MaxVal" ), out MaxVal );
    }
}
