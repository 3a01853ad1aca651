/*
 * Declares a catalogue of integer ids for a game's display texts. Each public static int field
 * carries an EditorEnum attribute whose string argument is the Chinese text for that id. The texts
 * cover labels, button captions, prompts, error messages and composite format strings whose
 * numbered placeholders such as {0} or {1:d2} expect that many arguments, with bracketed six-digit
 * hex codes acting as color tags that [-] closes. No field has an initializer, so every id starts
 * at the C# default of 0 and all of them compare equal until assigned, while readonly ones can
 * only be assigned by a static initializer or static constructor of the class. The private hints_
 * map from int to string is likewise uninitialized and so is null until assigned.
 */
using System.Collections.Generic;

internal static partial class ErrorCodes
{

    #region 字符串

    #region 活动

    /// <summary>
    /// Fixed text with no placeholders, so it can be shown as it stands. If it is passed through
    /// composite formatting anyway, the arguments are ignored and the result is this same text,
    /// because unused arguments are never an error there.
    /// </summary>
    [EditorEnum("活跃度奖励领取成功")]
    public static int ACTIVE_DEGREE_REWARD;


    [EditorEnum("当前没有活动")]
    public static int ACTIVE_NONR;

    [EditorEnum("战斗力")]
    public static int ACTIVE_FIGHT_VALUE;


    [EditorEnum("活动已结束")]
    public static int ACTIVE_FINISHED;


    /// <summary>
    /// Takes one argument, printed inside a green color tag that the following [-] closes. The
    /// eight-hour ceiling is literal text, not a placeholder, so showing a different ceiling means
    /// editing the string itself. Formatting with 5 gives "离线时间最多累积8小时,当前离线累积时间为[00ff00]5[-]小时".
    /// The separator before 当前 is an ASCII comma, not the full-width one the other texts use.
    /// </summary>
    [EditorEnum("离线时间最多累积8小时,当前离线累积时间为[00ff00]{0}[-]小时")]
    public static int ACTIVE_OFFLINE_WARRNING;

    /// <summary>
    /// The single argument is inserted directly before 离线经验 with no space or unit, so a bare number
    /// reads naturally. For example, 12000 yields "成功领取12000离线经验".
    /// </summary>
    [EditorEnum("成功领取{0}离线经验")]
    public static int ACTIVE_OFFLINE_GET_SUCCESS;


    [EditorEnum("领取")]
    public static int ACTIVE_OFFLINE_GET;

    [EditorEnum("已领取")]
    public static int ACTIVE_OFFLINE_GOT;

    /// <summary>
    /// The multiplier is the only argument and is printed as given, so 2 gives "2倍经验". A fractional
    /// value such as 1.5 would print as "1.5倍经验", because no format specifier restricts the slot to
    /// integers.
    /// </summary>
    [EditorEnum("{0}倍经验")]
    public static int ACTIVE_OFFLINE_DOUBLES_EXP;

    /// <summary>
    /// Go by the text rather than the name. This MORE_EXP field reads 多倍 ("multiple-times"), while
    /// ACTIVE_OFFLINE_DOUBLE_EXP below reads 超值 ("great value"). Both take the ingot cost as {0},
    /// so 20 yields "花费20元宝领取多倍经验".
    /// </summary>
    [EditorEnum("花费{0}元宝领取多倍经验")]
    public static int ACTIVE_OFFLINE_MORE_EXP;

    [EditorEnum("花费{0}元宝领取超值经验")]
    public static int ACTIVE_OFFLINE_DOUBLE_EXP;


    /// <summary>
    /// The same "not ranked" text is also carried by WORLD_BOSS_NOTIN_CHARTS and
    /// COUNTRY_NOT_FIND_MY_PRESTIGE_RANK. They are separate fields, so rewording one leaves the
    /// others unchanged.
    /// </summary>
    [EditorEnum("未上榜")]
    public static int CHARTS_NO_PASTE_TO_BOARD;

    /// <summary>
    /// The count is the only argument and follows a full-width colon. For example, 3 shows
    /// "免费抽奖次数：3". MAZE_HAVE_PAY_COUNT below uses the same layout for the doubled draws.
    /// </summary>
    [EditorEnum("免费抽奖次数：{0}")]
    public static int MAZE_HAVE_FREE_COUNT;

    [EditorEnum("今日抽奖次数已使用完毕")]
    public static int MAZE_NOT_COUNT;

    /// <summary>
    /// A single space separates the label from the argument, and the slot has no format specifier.
    /// The caller therefore has to supply an already-formatted time string: passing "05:00" shows
    /// "冷却时间 05:00", while a raw number of seconds would appear unformatted.
    /// </summary>
    [EditorEnum("冷却时间 {0}")]
    public static int MAZE_CD_TIME;

    [EditorEnum("抽奖失败")]
    public static int MAZE_TAKE_POINT_FAILED;

    [EditorEnum("抽奖时间正在冷却中")]
    public static int MAZE_CD_COOL_ING;

    [EditorEnum("双倍抽奖次数：{0}")]
    public static int MAZE_HAVE_PAY_COUNT;

    #region 蛮族入侵

    /// <summary>
    /// The top-100 cutoff is literal text, not an argument. Showing a different cutoff therefore
    /// requires editing this string, and IN_RANK_N below is the counterpart that reports an actual
    /// rank.
    /// </summary>
    [EditorEnum("你没有进入蛮族入侵战绩榜前100名，请继续努力！")]
    public static int NOT_IN_RANK100;


    /// <summary>
    /// Takes the rank as its one argument, placed between 第 and 名. For example, 7 gives
    /// "你在蛮族入侵战绩榜中排名为：第7名，可喜可贺！".
    /// </summary>
    [EditorEnum("你在蛮族入侵战绩榜中排名为：第{0}名，可喜可贺！")]
    public static int IN_RANK_N;

    [EditorEnum("你击败了蛮族大统领，势不可挡。")]
    public static int KICK_HEADER;


    [EditorEnum("蛮族军")]
    public static int SOUTH_ENEMY;


    /// <summary>
    /// Two arguments: {0} is a name and {1} the event it distinguished itself in. The order is
    /// fixed by the text, so swapping them produces a garbled sentence. For example, ("X", "蛮族入侵")
    /// gives "X在蛮族入侵中骁勇善战，势不可挡，勇夺战绩榜第一名".
    /// </summary>
    [EditorEnum("{0}在{1}中骁勇善战，势不可挡，勇夺战绩榜第一名")]
    public static int GOT_NUMBER_ONE;

    [EditorEnum("未上榜")]
    public static int WORLD_BOSS_NOTIN_CHARTS;

    /// <summary>
    /// The minutes value goes into {0} as given. For example, 12 shows "剩余时间：12分钟". A zero or
    /// negative number would be printed literally, because the text does not handle those cases
    /// itself.
    /// </summary>
    [EditorEnum("剩余时间：{0}分钟")]
    public static int WORLD_BOSS_REMAIN_TIME;

    /// <summary>
    /// Takes battles, wins and a percentage, and the % sign is literal text. The caller must
    /// therefore pass the percentage already scaled: (10, 7, 70) gives "10战 7胜(70%)", while passing
    /// 0.7 instead of 70 would print "(0.7%)".
    /// </summary>
    [EditorEnum("{0}战 {1}胜({2}%)")]
    public static int BATTLEFIELD_PROGRESS;

    [EditorEnum("?战   ?胜")]
    public static int BATTLEFIELD_V_F_TEXT;

    [EditorEnum("匹配时间：")]
    public static int BATTLEFIELD_MATCH_TIME;

    #endregion

    #region  常识答题

    [EditorEnum("温馨提示")]
    public static int QUESTION_TITLE_TEXT;


    [EditorEnum("上次答题成绩")]
    public static int QUESTION_LAST_GRADE;

    [EditorEnum("剩余答题次数")]
    public static int QUESTION_TIMES;

    [EditorEnum("今日答题次数已经用完，请明天继续。")]
    public static int QUESTION_TIMES_OVER;

    /// <summary>
    /// The question number is the only argument. For example, 3 gives "第3题". No padding is applied,
    /// so 12 prints as "第12题".
    /// </summary>
    [EditorEnum("第{0}题")]
    public static int QUESTION_HOW_MUCH;


    [EditorEnum("答对：{0}")]
    public static int QUESTION_ANSWER_CORRECT;

    [EditorEnum("答错：{0}")]
    public static int QUESTION_ANSWER_INCOREECT;

    [EditorEnum("剩余题数：{0}")]
    public static int QUESTION_REAMIN_COUNT;

    /// <summary>
    /// Ends with a full-width comma, so on its own it reads as an unfinished sentence. Appending
    /// one of QUESTION_PROMPT1 to QUESTION_PROMPT4 completes it: 5 followed by QUESTION_PROMPT1
    /// reads "你连续答对5题，答题如麻！".
    /// </summary>
    [EditorEnum("你连续答对{0}题，")]
    public static int QUESTION_CONTIUE_COUNT;

    [EditorEnum("答题如麻！")]
    public static int QUESTION_PROMPT1;

    [EditorEnum("题不可挡！")]
    public static int QUESTION_PROMPT2;

    [EditorEnum("题神再世！")]
    public static int QUESTION_PROMPT3;

    [EditorEnum("名动九州")]
    public static int QUESTION_PROMPT4;


    /// <summary>
    /// Also ends with a comma and leaves the sentence open. Following it with
    /// QUESTION_RESULT_PROMPT1, 2 or 3 closes it, so 8 plus QUESTION_RESULT_PROMPT2 reads
    /// "你在本次答题中总共答对8题，可喜可贺！".
    /// </summary>
    [EditorEnum("你在本次答题中总共答对{0}题，")]
    public static int QUESTION_RESULT;

    [EditorEnum("请再接再厉！")]
    public static int QUESTION_RESULT_PROMPT1;

    [EditorEnum("可喜可贺！")]
    public static int QUESTION_RESULT_PROMPT2;

    [EditorEnum("真是名动九州啊")]
    public static int QUESTION_RESULT_PROMPT3;

    /// <summary>
    /// {0} is wrapped in one color that [-] closes. Then a second color opens and is never closed,
    /// so the count {1} and anything appended afterwards share it. For example, ("X", 10) gives
    /// "[E1A021]X[-][FFE4C7]连续答对10题，".
    /// </summary>
    [EditorEnum("[E1A021]{0}[-][FFE4C7]连续答对{1}题，")]
    public static int QUESTION_CONTINUE_PROMPT;

    /// <summary>
    /// Same two-color layout as QUESTION_CONTINUE_PROMPT, but with only the name as an argument.
    /// The count of fifteen is literal, so this text always announces fifteen regardless of the
    /// actual streak.
    /// </summary>
    [EditorEnum("[E1A021]{0}[-][FFE4C7]在每日答题中连续答对15题，如同题神再世")]
    public static int QUESTION_ANSWER_ALL;

    [EditorEnum("累计奖励经验：{0}")]
    public static int QUESTION_CUM_EXP;

    [EditorEnum("累计奖励铜钱：{0}")]
    public static int QUESTION_CUM_MONEY;

    /// <summary>
    /// Fixed text with no arguments. It sits with the other answer-session texts and covers the
    /// case where the session has been reset.
    /// </summary>
    [EditorEnum("答题活动已重置，请重新开始答题")]
    public static int QUESTION_DAY_CHANGED;

    #endregion

    #region 借箭草船

    /// <summary>
    /// Two arguments, shown as {0}/{1}. For example, (1, 3) gives "免费次数：1/3". BORROW_ARROW_PAYCOUNT
    /// below uses the same layout for the paid attempts.
    /// </summary>
    [EditorEnum("免费次数：{0}/{1}")]
    public static int BORROW_ARROW_FREECOUNT;

    [EditorEnum("收费次数：{0}/{1}")]
    public static int BORROW_ARROW_PAYCOUNT;

    /// <summary>
    /// Differs from BORROW_ARROW_PAY_START only by the space between the two characters. The texts
    /// are nearly identical but belong to separate fields, so changing one does not affect the
    /// other.
    /// </summary>
    [EditorEnum("开 始")]
    public static int BORROW_ARROW_FREE_START;

    [EditorEnum("开始")]
    public static int BORROW_ARROW_PAY_START;

    [EditorEnum("返 回")]
    public static int BORROW_ARROW_BACK;

    [EditorEnum("兑 换")]
    public static int BORROW_ARROW_FREE_EXCHANGE;

    [EditorEnum("双倍")]
    public static int BORROW_ARROW_PAY_EXCHANGE;

    [EditorEnum("一箭双雕，箭矢翻倍啦！")]
    public static int BORROW_ARROW_DOEBLE_INTEGRAL_PROMPT;

    [EditorEnum("万箭齐发，大家抓紧收箭啊！")]
    public static int BORROW_ARROW_DOEBLE_COUNT_PROMPT;

    /// <summary>
    /// The single argument is placed before 即将开启 with no separator. Passing an activity name such
    /// as "群雄逐鹿" yields "群雄逐鹿即将开启".
    /// </summary>
    [EditorEnum("{0}即将开启")]
    public static int ACTIVE_BEGIN;

    [EditorEnum("今日排名:{0}")]
    public static int CONTEST_RANK;

    /// <summary>
    /// Three literal hyphens and no placeholder. CONTEST_RANK beside it takes the rank number as
    /// {0}, so 4 gives "今日排名:4" with an ASCII colon.
    /// </summary>
    [EditorEnum("---")]
    public static int CONTEST_PENDING;


    [EditorEnum("我的积分：")]
    public static int CONTEST_SCORE;

    [EditorEnum("等待时间：")]
    public static int CONTEST_TIME_PROMPT;

    [EditorEnum("剩余时间：")]
    public static int CONTEST_TIME_LEFT_PROMPT;


    #endregion

    #region 群雄逐鹿相关

    [EditorEnum("初级战场")]
    public static int WARLORD_FIELD_LOW;

    [EditorEnum("中级战场")]
    public static int WARLORD_FIELD_MIDDLE;

    [EditorEnum("高级战场")]
    public static int WARLORD_FIELD_HIGH;

    [EditorEnum("董卓军")]
    public static int WARLORD_DONGZHUO;

    [EditorEnum("诸侯军")]
    public static int WARLORD_ZHUHOU;

    /// <summary>
    /// The rank is colored ffa000, and the text then switches to ffffff instead of closing with
    /// [-]. Everything after the number, including anything appended, is therefore white. For
    /// example, 2 gives "排名奖励（第[ffa000]2[ffffff]名）".
    /// </summary>
    [EditorEnum("排名奖励（第[ffa000]{0}[ffffff]名）")]
    public static int WARLORD_AWARD_RANK_PROMPT;

    [EditorEnum("董卓军战绩：")]
    public static int WARLORD_DONGZHUO_SCORE;

    [EditorEnum("诸侯军战绩：")]
    public static int WARLORD_ZHUHOU_SCORE;

    [EditorEnum("你已加入董卓势力，请在战场中奋勇杀敌，扬名立万吧！")]
    public static int WARLORD_ENTER_DONGZHUO_PROMPT;

    [EditorEnum("你已加入诸侯势力，请在战场中奋勇杀敌，扬名立万吧！")]
    public static int WARLORD_ENTER_ZHUHOU_PROMPT;

    /// <summary>
    /// {0} names the battlefield and {1} is the rank. Passing the WARLORD_FIELD_LOW text and 1
    /// gives "你在群雄逐鹿初级战场中位列战绩榜第1名，战功赫赫！".
    /// </summary>
    [EditorEnum("你在群雄逐鹿{0}中位列战绩榜第{1}名，战功赫赫！")]
    public static int WARLORD_FINISH_RANK_PROMPT;

    /// <summary>
    /// The kill count is the only argument. For example, 5 yields "你连续击杀5名敌军，进入狂暴状态，攻击大幅上升，防御下降。".
    /// </summary>
    [EditorEnum("你连续击杀{0}名敌军，进入狂暴状态，攻击大幅上升，防御下降。")]
    public static int WARLORD_COMBO_PROMPT;

    /// <summary>
    /// {0} and {1} are joined with no separator, so a field text and a side text read as one
    /// phrase. For example, the WARLORD_FIELD_MIDDLE and WARLORD_DONGZHUO texts give
    /// "群雄逐鹿中级战场董卓军大获全胜！". WARLORD_FINISH_DRAW needs only the field.
    /// </summary>
    [EditorEnum("群雄逐鹿{0}{1}大获全胜！")]
    public static int WARLORD_FINISH_NO_DRAW;

    [EditorEnum("群雄逐鹿{0}双方不分胜负！")]
    public static int WARLORD_FINISH_DRAW;

    /// <summary>
    /// Takes a name in {0} and a score amount in {1}. For example, ("X", 200) gives
    /// "X被我军击败，敌人士气大降。我军将士获取奖赏200战绩。".
    /// </summary>
    [EditorEnum("{0}被我军击败，敌人士气大降。我军将士获取奖赏{1}战绩。")]
    public static int WARLORD_KILL_BOSS;

    [EditorEnum("战场结束剩余时间 ")]
    public static int WARLORD_LEFT_TIME;

    [EditorEnum("胜利奖励：")]
    public static int WARLORD_RESULT_WIN_PROMPT;

    [EditorEnum("失败奖励：")]
    public static int WARLORD_RESULT_FAIL_PROMPT;

    [EditorEnum("平局奖励：")]
    public static int WARLORD_RESULT_DRAW_PROMPT;

    /// <summary>
    /// Same color switching as WARLORD_AWARD_RANK_PROMPT, but with no argument: the 未上榜 part is
    /// colored ffa000 and the closing bracket is white.
    /// </summary>
    [EditorEnum("排名奖励（[ffa000]未上榜[ffffff]）")]
    public static int WARLORD_AWARD_NO_RANK_PROMPT;


    #endregion

    #region 砸罐子

    /// <summary>
    /// The \n escape puts a newline between the two sentences, so the text always renders on two
    /// lines. Removing the escape would join them into a single line.
    /// </summary>
    [EditorEnum("滑动罐子获得奖励\n打碎罐子可以获得大量奖励")]
    public static int SLIDE_BOTTLE_TEXT;

    [EditorEnum("点击宝物获得道具")]
    public static int SLIDE_BOTTLE_ITEM;

    #endregion

    #region 热门活动

    /// <summary>
    /// Takes ten arguments that form two timestamps in the shape year-month-day hour:minute, joined
    /// by a long dash. None of the slots is padded. An hour of 9 and a minute of 5 therefore print
    /// as "9:5", unlike the ACTIVITY_REFERENCE texts, which use d2.
    /// </summary>
    [EditorEnum("{0}-{1}-{2} {3}:{4}——{5}-{6}-{7} {8}:{9}")]
    public static int HOT_ACTIVITY_TIME;

    [EditorEnum("温馨提示：活动期间内，上线直接获取得BUFF效果")]
    public static int HOT_ACTIVITY_BUFF_EFFECT;


    [EditorEnum("温馨提示：活动奖励以邮件方式发送，请注意查收")]
    public static int HOT_ACTIVITY_FIGHT_RANK;

    /// <summary>
    /// The three HOT_ACTIVITY_SURPLUS texts differ only in how many units they show:
    /// days-hours-minutes here, hours-minutes next, minutes alone after that. Each opens a gold
    /// color that is never closed. For example, (2, 5, 30) gives "剩余时间：[E1A021]2天5小时30分钟".
    /// </summary>
    [EditorEnum("剩余时间：[E1A021]{0}天{1}小时{2}分钟")]
    public static int HOT_ACTIVITY_SURPLUS_DAY;


    [EditorEnum("剩余时间：[E1A021]{0}小时{1}分钟")]
    public static int HOT_ACTIVITY_SURPLUS_TIME_HOUR;


    [EditorEnum("剩余时间：[E1A021]{0}分钟")]
    public static int HOT_ACTIVITY_SURPLUS_TIME_MINUTE;

    [EditorEnum("活动已结束")]
    public static int HOT_ACTIVITY_TIME_END;

    /// <summary>
    /// Spaces surround the level argument inside the sentence. For example, 40 yields "玩家角色达到 40
    /// 级".
    /// </summary>
    [EditorEnum("玩家角色达到 {0} 级")]
    public static int HOT_ACTIVITY_MIN_LEVEL;

    [EditorEnum("已领取所有礼包")]
    public static int HOT_ACTIVITY_RCV_ALL;


    [EditorEnum("第{0}名：")]
    public static int HOT_ACTIVITY_FT_RANK;

    /// <summary>
    /// The level goes between 领取 and 级奖励. For example, 30 gives "领取30级奖励".
    /// </summary>
    [EditorEnum("领取{0}级奖励")]
    public static int HOT_ACTIVITY_RCV_LEVELUP;


    [EditorEnum("领取奖励")]
    public static int HOT_ACTIVITY_GET_AWARD_LABEL;

    [EditorEnum("前 往")]
    public static int HOT_ACTIVITY_GO_LABEL;


    #endregion

    #region 开服七日礼

    /// <summary>
    /// The four SERVER_OPEN_GIFT texts are fixed state words: received, claimable, expired and not
    /// yet open. None of them takes an argument.
    /// </summary>
    [EditorEnum("已领取")]
    public static int SERVER_OPEN_GIFT_RCVD;

    [EditorEnum("可领取")]
    public static int SERVER_OPEN_GIFT_CRCV;


    [EditorEnum("已过期")]
    public static int SERVER_OPEN_GIFT_TOUT;


    [EditorEnum("未开启")]
    public static int SERVER_OPEN_GIFT_NOTOPEN;

    #endregion

    #region 活动日程

    [EditorEnum("剧情对话出现异常，将停止")]
    public static int STORYDUMPLICATE_ERRO;
    #endregion

    #region 在线奖励

    /// <summary>
    /// The remaining time is the only argument and is inserted as given. A preformatted string such
    /// as "04:59" shows "距下次领奖还有04:59".
    /// </summary>
    [EditorEnum("距下次领奖还有{0}")]
    public static int ONLINE_GIFT_CDTIME;

    /// <summary>
    /// Starts with a green color tag that nothing closes. Any text appended after it stays green
    /// unless it opens its own color or a [-] follows.
    /// </summary>
    [EditorEnum("[00FF00]可领奖")]
    public static int ONLINE_GIFT_CAN_AWARD;
    #endregion

    #region 战魂升级

    /// <summary>
    /// These three status texts each open a color and leave it open: green for claimable and
    /// claimed, red for expired. The parentheses are part of each text, so a caller appending them
    /// to a label needs no extra punctuation.
    /// </summary>
    [EditorEnum("[00FF00](可领奖)")]
    public static int HOT_SOUL_LEVELUP_CAN_AWARD;

    [EditorEnum("[00FF00](已领)")]
    public static int HOT_SOUL_LEVELUP_READY_AWARD;

    [EditorEnum("[FF0000](已过期)")]
    public static int HOT_SOUL_LEVELUP_OVERDUE_AWARD;


    [EditorEnum("领取元宝")]
    public static int ACTIVE_MONTH_CARD_ICON_NAME;

    [EditorEnum("可购买")]
    public static int ACTIVE_MONTH_CARD_ICON_NAME1;

    #endregion
    #region 月卡

    [EditorEnum("恭喜您成为月卡用户")]
    public static int ACTIVE_BUY_MONTH_CARD_SUCCESS;

    #endregion
    #region 等级基金

    /// <summary>
    /// The single argument is placed before 等级基金. Passing a tier word such as "初级" gives "初级等级基金".
    /// </summary>
    [EditorEnum("{0}等级基金")]
    public static int LEVEL_FUND_STEP_LABEL;


    [EditorEnum("达到{0}级")]
    public static int LEVEL_FUND_REACH_LEVEL_LABEL;

    [EditorEnum("等级基金")]
    public static int LEVEL_FUND_ICON_NAME_LABEL;

    [EditorEnum("购买等级基金后角色达到指定等级后即可领取基金奖励")]
    public static int LEVEL_FUND_PROMPT1_LABEL;

    /// <summary>
    /// Mixes a gold highlight closed by [-] with one placeholder for the level threshold. For
    /// example, 60 gives "等级成长基金[E1BC03]仅可购买一份[-]，大于或等于60级后不可购买基金". The one-copy limit is literal
    /// text.
    /// </summary>
    [EditorEnum("等级成长基金[E1BC03]仅可购买一份[-]，大于或等于{0}级后不可购买基金")]
    public static int LEVEL_FUND_PROMPT2_LABEL;


    /// <summary>
    /// The \n escape splits this confirmation into two lines at a fixed point. It takes no
    /// arguments.
    /// </summary>
    [EditorEnum("等级基金限购一份，高阶基金\n奖励更多，是否确认购买当前基金。")]
    public static int LEVEL_FUND_BUY_PROMPT;


    /// <summary>
    /// Takes the fund name. For example, "高级" gives "高级基金购买成功".
    /// </summary>
    [EditorEnum("{0}基金购买成功")]
    public static int LEVEL_FUND_BUY_SUCCESS;

    #endregion

    #endregion

    #region 活动优化

    #region 主界面图标名字

    /// <summary>
    /// The ICON_NAME texts that follow are short captions with no placeholders. Several repeat each
    /// other, for example 技能 and 战魂 appear under both PUSH and FUN names, yet each field is
    /// independent.
    /// </summary>
    [EditorEnum("限时活动")]
    public static int ICON_NAME_HOT_ACTIVITY;


    [EditorEnum("七日礼")]
    public static int ICON_NAME_SERVER_OPEN_GIFT;


    [EditorEnum("消费返利")]
    public static int ICON_NAME_REBATE;


    [EditorEnum("充值返利")]
    public static int ICON_NAME_REBATE_INGOT;


    [EditorEnum("充值奖励")]
    public static int ICON_NAME_RECHARGE;


    [EditorEnum("VIP返利")]
    public static int ICON_NAME_VIP_UP_TLAWARD;


    [EditorEnum("登录赠礼")]
    public static int ICON_NAME_TLLOGIN_GIFT;


    [EditorEnum("签到")]
    public static int ICON_NAME_SIGN_IN;


    [EditorEnum("活跃度")]
    public static int ICON_NAME_DEGREE;


    [EditorEnum("礼包卡")]
    public static int ICON_NAME_GIFT_KEY;


    [EditorEnum("摇钱树")]
    public static int ICON_NAME_MONEY_TREE;


    [EditorEnum("在线抽奖")]
    public static int ICON_NAME_ONLINE_AWARD;


    [EditorEnum("等级礼包")]
    public static int ICON_NAME_LEVEL_GIFT;

    [EditorEnum("补偿")]
    public static int ICON_NAME_COMPENSATE;


    [EditorEnum("福袋")]
    public static int ICON_NAME_LUCKY_PACKAGE;


    [EditorEnum("离线礼")]
    public static int ICON_NAME_OFFLINE_AWARD;


    [EditorEnum("在线送礼")]
    public static int ICON_NAME_ONLINE_GIFT;


    [EditorEnum("首充")]
    public static int ICON_NAME_FIRST_PAY;


    [EditorEnum("变强")]
    public static int ICON_NAME_STRONGER;


    [EditorEnum("强化")]
    public static int ICON_NAME_PUSH_STRENGTHEN;


    [EditorEnum("锻造")]
    public static int ICON_NAME_PUSH_EQUIP_FORGE;


    [EditorEnum("称号")]
    public static int ICON_NAME_PUSH_TITLE;


    [EditorEnum("技能")]
    public static int ICON_NAME_PUSH_SKILL;


    [EditorEnum("战魂")]
    public static int ICON_NAME_PUSH_SOUL;


    [EditorEnum("占星")]
    public static int ICON_NAME_PUSH_STARS;


    [EditorEnum("进阶")]
    public static int ICON_NAME_PUSH_EQUIP_COMBINE;


    [EditorEnum("坐骑装备")]
    public static int ICON_NAME_PUSH_PET_EQUIP;


    [EditorEnum("坐骑进阶")]
    public static int ICON_NAME_PUSH_PET_LEVEL;


    [EditorEnum("神兵淬炼")]
    public static int ICON_NAME_PUSH_GODWEAPON_INCREASE;


    [EditorEnum("神兵进阶")]
    public static int ICON_NAME_PUSH_GODWEAPON_LEVELUP;


    [EditorEnum("魂石升级")]
    public static int ICON_NAME_PUSH_SOUL_LEVELUP;


    [EditorEnum("退出")]
    public static int ICON_NAME_EXIT_DUNGEON;


    [EditorEnum("热门活动")]
    public static int ICON_NAME_HOT_ACTIVTY;


    [EditorEnum("奖励")]
    public static int ICON_NAME_REWARD;


    [EditorEnum("战神殿")]
    public static int ICON_NAME_SOUL_FACTORY;


    [EditorEnum("战绩")]
    public static int ICON_NAME_BTN_FIGHT_RANK;


    [EditorEnum("神秘商店")]
    public static int ICON_NAME_MYSTERY_SHOP_BTN;


    [EditorEnum("战况")]
    public static int ICON_NAME_CONTEST_FIXTURES;


    [EditorEnum("城防")]
    public static int ICON_NAME_COUNTRY_DEFENCE;


    [EditorEnum("积分榜")]
    public static int ICON_NAME_COUNTRY_SCORE_RANK;

    [EditorEnum("VIP打折")]
    public static int ICON_NAME_IB_VIP_SCALE_RANK;


    [EditorEnum("好友")]
    public static int ICON_NAME_FUN_FREND;


    [EditorEnum("帮会")]
    public static int ICON_NAME_FUN_GROUP;


    [EditorEnum("国家")]
    public static int ICON_NAME_FUN_CAMP;


    [EditorEnum("商城")]
    public static int ICON_NAME_FUN_SHOP;


    [EditorEnum("设置")]
    public static int ICON_NAME_FUN_SETTING;


    [EditorEnum("人物")]
    public static int ICON_NAME_FUN_PLAYER_PROPERTY;


    [EditorEnum("背包")]
    public static int ICON_NAME_FUN_BAG;


    [EditorEnum("装备")]
    public static int ICON_NAME_FUN_EQUIP;


    [EditorEnum("技能")]
    public static int ICON_NAME_FUN_SKILL;


    [EditorEnum("战魂")]
    public static int ICON_NAME_FUN_SOUL;


    [EditorEnum("占星")]
    public static int ICON_NAME_FUN_ASTROLOGY;


    [EditorEnum("天书")]
    public static int ICON_NAME_FUN_SKY_BOOK;


    [EditorEnum("坐骑")]
    public static int ICON_NAME_FUN_PET;


    [EditorEnum("挖宝")]
    public static int ICON_NAME_SHOW_TREASURE;


    /// <summary>
    /// Go by the texts here rather than the names: ICON_NAME_SKILL_1 to ICON_NAME_SKILL_4 read 排行,
    /// 活动, 商城 and 攻略, not skill names. ICON_NAME_SKILL_3 also shares its text with
    /// ICON_NAME_FUN_SHOP.
    /// </summary>
    [EditorEnum("排行")]
    public static int ICON_NAME_SKILL_1;


    [EditorEnum("活动")]
    public static int ICON_NAME_SKILL_2;


    [EditorEnum("商城")]
    public static int ICON_NAME_SKILL_3;


    [EditorEnum("攻略")]
    public static int ICON_NAME_SKILL_4;

    #endregion

    #region 签到

    /// <summary>
    /// The day count fills {0}. For example, 7 gives "第7天".
    /// </summary>
    [EditorEnum("第{0}天")]
    public static int SIGN_IN_NUMBER_DAY;

    [EditorEnum("连续签到礼")]
    public static int SIGN_IN_CONTINUE_GIFT;


    #endregion

    #region 活动提示文本

    #region 消费

    [EditorEnum("双倍抽奖")]
    public static int MAZEUI_COST_PROMPT;

    [EditorEnum("元宝驯养")]
    public static int PET_UI_COST_PROMPT;

    [EditorEnum("双倍奖励")]
    public static int AMOUNT_COST_DOUBLE_AWARD;


    #endregion

    #region 每天每时活动

    /// <summary>
    /// The ACTIVE_PER texts end in an ASCII colon and take no argument. A value shown after them
    /// has to be supplied separately, for example by placing it after the label.
    /// </summary>
    [EditorEnum("奖励:")]
    public static int ACTIVE_PER_AWARD_PROMPT;


    [EditorEnum("剩余次数:")]
    public static int ACTIVE_PER_COUNT_PROMPT;


    [EditorEnum("参加等级:")]
    public static int ACTIVE_PER_LEVEL_PROMPT;


    [EditorEnum("时间:")]
    public static int ACTIVE_PER_TIME_PROMPT;


    #endregion

    #region 军令挑战活动

    [EditorEnum("军令购买")]
    public static int MILITARY_TITLE_LABEL;

    [EditorEnum("进入关卡")]
    public static int MILITARY_ENTER_BTN_LABEL;

    [EditorEnum("一键扫荡")]
    public static int MILITARY_RAIDS_BTN_LABEL;

    [EditorEnum("单次扫荡")]
    public static int MILITARY_RAIDS_ONE_BTN_LABEL;


    #endregion

    #region 等级礼包

    /// <summary>
    /// Takes a level number and adds 级, so 20 gives "20级". COMMON_OTHER_LEVEL and LEVEL carry the
    /// identical text as separate fields.
    /// </summary>
    [EditorEnum("{0}级")]
    public static int ACTIVE_LEVEL_GIFT_LEVEL_LABEL;

    [EditorEnum("全天开放")]
    public static int TIMESTR_ALL_DAY;

    #endregion

    #region 副本

    [EditorEnum("击杀群英会BOSS有几率获得魂玉，群英会是获得战魂的主要途径")]
    public static int ELITE_DUMPLICATE_BOTTOM_PROMPT;


    #endregion

    /// <summary>
    /// {1}, {2}, {4} and {5} use d2, which pads integers to two digits. The second day has 周
    /// written into the text, while the first day's word must come entirely from {0}. For example,
    /// ("周一", 9, 5, "五", 18, 0) gives "周一09:05－周五18:00". d2 is an integer format, so a
    /// floating-point argument in those slots would throw FormatException.
    /// </summary>
    [EditorEnum("{0}{1:d2}:{2:d2}－周{3}{4:d2}:{5:d2}")]
    public static int ACTIVITY_REFERENCE_TIMESTR_EVERY_WEEK;


    /// <summary>
    /// Same d2 padding as the weekly text, with day numbers {0} and {3} printed unpadded before 日.
    /// An hour of 8 and a minute of 0 appear as "08:00".
    /// </summary>
    [EditorEnum("{0}日{1:d2}:{2:d2}－{3}日{4:d2}:{5:d2}")]
    public static int ACTIVITY_REFERENCE_TIMESTR_EVERY_MONTH;


    /// <summary>
    /// Eight arguments in the order month, day, hour, minute for the start, then the same for the
    /// end. Only the hour and minute slots carry d2, so a minute of 5 prints as "05".
    /// </summary>
    [EditorEnum("{0}月{1}日{2:d2}:{3:d2}－{4}月{5}日{6:d2}:{7:d2}")]
    public static int ACTIVITY_REFERENCE_TIMESTR_MONTH_DAY;

    #region 每周活动


    [EditorEnum("活动时间")]
    public static int HOT_ACTIVITY_TIME_TITLE_LABEL;

    [EditorEnum("领取奖励")]
    public static int HOT_ACTIVITY_AWARD_TITLE_LABEL;

    #endregion

    #endregion

    #region 城战

    [EditorEnum("我的战绩：")]
    public static int WORLD_BOSS_MY_SCORE_TEXT;

    [EditorEnum("南蛮势力")]
    public static int WORLD_BOSS_NAN_MAN_POWER_TITLE;

    #endregion

    #region 羽翼

    [EditorEnum("羽翼")]
    public static int ICON_NAME_FUN_WING;


    [EditorEnum("神兵")]
    public static int ICON_NAME_MAGIC_WEAPON;


    [EditorEnum("化羽")]
    public static int ICON_NAME_FUN_WING_ADVANCE;


    #endregion

    #region 国家

    /// <summary>
    /// The country texts come in four forms: a bare single character (CAMP_SHU, CAMP_WEI, CAMP_WU),
    /// colored forms, colored forms closed by [-], and plain two-character names ending in 国. They
    /// are separate fields, so a caller must pick the form that fits where it inserts the name.
    /// </summary>
    [EditorEnum("蜀")]
    public static int CAMP_SHU;

    [EditorEnum("魏")]
    public static int CAMP_WEI;

    [EditorEnum("吴")]
    public static int CAMP_WU;


    [EditorEnum("国")]
    public static int CAMP;


    /// <summary>
    /// Opens a color and then shows the country name in literal square brackets, with no closing
    /// [-]. The color therefore continues into whatever text follows. The CAMP_SHU_GUO_COLOR
    /// variants below close their color themselves.
    /// </summary>
    [EditorEnum("[52B44F][蜀国]")]
    public static int CAMP_SHU_COLOR;

    [EditorEnum("[4D9EB6][魏国]")]
    public static int CAMP_WEI_COLOR;

    [EditorEnum("[E12922][吴国]")]
    public static int CAMP_WU_COLOR;

    [EditorEnum("[52B44F]蜀国[-]")]
    public static int CAMP_SHU_GUO_COLOR;

    [EditorEnum("[4D9EB6]魏国[-]")]
    public static int CAMP_WEI_GUO_COLOR;

    [EditorEnum("[E12922]吴国[-]")]
    public static int CAMP_WU_GUO_COLOR;

    [EditorEnum("蜀国")]
    public static int CAMP_SHU_GUO;

    [EditorEnum("魏国")]
    public static int CAMP_WEI_GUO;

    [EditorEnum("吴国")]
    public static int CAMP_WU_GUO;


    /// <summary>
    /// The text already supplies 国 after {0}, so it expects the single-character form such as the
    /// CAMP_SHU text. Passing "蜀" gives "恭喜你成功加入蜀国", while passing a CAMP_SHU_GUO text would print
    /// 国 twice.
    /// </summary>
    [EditorEnum("恭喜你成功加入{0}国")]
    public static int CAMP_JOIN_CAMP_TEXT;

    [EditorEnum("你已经选择了效力的国家，不能更换")]
    public static int CAMP_JOINED_NOT_SELECT_OTHER_CAMP;


    /// <summary>
    /// {0} is the item number in front of an enumeration comma, so 1 gives "1、每次投票都会获得宝箱一个".
    /// CAMP_NOTICE2 also takes the end time as {1}.
    /// </summary>
    [EditorEnum("{0}、每次投票都会获得宝箱一个")]
    public static int CAMP_NOTICE1;


    [EditorEnum("{0}、竞选结束时间：{1}")]
    public static int CAMP_NOTICE2;


    /// <summary>
    /// Two arguments, a name and then a post. For example, ("X", "丞相") gives "你确定将X任命为丞相职位".
    /// </summary>
    [EditorEnum("你确定将{0}任命为{1}职位")]
    public static int CAMP_ORDER;

    [EditorEnum("国王竞选开始了，请各位玩家给你们喜欢的玩家投上宝贵的一票")]
    public static int CAMP_VOTE_BEGIN;

    [EditorEnum("国王竞选结束了，感谢各位玩家的大力支持和参与")]
    public static int CAMP_VOTE_END;

    /// <summary>
    /// Like CAMP_JOIN_CAMP_TEXT, {1} is followed by a literal 国, so it takes the single-character
    /// country. ("X", "魏") gives "国王竞选结束了，X成为魏国的新国王".
    /// </summary>
    [EditorEnum("国王竞选结束了，{0}成为{1}国的新国王")]
    public static int CAMP_KING_APEAR;

    [EditorEnum("你确定让{0}解甲归田")]
    public static int CAMP_DETATCH;

    /// <summary>
    /// The level threshold is the argument. For example, 30 shows "国家系统30级开放".
    /// </summary>
    [EditorEnum("国家系统{0}级开放")]
    public static int CAMP_OPENUI_CONDITION;

    [EditorEnum("请先在三国使者处选择要效力的国家")]
    public static int CAMP_NOT_IN_CAMP;

    [EditorEnum("没有权限任命官职")]
    public static int CAMP_CANT_ORDER_OFFICAL;

    [EditorEnum("没有发布公告的权限")]
    public static int CAMP_CANT_PUBLISH;

    [EditorEnum("你还不是官员，无法领取俸禄")]
    public static int CAMP_CANT_RCVE_AWARD;

    [EditorEnum("尚未满足系统开放条件，请继续努力！")]
    public static int CAMP_SYSTEM_NOT_OPEN;


    [EditorEnum("国王")]
    public static int KING;

    #endregion

    #region 聊天窗口相关文字

    [EditorEnum("请先到三国使者处选择要效力的国家")]
    public static int SELECT_CAMP;

    [EditorEnum("请不要发送全部是空格的信息")]
    public static int CHAT_NOT_ALL_BLANK;

    [EditorEnum("你没有选择私聊玩家")]
    public static int CHAT_NOT_SELECTED_PLAYER;

    [EditorEnum("对谁说?")]
    public static int CHAT_OBJECT_IS_WHO;

    [EditorEnum("内容太长，聊天栏无法显示")]
    public static int CHAT_CHAT_CONTENT_TOO_LONG;

    [EditorEnum("聊天对象不能为自己")]
    public static int CHAT_OBJ_NOT_SELF;

    [EditorEnum("请输入私聊对象名")]
    public static int CHAT_OBJ_NOT_EMPTY;

    [EditorEnum("当前频道不能发送消息")]
    public static int CHAT_SYSTEM_NOT_SEND;

    [EditorEnum("字数超过限制")]
    public static int CHAT_WORD_OVER_FLOW;


    [EditorEnum("当前")]
    public static int CHAT_CURRENT;

    /// <summary>
    /// The bracketed channel tags such as [国] and [世] contain Chinese characters rather than hex
    /// codes. They are literal labels, not color tags, and the CHAT_MIANFACE_BUTTON texts below
    /// hold the bare characters.
    /// </summary>
    [EditorEnum("[国]")]
    public static int CHAT_CAMP;

    [EditorEnum("[队]")]
    public static int CHAT_TEAM;

    [EditorEnum("[世]")]
    public static int CHAT_WORLD;

    [EditorEnum("[帮]")]
    public static int CHAT_NATION;

    [EditorEnum("[私]")]
    public static int CHAT_PRIVATE;


    [EditorEnum("[系]")]
    public static int CHAT_SYSTEM;


    [EditorEnum("国")]
    public static int CHAT_MIANFACE_BUTTON_CAMP;

    [EditorEnum("队")]
    public static int CHAT_MIANFACE_BUTTON_TEAM;

    [EditorEnum("帮")]
    public static int CHAT_MIANFACE_BUTTON_GROUP;

    [EditorEnum("私")]
    public static int CHAT_MIANFACE_BUTTON_PRIVATE;

    [EditorEnum("世界")]
    public static int CHAT_WORLD_LABEL;

    [EditorEnum("私聊")]
    public static int CHAT_PRIVATE_LABEL;

    [EditorEnum("加为好友")]
    public static int CHAT_ADD_FRIEND_LABEL;

    [EditorEnum("查看")]
    public static int CHAT_LOOK_LABEL;


    /// <summary>
    /// White color tags wrap the speaker name {0} and 你, each closed by [-]. For example, "X"
    /// yields "[ffffff]X[-]对[ffffff]你[-]说:". CHAT_SAY_YOU_TO_PLAYER mirrors the roles.
    /// </summary>
    [EditorEnum("[ffffff]{0}[-]对[ffffff]你[-]说:")]
    public static int CHAT_SAY_PLAYER_TO_YOU;

    [EditorEnum("[ffffff]你[-]对[ffffff]{0}[-]说:")]
    public static int CHAT_SAY_YOU_TO_PLAYER;

    [EditorEnum("无最近联系人")]
    public static int CHAT_PRIVATE_INPUT_NOPLAYER_RECENT;

    [EditorEnum("无好友")]
    public static int CHAT_PRIVATE_INPUT_NOPLAYER_FRIEND;

    [EditorEnum("无记录")]
    public static int CHAT_PRIVATE_INPUT_NORECORD;

    [EditorEnum("请输入信息....")]
    public static int CHAT_PLEASE_INPUT_INFO_LABEL;

    [EditorEnum("最近私聊对象")]
    public static int CHAT_LAST_PRIVATE_PLAYER_LABEL;

    [EditorEnum("在线好友")]
    public static int CHAT_ONLINE_FRIEND_LABEL;

    [EditorEnum("私聊对象选择")]
    public static int CHAT_SELECT_PRIVATE_BG_LABEL;

    [EditorEnum("请输入私聊对象名字")]
    public static int CHAT_PLEASE_PRIVATE_NAME_LABEL;

    #endregion
    #region 通用

    [EditorEnum("铜钱不足")]
    public static int COMMON_NOT_ENOUGH_MONEY;

    [EditorEnum("需求的道具不足")]
    public static int COMMON_NOT_ENOUGH_MATERIAL;

    /// <summary>
    /// The argument is shown in a yellow-green color closed by [-] and followed by 不足. For example,
    /// "铜钱" gives "[f0ff00]铜钱[-]不足". COMMON_ITEM_NOT_ENOUGH adds a second colored slot for where
    /// the item can be obtained.
    /// </summary>
    [EditorEnum("[f0ff00]{0}[-]不足")]
    public static int COMMON_NOT_ENOUGH;

    [EditorEnum("[f0ff00]{0}[-]不足，你可以在[f0ff00]{1}[-]获取")]
    public static int COMMON_ITEM_NOT_ENOUGH;

    [EditorEnum("背包空间不足")]
    public static int COMMON_NOT_ENOUGH_BAG_SPACE;

    [EditorEnum("角色等级未达到要求")]
    public static int COMMON_INVALID_ROLE_LEVEL;

    [EditorEnum("现在不能这样做")]
    public static int ACTION_MUTEX;

    [EditorEnum("升级")]
    public static int STAR_UP_LEVEL;

    /// <summary>
    /// The level-gated unlock texts here each hard-code the feature name and take only the level.
    /// SYSTEM_OPEN_BY_LEVEL further down takes the feature as {1}, so 25 here gives
    /// "等级达到[f0ff00]25[-]级，开放装备锻造功能".
    /// </summary>
    [EditorEnum("等级达到[f0ff00]{0}[-]级，开放装备锻造功能")]
    public static int QUALITY_LEVEL_PROMPT;

    [EditorEnum("等级达到[f0ff00]{0}[-]级，开放装备洗炼功能")]
    public static int RANDOM_EQUIP_PROMPT;

    [EditorEnum("等级达到[f0ff00]{0}[-]级，开放占星功能")]
    public static int START_SOUL_PROMPT;

    /// <summary>
    /// {0} is a multiplier placed right after the asterisk and {1} follows after a space. For
    /// example, (2, "+300") gives "爆击*2 +300".
    /// </summary>
    [EditorEnum("爆击*{0} {1}")]
    public static int START_SOUL_ADD_EXP;

    [EditorEnum("战魂状态中，不能更换主战魂")]
    public static int INVALID_CHANGE_SOUL;

    [EditorEnum("战魂状态中，不能封灵战魂")]
    public static int INVALID_DELETE_SOUL;

    [EditorEnum("战魂状态中，不能升级战魂")]
    public static int INVALID_UP_SOUL;

    [EditorEnum("没有该战魂升级材料，不能升级战魂")]
    public static int NO_SOUL_MATERIAL;

    [EditorEnum("未获得战魂")]
    public static int SOUL_NOTEXISTS;

    [EditorEnum("战魂等级不得高于角色等级")]
    public static int SOUL_LEVEL_LIMITED;

    [EditorEnum("战魂装备等级不得高于战魂等级")]
    public static int SOUL_EQUIP_LEVEL_LIMITED;

    /// <summary>
    /// The count fills {0}. For example, 3 gives "添加3次血瓶". HP_BOTTLE_ADD_NUM below expresses a
    /// similar amount as "血瓶+{0}".
    /// </summary>
    [EditorEnum("添加{0}次血瓶")]
    public static int BLOOD_ADD;

    [EditorEnum("等级提升")]
    public static int COMMON_PLAYER_LEVEL_UPGRADE;

    [EditorEnum("配置错误，没有找到外观配置")]
    public static int COMMON_CONFIG_ERROR;

    /// <summary>
    /// Quest-gated unlock texts put the quest name inside full-width brackets with a colored span.
    /// For example, "初入江湖" gives "完成主线任务【[f0ff00]初入江湖[-]】后，开放装备锻造功能". COMPLETE_QUEST_PROMPT also
    /// takes the feature as {1}.
    /// </summary>
    [EditorEnum("完成主线任务【[f0ff00]{0}[-]】后，开放装备锻造功能")]
    public static int QUALITY_LEVEL_QUEST_PROMPT;

    [EditorEnum("完成主线任务【[f0ff00]{0}[-]】后，开放装备进阶功能")]
    public static int EEUIP_COMBINE_QUEST_PROMPT;

    [EditorEnum("完成主线任务【[f0ff00]{0}[-]】后，开放{1}功能")]
    public static int COMPLETE_QUEST_PROMPT;


    [EditorEnum("装备强化")]
    public static int EQUIP_ENCHANCE;

    [EditorEnum("装备进阶")]
    public static int EQUIP_UP;

    [EditorEnum("装备锻造")]
    public static int EQUIP_FORGE;

    [EditorEnum("战魂培养")]
    public static int SOUL_UP;

    [EditorEnum("确定")]
    public static int COMMON_SURE;

    [EditorEnum("确认")]
    public static int COMMON_OK;

    [EditorEnum("取消")]
    public static int COMMON_CANCEL;

    [EditorEnum("登陆")]
    public static int COMMON_LOGIN;

    [EditorEnum("重试")]
    public static int COMMON_RETRY;


    [EditorEnum("提示")]
    public static int COMMON_PROMPT;

    [EditorEnum("铜钱")]
    public static int COMMON_MONEY;

    [EditorEnum("秒")]
    public static int COMMON_SECOND;

    [EditorEnum("点")]
    public static int COMMON_POINT;

    [EditorEnum("级")]
    public static int COMMON_LEVEL;

    [EditorEnum("未知")]
    public static int COMMON_UNKNOWN;

    [EditorEnum("经验")]
    public static int COMMON_EXP;

    [EditorEnum("元宝")]
    public static int COMMON_AMOUNT;

    [EditorEnum("无")]
    public static int COMMON_NONE;

    [EditorEnum("个")]
    public static int COMMON_PIECE;

    [EditorEnum("升级")]
    public static int COMMON_UPGRADE;

    [EditorEnum("天")]
    public static int COMMON_DAY;

    [EditorEnum("时")]
    public static int COMMON_HOURS;


    [EditorEnum("分")]
    public static int COMMON_MINUTE;

    [EditorEnum("接受")]
    public static int COMMON_ACCEPT;

    [EditorEnum("拒绝")]
    public static int COMMON_REFUSE;

    [EditorEnum("未定义")]
    public static int COMMON_UNDEFINE;

    [EditorEnum("现在不能对话")]
    public static int COMMON_NO_DIALOG;

    [EditorEnum("现在不能攻击")]
    public static int COMMON_NO_ATTACK;

    /// <summary>
    /// The path is the only argument. For example, "ui/bag" gives "资源路径ui/bag不存在".
    /// </summary>
    [EditorEnum("资源路径{0}不存在")]
    public static int COMMON_RESOURCE_NOT_FIND;

    [EditorEnum("获得")]
    public static int COMMON_REWARD;

    [EditorEnum("属性：")]
    public static int COMMON_PROPERTY;

    [EditorEnum("退出")]
    public static int COMMON_EIXT;

    [EditorEnum("立即重连")]
    public static int CONNECT_NOW;

    [EditorEnum("游戏设置")]
    public static int GAME_SETTING;

    [EditorEnum("军令")]
    public static int COMMON_MILITRAY_ORDER;


    [EditorEnum("生命")]
    public static int COMMON_LIFE;

    [EditorEnum("防御")]
    public static int COMMON_DEF;

    [EditorEnum("攻击")]
    public static int COMMON_ATK;

    [EditorEnum("命中")]
    public static int COMMON_HIT;

    [EditorEnum("闪避")]
    public static int COMMON_DODGE;

    [EditorEnum("暴击")]
    public static int COMMON_CIRT;

    [EditorEnum("免暴")]
    public static int COMMON_CIRTMULTI;

    [EditorEnum("全属性攻击")]
    public static int COMMON_ALL_ATK;

    [EditorEnum("全属性抗性")]
    public static int COMMON_ALL_DEF;

    [EditorEnum("等级")]
    public static int COMMON_LEVEL1;

    /// <summary>
    /// The rank follows 排名 with no separator, so 3 gives "排名3".
    /// </summary>
    [EditorEnum("排名{0}")]
    public static int COMMON_RANK;

    [EditorEnum("荣誉")]
    public static int COMMON_HONOR;

    //新增通用提示
    [EditorEnum("领取")]
    public static int COMMON_RECEIVE;


    [EditorEnum("已领取")]
    public static int COMMON_RECEIVED;

    [EditorEnum("主战魂")]
    public static int SOUL_MAIN_SOUL;

    [EditorEnum("副战魂")]
    public static int SOUL_VICE_SOUL;

    /// <summary>
    /// The cooldown in seconds fills {0}. For example, 15 gives "变身CD：15秒".
    /// </summary>
    [EditorEnum("变身CD：{0}秒")]
    public static int SOUL_CHANGE_BODY_CD;

    [EditorEnum("青龙战魂")]
    public static int SOULDERPLOY_QL;

    [EditorEnum("白虎战魂")]
    public static int SOULDERPLOY_BH;

    [EditorEnum("朱雀战魂")]
    public static int SOULDERPLOY_ZQ;

    [EditorEnum("玄武战魂")]
    public static int SOULDERPLOY_XW;

    /// <summary>
    /// {0} is a name and {1} a percentage, with % as literal text. For example, ("青龙战魂", 10) gives
    /// "提升青龙战魂10%的属性加成给主角". As with the other percent texts, the value has to be passed already
    /// scaled.
    /// </summary>
    [EditorEnum("提升{0}{1}%的属性加成给主角")]
    public static int SOULDERPLOY_PROP;

    [EditorEnum("你已炼到最高级")]
    public static int SOULDERPLOY_MAXLEVEL;

    /// <summary>
    /// The level fills {0}. For example, 50 gives "50级开放". MAGIC_WEAPON_SOUL_OPENLEVEL later uses a
    /// similar shape for tiers.
    /// </summary>
    [EditorEnum("{0}级开放")]
    public static int SOULDERPLOY_OPENLEVEL;

    [EditorEnum("青龙阵")]
    public static int SOULDERPLOY_QLNAME;

    [EditorEnum("白虎阵")]
    public static int SOULDERPLOY_BHNAME;

    [EditorEnum("朱雀阵")]
    public static int SOULDERPLOY_ZQNAME;

    [EditorEnum("玄武阵")]
    public static int SOULDERPLOY_XWNAME;

    [EditorEnum("灵力+{0}")]
    public static int SOULDERPLOY_SPIRIT;

    //装备强化，占星都有用道具升级的界面，新增通用提示
    [EditorEnum("升级成功")]
    public static int LEVEL_UP_OK;

    [EditorEnum("停止")]
    public static int COMMON_FIGHT_STOP;

    [EditorEnum("自动战斗")]
    public static int COMMON_FIGHT_AUTO_FIGHT;

    /// <summary>
    /// Three colors follow one another without [-]: orange, then white for {1}, then orange again.
    /// For example, ("魏国", "X") gives "[FF8500]你被魏国[FFFFFF]X[FF8500]击败".
    /// COMMON_FIGHT_DEAD_PROMPT_NOCAMP drops the first slot and keeps the name as {0}.
    /// </summary>
    [EditorEnum("[FF8500]你被{0}[FFFFFF]{1}[FF8500]击败")]
    public static int COMMON_FIGHT_DEAD_PROMPT;

    [EditorEnum("[FF8500]你被[FFFFFF]{0}[FF8500]击败")]
    public static int COMMON_FIGHT_DEAD_PROMPT_NOCAMP;

    [EditorEnum("属性已到最高等级")]
    public static int SOUL_MAXIMUM;

    [EditorEnum("元宝不足")]
    public static int COMMON_NOT_ENOUGH_AMOUNT;

    [EditorEnum("{0}级")]
    public static int COMMON_OTHER_LEVEL;

    /// <summary>
    /// The stage number fills {0}. For example, 3 gives "第3重".
    /// </summary>
    [EditorEnum("第{0}重")]
    public static int SOULDEPLOY_STEP;

    [EditorEnum("血瓶+{0}")]
    public static int HP_BOTTLE_ADD_NUM;

    [EditorEnum("{0}后免费")]
    public static int SOUL_TEMPLE_FREE;

    /// <summary>
    /// {0} is colored and closed, and {1} follows uncolored. For example, ("X", "青龙战魂") gives
    /// "[f0ff00]X[-]人品爆发获得青龙战魂".
    /// </summary>
    [EditorEnum("[f0ff00]{0}[-]人品爆发获得{1}")]
    public static int SOUL_TEMPLE_TIP;

    [EditorEnum("(新服)")]
    public static int NEW_SEVER;

    [EditorEnum("流畅")]
    public static int SEVER_SMOOTH;

    [EditorEnum("火爆")]
    public static int SEVER_HOT;

    [EditorEnum("上次登录")]
    public static int LAST_LOGIN_SEVER;


    [EditorEnum("{0}恭喜你获得{1}")]
    public static int GET_SOUL;

    [EditorEnum("{0}变身CD中")]
    public static int CHANGE_SOUL_CD;

    [EditorEnum("拥有战魂数量已达到上限")]
    public static int MAX_SOUL_COUNT_ERRO;

    [EditorEnum("你当前没有可配置的副战魂")]
    public static int ONLY_MAIN_SOUL;

    [EditorEnum("等级达到[f0ff00]{0}[-]级，开放战魂炼阵功能")]
    public static int SOULDEPLOY_NOTEXISTS;

    [EditorEnum("完成主线任务[f0ff00]【{0}】[-]后，开放战魂培养功能")]
    public static int SOULUP_NOOPEN;

    [EditorEnum("三国战神")]
    public static int GAME_NAME;

    [EditorEnum("元宝")]
    public static int GOLD_NAME;

    /// <summary>
    /// Takes an amount. For example, 100 gives "100元宝". COUNTRY_BUTTON_GOLD and
    /// GROUP_FETE_AMOUNT_COST carry the same text as separate fields.
    /// </summary>
    [EditorEnum("{0}元宝")]
    public static int GOLD_AMOUNT;

    [EditorEnum("支付验证超时，请重新登陆游戏获取验证")]
    public static int PAY_TOKEN_FAILED;

    /// <summary>
    /// Opens a green color right after the label and does not close it. Whatever amount is appended
    /// is green, so "获得元宝[00ff00]" followed by 50 reads as a green 50.
    /// </summary>
    [EditorEnum("获得元宝[00ff00]")]
    public static int COMMON_AMOUNT_GET;

    [EditorEnum("消耗元宝[00ff00]")]
    public static int COMMON_AMOUNT_SPEND;


    /// <summary>
    /// The threshold in ingots fills {0}. For example, 1000 gives "累计充值达到1000元宝可获得".
    /// CHARGE_AWARD_ALL reports the current total in the same way.
    /// </summary>
    [EditorEnum("累计充值达到{0}元宝可获得")]
    public static int CHARGE_AWARD_NOTICE;

    [EditorEnum("当前累计充值{0}元宝")]
    public static int CHARGE_AWARD_ALL;

    [EditorEnum("充 值")]
    public static int COMMON_PAY_MONEY;

    [EditorEnum("领 奖")]
    public static int COMMON_GET_AWARD;

    /// <summary>
    /// Starts with three spaces, then an unclosed color and an arrow before the value. For example,
    /// 15 gives "   [00FF00]↑15". COMMON_DOWN_ARROW_VALUE uses red and a down arrow, so a caller
    /// picks one by the sign of the change.
    /// </summary>
    [EditorEnum("   [00FF00]↑{0}")]
    public static int COMMON_UP_ARROW_VALUE;

    [EditorEnum("   [FF0000]↓{0}")]
    public static int COMMON_DOWN_ARROW_VALUE;

    [EditorEnum("祝福值")]
    public static int SOUL_LUCKY_VALUE;

    [EditorEnum("升级失败")]
    public static int LEVEL_UP_FAIlED;

    #region 坐骑相关

    /// <summary>
    /// The level fills {0}. For example, 40 gives "坐骑装备40级开启".
    /// </summary>
    [EditorEnum("坐骑装备{0}级开启")]
    public static int PET_EQUIP_NO_OPEN;

    [EditorEnum("上 马")]
    public static int ON_HORSE;

    [EditorEnum("下 马")]
    public static int DOWN_HORSE;


    [EditorEnum("等级达到[f0ff00]{0}[-]级，开放坐骑功能")]
    public static int PET_NO_OPEN;

    [EditorEnum("风系抗性")]
    public static int COMMON_WIND_DEF;

    [EditorEnum("风系攻击")]
    public static int COMMON_WIND_ATK;

    [EditorEnum("火系抗性")]
    public static int COMMON_FIRE_DEF;

    [EditorEnum("火系攻击")]
    public static int COMMON_FIRE_ATK;

    [EditorEnum("雷系抗性")]
    public static int COMMON_THUNDER_DEF;

    [EditorEnum("雷系攻击")]
    public static int COMMON_THUNDER_ATK;

    #endregion

    [EditorEnum("达到VIP{0}可获得")]
    public static int VIP_LIMIT_GET;

    [EditorEnum("获得{0}元宝")]
    public static int GET_N_AMOUNT;

    [EditorEnum("没有可摘取的物品")]
    public static int NO_OUT_ITEM;

    [EditorEnum("开放等级：{0}")]
    public static int NEED_LEVEL;

    [EditorEnum("催熟")]
    public static int UP_SEED_MTURE;

    /// <summary>
    /// Both slots are colored and closed. For example, (20, "X") gives
    /// "是否花费[2ed95e]20[-]元宝将[2ed95e]X[-]催熟？".
    /// </summary>
    [EditorEnum("是否花费[2ed95e]{0}[-]元宝将[2ed95e]{1}[-]催熟？")]
    public static int UP_SEED_MTURE_MSG;

    [EditorEnum("农场")]
    public static int FARM;

    /// <summary>
    /// A green color wraps the count. For example, 10 gives "元宝[00ff00]10[-]次".
    /// </summary>
    [EditorEnum("元宝[00ff00]{0}[-]次")]
    public static int PETUP_AMOUNT_TIMES;

    [EditorEnum("战神殿")]
    public static int COMMON_SOUL_TEMPLE;

    [EditorEnum("在{0}中")]
    public static int COMMON_AT_AREA;

    [EditorEnum("再抽{0}次")]
    public static int CLICK_MORE_TIMES;

    [EditorEnum("元宝：{0}")]
    public static int COMMON_AMOUNT_COLON;

    [EditorEnum("荣誉：{0}")]
    public static int COMMON_HONOR_COLON;

    [EditorEnum("整理背包")]
    public static int BAG_SORT;

    /// <summary>
    /// The odds value is colored and placed before 几率升级 as given. Passing a descriptor text such as
    /// the HIGH one, 极高, yields "有[00ff00]极高[-]几率升级".
    /// </summary>
    [EditorEnum("有[00ff00]{0}[-]几率升级")]
    public static int PET_EQUIPUP_ODDS;

    [EditorEnum("极高")]
    public static int HIGH;

    [EditorEnum("较高")]
    public static int MIDDLE;


    [EditorEnum("较低")]
    public static int LOW;

    /// <summary>
    /// The name is shown in a teal color closed by [-]. For example, "X" gives
    /// "[4AECC4]X[-]向你发送切磋请求".
    /// </summary>
    [EditorEnum("[4AECC4]{0}[-]向你发送切磋请求")]
    public static int PVP_REQUEST;

    [EditorEnum("切磋的信息已发送，等待回应中....")]
    public static int PVP_REQUEST_SENDING;

    [EditorEnum("只能在城市中进行切磋")]
    public static int PVP_RULE;

    [EditorEnum("切磋失败，请重新选择切磋请求")]
    public static int PVP_REQUEST_FAILED;

    [EditorEnum("停 止")]
    public static int COMMON_STOP;

    [EditorEnum("经验值")]
    public static int EXP_VALUE;


    /// <summary>
    /// Unlike most fields here, this is static readonly. C# lets only a static field initializer or
    /// a static constructor of this class assign it, so other methods cannot set it the way they
    /// can the non-readonly ids.
    /// </summary>
    [EditorEnum("自动升级")]
    public static readonly int COMMON_AUTO_LEVEL_UP_LABEL;

    [EditorEnum("自动进阶")]
    public static readonly int COMMON_AUTO_EQUIP_COMPOSE_LABEL;

    [EditorEnum("一键炼阵")]
    public static int AUTO_SOULDEPLOY;

    /// <summary>
    /// Three colored slots: the cost, the formation name and the target stage. For example, (5000,
    /// "青龙阵", 3) gives "花费[00ff00]5000[-]铜钱将[00ff00]青龙阵[-]升级至[00ff00]3[-]重".
    /// </summary>
    [EditorEnum("花费[00ff00]{0}[-]铜钱将[00ff00]{1}[-]升级至[00ff00]{2}[-]重")]
    public static int AUTO_SOULDEPLOY_NOTICE;


    /// <summary>
    /// The \n escape puts 阶 on its own line under the number. This makes the text stack vertically,
    /// so 5 renders as "5" above "阶". Pet_AdvanceLevel further down carries the same text.
    /// </summary>
    [EditorEnum("{0}\n阶")]
    public static int PET_LEVEL;


    /// <summary>
    /// The general form of the quest-gated unlock text: {0} is the quest name in colored full-width
    /// brackets and {1} the feature name. For example, ("X", "坐骑") gives
    /// "完成主线任务[f0ff00]【X】[-]后，开放坐骑功能".
    /// </summary>
    [EditorEnum("完成主线任务[f0ff00]【{0}】[-]后，开放{1}功能")]
    public static int SYSTEM_OPEN_BY_QUEST;


    /// <summary>
    /// The general form of the level-gated unlock text. For example, (30, "天书") gives
    /// "等级达到[f0ff00]30[-]级，开放天书功能".
    /// </summary>
    [EditorEnum("等级达到[f0ff00]{0}[-]级，开放{1}功能")]
    public static int SYSTEM_OPEN_BY_LEVEL;

    [EditorEnum("战魂")]
    public static int SOUL;

    /// <summary>
    /// STEP_1 to STEP_10 hold tier words from 一阶 to 十阶 as ten separate fields, and nothing in them
    /// is computed from a number. A tier above ten therefore has no text here.
    /// </summary>
    [EditorEnum("一阶")]
    public static int STEP_1;

    [EditorEnum("二阶")]
    public static int STEP_2;

    [EditorEnum("三阶")]
    public static int STEP_3;

    [EditorEnum("四阶")]
    public static int STEP_4;

    [EditorEnum("五阶")]
    public static int STEP_5;

    [EditorEnum("六阶")]
    public static int STEP_6;

    [EditorEnum("七阶")]
    public static int STEP_7;

    [EditorEnum("八阶")]
    public static int STEP_8;

    [EditorEnum("九阶")]
    public static int STEP_9;

    [EditorEnum("十阶")]
    public static int STEP_10;

    [EditorEnum("豪杰")]
    public static int WARRIOR;

    [EditorEnum("月翎")]
    public static int MAGE;

    [EditorEnum("天机")]
    public static int WARLOCK;

    [EditorEnum("(无)")]
    public static int NONE_P;

    /// <summary>
    /// The action name fills {0} and the cost {1}. For example, ("扫荡", 20) gives "扫荡需要花费20元宝，请确认！".
    /// COMMON_AMOUNT_COST_RECONFIRM_S keeps only the action.
    /// </summary>
    [EditorEnum("{0}需要花费{1}元宝，请确认！")]
    public static int COMMON_AMOUNT_COST_RECONFIRM;

    [EditorEnum("{0}，请确认！")]
    public static int COMMON_AMOUNT_COST_RECONFIRM_S;

    [EditorEnum("确认花费{0}元宝购买{1}？")]
    public static int COMMON_AMOUNT_COST_BUY_RECONFIRM;

    /// <summary>
    /// Takes a price, a currency unit and an ingot amount, with no space between price and unit.
    /// Passing the COMMON_MONEY_UNIT text gives, for (6, "RMB", 60), "确认花费6RMB购买60元宝？".
    /// </summary>
    [EditorEnum("确认花费{0}{1}购买{2}元宝？")]
    public static int COMMON_RECHARGE_AMOUNT_COST_BUY_RECONFIRM;

    [EditorEnum("确认花费{0}{1}购买月卡？")]
    public static int COMMON_MONTHCARD_AMOUNT_COST_BUY_RECONFIRM;

    [EditorEnum("RMB")]
    public static int COMMON_MONEY_UNIT;

    [EditorEnum("每次升级会扣除对应数量道具")]
    public static int COMMON_LEVELUP_COST_ITEM_PROMPT;

    /// <summary>
    /// ZH_NUMBER_1 to ZH_NUMBER_10 are the digit words 一 to 十. Zero is ZH_NUMBER_0 further down,
    /// next to COMMON_MATH_MINUS, COMMON_MATH_HUNDRED_MILLION and COMMON_MATH_UNIT_QIAN, which hold
    /// 负, 亿 and 千.
    /// </summary>
    [EditorEnum("一")]
    public static int ZH_NUMBER_1;

    [EditorEnum("二")]
    public static int ZH_NUMBER_2;

    [EditorEnum("三")]
    public static int ZH_NUMBER_3;

    [EditorEnum("四")]
    public static int ZH_NUMBER_4;

    [EditorEnum("五")]
    public static int ZH_NUMBER_5;

    [EditorEnum("六")]
    public static int ZH_NUMBER_6;

    [EditorEnum("七")]
    public static int ZH_NUMBER_7;

    [EditorEnum("八")]
    public static int ZH_NUMBER_8;

    [EditorEnum("九")]
    public static int ZH_NUMBER_9;

    [EditorEnum("十")]
    public static int ZH_NUMBER_10;

    /// <summary>
    /// {1} is the star count inside the full-width brackets. For example, ("X", 3) gives "X【3星】".
    /// </summary>
    [EditorEnum("{0}【{1}星】")]
    public static int SOUL_HOW_STARS;

    [EditorEnum("返 回")]
    public static int LABEL_RETURN_BUTTON;

    [EditorEnum("进入游戏")]
    public static int LABEL_ENTER_GAME_BUTTON;

    [EditorEnum("使 用")]
    public static int COMMON_BUTTON_LABEL_USE;

    [EditorEnum("购 买")]
    public static int COMMON_BUTTON_LABEL_BUY;

    /// <summary>
    /// The COMMON_COLOR texts are color names, not color tags. EQUIP_ALL_PROPERTY_ADD_GREEN and the
    /// fields after it repeat four of these words plus 金色 as separate readonly fields.
    /// </summary>
    [EditorEnum("白色")]
    public static int COMMON_COLOR_WHITE;

    [EditorEnum("绿色")]
    public static int COMMON_COLOR_GREEN;

    [EditorEnum("蓝色")]
    public static int COMMON_COLOR_BLUE;

    [EditorEnum("紫色")]
    public static int COMMON_COLOR_PURPLE;

    [EditorEnum("橙色")]
    public static int COMMON_COLOR_ORANGE;

    [EditorEnum("金色")]
    public static int COMMON_COLOR_AUREATE;

    [EditorEnum("日")]
    public static int COMMON_WEEK_END;

    [EditorEnum("获 得:")]
    public static int COMMON_GET_AWARD_LABEL;

    [EditorEnum("负")]
    public static int COMMON_MATH_MINUS;

    [EditorEnum("零")]
    public static int ZH_NUMBER_0;

    [EditorEnum("亿")]
    public static int COMMON_MATH_HUNDRED_MILLION;

    /// <summary>
    /// The name is highlighted in yellow and closed. For example, "X" gives
    /// "封灵之后,战魂[ffff00]X[-]将消失".
    /// </summary>
    [EditorEnum("封灵之后,战魂[ffff00]{0}[-]将消失")]
    public static int SOUL_MODAL_DIALOG_MSG;

    [EditorEnum("设置")]
    public static int SETTING_SET_TAB_LABEL;

    [EditorEnum("客服")]
    public static int SETTING_SERVICE_TAB_LABEL;

    [EditorEnum("公告")]
    public static int SETTING_ANNOUNCE_TAB_LABEL;

    [EditorEnum("充值功能暂未开放")]
    public static int COMMON_REBATE_FUNC_NOT_OPEN;


    [EditorEnum("更多精彩活动尽在官方群组论坛！")]
    public static int ANNOUNCE_BOTTOM_TIP;

    [EditorEnum("千")]
    public static int COMMON_MATH_UNIT_QIAN;

    [EditorEnum("正在检查版本信息")]
    public static int COMMON_CHECK_VERSION_TIP;

    [EditorEnum("正在加载文件: {0}")]
    public static int COMMON_FILE_DOWN_LOAD_SUCCESSED_TIPS;

    /// <summary>
    /// {0} is a file name and {1} a percentage, with % literal. For example, ("a.bundle", 45) gives
    /// "正在加载文件: a.bundle (45%)". COMMON_FILE_DOWN_LOAD_SUCCESSED_TIPS omits the percentage.
    /// </summary>
    [EditorEnum("正在加载文件: {0} ({1}%)")]
    public static int COMMON_FILE_DOWN_LOAD_PROGRESS_TIPS;

    [EditorEnum("加载文件失败: {0}")]
    public static int COMMON_FILE_DOWN_LOAD_FAILED_TIPS;

    [EditorEnum("展翼")]
    public static int WING_ENABLE;

    [EditorEnum("收翼")]
    public static int WING_DISENABLE;

    [EditorEnum("自动化羽")]
    public static readonly int AUTO_WING_ADVANCE;

    [EditorEnum("自动炼羽")]
    public static readonly int AUTO_WING_UP;

    [EditorEnum("化羽成功")]
    public static readonly int WING_ADVANCE_OK;

    [EditorEnum("炼羽成功")]
    public static readonly int WING_UP_OK;

    [EditorEnum("羽翼")]
    public static readonly int WING;

    #region 时装相关

    [EditorEnum("永久有效")]
    public static readonly int Ever_Avtar;


    /// <summary>
    /// The number of days fills {0}. For example, 30 gives "有效期30天". Ever_Avtar above covers the
    /// permanent case with fixed text.
    /// </summary>
    [EditorEnum("有效期{0}天")]
    public static readonly int Time_Avtar;

    /// <summary>
    /// Sits among readonly fields but is itself not readonly, so ordinary static code can assign
    /// it. MAIL_OVER_TIME carries the same text as a separate field.
    /// </summary>
    [EditorEnum("到期时间：")]
    public static int COMMON_DAO_QI_TIME;


    [EditorEnum("到期时间{0}")]
    public static readonly int CDTime_Avtar;


    [EditorEnum("脱下")]
    public static readonly int Un_Avtar;


    [EditorEnum("穿上")]
    public static readonly int On_Avtar;


    [EditorEnum("时装")]
    public static readonly int AVTAR;


    [EditorEnum("[00ff00]【{0}】[-]购买成功")]
    public static readonly int QuickBuyOK;


    /// <summary>
    /// Both the days and the cost are colored and closed. For example, (7, 50) gives
    /// "是否续费[00ff00]7[-]天，消费[00ff00]50[-]元宝". BuyAvtar_Notice takes the item name in full-width
    /// brackets as {0}.
    /// </summary>
    [EditorEnum("是否续费[00ff00]{0}[-]天，消费[00ff00]{1}[-]元宝")]
    public static readonly int AddAvtarTime_Notice;


    [EditorEnum("是否购买[00ff00]【{0}】[-]，消费[00ff00]{1}[-]元宝")]
    public static readonly int BuyAvtar_Notice;


    [EditorEnum("[00ff00]【{0}】[-]续费成功")]
    public static readonly int AddAvtarTimeOK;

    #endregion

    [EditorEnum("神兵")]
    public static readonly int WEAPON;

    #endregion

    #region 界面相关
    #region 通用
    #region 按钮

    [EditorEnum("上一页")]
    public static int COMMON_BUTTON_PREVIOUS_LABEL;

    [EditorEnum("下一页")]
    public static int COMMON_BUTTON_NEXT_LABEL;

    [EditorEnum("({0})")]
    public static int COMMON_PARENTHESES_NAME_LABEL;

    /// <summary>
    /// The property labels color only the label and its full-width colon, then [-] closes before
    /// the value. For example, 1200 gives "[ac6e46]生命：[-]1200", and the value takes whatever color
    /// surrounds the text.
    /// </summary>
    [EditorEnum("[ac6e46]生命：[-]{0}")]
    public static int COMMON_PROPERTY_HP_LABEL;

    [EditorEnum("[ac6e46]攻击：[-]{0}")]
    public static int COMMON_PROPERTY_ATT_LABEL;

    [EditorEnum("[ac6e46]防御：[-]{0}")]
    public static int COMMON_PROPERTY_DEF_LABEL;

    [EditorEnum("[ac6e46]命中：[-]{0}")]
    public static int COMMON_PROPERTY_HIT_LABEL;

    [EditorEnum("[ac6e46]闪避：[-]{0}")]
    public static int COMMON_PROPERTY_AVIOD_LABEL;

    [EditorEnum("[ac6e46]暴击：[-]{0}")]
    public static int COMMON_PROPERTY_CRI_LABEL;

    [EditorEnum("[ac6e46]免暴：[-]{0}")]
    public static int COMMON_PROPERTY_AVIODCRI_LABEL;

    [EditorEnum("[ac6e46]风系攻击：[-]{0}")]
    public static int COMMON_PROPERTY_WIND_ATT_LABEL;

    [EditorEnum("[ac6e46]火系攻击：[-]{0}")]
    public static int COMMON_PROPERTY_FIRE_ATT_LABEL;

    [EditorEnum("[ac6e46]雷系攻击：[-]{0}")]
    public static int COMMON_PROPERTY_THUNDER_ATT_LABEL;

    [EditorEnum("[ac6e46]风系抗性：[-]{0}")]
    public static int COMMON_PROPERTY_WIND_DEF_LABEL;

    [EditorEnum("[ac6e46]火系抗性：[-]{0}")]
    public static int COMMON_PROPERTY_FIRE_DEF_LABEL;

    [EditorEnum("[ac6e46]雷系抗性：[-]{0}")]
    public static int COMMON_PROPERTY_THUNDER_DEF_LABEL;

    [EditorEnum("前往")]
    public static int COMMON_BUTTON_GO_TO_LABEL;

    [EditorEnum("随机")]
    public static int BUTTON_RANDOM_NAME_LABEL;

    [EditorEnum("属性")]
    public static int COMMON_MENU_LABEL_PROPERTY;

    [EditorEnum("称号")]
    public static int COMMON_MENU_LABEL_TITLE;

    [EditorEnum("时装")]
    public static int COMMON_MENU_LABEL_CLOTHES;

    [EditorEnum("时效商场")]
    public static int COMMON_MENU_LABEL_TL_TIME_SHOP;

    [EditorEnum("永久商场")]
    public static int COMMON_MENU_LABEL_FOREVER_SHOP;

    [EditorEnum("我的时装")]
    public static int COMMON_MENU_LABEL_MY_CLOTHES;

    #endregion

    [EditorEnum("战魂等级：")]
    public static int SOUL_LEVEL_LABEL;

    [EditorEnum("变身时长：")]
    public static int SOUL_CHANGE_TIME_LABEL;

    [EditorEnum("月卡")]
    public static int MONTH_CARD_NAME;

    [EditorEnum("个人信息")]
    public static int MIAN_PLAYER_PROPERTY_MINE_LABEL;

    [EditorEnum("基础属性")]
    public static int MIAN_PLAYER_BASE_PROPERTY_LABEL;

    /// <summary>
    /// The value follows a full-width colon. For example, 5321 gives "战斗力：5321". Pet_FightValue
    /// carries the same text as a separate field.
    /// </summary>
    [EditorEnum("战斗力：{0}")]
    public static int COMMON_FIGHT_VALUE;

    /// <summary>
    /// The label is colored b9774b and closed before the value. For example, 800 gives
    /// "[b9774b]经验：[-]800". The COMMON_LEVEL_VALUE to COMMON_MONEY_VALUE texts below use the same
    /// pattern.
    /// </summary>
    [EditorEnum("[b9774b]经验：[-]{0}")]
    public static int COMMON_EXP_VALUE;

    [EditorEnum("背 包")]
    public static int COMMON_BUTTON_BAG_LABEL;

    [EditorEnum("详细属性")]
    public static int COMMON_BUTTON_MORE_PROPERTY_LABEL;


    [EditorEnum("[b9774b]等级：[-]{0}")]
    public static int COMMON_LEVEL_VALUE;

    [EditorEnum("[b9774b]帮会：[-]{0}")]
    public static int COMMON_GROUP_NAME;

    [EditorEnum("[b9774b]称号：[-]{0}")]
    public static int COMMON_TITLE_NAME;

    [EditorEnum("[b9774b]荣誉：[-]{0}")]
    public static int COMMON_HONOR_VALUE;

    [EditorEnum("[b9774b]官职：[-]{0}")]
    public static int COMMON_OFFICIALS_NAME;

    [EditorEnum("[b9774b]战魂：[-]{0}")]
    public static int COMMON_SOUL_NAME;

    [EditorEnum("当前称号：")]
    public static int TITLE_CURRENT_TITLE_LABEL;

    [EditorEnum("所有称号")]
    public static int TITLE_ALL_TITLE_LABEL;

    [EditorEnum("[b9774b]铜钱：[-]{0}")]
    public static int COMMON_MONEY_VALUE;

    [EditorEnum("炼阵消耗")]
    public static int SOUL_LIAN_ZHENG_COST_LABEL;


    [EditorEnum("下一重效果")]
    public static int SOUL_NEXT_EFFECT_LABEL;
    [EditorEnum("占星总属性")]
    public static int ASTROLOGY_TOTAL_PROPERTY_TITLE_LABEL;

    #region 羽翼

    /// <summary>
    /// Only the label is colored, and the cost follows after a space. For example, 3000 gives
    /// "[ffe4c7]升级消耗：铜钱[-] 3000".
    /// </summary>
    [EditorEnum("[ffe4c7]升级消耗：铜钱[-] {0}")]
    public static int WING_LEVEL_UP_COST_LABEL;

    /// <summary>
    /// The \n escape stacks the two characters vertically, so this renders as one character per
    /// line.
    /// </summary>
    [EditorEnum("顶\n级")]
    public static int COMMON_LAST_LEVEL_V;

    [EditorEnum("羽翼说明")]
    public static int WING_HELP_TITLE;


    [EditorEnum("1.炼羽可以提高羽翼等级获得属性成长")]
    public static int WING_HELP_DES1;


    [EditorEnum("2.化羽可以令羽翼进化到新的姿态并获得属性成长")]
    public static int WING_HELP_DES2;


    #endregion

    [EditorEnum("单击上马")]
    public static int GUIDE_HORSE_CLICK_UP_PROMPT;

    [EditorEnum("名次")]
    public static int CONTEST_VIEW_RANK_TITLE1;

    [EditorEnum("玩家名")]
    public static int CONTEST_VIEW_RANK_TITLE2;

    [EditorEnum("勋章数")]
    public static int CONTEST_VIEW_RANK_TITLE3;

    [EditorEnum("职业")]
    public static int CONTEST_VIEW_RANK_TITLE4;

    [EditorEnum("国家")]
    public static int CONTEST_VIEW_RANK_TITLE5;

    [EditorEnum("帮会")]
    public static int CONTEST_VIEW_RANK_TITLE6;

    [EditorEnum("等级")]
    public static int COMMON_TAB_LEVEL_LABEL;

    [EditorEnum("签到")]
    public static int COMMON_TAB_SIGN_IN_LABEL;

    #region 角色属性

    /// <summary>
    /// The MIAN_PLAYER_PROPERTY_MORE_PRO1 to PRO13 texts are fixed one-line descriptions of each
    /// attribute, with no arguments. Their order here is not the same as the order of the
    /// COMMON_PROPERTY labels above.
    /// </summary>
    [EditorEnum("生命决定你的生存能力")]
    public static int MIAN_PLAYER_PROPERTY_MORE_PRO1;

    [EditorEnum("攻击影响角色的输出伤害")]
    public static int MIAN_PLAYER_PROPERTY_MORE_PRO2;

    [EditorEnum("防御能减少被攻击的伤害")]
    public static int MIAN_PLAYER_PROPERTY_MORE_PRO3;

    [EditorEnum("暴击影响攻击的暴击概率")]
    public static int MIAN_PLAYER_PROPERTY_MORE_PRO4;

    [EditorEnum("免暴能降低被暴击的概率")]
    public static int MIAN_PLAYER_PROPERTY_MORE_PRO5;

    [EditorEnum("命中影响攻击的命中概率")]
    public static int MIAN_PLAYER_PROPERTY_MORE_PRO6;

    [EditorEnum("闪避能降低被命中的概率")]
    public static int MIAN_PLAYER_PROPERTY_MORE_PRO7;

    [EditorEnum("火系攻击影响角色的火属性伤害")]
    public static int MIAN_PLAYER_PROPERTY_MORE_PRO8;

    [EditorEnum("火系抗性减少被火属性造成的伤害")]
    public static int MIAN_PLAYER_PROPERTY_MORE_PRO9;

    [EditorEnum("雷系攻击影响角色的雷属性伤害")]
    public static int MIAN_PLAYER_PROPERTY_MORE_PRO10;

    [EditorEnum("雷系抗性减少被雷属性造成的伤害")]
    public static int MIAN_PLAYER_PROPERTY_MORE_PRO11;

    [EditorEnum("风系攻击影响角色的风属性伤害")]
    public static int MIAN_PLAYER_PROPERTY_MORE_PRO12;

    [EditorEnum("风系抗性能减少被风属性造成的伤害")]
    public static int MIAN_PLAYER_PROPERTY_MORE_PRO13;

    [EditorEnum("详细属性")]
    public static int MIAN_PLAYER_PROPERTY_MORE_PRO_TITLE;

    #endregion

    [EditorEnum("铜钱")]
    public static int BATTLE_FIELD_RESULT_MONEY;

    [EditorEnum("荣誉")]
    public static int BATTLE_FIELD_RESULT_HONOR;

    [EditorEnum("经验")]
    public static int BATTLE_FIELD_RESULT_EXP;

    #endregion

    #region 提示界面

    [EditorEnum("战 魂")]
    public static int SOUL_MODAL_DIALOG_TITLE;


    [EditorEnum("排名")]
    public static int CHARTS_GROUP_NOMAL_TITLE1;

    [EditorEnum("等级")]
    public static int CHARTS_GROUP_NOMAL_TITLE2;

    [EditorEnum("国家")]
    public static int CHARTS_GROUP_NOMAL_TITLE3;

    [EditorEnum("帮主")]
    public static int CHARTS_GROUP_NOMAL_TITLE4;

    [EditorEnum("帮会")]
    public static int CHARTS_GROUP_NOMAL_TITLE5;

    [EditorEnum("第一名")]
    public static int CONTEST_VIEW_FIRST_TITLE;

    [EditorEnum("第二名")]
    public static int CONTEST_VIEW_SECOND_TITLE;

    [EditorEnum("第三名")]
    public static int CONTEST_VIEW_THIRD_TITLE;

    #region 活动界面

    [EditorEnum("总共截获箭矢：")]
    public static int CAO_CHUAN_JIE_JIAN_LABEL1;

    [EditorEnum("可兑换铜钱：")]
    public static int CAO_CHUAN_JIE_JIAN_LABEL2;

    [EditorEnum("使用元宝可以获得双倍铜钱")]
    public static int CAO_CHUAN_JIE_JIAN_LABEL3;

    [EditorEnum("数量：")]
    public static int MY_STERY_SHOP_ITEM_NUM_LABEL;

    #endregion

    [EditorEnum("等级：")]
    public static int COMMON_LEVEL_COLON_LABEL;

    [EditorEnum("羽翼等级：")]
    public static int WING_LEVEL_COLON_LABEL;

    [EditorEnum("地图")]
    public static int MAIN_FACE_MINI_MAP_ICON_NAME;

    [EditorEnum("GM客服：")]
    public static int SETING_IOS_GM_COMPANY_SERVICE_LABEL;


    [EditorEnum("官方客服：[ffe4c7]800000001")]
    public static int SETING_IOS_GM_COMPANY_SERVICE;


    [EditorEnum("玩家交流：")]
    public static int SETING_IOS_PLAYER_CHAT_LABEL;


    [EditorEnum("百度贴吧：[ffe4c7]三国战神")]
    public static int SETING_IOS_BAIDU_TEIBA;


    [EditorEnum("玩家QQ群： [ffe4c7]100000000")]
    public static int SETING_IOS_PLAYER_QQ_GROUP;


    [EditorEnum("玩家QQ群： [ffe4c7]100000000")]
    public static int SETING_IOS_PLAYER_QQ_GROUP_APPLE;


    [EditorEnum("GM客服：")]
    public static int SETING_ANDROID_GM_COMPANY_SERVICE_LABEL;


    [EditorEnum("客服微信:gm-example")]
    public static int SETING_ANDROID_COMPANY_WECHAT;


    [EditorEnum("玩家QQ群： [ffe4c7]100000000")]
    public static int SETING_ANDROID_PLAYER_QQ_GROUP;


    [EditorEnum("百度贴吧：[ffe4c7]三国战神")]
    public static int SETING_ANDROID_BAIDU_TEIBA;


    [EditorEnum("客服电话：[ffe4c7]000-00000000")]
    public static int SETING_ANDROID_SERVICE_PHONE;


    [EditorEnum("客服QQ：[ffe4c7]800000002")]
    public static int SETING_ANDROID_SERVICE_QQ;


    [EditorEnum("任务数量：")]
    public static int EMPEROR_TASK_COUNT_LABEL;


    [EditorEnum("删档封测期间充值未开放。")]
    public static int RECHARGE_IS_NOT_OPEN_PROMPT;

    #endregion

    #region 国家

    [EditorEnum("魅力：{0}")]
    public static int COUNTRY_CHARM;


    [EditorEnum("{0}元宝")]
    public static int COUNTRY_BUTTON_GOLD;


    [EditorEnum("{0}对你说：{1}")]
    public static int COUNTRY_THANK_SAY;


    /// <summary>
    /// The 2、 item number is literal here, whereas CAMP_NOTICE2 takes its number as {0}. For
    /// example, 20 gives "2、20点结束". COUNTRY_ELECTION_BEGIN_TIME has the same shape for the start
    /// hour.
    /// </summary>
    [EditorEnum("2、{0}点结束")]
    public static int COUNTRY_ELECTION_END_TIME;


    [EditorEnum("2、{0}点开始")]
    public static int COUNTRY_ELECTION_BEGIN_TIME;

    [EditorEnum("你还未加入国家")]
    public static int COUNTRY_NOT_JOIN_CAMP;

    /// <summary>
    /// Two colors, each closed, wrap the label and the value. For example, 1500 gives
    /// "我的[e58722]声望：[-][fed943]1500[-]". COUNTRY_MY_OFFICIAL_NAME takes the post name instead.
    /// </summary>
    [EditorEnum("我的[e58722]声望：[-][fed943]{0}[-]")]
    public static int COUNTRY_MY_PRESTIGE_NAME;

    [EditorEnum("我的[e58722]官职：[-][fed943]{0}[-]")]
    public static int COUNTRY_MY_OFFICIAL_NAME;


    /// <summary>
    /// The level fills {0}. For example, 35 gives "等级达到35级才可参与投票".
    /// </summary>
    [EditorEnum("等级达到{0}级才可参与投票")]
    public static int COUNTRY_VOTE_LIMIT_LEVEL;

    #region 国家任务相关

    /// <summary>
    /// The four COUNTRY_TASK_AWARD texts color only the reward name and place the amount after a
    /// full-width colon. For example, 500 gives "[ac6e46]经验[-]：500".
    /// </summary>
    [EditorEnum("[ac6e46]经验[-]：{0}")]
    public static int COUNTRY_TASK_AWARD_EXP;

    [EditorEnum("[ac6e46]铜钱[-]：{0}")]
    public static int COUNTRY_TASK_AWARD_MONEY;

    [EditorEnum("[ac6e46]荣誉[-]：{0}")]
    public static int COUNTRY_TASK_AWARD_HONOR;

    [EditorEnum("[ac6e46]声望[-]：{0}")]
    public static int COUNTRY_TASK_AWARD_REPUTATION;

    [EditorEnum("幸运儿，你获得了一个国家任务")]
    public static int COUNTRY_TASK_RECEIVE_PROMPT;

    [EditorEnum("很遗憾，你未完成国王派遣给你的国家任务")]
    public static int COUNTRY_TASK_NO_COMPLETE_PROMPT;

    #endregion

    [EditorEnum("发送礼包")]
    public static int COUNTRY_SPECIAL_SEND_GIFT_LABEL;

    [EditorEnum("领取礼包")]
    public static int COUNTRY_SPECIAL_GET_GIFT_LABEL;

    [EditorEnum("感谢您的支持，我一定会不负您的厚望的！")]
    public static int COUNTRY_ELECTION_SAY_THANK1;

    [EditorEnum("英明的选择，我定将带领国家走向新的辉煌！")]
    public static int COUNTRY_ELECTION_SAY_THANK2;

    [EditorEnum("你绝不会后悔你的选择，三国霸业必将在我手中达成！")]
    public static int COUNTRY_ELECTION_SAY_THANK3;

    [EditorEnum("国战进行中 {0}")]
    public static int COUNTRY_WARING_CD;

    [EditorEnum("国战倒计时 {0}")]
    public static int COUNTRY_WARPRE_CD;

    [EditorEnum("水晶血条")]
    public static int COUNTRY_WAR_CRYSTAL_TITLE_LABEL;

    [EditorEnum("个人积分：{0}")]
    public static int COUNTRY_WAR_MY_SCORE;

    /// <summary>
    /// Only the value is colored white and closed. For example, "回复生命" gives "功效：[ffffff]回复生命[-]".
    /// COUNTRY_WAR_SHOP_ITEM_PRICE formats the price the same way.
    /// </summary>
    [EditorEnum("功效：[ffffff]{0}[-]")]
    public static int COUNTRY_WAR_SHOP_ITEM_EFFECT;

    [EditorEnum("价格：[ffffff]{0}[-]")]
    public static int COUNTRY_WAR_SHOP_ITEM_PRICE;

    [EditorEnum("冷却时间结束后才可再次购买")]
    public static int COUNTRY_WAR_SHOP_ITEM_CDING_PROMPT;

    [EditorEnum("{0}秒")]
    public static int COUNTRY_WAR_SHOP_ITEM_BUY_CD_PROMPT;

    [EditorEnum("活动规则")]
    public static int COUNTRY_WAR_RULE_CAPTION1;

    [EditorEnum("活动奖励")]
    public static int COUNTRY_WAR_RULE_CAPTION2;

    [EditorEnum("胜")]
    public static int COUNTRY_WAR_RESULT_WIN;

    [EditorEnum("负")]
    public static int COUNTRY_WAR_RESULT_LOSE;

    [EditorEnum("平")]
    public static int COUNTRY_WAR_RESULT_DRAW;

    [EditorEnum("胜负：{0}")]
    public static int COUNTRY_WAR_RESULT_LABEL;

    [EditorEnum("官位：{0}")]
    public static int COUNTRY_WAR_AWARD_OFFICIAL_LABEL;

    /// <summary>
    /// Takes two country names. For example, ("蜀国", "魏国") gives "蜀国与魏国的国战开启，勇士们，让敌人的鲜血洒在战场上吧！".
    /// </summary>
    [EditorEnum("{0}与{1}的国战开启，勇士们，让敌人的鲜血洒在战场上吧！")]
    public static int COUNTRY_WAR_BEGIN_SUB_EVENT;

    [EditorEnum("国战结束，{0}在本次国战中取得胜利。")]
    public static int COUNTRY_WAR_END_SUB_EVENT;

    /// <summary>
    /// {0} and {1} are joined with no separator, so two country names run together. For example,
    /// ("蜀国", "吴国") gives "国战结束，蜀国吴国在本次国战中打成平局。".
    /// </summary>
    [EditorEnum("国战结束，{0}{1}在本次国战中打成平局。")]
    public static int COUNTRY_WAR_END_DRAW_SUB_EVENT;

    [EditorEnum("购买血瓶成功!")]
    public static int COUNTRY_WAR_BUY_ITEM_SUCCESS;

    [EditorEnum("恭喜您官拜：")]
    public static int COUNTRY_POSITION_PROPMT;

    /// <summary>
    /// The remaining and total counts fill {0} and {1}. For example, (2, 3) gives "今日剩余次数 2/3".
    /// </summary>
    [EditorEnum("今日剩余次数 {0}/{1}")]
    public static int COUNTRY_KING_SEND_GIFT_REMAIN_TIMES;

    [EditorEnum("今日发放礼包次数已用完")]
    public static int COUNTRY_KING_SEND_GIFT_REMAIN_ZERO;

    [EditorEnum("今日颁布任务次数已用完")]
    public static int COUNTRY_KING_PUBLISH_TASK_REMAIN_ZERO;

    [EditorEnum("今日实行边境警戒次数已用完")]
    public static int COUNTRY_KING_BORDER_ALERT_REMAIN_ZERO;

    [EditorEnum("陛下您是否要大开国库，赏赐于民？")]
    public static int COUNTRY_KING_SEND_GIFT_PROMPT;

    [EditorEnum("陛下您是否要颁布国家任务？")]
    public static int COUNTRY_KING_SEND_TASK_PROMPT;

    [EditorEnum("陛下是否更衣？")]
    public static int COUNTRY_KING_CLOTHES_PROMPT;

    [EditorEnum("陛下您是否实行边境警戒？")]
    public static int COUNTRY_KING_BORDER_ALERT_PROMPT;

    [EditorEnum("国王特权")]
    public static int COUNTRY_KING_SEND_GIFT_TITLE;

    [EditorEnum("禁言")]
    public static int COUNTRY_KING_FORBID_LABEL;

    [EditorEnum("请输入要禁言玩家名字")]
    public static int COUNTRY_KING_INPUT_PLAYER_NAME_LABEL;

    [EditorEnum("声望排行榜")]
    public static int PRESTIGE_RANK_TITLE_LABEL;

    [EditorEnum("排名")]
    public static int PRESTIGE_RANK_LABEL;

    [EditorEnum("玩家名称")]
    public static int PRESTIGE_RANK_NAME_LABEL;

    [EditorEnum("官职")]
    public static int PRESTIGE_RANK_OFFICIAL_LABEL;

    [EditorEnum("声望")]
    public static int PRESTIGE_RANK_PRESTIGE_LABEL;


    /// <summary>
    /// Four arguments: a country, an opponent, a streak count and a name. For example, ("蜀国", "魏国",
    /// 3, "X") gives "蜀国在对魏国战中取得3连胜，X战绩位于榜首".
    /// </summary>
    [EditorEnum("{0}在对{1}战中取得{2}连胜，{3}战绩位于榜首")]
    public static int COUNTRY_WAR_LOG_DES1;

    [EditorEnum("{0}在对{1}战中打成平局")]
    public static int COUNTRY_WAR_LOG_DES_DRAW;

    [EditorEnum("未上榜")]
    public static int COUNTRY_NOT_FIND_MY_PRESTIGE_RANK;

    [EditorEnum("我的排名：{0}")]
    public static int COUNTRY_MY_PRESTIGE_RANK;

    /// <summary>
    /// The page number goes inside full-width parentheses. For example, 2 gives "(所在页：2)".
    /// </summary>
    [EditorEnum("(所在页：{0})")]
    public static int COUNTRY_MY_PRESTIGE_RANK_PAGE;

    [EditorEnum("只有国王才能执行特权")]
    public static int COUNTRY_SPECIAL_PROMPT1;

    [EditorEnum("请输入要禁言的玩家名字")]
    public static int COUNTRY_SPECIAL_INPUT_NAME_PROMPT;

    [EditorEnum("您已经更衣")]
    public static int COUNTRY_SPECIAL_KING_ATTIRED_PROMPT;


    #endregion

    #region 副本


    /// <summary>
    /// Three rule lines in white, each closed by [-] and ended with \n, including a trailing \n
    /// after the last. The half-hour interval, the five-point recovery and the VIP rule are literal
    /// text.
    /// </summary>
    [EditorEnum("[ffffff]1、当前副本通关后才能进行扫荡[-]\n[ffffff]2、军令每半小时会自动恢复5点[-]\n[ffffff]3、VIP等级越高，购买军令次数越多[-]\n")]
    public static readonly int DUNGEON_VIP_MORE_REWARD;

    [EditorEnum("付费{0}元宝\n有机率开出高级道具")]
    public static int DUNGEON_GOT_HIGH_THING_BY_AMOUNT;

    [EditorEnum("剩余时间")]
    public static int DUNGEON_REMAIN_TIME;

    [EditorEnum("未找到指定副本")]
    public static int DUNGEON_NOT_FIND_SPECIAL_IT;

    [EditorEnum("今日次数")]
    public static int DUNGEON_TODAY_FREE_TIME;

    /// <summary>
    /// The cost fills {0}. For example, 30 gives "是否花费30元宝立即结束扫荡？".
    /// </summary>
    [EditorEnum("是否花费{0}元宝立即结束扫荡？")]
    public static int DUNGEON_FINISH_RAIDS;

    [EditorEnum("确定退出副本?")]
    public static int DUNGEON_IS_EXIT_DUNGEON;

    [EditorEnum("退出副本")]
    public static int DUNGEON_EXIT_DUNGEON_TEXT;

    [EditorEnum("轮数")]
    public static int DUNGEON_TIMES;

    [EditorEnum("副本邀请")]
    public static int DUNGEON_INVITE_FRIEND;


    /// <summary>
    /// Takes an inviter and a destination. For example, ("X", "群英会") gives "X邀请您进入群英会".
    /// </summary>
    [EditorEnum("{0}邀请您进入{1}")]
    public static int DUNGEON_INVITE_YOU_COME_IN;

    [EditorEnum("今日收费次数")]
    public static int DUNGEON_TODAY_PAY_TIME;

    [EditorEnum("怪物剩余数量")]
    public static int ENEMY_LEFT;


    [EditorEnum("{0}级")]
    public static int LEVEL;

    [EditorEnum("当前军令")]
    public static int CUR_MILITARY_ORDER;

    [EditorEnum("军令消耗")]
    public static int NEED_MILITARY_ORDER;


    [EditorEnum("军令不足,无法进入副本")]
    public static int MILITARY_ORDER_NOT_ENOUGH;

    [EditorEnum("军令已满")]
    public static int MILITARY_IS_MAX;


    [EditorEnum("军令购买次数已达上限")]
    public static int MILITARY_BUY_IS_MAX;

    [EditorEnum("军令购买")]
    public static int MILITARY_BUY_TITLE;

    [EditorEnum("是否花费{0}元宝购买军令")]
    public static int MILITARY_BUY_CONTENT;

    [EditorEnum("只有VIP玩家才可购买军令")]
    public static int VIP_CAN_BUY_MILITARY;


    /// <summary>
    /// Takes the amount in green, after which the color switches to white instead of closing. For
    /// example, 5 gives "恢复[00ff00]5[ffffff]军令". SYSTEM_USE_MILITARY_ORDER does the same for
    /// consumption.
    /// </summary>
    [EditorEnum("恢复[00ff00]{0}[ffffff]军令")]
    public static readonly int SYSTEM_GET_MILITARY_ORDER;


    [EditorEnum("消耗[00ff00]{0}[ffffff]军令")]
    public static readonly int SYSTEM_USE_MILITARY_ORDER;


    [EditorEnum("确定进入副本?")]
    public static int DUNGEON_IS_ENTER_DUNGEON;

    [EditorEnum("秒后默认退出关卡")]
    public static int DUNGEON_DEFAULT_EXIT_BY_SECOND;


    [EditorEnum("秒后默认复活点复活")]
    public static int DUNGEON_RELIFE_BY_SECOND;

    /// <summary>
    /// The cost fills {0}. For example, 10 gives "花费10元宝立刻原地复活，状态恢复正常，血瓶补满。".
    /// </summary>
    [EditorEnum("花费{0}元宝立刻原地复活，状态恢复正常，血瓶补满。")]
    public static int DUNGEON_SPEND_AMOUNT_RELIVE;


    [EditorEnum("最高纪录：{0}关")]
    public static int DUNGEON_THE_PASS_MAX_RECORD;

    /// <summary>
    /// Takes used-or-remaining and total counts. For example, (1, 2) gives "免费进入次数：1/2".
    /// </summary>
    [EditorEnum("免费进入次数：{0}/{1}")]
    public static int DUNGEON_FREE_JOIN_TIME;

    /// <summary>
    /// The 30-second step is literal, and only the per-step cost is an argument. For example, 5
    /// gives "立即结束每30秒花费5元宝".
    /// </summary>
    [EditorEnum("立即结束每30秒花费{0}元宝")]
    public static int DUNGEON_OVER_FIGHT_BY_AMOUNT;

    [EditorEnum("第{0}关")]
    public static int DUNGEON_THE_PASS_NUMBER;

    /// <summary>
    /// The three-attempt threshold is literal text, so a different threshold means editing the
    /// string.
    /// </summary>
    [EditorEnum("剩余次数不够3次")]
    public static int DUNGEON_REMAIN_TIME_NOT_THREE_TIME;

    #region 活动活动

    [EditorEnum("活动尚未开启")]
    public static int ACTIVITY_IS_CLOSED;

    [EditorEnum("等级过低，无法进入")]
    public static int ACTIVITY_LEVEL_TOO_LOWER;

    [EditorEnum("等级过高，无法进入")]
    public static int ACTIVITY_LEVEL_TOO_HIGHER;

    #endregion

    #region 群雄逐鹿

    [EditorEnum("匹配失败")]
    public static int BATTLEFIELD_MATCH_FAILED;

    #endregion

    /// <summary>
    /// The four OFFLINE_ARENA texts cover attacking or being attacked, and winning or losing. Only
    /// the two outcomes that change a rank take {1}. For example, ("X", 12) here gives
    /// "...你[00FF00]获胜[FFFFFF]了，排名升至12位" after the opening clause.
    /// </summary>
    [EditorEnum("[FFFFFF]你对[EF8C08]{0}[FFFFFF]发起挑战，你[00FF00]获胜[FFFFFF]了，排名升至{1}位")]
    public static int OFFLINE_ARENA_FIGHT_WIN;

    [EditorEnum("[FFFFFF]你对[EF8C08]{0}[FFFFFF]发起挑战，你[FF0000]战败[FFFFFF]了，排名不变")]
    public static int OFFLINE_ARENA_FIGHT_FAIL;

    [EditorEnum("[EF8C08]{0}[FFFFFF]对你发起挑战，你[00FF00]获胜[FFFFFF]了，排名不变")]
    public static int OFFLINE_ARENA_FIGHTED_WIN;

    [EditorEnum("[EF8C08]{0}[FFFFFF]对你发起挑战，你[FF0000]战败[FFFFFF]了，排名降至{1}位")]
    public static int OFFLINE_ARENA_FIGHTED_FAIL;

    [EditorEnum("今日次数已用完")]
    public static int OFFLINE_ARENA_NO_COUNT;

    #region 守卫汉帝

    [EditorEnum("怪物即将开始攻击")]
    public static int DUNGEON_KING_DEFENCE_START;

    [EditorEnum("守卫汉帝次数")]
    public static int KING_PROTECT_FREE_COUNT;

    [EditorEnum("守卫汉帝付费次数")]
    public static int KING_PROTECT_PAY_COUNT;

    #endregion

    [EditorEnum("战斗即将开始")]
    public static int FIGHT_WILL_START;


    #region 单挑

    /// <summary>
    /// Takes the remaining and total counts. For example, (3, 5) gives "今日剩余次数：3/5".
    /// </summary>
    [EditorEnum("今日剩余次数：{0}/{1}")]
    public static int RIDINGALONE_COUNT;

    /// <summary>
    /// The extra attempt count fills {0} inside a gold color that is never closed. For example, 2
    /// gives "[e1a021]成为VIP可以增加2次挑战次数".
    /// </summary>
    [EditorEnum("[e1a021]成为VIP可以增加{0}次挑战次数")]
    public static int RIDINGALONE_VIP;

    [EditorEnum("简单模式")]
    public static int RIDINGALONE_MODE_SIMPLE;

    [EditorEnum("困难模式")]
    public static int RIDINGALONE_MODE_DIFFICULT;

    [EditorEnum("噩梦模式")]
    public static int RIDINGALONE_MODE_NIGHTMARE;


    [EditorEnum("层")]
    public static int RIDINGALONE_LEVEL;


    [EditorEnum("很遗憾，未上榜")]
    public static int RIDINGALONE_NO_RANK;

    [EditorEnum("请先通过简单模式")]
    public static int RIDINGALONE_PROMPT_PASS_NORMAL;

    [EditorEnum("请先通过困难模式")]
    public static int RIDINGALONE_PROMPT_PASS_DIFFICULT;

    #endregion

    #region 神女峰

    [EditorEnum("是否挑战{0}玩家")]
    public static int OFFLINEARENA_CONFIRM_FIGHT;

    #endregion

    #region 伏牛山招募库

    [EditorEnum("需等级达到25级")]
    public static int ONLINEHOOK_LEVEL_NOTENOUGH;

    #endregion

    [EditorEnum("该功能暂时未开放，敬请期待！")]
    public static int FUNCTION_NOT_OPEN_PROMPT;

    [EditorEnum("是否花费[00ff00]{0}[-]元宝开始扫荡？")]
    public static int RIDINGALONE_RAIDS_PROMPT;

    [EditorEnum("是否花费{0}元宝挑战{1}玩家？")]
    public static int OFFLINEARENA_CONFIRM_FIGHT_PAY;

    #region 副本目标

    /// <summary>
    /// The general goal line takes a goal name, a current count and a target count. For example,
    /// ("采集", 2, 5) gives "采集：2/5". GROUP_DUNGEON_MONSTER_GOAL_PROMPT hard-codes the kill label.
    /// </summary>
    [EditorEnum("{0}：{1}/{2}")]
    public static int GROUP_DUNGEON_GOAL_PROMPT;

    [EditorEnum("杀怪：{0}/{1}")]
    public static int GROUP_DUNGEON_MONSTER_GOAL_PROMPT;

    #endregion


    /// <summary>
    /// {0} goes inside full-width brackets and {1} follows the letter Q. For example, ("X", 3)
    /// gives "群英会【X】Q3". TEAMVIEW_KING_PROTECT needs only the Q number.
    /// </summary>
    [EditorEnum("群英会【{0}】Q{1}")]
    public static int TEAMVIEW_HERO_HALL;

    [EditorEnum("守卫汉帝Q{0}")]
    public static int TEAMVIEW_KING_PROTECT;

    #region 亡灵塔

    [EditorEnum("第{0}层")]
    public static int ARES_TOWER_LEVEL_INFO;

    /// <summary>
    /// Takes the floor reached and the cost. For example, (15, 30) gives
    /// "扫荡可立即完成最高记录第15层，并获得全部奖励。需消耗元宝30个".
    /// </summary>
    [EditorEnum("扫荡可立即完成最高记录第{0}层，并获得全部奖励。需消耗元宝{1}个")]
    public static int ARES_TOWER_RAIDS_PROMPT;

    [EditorEnum("未闯过第一层")]
    public static int ARES_TOWER_NO_FINISH_LEVEL_PROMPT;

    [EditorEnum("扫荡可获得前{0}层所有奖励，并进入下一层直接挑战")]
    public static int ARES_TOWER_RAIDS_PROMPT1;

    [EditorEnum("扫荡可获得{0}层所有奖励")]
    public static int ARES_TOWER_RAIDS_PROMPT_ALL;

    [EditorEnum("暴击")]
    public static int DAMAGE_INFO_BAO_JI;

    [EditorEnum("闪避")]
    public static int DAMAGE_INFO_SHAN_BI;

    #endregion

    #region 单挑活动

    [EditorEnum("地狱模式")]
    public static int RIDINGALONE_MODE_DEAD;

    [EditorEnum("请先通过噩梦模式")]
    public static int RIDINGALONE_PROMPT_PASS_NIGHTMARE;

    /// <summary>
    /// Neither slot is padded. For example, 3 minutes 5 seconds gives "3分5秒", not "3分05秒".
    /// </summary>
    [EditorEnum("{0}分{1}秒")]
    public static int DUNGEON_PASS_USETIMT;

    #endregion

    #region 单挑祭剑

    [EditorEnum("今日祭剑剩余次数：{0}/{1}")]
    public static int SWORD_COUNT;

    #endregion

    #region 扫荡可优化

    /// <summary>
    /// DUNGEON_RAIDS_CONTINUE_LABEL1 and DUNGEON_ITEM_SHAO_DANG_LABEL1 carry this exact text, with
    /// the same \n line break, as separate fields. The VIP-7 line likewise appears three times
    /// under different names.
    /// </summary>
    [EditorEnum("该关卡扫荡结束后\n才能继续挑战")]
    public static int DUNGEON_RAIDS_OVER_LABEL;

    [EditorEnum("扫荡中...")]
    public static int DUNGEON_RAIDS_SHAO_DANGING_LABEL;

    [EditorEnum("VIP达到7级可立即结束扫荡")]
    public static int DUNGEON_RAIDS_CONTINUE_VIP7_LABEL;

    #endregion

    #region 副本状态

    [EditorEnum("任务副本")]
    public static int DUNGEON_RAIDS_TASK_FUBENG_LABEL;

    [EditorEnum("立即结束")]
    public static int DUNGEON_RAIDS_IMM_FINISH_LABEL;

    [EditorEnum("可挑战")]
    public static int DUNGEON_CHALLENGEABLE_LABEL;

    [EditorEnum("请通关前一关卡")]
    public static int DUNGEON_INVALID_PROMPT_LABEL;

    #endregion

    [EditorEnum("该关卡扫荡结束后\n才能继续挑战")]
    public static int DUNGEON_RAIDS_CONTINUE_LABEL1;

    [EditorEnum("VIP达到7级可立即结束扫荡")]
    public static int DUNGEON_RAIDS_CONTINUE_VIP7_LABEL1;


    /// <summary>
    /// Similar to GROUP_WARM_TIPS, which breaks its last line differently with \n and added spaces.
    /// The two are independent, so editing one does not change the other.
    /// </summary>
    [EditorEnum("温馨提示：\n1、每日00：00重置帮会任务\n2、帮会任务可获得帮会贡献和帮会资金")]
    public static int DUNGEON_ANNOUNCEMENT_QUEST_DES_LABEL;

    #endregion

    #region 装备


    [EditorEnum("这是其他职业的装备")]
    public static readonly int EQUIP_OCCUPATION;

    [EditorEnum("现在还不能更换装备")]
    public static readonly int EQUIP_MUTEX;

    [EditorEnum("不能装备在这个位置")]
    public static readonly int EQUIP_NOTEQUIP;

    [EditorEnum("不能显示装备")]
    public static readonly int EQUIP_NOTSHOWEQUIP;

    [EditorEnum("已绑定")]
    public static readonly int EQUIP_BINDED;

    [EditorEnum("未绑定")]
    public static readonly int EQUIP_NOT_BIND;

    [EditorEnum("等级：")]
    public static readonly int EQUIP_REQUEST_LEVEL;

    [EditorEnum("职业：")]
    public static readonly int EQUIP_REQUEST_OCCU;

    [EditorEnum("卖价：")]
    public static readonly int EQUIP_SALE_PRICE;

    [EditorEnum("装 备")]
    public static readonly int EQUIP_TAKE_EQUIP;

    [EditorEnum("未装备")]
    public static readonly int EQUIP_NOT_TAKE_EQUIP;

    [EditorEnum("卸 下")]
    public static readonly int EQUIP_TAKE_DOWN;

    [EditorEnum("已装备")]
    public static readonly int EQUIP_TOKEN_EQUIP;

    [EditorEnum("不能使用该道具")]
    public static readonly int NO_EQUIP_POS;

    [EditorEnum("装备不存在")]
    public static readonly int EQUIP_NOTEXISTS;


    [EditorEnum("[未锻造]")]
    public static readonly int EQUIP_NO_FORGE;

    /// <summary>
    /// The percentage fills {0}, with % literal. For example, 5 gives "装备全属性+5%".
    /// </summary>
    [EditorEnum("装备全属性+{0}%")]
    public static readonly int EQUIP_ALL_PROPERTY_ADD;

    /// <summary>
    /// Takes a color-tier name and a percentage. Passing the EQUIP_ALL_PROPERTY_ADD_BLUE text and 3
    /// gives "恭喜你，激活蓝色隐藏属性，所有装备属性+3%".
    /// </summary>
    [EditorEnum("恭喜你，激活{0}隐藏属性，所有装备属性+{1}%")]
    public static readonly int EQUIP_ALL_PROPERTY_ADD_PROMPT;

    [EditorEnum("绿色")]
    public static readonly int EQUIP_ALL_PROPERTY_ADD_GREEN;

    [EditorEnum("蓝色")]
    public static readonly int EQUIP_ALL_PROPERTY_ADD_BLUE;

    [EditorEnum("紫色")]
    public static readonly int EQUIP_ALL_PROPERTY_ADD_PURPLE;

    [EditorEnum("橙色")]
    public static readonly int EQUIP_ALL_PROPERTY_ADD_ORANGE;

    [EditorEnum("金色")]
    public static readonly int EQUIP_ALL_PROPERTY_ADD_ALL_ORANGE;

    [EditorEnum("装备进阶失败")]
    public static readonly int EQUIP_COMPOSE_FAILED;

    [EditorEnum("该装备已进阶到最高品阶，不能继续进阶")]
    public static readonly int EQUIP_COMPOSE_MAX_LEVEL;

    [EditorEnum("[FF0000](该装备已强化到最大等级，不能继续强化)")]
    public static readonly int EQUIP_ENCHANCE_ALREADLY_MAX_LEVEL;


    /// <summary>
    /// The tier name fills {0}. For example, "四阶" gives "需要进阶为四阶装备才能继续锻造".
    /// </summary>
    [EditorEnum("需要进阶为{0}装备才能继续锻造")]
    public static readonly int EQUIP_QUALITY_LIMIT_MAX_LEVEL;

    /// <summary>
    /// The value follows a white color that is never closed. EQUIP_AUALITY_STEP further down has no
    /// slot at all and ends with an open color, so anything appended after it takes that color.
    /// </summary>
    [EditorEnum("品阶：[FFFFFF]{0}")]
    public static readonly int EQUIP_QUALITY_STEP;

    [EditorEnum("该装备已锻造到最高品质，不能继续锻造")]
    public static readonly int EQUIP_QUALITY_MAX_LEVEL;


    [EditorEnum("没有装备无法打开装备界面")]
    public static readonly int EQUIP_NO_EQUIP;


    [EditorEnum("装备进阶成功")]
    public static int EQUIP_CONVERT_SUCCESS;


    [EditorEnum("品质激活")]
    public static int EQUIP_QUALITY_JIHUO_TIP;

    [EditorEnum("已激活")]
    public static int EQUIP_QUALITY_YIJIHUO_TIP;

    [EditorEnum("品质锻造上限")]
    public static int EQUIP_PINZHI_SHANGXIAN_TIP;

    [EditorEnum("品质")]
    public static int EQUIP_PINZHI_TIP;


    /// <summary>
    /// The step count of five is literal, and the equipment name fills {0}. For example, "X" gives
    /// "请先将X提升到5阶".
    /// </summary>
    [EditorEnum("请先将{0}提升到5阶")]
    public static int EQUIP_COMPOSE_NEED_EQUIP;

    [EditorEnum("装备合成成功")]
    public static readonly int EQUIP_COMPOSE_SUCCESS;

    [EditorEnum("基础属性")]
    public static int EQUIP_TIP_CAPTION_BASE;

    [EditorEnum("品质属性")]
    public static int EQUIP_TIP_CAPTION_QUALITY;

    [EditorEnum("随机属性")]
    public static int EQUIP_TIP_CAPTION_RANDOM;

    [EditorEnum("套装属性")]
    public static int EQUIP_TIP_CAPTION_SUIT;

    [EditorEnum("装备描述")]
    public static int EQUIP_TIP_CAPTION_COMMENT;

    #region 套装属性

    /// <summary>
    /// Begins with a measure word and has no number, so a count has to be placed before it. For
    /// example, "2" in front gives "2件装备属性：".
    /// </summary>
    [EditorEnum("件装备属性：")]
    public static int EQUIP_TIP_SUIT_PROPERTY_PARTS;


    [EditorEnum("盔")]
    public static int EQUIP_PROTECTION_HEAD;

    [EditorEnum("链")]
    public static int EQUIP_PROTECTION_NECK;

    [EditorEnum("肩")]
    public static int EQUIP_PROTECTION_SHOULDER;

    [EditorEnum("甲")]
    public static int EQUIP_PROTECTION_BODY;

    [EditorEnum("带")]
    public static int EQUIP_PROTECTION_BELT;

    [EditorEnum("腕")]
    public static int EQUIP_PROTECTION_FOREARM;

    [EditorEnum("戒")]
    public static int EQUIP_PROTECTION_RING;

    [EditorEnum("鞋")]
    public static int EQUIP_PROTECTION_CRUS;

    [EditorEnum("饰")]
    public static int EQUIP_PROTECTION_DECOR;


    [EditorEnum("兵")]
    public static int EQUIP_ARMS_WEAPON;


    /// <summary>
    /// Four formatting shells: gray and green, each with and without literal square brackets around
    /// {0}. For example, "X" in EQUIP_TYPE_SUIT_FORMAT gives "[00FF00][X][-]".
    /// </summary>
    [EditorEnum("[7D7D7D][{0}][-]")]
    public static int EQUIP_TYPE_FORMAT;

    [EditorEnum("[00FF00][{0}][-]")]
    public static int EQUIP_TYPE_SUIT_FORMAT;

    [EditorEnum("[7D7D7D]{0}[-]")]
    public static int EQUIP_TYPE_EFFECT_FORMAT;

    [EditorEnum("[00FF00]{0}[-]")]
    public static int EQUIP_TYPE_SUIT_EFFECT_FORMAT;

    #endregion

    #endregion

    #region 称号界面

    [EditorEnum("卸下称号")]
    public static int EQUIP_STATUS_EQUIPED;

    [EditorEnum("装备称号")]
    public static int EQUIP_STATUS_CAN_EQUIP;

    #endregion

    [EditorEnum("失败时不返还使用过的道具")]
    public static int EQUIP_FAILURE_PROMPT_LABEL;

    [EditorEnum("十连祭魂")]
    public static int EQUIP_JI_HUN10LABEL;

    [EditorEnum("品阶：[FFE4C7]")]
    public static int EQUIP_AUALITY_STEP;

    [EditorEnum("总属性")]
    public static int ASTROLOGY_TOTAL_PROPERTY_LABEL;

    #region 押送粮草

    [EditorEnum("护送粮草")]
    public static readonly int ESCORT_FORAGE;

    [EditorEnum("立即完成")]
    public static readonly int ESCORT_IMMEDIATELY;

    [EditorEnum("请先选择粮车")]
    public static readonly int ESCORT_PLEASE_SELECT_HORSE;

    [EditorEnum("看他如此可怜，暂且饶他吧")]
    public static readonly int PROVENDER_HAS_INTERCEPT;

    [EditorEnum("不能拦劫自己")]
    public static readonly int PROVENDER_MIME;

    /// <summary>
    /// The name fills {0} without color. PROVENDER_ROB_ED_SUCCESS below colors it green, so the two
    /// outcomes render differently.
    /// </summary>
    [EditorEnum("{0}拦劫你失败")]
    public static readonly int PROVENDER_ROB_ED_FAILURE;

    [EditorEnum("[00FF00]{0}[-]拦劫你成功")]
    public static readonly int PROVENDER_ROB_ED_SUCCESS;

    /// <summary>
    /// Three arguments: the robber, the victim and what was taken. For example, ("X", "Y", "粮车")
    /// gives "[00FF00]X[-]拦劫了[00FF00]Y[-]的粮车".
    /// </summary>
    [EditorEnum("[00FF00]{0}[-]拦劫了[00FF00]{1}[-]的{2}")]
    public static readonly int PROVENDER_INTERCEPT_NOTE;

    /// <summary>
    /// Takes a cart name, experience and coins, with an ASCII comma after 完成. For example, ("粮车",
    /// 1000, 500) gives "你的粮车押运完成,获得经验1000，铜币500".
    /// </summary>
    [EditorEnum("你的{0}押运完成,获得经验{1}，铜币{2}")]
    public static readonly int PROVENDER_ESCORT_COMPLETE_NOTE;

    [EditorEnum("你成功拦劫{0}的粮车,获得经验{1}，铜币{2}")]
    public static readonly int PROVENDER_INTERCEPT_SUCCESS_NOTE;


    [EditorEnum("你拦劫{0}的粮车失败")]
    public static readonly int PROVENDER_INTERCEPT_FAILURE_NOTE;

    [EditorEnum("{0}拦劫你的粮车失败")]
    public static readonly int PROVENDER_INTERCEPT_FAILURE;

    [EditorEnum("{0}已成功拦劫你的粮车")]
    public static readonly int PROVENDER_INTERCEPT_SUCCESS;

    [EditorEnum("{0}分钟")]
    public static readonly int PROVENDER_COMPLETE_TIME;

    [EditorEnum("经验x{0}")]
    public static readonly int PROVENDER_COMPLETE_EXP;

    [EditorEnum("铜钱x{0}")]
    public static readonly int PROVENDER_COMPLETE_MONEY;

    [EditorEnum("当前选中的粮车已经为最高品质")]
    public static readonly int PROVENDER_MAX_QUALITY;


    [EditorEnum("今日押粮次数已用完")]
    public static readonly int PROVENDER_DAY_NO_TIMES;


    [EditorEnum("今日拦劫次数已用完")]
    public static readonly int PROVENDER_DAY_INTERCEPT_NO_TIMES;

    [EditorEnum("拦劫奖励")]
    public static readonly int PROVENDER_INTERCEPT_AWARD_TIP;

    [EditorEnum("护送奖励")]
    public static readonly int PROVENDER_ESCORT_AWARD_TIP;

    /// <summary>
    /// Takes a count. For example, 2 gives "今日可拦劫次数：2". PROVENDER_MY_ESCORT_COUNT is the escort
    /// counterpart.
    /// </summary>
    [EditorEnum("今日可拦劫次数：{0}")]
    public static readonly int PROVENDER_MY_INTERCEPT_COUNT;

    [EditorEnum("该粮车已押运完成")]
    public static readonly int PROVENDER_PLAYER_ALLREAD_FINISH;

    [EditorEnum("今日可护送次数：{0}")]
    public static readonly int PROVENDER_MY_ESCORT_COUNT;

    /// <summary>
    /// The name is colored and closed, and {1} follows. For example, ("X", "粮车") gives
    /// "[F0FF00]X[-]开始护送粮车".
    /// </summary>
    [EditorEnum("[F0FF00]{0}[-]开始护送{1}")]
    public static readonly int PROVENDER_PLAYER_START_ESCORT;

    [EditorEnum("请求立即完成失败")]
    public static readonly int PROVENDER_REQ_IMMEDIATELY_FAIL;


    [EditorEnum("对方已完成押运")]
    public static readonly int PROVENDER_OVERDUE;


    [EditorEnum("请求重选粮车失败")]
    public static readonly int PROVENDER_REQ_RE_SELECT_FAIL;


    [EditorEnum("解析粮车数据失败")]
    public static readonly int PROVENDER_RTN_PARSE_PLAYER_FAIL;

    #endregion

    #region 玩游戏条约

    //文本
    [EditorEnum("游戏使用条约")]
    public static int TERMS_TAB_GAME_LABEL;

    [EditorEnum("隐私政策")]
    public static int TERMS_TAB_GAME_LABEL_CHINA;

    [EditorEnum("个人信息获取")]
    public static int TERMS_TAB_PRIVACY_LABEL;

    [EditorEnum("游戏条款")]
    public static int TERMS_TAB_PRIVACY_LABEL_CHINA;

    [EditorEnum("同意游戏使用条约")]
    public static int TERMS_AGREE_GAME_LABEL;

    [EditorEnum("同意隐私政策")]
    public static int TERMS_AGREE_GAME_LABEL_CHINA;

    [EditorEnum("同意个人信息获取")]
    public static int TERMS_AGREE_PRIVACY_LABEL;

    [EditorEnum("同意游戏条款")]
    public static int TERMS_AGREE_PRIVACY_LABEL_CHINA;

    [EditorEnum("进入游戏")]
    public static int TERMS_ENTER_BUTTON_LABEL;

    [EditorEnum("游戏使用条约")]
    public static int TERMS_GAME_TERMS_TITLE_LABEL;

    [EditorEnum("返回登录界面")]
    public static int TERMS_RETURN_BUTTON_LABEL;

    #endregion

    #region 帮会

    /// <summary>
    /// Two arguments, each followed by a white color that stays open. A \n then breaks the line.
    /// For example, (20, 10000) gives "20 [ffffff]级以上的玩家可以创建一个帮会，" then a new line with "手续费是 10000
    /// [ffffff]铜钱，我就可以帮您办理手续！".
    /// </summary>
    [EditorEnum("{0} [ffffff]级以上的玩家可以创建一个帮会，\n手续费是 {1} [ffffff]铜钱，我就可以帮您办理手续！")]
    public static int GROUP_CREATE_PROMPT;

    /// <summary>
    /// Starts with \n, so appending it to another text starts a new line instead of continuing the
    /// current one.
    /// </summary>
    [EditorEnum("\n大侠，请准备好再来找我吧！")]
    public static int GROUP_CREATE_PROMPT_1;


    [EditorEnum("等级：{0}级")]
    public static int GROUP_LEVEL;

    /// <summary>
    /// Takes current and maximum members. For example, (18, 30) gives "人数：18/30".
    /// </summary>
    [EditorEnum("人数：{0}/{1}")]
    public static int GROUP_MEMBER_COUNT;

    [EditorEnum("资金：")]
    public static int GROUP_MONEY;

    /// <summary>
    /// Takes three arguments with a yellow bullet between the first and the rest, and the color
    /// stays open. For example, ("A", "B", "C") gives "A[ffff00]●BC".
    /// </summary>
    [EditorEnum("{0}[ffff00]●{1}{2}")]
    public static int GROUP_HEADTEXT;

    [EditorEnum("-")]
    public static int GROUP_REQUEST_VIPTYPE;


    [EditorEnum("帮会捐献：{0}")]
    public static int GROUP_CONTRIBUTION_PROMPT;


    /// <summary>
    /// Takes the coin side of the ratio, while the 1 is literal. For example, 100 gives "游戏币:贡献度 =
    /// 100:1".
    /// </summary>
    [EditorEnum("游戏币:贡献度 = {0}:1")]
    public static int GROUP_RATIO_PROMPT;

    [EditorEnum("请输入有效金额")]
    public static int GROUP_CONTRIBUTE_MONEY_PROMPT;

    [EditorEnum("帮会还有其他兄弟，你不能擅自离开")]
    public static int GROUP_LEADER_LEAVE_PROMPT;

    [EditorEnum("被驱除出了帮会")]
    public static int GROUP_KICKOUT_PROMPT;

    [EditorEnum("离开了帮会")]
    public static int GROUP_LEAVE_PROMPT;

    [EditorEnum("你")]
    public static int GROUP_YOU;

    [EditorEnum("帮会名称长度为4个汉字")]
    public static int GROUP_CREATE_NAME_PROMPT;

    [EditorEnum("千秋万载，一统江湖！")]
    public static int GROUP_CREATE_NOICE_PROMPT;

    [EditorEnum("确定退出{0}帮会？")]
    public static int GROUP_EXIT_NOTICE;

    [EditorEnum("修改")]
    public static int GROUP_NOICE_MODIFY;

    [EditorEnum("确定将帮主之位禅让给{0}吗？")]
    public static int GROUP_DISMIS_CONFIRM;

    [EditorEnum("帮会系统{0}级开启")]
    public static int GROUP_LEVEL_NOT_ENOUGH;


    [EditorEnum("请先加入一个国家")]
    public static int GROUP_NO_COUNTRY;


    [EditorEnum("申请加入帮派")]
    public static int GROUP_REQUEST_IN_PROMPT;

    /// <summary>
    /// Takes used and total donations. For example, (1, 3) gives "今日捐献次数：1/3".
    /// </summary>
    [EditorEnum("今日捐献次数：{0}/{1}")]
    public static int GROUP_CONTRIBUTE_COUNT;

    [EditorEnum("帮会{0}级开启")]
    public static int GROUP_ACTIVITY_LEVEL_NOT_ENOUGH;

    [EditorEnum("活动未开启")]
    public static int GROUP_ACTIVITY_NOT_OPEN;

    [EditorEnum("活动未开启(帮主)")]
    public static int GROUP_ACTIVITY_NEED_OPEN;

    [EditorEnum("请输入帮会名")]
    public static int GROUP_NAME_ERROR;

    [EditorEnum("帮会创建失败，名字过长或非法")]
    public static int CREATE_GROUP_BAD_NAME;

    [EditorEnum("帮会宗旨非法")]
    public static int CREATE_GROUP_BAD_NOTICE;

    [EditorEnum("驱除")]
    public static int CREATE_GROUP_REPEL;

    [EditorEnum("是否驱除该成员")]
    public static int CREATE_GROUP_REPEL_PROMPT;

    [EditorEnum("祈 福")]
    public static int GROUP_PRAY;

    [EditorEnum("领 取")]
    public static int GROUP_PRAY_GET;

    /// <summary>
    /// The count pair is colored and closed together. For example, (2, 5) gives
    /// "每日祈福次数：[ff8200]2/5[-]".
    /// </summary>
    [EditorEnum("每日祈福次数：[ff8200]{0}/{1}[-]")]
    public static int GROUP_PRAY_COUNT;

    [EditorEnum("当前帮贡：[ff8200]{0}[-]")]
    public static int GROUP_CUR_CONTRIBUTION;

    [EditorEnum("祈福消耗：[ff8200]{0}[-]帮贡")]
    public static int GROUP_HELP_TEXT;

    [EditorEnum("帮会贡献值不足")]
    public static int GROUP_CONTRIBUTE_NOT_ENOGH;

    [EditorEnum("祈福次数不足")]
    public static int GROUP_COUNT_NOT_ENOGH;

    [EditorEnum("帮派等级不足")]
    public static int GROUP_LEVEL_NOT_ENOGH;

    [EditorEnum("没有圣像的配置数据")]
    public static int GROUP_FETE_NO_CONFIG;

    /// <summary>
    /// Takes a stat name, a percentage with a literal %, and a duration in minutes. For example,
    /// ("攻击", 10, 30) gives "攻击增加10%持续30分钟".
    /// </summary>
    [EditorEnum("{0}增加{1}%持续{2}分钟")]
    public static int GROUP_FETE_BUFFER;

    [EditorEnum("{0}帮会贡献")]
    public static int GROUP_FETE_CONTR_COST;

    [EditorEnum("{0}元宝")]
    public static int GROUP_FETE_AMOUNT_COST;


    /// <summary>
    /// Takes the number of hours. For example, 3 gives "3小时前". GROUP_FETE_ACT_TIME2 is the fixed
    /// text for "just now".
    /// </summary>
    [EditorEnum("{0}小时前")]
    public static int GROUP_FETE_ACT_TIME1;

    [EditorEnum("刚刚")]
    public static int GROUP_FETE_ACT_TIME2;

    /// <summary>
    /// Four arguments: a name, a bracketed label, an item and an experience amount. For example,
    /// ("X", "帮主", "香", 500) gives "X【帮主】使用香进行祭神，经验+500".
    /// </summary>
    [EditorEnum("{0}【{1}】使用{2}进行祭神，经验+{3}")]
    public static int GROUP_FETE_ACT_HISTORY;

    [EditorEnum("帮会贡献不足")]
    public static int GROUP_FETE_NO_CONTR;

    [EditorEnum("祭神次数已用完")]
    public static int GROUP_FETE_NO_COUNT;

    /// <summary>
    /// The percentage is literal after {0}. For example, 20 gives "富饶：20%".
    /// </summary>
    [EditorEnum("富饶：{0}%")]
    public static int GROUP_TERRITORY_RICH;


    [EditorEnum("空")]
    public static int GROUP_TERRITORY_KONG;

    [EditorEnum("争夺中")]
    public static int GROUP_TERRITORY_FIGHTING;

    /// <summary>
    /// Takes current and maximum flag health. For example, (800, 1000) gives "旗帜血量：800/1000".
    /// </summary>
    [EditorEnum("旗帜血量：{0}/{1}")]
    public static int GROUP_TERRITORY_FLAG_HP;

    [EditorEnum("很遗憾未上榜")]
    public static int GROUP_TERRITORY_RESULT_NO_RANK;

    [EditorEnum("({0} 帮主：{1})")]
    public static int GROUP_TERRITORY_RESULT_LEADER;

    /// <summary>
    /// {0} and {1} are joined inside full-width brackets, and {2} is the place taken. For example,
    /// ("蜀国", "X帮", "Y") gives "【蜀国X帮】占领了Y".
    /// </summary>
    [EditorEnum("【{0}{1}】占领了{2}")]
    public static int GROUP_TERRITORY_ANNOUNCED;

    [EditorEnum("占领者：")]
    public static int GROUP_TERRITORY_OCCUPANT;

    [EditorEnum("第一名：")]
    public static int GROUP_TERRITORY_FIRST;

    [EditorEnum("第二名：")]
    public static int GROUP_TERRITORY_SECONED;

    [EditorEnum("第三名：")]
    public static int GROUP_TERRITORY_THIRD;

    /// <summary>
    /// The countdown is wrapped in red and closed, and it has no format of its own. A caller passes
    /// a preformatted string such as "05:00".
    /// </summary>
    [EditorEnum("积分结算倒计时：[ff0000]{0}[-]")]
    public static int GROUP_TERRITORY_TIMELEFT;

    [EditorEnum("帮贡+{0}")]
    public static int GROUP_CONTRIBUTION_ADD_MSG;

    [EditorEnum("帮主：{0}")]
    public static int GROUP_LEADER;

    [EditorEnum("所邀请玩家{0}拒绝加入")]
    public static int GROUP_INVITE_REFUSE_PROMPT;

    [EditorEnum("热烈欢迎{0}加入本帮")]
    public static int GROUP_NEW_MEMBER_PROMPT;

    /// <summary>
    /// Both slots are green and closed. For example, ("X", "Y") gives
    /// "[00ff00]X[-]邀请您加入[00ff00]Y[-]帮会".
    /// </summary>
    [EditorEnum("[00ff00]{0}[-]邀请您加入[00ff00]{1}[-]帮会")]
    public static int GROUP_INVITE;

    #region 帮会职位

    /// <summary>
    /// The five GROUP post names are fixed words. GROUP_NLEADER shares 帮主 with
    /// CHARTS_GROUP_NOMAL_TITLE4 as separate fields.
    /// </summary>
    [EditorEnum("帮众")]
    public static int GROUP_MEMBER;

    [EditorEnum("副帮主")]
    public static int GROUP_VICE_LEADER;

    [EditorEnum("帮主")]
    public static int GROUP_NLEADER;

    [EditorEnum("堂主")]
    public static int GROUP_RECRUITED;

    [EditorEnum("精英")]
    public static int GROUP_ELITE;

    #endregion

    [EditorEnum("温馨提示：\n1、每日00：00重置帮会任务\n2、帮会任务可获得帮会贡献\n    和帮会资金")]
    public static int GROUP_WARM_TIPS;

    [EditorEnum("您将捐献{0}元宝")]
    public static int GROUP_AMOUNT_CONFIRM;

    #region 部分帮会树说明

    [EditorEnum("第一阶段")]
    public static int GROUP_TREE_STEP1;

    [EditorEnum("第二阶段")]
    public static int GROUP_TREE_STEP2;

    [EditorEnum("第三阶段")]
    public static int GROUP_TREE_STEP3;

    [EditorEnum("普通果实")]
    public static int GROUP_TREE_FRUITS_TIPS0;

    [EditorEnum("银果实")]
    public static int GROUP_TREE_FRUITS_TIPS1;

    [EditorEnum("金果实")]
    public static int GROUP_TREE_FRUITS_TIPS2;

    [EditorEnum("可摘")]
    public static int GROUP_TREE_FRUITS_TIPS3;


    [EditorEnum("帮会贡献")]
    public static int GROUP_TREE_CONTRIBUTION;

    [EditorEnum("今日果实已全部成熟")]
    public static int GROUP_TREE_SHOW_PROMPT0;

    [EditorEnum("果实还未成熟,请先浇水")]
    public static int GROUP_TREE_SHOW_PROMPT1;

    [EditorEnum("CD还未消除,请等待")]
    public static int GROUP_TREE_SHOW_PROMPT2;

    [EditorEnum("今日浇水次数已满,请等待其他帮会成员浇水")]
    public static int GROUP_TREE_SHOW_PROMPT3;

    [EditorEnum("帮贡不足")]
    public static int GROUP_TREE_SHOW_PROMPT4;

    #endregion

    #region 挖宝功能提示

    [EditorEnum("挖宝中")]
    public static int TREASURE_SHOW_PROMPT0;

    #endregion

    #region 新手指引 点击进行操作文字提示

    [EditorEnum("单击接取按钮,接取任务")]
    public static int ClickQuestAccBtnStr;

    [EditorEnum("单击提交按钮,交付任务")]
    public static int ClickQuestCompleteBtnStr;

    [EditorEnum("单击寻路按钮,自动寻路")]
    public static int ClickQuestAutomoveBtnStr;

    [EditorEnum("单击继续按钮,继续对话")]
    public static int ClickQuestTalkBtnStr;

    [EditorEnum("单击人物按钮,打开背包")]
    public static int ClickBagStr;

    [EditorEnum("单击角色头像,打开背包")]
    public static int OpenBagStr;

    [EditorEnum("单击装备")]
    public static int SelectEquipStr;

    [EditorEnum("单击进阶")]
    public static int ClickEquipCombineStr;

    [EditorEnum("单击洗练")]
    public static int ClickEquipRandomstr;

    [EditorEnum("单击强化")]
    public static int ClickEquipStrengthenStr;

    [EditorEnum("单击穿戴装备")]
    public static int ClickEquipStr;

    [EditorEnum("单击关闭")]
    public static int ClickCloseBtnStr;

    [EditorEnum("单击占星")]
    public static int ClickStars;

    [EditorEnum("单击贪狼")]
    public static int ClickStarsTL;

    [EditorEnum("单击天书")]
    public static int ClickERSkyBook;

    [EditorEnum("单击领悟")]
    public static int ClickERSkyBookStudy;

    [EditorEnum("单击可挑战按钮,选择该副本")]
    public static int ClickChallegeBtnStr;

    [EditorEnum("单击进入关卡按钮,进入副本")]
    public static int GotoMapStr;

    [EditorEnum("单击任意纸牌,获取额外奖励")]
    public static int ClickCardBtnStr;

    [EditorEnum("单击角色头像,打开功能栏")]
    public static int OpenFuncUIStr;

    [EditorEnum("单击技能,打开技能界面")]
    public static int OpenSkillStr;

    [EditorEnum("单击学习按钮,学习该技能")]
    public static int StudySkillStr;

    [EditorEnum("单击升级按钮,升级该技能")]
    public static int UpSkillStr;

    [EditorEnum("单击热键标签,查看快捷键设置")]
    public static int ShorttCutStr;

    [EditorEnum("使用技能进行技能攻击")]
    public static int UseSkillBtnStr;

    [EditorEnum("单击任务目标,进行任务追踪")]
    public static int UseTaskTrackStr;

    /// <summary>
    /// The same guidance as UseTaskTrackStr, except that a \n replaces the comma. It breaks onto
    /// two lines, which suits a narrower label.
    /// </summary>
    [EditorEnum("单击任务目标\n进行任务追踪")]
    public static int TASK_CONTROL_NOTICE;

    [EditorEnum("受到伤害时,单击血瓶进行补血")]
    public static int UseBloodStr;

    [EditorEnum("单击打造,打开打造界面")]
    public static int OpenEquipStrengthenStr;

    [EditorEnum("单击强化按钮,进行强化")]
    public static int EquipStrengthenUpStr;

    [EditorEnum("单击锻造标签")]
    public static int OpenEquipForgeStr;

    [EditorEnum("单击锻造按钮")]
    public static int EquipQualityUpStr;

    [EditorEnum("单击洗练按钮")]
    public static int EquipRandomStr;

    [EditorEnum("单击战魂")]
    public static int ClickSoulStr;

    [EditorEnum("单击使用战魂")]
    public static int ClickUseSoulStr;

    [EditorEnum("单击战魂按钮,进入战魂界面")]
    public static int GotoSoulFaceStr;

    [EditorEnum("单击培养标签")]
    public static int GotoSoulUpFaceStr;

    [EditorEnum("单击战魂标签")]
    public static int ClickSoulTabStr;

    [EditorEnum("单击升级按钮,提升战魂等级")]
    public static int ClickSoulUpBtnStr;

    [EditorEnum("单击战魂变身按钮,提升战斗力")]
    public static int ClickPlaySoulStr;

    [EditorEnum("单击阵法")]
    public static int ClickSoulDepleyStr;

    [EditorEnum("单击阵法,进入炼阵界面")]
    public static int ClickSoulDepleyFaceStr;

    [EditorEnum("单击炼阵")]
    public static int ClickUpSoulDepleyStr;

    [EditorEnum("单击使用自动战斗")]
    public static int ClickAutoFighstr;

    [EditorEnum("单击VIP卡")]
    public static int ClickVIPStr;

    [EditorEnum("单击使用VIP卡")]
    public static int ClickUseVIPStr;

    [EditorEnum("单击查看特权")]
    public static int ClickCheckVIPStr;

    [EditorEnum("单击领奖")]
    public static int ClickAwardStr;

    [EditorEnum("单击藏宝图")]
    public static int ClickTreasuryStr;

    [EditorEnum("单击使用藏宝图")]
    public static int ClickUseTreasuryStr;

    [EditorEnum("单击装备")]
    public static int ClickPushEquipStr;

    [EditorEnum("单击战神殿")]
    public static int ClickSoulTempleStr;

    [EditorEnum("单击太庙祭魂")]
    public static int ClickSoulTempleBtnStr;

    [EditorEnum("单击确定")]
    public static int ClickSureBtnStr;

    [EditorEnum("单击兑换")]
    public static int ClickgetSoulBtnStr;

    [EditorEnum("单击兑换标签")]
    public static int GotoSoulPreviewFaceStr;

    [EditorEnum("摇杆控制角色移动")]
    public static int ClickTouchStr;

    [EditorEnum("使用大键进行普通攻击")]
    public static int ClickOkStr;

    [EditorEnum("单击替换属性按钮")]
    public static int ClilckReplaceAttriStr;

    [EditorEnum("单击羽翼按钮,进入羽翼界面")]
    public static int GotoWingFaceStr;

    [EditorEnum("单击展翼按钮")]
    public static int ClickOnWingStr;

    [EditorEnum("任务副本")]
    public static int DUNGEON_ITEM_TASK_LABEL;

    [EditorEnum("可挑战")]
    public static int DUNGEON_ITEM_CHALLENGEABLE_LABEL;

    [EditorEnum("请通关前一关卡")]
    public static int DUNGEON_ITEM_INVALID_PROMPT_LABEL;

    [EditorEnum("扫荡中...")]
    public static int DUNGEON_ITEM_SHAO_DANG_LABEL;

    [EditorEnum("该关卡扫荡结束后\n才能继续挑战")]
    public static int DUNGEON_ITEM_SHAO_DANG_LABEL1;

    [EditorEnum("VIP达到7级可立即结束扫荡")]
    public static int DUNGEON_ITEM_SHAO_DANG_VIP7_LABEL;


    /// <summary>
    /// The count of five is literal text. MILITARY_CARD_NAME_LABEL1 is the fill-up counterpart with
    /// no number.
    /// </summary>
    [EditorEnum("添加5点军令")]
    public static int MILITARY_CARD_NAME_LABEL0;

    [EditorEnum("补满军令")]
    public static int MILITARY_CARD_NAME_LABEL1;

    [EditorEnum("行军令")]
    public static int MILITARY_CARD_PRICE_LABEL;

    #endregion

    #region 好友

    /// <summary>
    /// The RELATION texts color the player name green and close it. For example, "X" here gives
    /// "你成功将[00ff00]X[-]加为好友".
    /// </summary>
    [EditorEnum("你成功将[00ff00]{0}[-]加为好友")]
    public static int RELATION_ADD_FREIEND;

    [EditorEnum("你成功将[00ff00]{0}[-]加入黑名单")]
    public static int RELATION_ADD_BLACK;

    [EditorEnum("[00ff00]{0}[-]将你加为好友")]
    public static int RELATION_WHO_ADD_YOU;

    [EditorEnum("[00ff00]{0}[-]已经是你的好友")]
    public static int RELATION_FRIEND_IN_FRIEND_LIST;

    [EditorEnum("[00ff00]{0}[-]已经在你的黑名单中")]
    public static int RELATION_BLACK_IN_BLACK_LIST;

    [EditorEnum("成功将[00ff00]{0}[-]从好友列表删除")]
    public static int RELATION_DELETE_IN_FRIEND_LIST;

    [EditorEnum("成功将[00ff00]{0}[-]从黑名单删除")]
    public static int RELATION_DELETE_IN_BLACK_LIST;

    [EditorEnum("未找到该玩家")]
    public static int RELATION_NOT_FIND_THE_PLAYER;

    [EditorEnum("请输入玩家名称")]
    public static int RELATION_INPUT_PLAYER_NAME;

    [EditorEnum("是否删除好友：{0}")]
    public static int RELATION_IS_DELETE_FRIENDS;

    [EditorEnum("是否将{0}移除黑名单")]
    public static int RELATION_IS_DELETE_BLACKS;

    [EditorEnum("删除好友")]
    public static int RELATION_DELETE_FRIEND;

    [EditorEnum("移除")]
    public static int RELATION_REMOVE_BLACK;

    [EditorEnum("在线")]
    public static int RELATION_ONLINE;

    [EditorEnum("离线")]
    public static int RELATION_OFFLINE;

    [EditorEnum("{0}已被你拉黑")]
    public static int RELATION_ADDED_BLACK;

    /// <summary>
    /// The cap of 50 is literal, and only the current count is an argument. For example, 12 gives
    /// "[B97736]好友数量:[-]12/50". The blacklist text hard-codes the same cap.
    /// </summary>
    [EditorEnum("[B97736]好友数量:[-]{0}/50")]
    public static int RELATION_FRIEND_NUMBER;

    [EditorEnum("[B97736]黑名单数量:[-]{0}/50")]
    public static int RELATION_BLACK_NUMBER;

    #endregion

    #region 邮箱

    [EditorEnum("删除邮件成功")]
    public static int MAIL_DELETE_OK;


    [EditorEnum("附件提取失败")]
    public static int MAIL_ATTACK_GET_FAILED;

    [EditorEnum("附件提取成功!")]
    public static int MAIL_ATTACK_GOT_SUCCESS;

    [EditorEnum("你有未读邮件")]
    public static int MAIL_HAVE_NOT_READ_MAIL;

    [EditorEnum("{0} 刚刚给您发了一封邮件")]
    public static int MAIL_WHO_SEND_MAIL_TO_YOU;

    /// <summary>
    /// The mailbox capacity of 80 is literal. For example, 30 gives "邮箱容量：30/80".
    /// </summary>
    [EditorEnum("邮箱容量：{0}/80")]
    public static int MAIL_CONTAINER_OF_MAIL;

    [EditorEnum("到期时间：")]
    public static int MAIL_OVER_TIME;

    [EditorEnum("你还有附件没提取")]
    public static int MAIL_HAVE_NOT_ATTACH;

    [EditorEnum("提取附件")]
    public static int MAIL_TAKE_ATTACH;

    [EditorEnum("收件时间：")]
    public static int MAIL_RECEIVE_DATE;

    #endregion

    #region 道具
    #region 使用道具

    [EditorEnum("角色已死亡无法使用道具")]
    public static readonly int ITEM_USE_PLAYERDEAD;

    [EditorEnum("道具不存在")]
    public static readonly int ITEM_NOTEXISTS;

    [EditorEnum("这是其他职业的道具")]
    public static readonly int ITEM_USE_OCCUPATION;

    /// <summary>
    /// The level fills {0}. For example, 45 gives "45级才能使用，加油升级哟".
    /// </summary>
    [EditorEnum("{0}级才能使用，加油升级哟")]
    public static readonly int ITEM_USE_LEVEL;

    [EditorEnum("不能使用该道具")]
    public static readonly int ITEM_USE_UNUSEABLE;

    [EditorEnum("背包空间不足")]
    public static readonly int BAG_NOSPACE;

    [EditorEnum("目标太远了")]
    public static readonly int ITEM_TARGET_TOOFAR;

    [EditorEnum("战斗中不能使用该道具")]
    public static readonly int ITEM_CANNOT_USE_INFIGHT;

    [EditorEnum("背包空间不足, 无法拾取")]
    public static readonly int BAG_NOSPACE_TO_PICKUP;

    [EditorEnum("出 售")]
    public static readonly int ITEM_SALE_TEXT;

    [EditorEnum("取消出售")]
    public static readonly int ITEM_CANCEL_SALE_TEXT;

    [EditorEnum("此物品不能出售")]
    public static readonly int ITEM_NOT_SALE;

    [EditorEnum("快速存取")]
    public static readonly int ITEM_QUICKLY_SAVE;

    [EditorEnum("获得")]
    public static readonly int ITEM_REWARED_ITEMS;

    //增加商城文本
    [EditorEnum("VIP：")]
    public static readonly int ITEM_LABEL_VIP;

    [EditorEnum("折扣：")]
    public static readonly int ITEM_LABEL_DISCOUNT;

    [EditorEnum("原价：")]
    public static readonly int ITEM_LABEL_OLD;

    [EditorEnum("铜钱：")]
    public static readonly int ITEM_LABEL_COPPER;

    [EditorEnum("荣誉：")]
    public static readonly int ITEM_LABEL_HONOR;

    [EditorEnum("价格：")]
    public static readonly int ITEM_LABEL_PRICE;

    [EditorEnum("强化后的装备不能出售")]
    public static readonly int ITEM_STARS_CANNOT_REMOVE;


    [EditorEnum("未知物品")]
    public static readonly int ITEM_UNKNOWN;


    [EditorEnum("背包空间不足，无法使用")]
    public static readonly int BAG_NOSPACE_TO_USE;

    [EditorEnum("背包中材料不足, 无法使用")]
    public static readonly int BAG_ITEM_NOT_ENOUGH;

    /// <summary>
    /// Takes a cost and a slot count. For example, (20, 5) gives "是否花费20元宝解锁背包5个格子".
    /// STORE_GREIDS_BUY is the storehouse counterpart.
    /// </summary>
    [EditorEnum("是否花费{0}元宝解锁背包{1}个格子")]
    public static readonly int BAG_GREIDS_BUY;

    [EditorEnum("背包扩展")]
    public static readonly int BAG_GREIDS_BUY_TITLE;

    [EditorEnum("是否花费{0}元宝解锁仓库{1}个格子")]
    public static readonly int STORE_GREIDS_BUY;

    [EditorEnum("仓库扩展")]
    public static readonly int STORE_GREIDS_BUY_TITLE;

    [EditorEnum("元宝不足，无法解锁")]
    public static readonly int MONEY_NOT_ENOUGH_CANNOT_UNLUCKGRIDS;

    [EditorEnum("背包扩展成功")]
    public static readonly int BAG_EXTEND_SUCCESS;

    [EditorEnum("仓库扩展成功")]
    public static readonly int STORE_EXTEND_SUCESS;

    [EditorEnum("获得技能点+{0}")]
    public static readonly int SKILL_ADD_SUCESS;

    /// <summary>
    /// Takes minutes and a multiplier. For example, (30, 2) gives "获得30分钟2倍经验".
    /// </summary>
    [EditorEnum("获得{0}分钟{1}倍经验")]
    public static readonly int ITEM_DOUBLE_EXP;

    [EditorEnum("你出售的物品中包含贵重物品，是否确定出售？")]
    public static readonly int ITEM_SELL_CONFIRM_CONTENT;

    /// <summary>
    /// Takes minutes and an effect name. For example, (10, "狂暴") gives "获得10分钟狂暴，死亡后消失".
    /// </summary>
    [EditorEnum("获得{0}分钟{1}，死亡后消失")]
    public static readonly int ITEM_STRONGER_EFFECT_TIP;

    [EditorEnum("装备")]
    public static readonly int ITEM_EQUIP_TIP;

    [EditorEnum("道具")]
    public static readonly int ITEM_ITEM_TIP;

    [EditorEnum("铜钱")]
    public static readonly int ITEM_MONEY_TIP;

    [EditorEnum("经验")]
    public static readonly int ITEM_EXP_TIP;

    [EditorEnum("荣誉")]
    public static readonly int ITEM_HONOUR_TIP;

    [EditorEnum("帮项")]
    public static readonly int ITEM_CONTRIBUTION_TIP;

    [EditorEnum("声望")]
    public static readonly int ITEM_REPUTATION_TIP;

    [EditorEnum("剧情副本")]
    public static readonly int ITEM_PRODUCE_PLOT;

    [EditorEnum("群英会")]
    public static readonly int ITEM_PRODUCE_HERO;

    [EditorEnum("千里走单骑")]
    public static readonly int ITEM_PRODUCE_RIDING_ALONE;

    [EditorEnum("守卫汉帝")]
    public static readonly int ITEM_PRODUCE_GUARD;

    [EditorEnum("各类活动")]
    public static readonly int ITEM_PRODUCE_EVERY;

    #endregion
    #region 装备强化洗练相关显示

    [EditorEnum("该装备已强化到最大等级，不能继续强化")]
    public static readonly int ENCH_TO_HIGHEST_LEVEL;

    /// <summary>
    /// The required level is shown in red and closed. For example, 50 gives "需要玩家等级[FF0000]50[-]级".
    /// </summary>
    [EditorEnum("需要玩家等级[FF0000]{0}[-]级")]
    public static readonly int ENCH_LEVEL_NOT_ENOUGH;

    [EditorEnum("已经提升至装备的最高品质，无法继续锻造")]
    public static readonly int ENCH_CANNOT_EHCH_TO_HIGHEST;

    [EditorEnum("需要进阶为三阶装备才能洗炼随机属性")]
    public static readonly int ENCH_PURPLE_QUALITY_ITEM;

    [EditorEnum("请先进行装备洗炼")]
    public static readonly int ENCH_RANDOM_SURE;

    /// <summary>
    /// The zero level is literal text, not an argument.
    /// </summary>
    [EditorEnum("强化等级为0的装备无法重铸！")]
    public static readonly int ENCH_LEVEL_IS_ZERO;

    /// <summary>
    /// The leading spaces are part of the string and indent the sentence when displayed.
    /// </summary>
    [EditorEnum("    重铸后该装备将消失，是否重铸该装备？")]
    public static readonly int ENCH_REENCH_THE_EQUIP_DISAPPEAR;

    [EditorEnum("强化成功+1")]
    public static readonly int ENCH_ENCH_EQUIP_SUCCESS1;

    [EditorEnum("强化成功+2")]
    public static readonly int ENCH_ENCH_EQUIP_SUCCESS2;

    [EditorEnum("强化失败")]
    public static readonly int ENCH_ENCH_EQUIP_FAILED;

    [EditorEnum("继续强化可得到")]
    public static readonly int ENCH_ENCH_EQUIP_NEXT_GET;

    [EditorEnum("是否洗炼")]
    public static readonly int ENCH_ENCH_IS_RANDOM_TITLE;

    [EditorEnum("是否切换装备")]
    public static readonly int ENCH_ENCH_IS_RANDOM_TITLE_EQUIP;

    /// <summary>
    /// The whole text is red with no closing [-], and \n splits it into two lines.
    /// </summary>
    [EditorEnum("[FF0000]新属性比旧属性战斗力更高，\n是否放弃此次洗炼的新属性?")]
    public static readonly int ENCH_ENCH_IS_RANDOM_DES;

    [EditorEnum("材料：")]
    public static readonly int ENCH_ENCH_MAT;


    /// <summary>
    /// A single full-width colon, distinct from the ASCII colons that some labels here end with.
    /// </summary>
    [EditorEnum("：")]
    public static readonly int COLON;

    #endregion

    #region vip

    [EditorEnum("背包空间不足")]
    public static readonly int NO_ENOUGH_BAG_POS;

    [EditorEnum("未配置VIP{0}特权")]
    public static readonly int NO_CONFIG_VIP_LEVEL;

    /// <summary>
    /// Takes points per day. For example, 10 gives "10点/天".
    /// </summary>
    [EditorEnum("{0}点/天")]
    public static readonly int VIP_DOT_PER_DAY;

    #endregion

    #region 强化和锻造 ，宝石键

    //强化和锻造 ，宝石键
    [EditorEnum("自动强化")]
    public static readonly int ENCHANCE_AUTO_EQUIP_LEVELUP_LABEL;

    [EditorEnum("自动锻造")]
    public static readonly int ENCHANCE_AUTO_EQUIP_QUALITY_LABEL;

    #endregion

    #region 星座

    [EditorEnum("等级不足，无法进入星位")]
    public static int STAR_LEVEL_NOT_ENOUGH;

    [EditorEnum("占星总战斗力")]
    public static int STAR_ALL_FIGHT_VALUE;

    [EditorEnum("贪狼")]
    public static int STAR_TAN_LANG;

    [EditorEnum("计都")]
    public static int STAR_JI_DU;

    [EditorEnum("破军")]
    public static int STAR_PO_JUN;

    [EditorEnum("七杀")]
    public static int STAR_SEVEN_KILL;

    [EditorEnum("罗睺")]
    public static int STAR_LUO_HOU;

    [EditorEnum("升级增加属性：")]
    public static int STAR_UPGRADE_ADDTION_PROPRETY;

    [EditorEnum("已升级至顶级")]
    public static int STAR_UPGRADE_TO_HIGHEST;

    //战魂总战斗力
    [EditorEnum("总战斗力")]
    public static int SOUL_ALL_FIGHT_VALUE;

    #endregion

    #region 装备锻造，洗练，合成，分解

    [EditorEnum("锻造失败")]
    public static int FORGE_EQUIP_FAILED;

    [EditorEnum("锻造成功")]
    public static int FORGE_EQUIP_SUCCESS;

    [EditorEnum("洗炼失败")]
    public static int RAND_EQUIP_FAILED;

    [EditorEnum("洗炼成功")]
    public static int RAND_EQUIP_SUCCESS;

    [EditorEnum("此物品不能合成")]
    public static int PRODUCT_COMPOUND_NOT;

    [EditorEnum("此物品不能分解")]
    public static int PRODUCT_DECOMPOUND_NOT;

    [EditorEnum("合成材料不足")]
    public static int PRODUCT_MATERIA_NOT_ENOUGH;

    [EditorEnum("兑换比例")]
    public static int PRODUCT_CONVERT_RATE;

    [EditorEnum("请放入需要合成的物品")]
    public static int PRODUCT_COMPOUND_NEED;

    [EditorEnum("请放入需要分解的物品")]
    public static int PRODUCT_DECOMPOUND_NEED;

    #endregion

    #region 藏宝图

    /// <summary>
    /// ITEM_NOT_IS_MAPTYPE carries this exact text as a separate readonly field. Both color the map
    /// name and close it, so "X" gives "该道具只能在[f0ff00]X[-]使用".
    /// </summary>
    [EditorEnum("该道具只能在[f0ff00]{0}[-]使用")]
    public static readonly int ITEM_NOT_IS_MAP;

    /// <summary>
    /// The sixteen TREASURY texts pair eight directions with near or far. Each wraps the direction
    /// and distance in red, closed by [-]. None takes an argument, so the caller selects the field
    /// instead of formatting a direction into one text.
    /// </summary>
    [EditorEnum("宝藏就在你的[ff0000]东南方很近[-]的地方")]
    public static readonly int TREASURY_EASTSOUTH_NEAR;

    [EditorEnum("宝藏就在你的[ff0000]东南方很远[-]的地方")]
    public static readonly int TREASURY_EASTSOUTH_FAR;

    [EditorEnum("宝藏就在你的[ff0000]西南方很近[-]的地方")]
    public static readonly int TREASURY_WESTSOUTH_NEAR;

    [EditorEnum("宝藏就在你的[ff0000]西南方很远[-]的地方")]
    public static readonly int TREASURY_WESTSOUTH_FAR;

    [EditorEnum("宝藏就在你的[ff0000]东北方很近[-]的地方")]
    public static readonly int TREASURY_EASTNORTH_NEAR;

    [EditorEnum("宝藏就在你的[ff0000]东北方很远[-]的地方")]
    public static readonly int TREASURY_EASTNORTH_FAR;

    [EditorEnum("宝藏就在你的[ff0000]西北方很近[-]的地方")]
    public static readonly int TREASURY_WESTNORTH_NEAR;

    [EditorEnum("宝藏就在你的[ff0000]西北方很远[-]的地方")]
    public static readonly int TREASURY_WESTNORTH_FAR;

    [EditorEnum("宝藏就在你的[ff0000]正东方很近[-]的地方")]
    public static readonly int TREASURY_EAST_NEAR;

    [EditorEnum("宝藏就在你的[ff0000]正东方很远[-]的地方")]
    public static readonly int TREASURY_EAST_FAR;

    [EditorEnum("宝藏就在你的[ff0000]正南方很近[-]的地方")]
    public static readonly int TREASURY_SOUTH_NEAR;

    [EditorEnum("宝藏就在你的[ff0000]正南方很远[-]的地方")]
    public static readonly int TREASURY_SOUTH_FAR;

    [EditorEnum("宝藏就在你的[ff0000]正北方很近[-]的地方")]
    public static readonly int TREASURY_NORTH_NEAR;

    [EditorEnum("宝藏就在你的[ff0000]正北方很远[-]的地方")]
    public static readonly int TREASURY_NORTH_FAR;

    [EditorEnum("宝藏就在你的[ff0000]正西方很近[-]的地方")]
    public static readonly int TREASURY_WEST_NEAR;

    [EditorEnum("宝藏就在你的[ff0000]正西方很远[-]的地方")]
    public static readonly int TREASURY_WEST_FAR;

    #endregion

    #region 战魂

    [EditorEnum("{0}不足，不能兑换战魂")]
    public static readonly int SOUL_MAT_NOT_ENOUGH;

    [EditorEnum("该道具只能在[f0ff00]{0}[-]使用")]
    public static readonly int ITEM_NOT_IS_MAPTYPE;

    [EditorEnum("战魂功能尚未开启，无法使用")]
    public static readonly int ITEM_USE_UNUSABLE_SOUL_TOKEN;

    [EditorEnum("该物品不能在当前地图使用")]
    public static readonly int ITEM_NOT_IS_MAP_TIP;

    [EditorEnum("该道具目前无法使用，请稍后再试")]
    public static readonly int ITEM_BUFF_ALREADY_HAS;

    [EditorEnum("今日免费驯养次数已用完")]
    public static readonly int HORSE_FREE_TRAIN_OUT;

    #endregion

    #region 神兵繁体相关

    [EditorEnum("合 成")]
    public static readonly int COMPOUND_COMPOUND_LABEL_TEXT;

    [EditorEnum("分 解")]
    public static readonly int COMPOUND_DECOMPOUND_LABEL_TEXT;

    [EditorEnum("卸下")]
    public static int MAGIC_WEAPON_PUTOFF;

    [EditorEnum("神兵进阶")]
    public static int MAGIC_WEAPON_TITLE_INCREASE;

    [EditorEnum("神兵重铸")]
    public static int MAGIC_WEAPON_TITLE_RESET;

    [EditorEnum("进阶")]
    public static int MAGIC_WEAPON_INCREASE;

    [EditorEnum("重铸")]
    public static int MAGIC_WEAPON_RESET;

    /// <summary>
    /// Takes a tier. For example, 3 gives "神兵3阶开放". MAGIC_WEAPON_SOUL_CURRENTLEVEL reports the
    /// current tier the same way.
    /// </summary>
    [EditorEnum("神兵{0}阶开放")]
    public static int MAGIC_WEAPON_SOUL_OPENLEVEL;

    [EditorEnum("当前{0}阶")]
    public static int MAGIC_WEAPON_SOUL_CURRENTLEVEL;

    [EditorEnum("下一次淬炼时间：")]
    public static int MAGIC_WEAPON_INCREASE_LEFT;

    /// <summary>
    /// The cost is colored and closed. For example, 15 gives "是否消耗[00ff00]15[-]元宝完成本次淬炼".
    /// </summary>
    [EditorEnum("是否消耗[00ff00]{0}[-]元宝完成本次淬炼")]
    public static int MAGIC_WEAPON_INCREASE_PROMPT;

    [EditorEnum("该魂石不能镶嵌于该位置")]
    public static int MAGIC_WEAPON_SOUL_INSERT_ERROR;

    /// <summary>
    /// Takes an item name, and the \n leaves the second line open for a reward list appended after
    /// it.
    /// </summary>
    [EditorEnum("铸魂后，{0}将消失\n您将获得：")]
    public static int MAGIC_WEAPON_SOUL_INSERT_PROMPT;

    [EditorEnum("进阶成功")]
    public static int MAGIC_WEAPON_INCREASE_SUCCESSED;

    [EditorEnum("进阶失败")]
    public static int MAGIC_WEAPON_INCREASE_FAILED;

    [EditorEnum("重铸成功")]
    public static int MAGIC_WEAPON_RESET_SUCCESSED;

    #endregion

    #endregion

    #region 登录以及错误提示相关
    #region 登录
    /// <summary>
    /// Of the sign-in texts from here to SWITCH_ACCOUNT, only SIGN_CALC_FILE_SIZE_NUM takes an
    /// argument. The rest are fixed and can be shown without formatting.
    /// </summary>
    [EditorEnum("服务器连接已断开!")]
    public static int SIGN_SERVER_DISCONNECT;


    [EditorEnum("服务器连接失败!")]
    public static int SIGN_SERVER_CONNECT_FAILED;

    [EditorEnum("服务器连接超时")]
    public static int SIGN_CONNECT_OUTIME;

    [EditorEnum("版本过低，请更新客户端")]
    public static int SIGN_CLIENT_VERSION_BAD;

    [EditorEnum("帐号已在线")]
    public static int SIGN_ACCOUNT_ONLING;

    [EditorEnum("账号或密码输入错误，请重新输入")]
    public static int SIGN_ACCOUNT_OR_PAWD_ERROR;

    [EditorEnum("帐号被封停")]
    public static int SIGN_ACCOUNT_STOP_USE;

    [EditorEnum("服务器繁忙，请稍后再试")]
    public static int SIGN_SERVER_BUSY;

    [EditorEnum("帐号尚未激活")]
    public static int SIGN_ACCOUNT_NOT_ACTIVE;

    [EditorEnum("删除角色失败")]
    public static int SIGN_DELETE_ROLE_FAILED;

    [EditorEnum("请选择服务器")]
    public static int SIGN_PLEASE_SELECT_SERVER;

    [EditorEnum("在此输入账号")]
    public static int SIGN_HERE_INPUT_ACCOUNT;

    [EditorEnum("在此输入密码")]
    public static int SIGN_HERE_INPUT_PASSWORD;

    [EditorEnum("是否退出游戏？")]
    public static int SIGN_IS_EXIT_GAME;

    [EditorEnum("是否返回登录界面？")]
    public static int SIGN_IS_RETURN_LOGIN;

    [EditorEnum("是否返回角色选择界面？")]
    public static int SIGN_IS_RETURN_ROLE;


    [EditorEnum("断线重连中")]
    public static int CONNECT_AGAIN;


    [EditorEnum("重连成功")]
    public static int CONNECT_SUSCESS;

    [EditorEnum("未知错误")]
    public static int LOGIN_UNKNOW;

    [EditorEnum("与服务器断开连接，同一账号登入游戏")]
    public static int DISCONNECT_BY_REPLACE;

    [EditorEnum("重新加入游戏失败")]
    public static int RELOGIN_FAILED;

    [EditorEnum("账号已经存在")]
    public static int SIGN_ACCOUNT_EXISTED;

    [EditorEnum("该临时账号已经绑定过正式账号，无法再绑定")]
    public static int SIGN_TEMP_ACCOUNT_BIND_FAILED;

    [EditorEnum("非法用户")]
    public static int SIGN_ACCOUNT_ILLEGAL;


    [EditorEnum("服务器已满，再进就爆了！稍后再来试试吧！")]
    public static int SIGN_SERVER_IS_FULL;

    [EditorEnum("服务器已关闭！")]
    public static int SIGN_SERVER_IS_CLOSED;

    [EditorEnum("系统提示")]
    public static int LOGIN_SYSTEM_PROMPT;

    [EditorEnum("请先创建角色！")]
    public static int ASYN_NOROLE;

    //资源下载相关
    [EditorEnum("检查版本信息失败")]
    public static int SIGN_CHECK_SDK_FAILED;

    [EditorEnum("下载版本文件失败")]
    public static int SIGN_DOWNLOAD_VERSION_FAILED;

    [EditorEnum("下载服务器列表失败")]
    public static int SIGN_DOWNLOAD_SERVERLIST_FAILED;

    [EditorEnum("下载索引文件失败")]
    public static int SIGN_DOWNLOAD_INDEX_FAILED;

    [EditorEnum("下载公告文件失败")]
    public static int SIGN_DOWNLOAD_ANNOUNCE_FAILED;

    [EditorEnum("更新资源文件失败")]
    public static int SIGN_UPDATE_ASSET_FAILED;

    [EditorEnum("正在检查资源更新")]
    public static int SIGN_CHECK_VERSION;

    [EditorEnum("正在初始化游戏资源")]
    public static int SIGN_INIT_GAME_RES;

    [EditorEnum("正在准备更新资源")]
    public static int SIGN_PREPARE_UPDATING;

    [EditorEnum("正在更新资源")]
    public static int SIGN_UPATING;

    /// <summary>
    /// The argument follows an ellipsis and a space. For example, 42 gives "正在计算要更新的资源数... 42".
    /// </summary>
    [EditorEnum("正在计算要更新的资源数... {0}")]
    public static int SIGN_CALC_FILE_SIZE_NUM;

    [EditorEnum("正在进入游戏")]
    public static int SIGN_ENTERING_GAME;

    [EditorEnum("正在进入场景")]
    public static int SIGN_ENTERING_SCENE;

    [EditorEnum("正在加载场景资源")]
    public static int SIGN_LOADING_SCENE_RES;

    /// <summary>
    /// The count of three is literal in both this text and ONLY_SELECT_THREE_ROLE.
    /// </summary>
    [EditorEnum("必须选择3个角色")]
    public static int MUST_SELECT_THREE_ROLE;

    [EditorEnum("只能选择3个角色")]
    public static int ONLY_SELECT_THREE_ROLE;

    [EditorEnum("网络异常，请检查您的网络")]
    public static int SIGN_NETWORK_UNAVAILABLE;

    [EditorEnum("下载游戏条约文件失败")]
    public static int SIGN_DOWNLOAD_GAME_TERMS_FAILED;


    [EditorEnum("上次登录")]
    public static int LABEL_LAST_LOGIN_TEXT;

    [EditorEnum("粉 丝")]
    public static int LABEL_FANS_TEXT;

    /// <summary>
    /// The double \n\n escapes leave a blank line between the three parts of this passage.
    /// </summary>
    [EditorEnum("天下大势，分久必合，合久必分。大贤良师张角趁汉室衰微之际，\n\n举兵作乱，致九州蒙尘，生灵涂炭。\n\n而此时桃源之中，宿命之子，已然应劫入世。。。")]
    public static int LABEL_TYPE_WRITER_EFFECT_TEXT;


    [EditorEnum("输入角色名")]
    public static int LABEL_INPUT_ROLE_NAME_TEXT;

    [EditorEnum("角色名存在非法字符,请重新输入.")]
    public static int STATUS_INVALID_ROLE_NAME;

    [EditorEnum("角色名不能为空,请重新输入.")]
    public static int STATUS_ROLE_NAME_EMPTY;

    [EditorEnum("角色数量已达上限")]
    public static int STATUS_TOO_MANY_ROLES;

    [EditorEnum("请选定角色")]
    public static int STATUS_NO_SELECTED_ROLE;

    [EditorEnum("角色创建失败")]
    public static int STATUS_CREATE_ROLE_FAILED;

    [EditorEnum("角色名已存在,请重新输入")]
    public static int STATUS_SAME_ROLE_NAME;

    [EditorEnum("不能删除帮主")]
    public static int STATUS_CANNOT_DEL_CORPS_LEADER_ROLE;

    [EditorEnum("删除角色失败")]
    public static int STATUS_DEL_ROLE_FAILED;

    [EditorEnum("请先创建角色！")]
    public static int STATUS_CREATE_ROLE_FIRST;


    [EditorEnum("切换帐号")]
    public static int SWITCH_ACCOUNT;

    #region 场景相关

    [EditorEnum("场景不存在")]
    public static int MAP_INVALID;

    [EditorEnum("你已经在该场景")]
    public static int MAP_BEEN;

    [EditorEnum("你不能进入该场景")]
    public static int MAP_NOMOVE;

    [EditorEnum("你可以通过车夫进入边境地图")]
    public static int MAP_BYNPC;

    [EditorEnum("无法打开世界地图")]
    public static int MAP_CLOSE;

    [EditorEnum("你无法进入其他国家的地图")]
    public static int CANNOT_TO_OTHER_MAP;

    /// <summary>
    /// Takes a level and a map name. For example, (30, "边境") gives "30级才能进入边境".
    /// </summary>
    [EditorEnum("{0}级才能进入{1}")]
    public static int SPECIEL_LEVEL_TO_MAP;


    [EditorEnum("城市")]
    public static int CITY;

    [EditorEnum("边境")]
    public static int BORDER;

    [EditorEnum("副本")]
    public static int DUNGEON;

    [EditorEnum("战场")]
    public static int BATTLEFIELD;

    [EditorEnum("竞技场")]
    public static int ARENA;

    [EditorEnum("新手村")]
    public static int BORN_CITY;


    /// <summary>
    /// MAP_GO_TOMAP1 through MAP_GO_TOMAP8 each name a fixed destination in their text and take no
    /// argument.
    /// </summary>
    [EditorEnum("你将进入桃源村")]
    public static int MAP_GO_TOMAP1;

    [EditorEnum("你将进入成都")]
    public static int MAP_GO_TOMAP2;

    [EditorEnum("你将进入建业")]
    public static int MAP_GO_TOMAP3;

    [EditorEnum("你将进入邺城")]
    public static int MAP_GO_TOMAP4;

    [EditorEnum("你将进入蜀国边境")]
    public static int MAP_GO_TOMAP5;

    [EditorEnum("你将进入吴国边境")]
    public static int MAP_GO_TOMAP6;

    [EditorEnum("你将进入魏国边境")]
    public static int MAP_GO_TOMAP7;

    [EditorEnum("你将进入洛阳")]
    public static int MAP_GO_TOMAP8;

    #endregion
    #endregion

    #region 邮件错误码

    /// <summary>
    /// Among the mail texts from here to Mail_Erro, only PeriodTooSmall and Mail_Erro take an
    /// argument: a number of seconds and an error value respectively.
    /// </summary>
    [EditorEnum("成功")]
    public static int MAIL_Ok;


    [EditorEnum("收件人不存在")]
    public static int InvalidReceiver;


    [EditorEnum("寄送的物品无效")]
    public static int InvalidAttachment;


    [EditorEnum("寄送的钱币无效")]
    public static int InvalidAttachMoney;

    [EditorEnum("请求的邮件不存在")]
    public static int RequestMailNotExists;


    [EditorEnum("收件人邮箱已满")]
    public static int ReceiverMailBoxFull;


    [EditorEnum("保存失败")]
    public static int SaveFail;

    [EditorEnum("无效参数")]
    public static int IncorrectArguments;

    [EditorEnum("没有可提取的附件")]
    public static int NoAttachment;

    [EditorEnum("背包没有足够的空间")]
    public static int BagFull;

    [EditorEnum("发信者等级不足")]
    public static int SenderLevelNotEnough;


    [EditorEnum("无效的邮件内容")]
    public static int InvalidContent;

    /// <summary>
    /// The seconds fill {0}. For example, 30 gives "距上一次发信时间尚不足30秒".
    /// </summary>
    [EditorEnum("距上一次发信时间尚不足{0}秒")]
    public static int PeriodTooSmall;


    [EditorEnum("发件总数已达每日限额")]
    public static int OverflowPerDay;

    [EditorEnum("此时不能进行此项操作")]
    public static int Cannot;

    [EditorEnum("收取附件后金钱将超过上限")]
    public static int MoneyOverflow;


    [EditorEnum("发件人不是VIP")]
    public static int SenderIsNotVIP;

    [EditorEnum("您已没有力气了")]
    public static int RoleDead;

    [EditorEnum("对方在您的黑名单里，不能给他发信")]
    public static int InBlackList;

    [EditorEnum("处于防沉迷状态")]
    public static int InAntiAddiction;

    [EditorEnum("邮件系统未知错误：{0}")]
    public static int Mail_Erro;

    #endregion
    #region 转表通用文本
    #region 校验文本

    /// <summary>
    /// Takes a name and a line number. For example, ("atk", 12) gives "数据有错，有相同属性: name=atk,
    /// line=12".
    /// </summary>
    [EditorEnum("数据有错，有相同属性: name={0}, line={1}")]
    public static int Resource_Erro;

    [EditorEnum("[任务{0}]")]
    public static int Resource_Task;

    /// <summary>
    /// The count is green and the surrounding text pale yellow, and the last color is never closed.
    /// For example, 3 gives "[ffff99]背包内数量（[00ff00]3[ffff99]）".
    /// </summary>
    [EditorEnum("[ffff99]背包内数量（[00ff00]{0}[ffff99]）")]
    public static int Bag_count;

    [EditorEnum("剩余：{0}")]
    public static int Time_Left;

    #endregion
    #region 通用描述
    /// <summary>
    /// Each of these four texts ends in \n, so joining them puts one reward per line. For example,
    /// Exp_Nomal with 100 then Money_Nomal with 50 gives "经验x100\n铜币x50\n", including a trailing
    /// newline.
    /// </summary>
    [EditorEnum("经验x{0}\n")]
    public static int Exp_Nomal;

    [EditorEnum("铜币x{0}\n")]
    public static int Money_Nomal;


    [EditorEnum("次数x{0}\n")]
    public static int Count_Nomal;

    [EditorEnum("荣誉x{0}\n")]
    public static int honour_Nomal;

    /// <summary>
    /// The maze variants take a prefix in {0} before the reward name, and they have no trailing
    /// newline. For example, ("双倍", 500) here gives "双倍铜钱x500".
    /// </summary>
    [EditorEnum("{0}铜钱x{1}")]
    public static int mazeMoney_Nomal;

    [EditorEnum("{0}次数x{1}")]
    public static int mazeCount_Nomal;

    [EditorEnum("{0}荣誉x{1}")]
    public static int mazehonour_Nomal;

    #endregion

    /// <summary>
    /// Takes two counts. For example, (10, 9) gives "进阶的配置和进阶坐骑外观配置不匹配进阶10项 外观9项".
    /// </summary>
    [EditorEnum("进阶的配置和进阶坐骑外观配置不匹配进阶{0}项 外观{1}项")]
    public static int Pet_cfg_Erro;

    #region 每日任务

    [EditorEnum("经验：{0}")]
    public static int Task_Exp;

    [EditorEnum("铜钱：{0}")]
    public static int Task_Money;

    [EditorEnum("{0}技能达到{1}级")]
    public static int Skill_Level;

    [EditorEnum("学习技能：{0}")]
    public static int Skill_Learn;

    [EditorEnum("(道具{0})")]
    public static int Task_Item;

    [EditorEnum("使用：{0}")]
    public static int Task_Use_Item;

    #endregion

    [EditorEnum("(道具d)")]
    public static int string_Item;

    [EditorEnum("[地图物件%d]")]
    public static int map_Item;

    [EditorEnum("{0}级以上")]
    public static int Up_Kill_level;

    /// <summary>
    /// Takes a lower and an upper level. For example, (20, 30) gives "20~30级".
    /// </summary>
    [EditorEnum("{0}~{1}级")]
    public static int In_Kill_level;

    [EditorEnum("击杀{0}敌人")]
    public static int Kill_Army;

    /// <summary>
    /// Takes killed and required counts. For example, (3, 10) gives "杀死任意怪物(3/10)".
    /// </summary>
    [EditorEnum("杀死任意怪物({0}/{1})")]
    public static int Kill_Anly_Army;

    [EditorEnum("未知副本")]
    public static int Unknown_map;

    [EditorEnum("未知目标{0}")]
    public static int Unknown_target;

    [EditorEnum("未知活动")]
    public static int Unknown_Activity;

    #region 活动结束（现在时间）

    /// <summary>
    /// D2 pads the hour and minute to two digits, so (9, 5) gives "现在 ~ 09:05". Non-integer
    /// arguments such as a double would throw FormatException under this format.
    /// </summary>
    [EditorEnum("现在 ~ {0:D2}:{1:D2}")]
    public static int Now_Time;

    [EditorEnum("每天")]
    public static int Every_day;

    [EditorEnum("每周")]
    public static int Every_Week;

    [EditorEnum("日")]
    public static int Day;

    [EditorEnum("{0}月{1}日")]
    public static int Week_day;

    /// <summary>
    /// Go by the text, not the name: both Week_day and this field render month and day numbers, and
    /// this one takes an extra end day as {2}.
    /// </summary>
    [EditorEnum("{0}月{1}日~{2}日")]
    public static int Week_days;

    #endregion

    [EditorEnum("请预留{0}个背包空格")]
    public static int Have_More_bag_count;

    /// <summary>
    /// No padding is applied, so (1, 5) gives "1小时5分". Hour_time keeps only the hours.
    /// </summary>
    [EditorEnum("{0}小时{1}分")]
    public static int Hour_Min_time;

    [EditorEnum("{0}小时")]
    public static int Hour_time;


    [EditorEnum("{0}\n阶")]
    public static int Pet_AdvanceLevel;


    [EditorEnum("战斗力：{0}")]
    public static int Pet_FightValue;

    #region 自动购买每次道具说明

    [EditorEnum("血瓶")]
    public static int AMOUNT_COST_BUY_BLOOD;

    [EditorEnum("军令")]
    public static int AMOUNT_COST_BUY_MILITARY;

    [EditorEnum("缺少需要的采集用工具")]
    public static int PICKUP_NEED_ITEM;

    [EditorEnum("需要黄金钥匙才能开启宝箱，击杀汪洋大盗可以获得黄金钥匙")]
    public static int PALACETREASURE_NEED_ITEM;

    #endregion

    #region 不写到程序代码的文本

    [EditorEnum("摇动次数：[FF9600]{0}/{1}")]
    public static int MONEY_TREE_TIMES;

    /// <summary>
    /// Takes used and total counts, a VIP level and a bonus. The color opened before the counts
    /// stays open through the parenthesis. For example, (2, 10, 3, 5) gives "摇动次数：[FF9600]2/10
    /// (VIP3次数+5)".
    /// </summary>
    [EditorEnum("摇动次数：[FF9600]{0}/{1} (VIP{2}次数+{3})")]
    public static int MONEY_TREE_TIMES_VIP;

    /// <summary>
    /// The amount is colored and closed. For example, 1000 gives "单次可得：[FF9600]1000[-]".
    /// MONEY_TREE_GET_MONEY10 shows the ten-shake total.
    /// </summary>
    [EditorEnum("单次可得：[FF9600]{0}[-]")]
    public static int MONEY_TREE_GET_MONEY;

    [EditorEnum("十次可得：[FF9600]{0}[-]")]
    public static int MONEY_TREE_GET_MONEY10;


    [EditorEnum("摇动次数已用完")]
    public static int MONEY_TREE_NO_TIMES;

    [EditorEnum("在线抽奖时间冷却中")]
    public static int ONLINE_AWARD_IS_CD_ING;

    [EditorEnum("可摇动剩余次数不足10次")]
    public static int MONEY_TREE_NO_REMAIN10;

    [EditorEnum("连摇10次")]
    public static int MONEY_TREE_COST_SHAKE10;


    /// <summary>
    /// The hours are colored and closed. For example, 6 gives "你当前离线时间已经累积[FF9600]6[-]小时".
    /// </summary>
    [EditorEnum("你当前离线时间已经累积[FF9600]{0}[-]小时")]
    public static int OFFLINE_CURRENT_TIME;

    [EditorEnum("{0}倍经验：")]
    public static int OFFLINE_RATE_EXP;

    [EditorEnum("可领奖")]
    public static int OFFLINE_ABLE_AWARD;


    [EditorEnum("背包空位不足，无法购买")]
    public static int BAG_IS_NOT_ENOUGH;

    [EditorEnum("商城打折抢购即将开启，尽快抢购！机不可失时不再来哦！")]
    public static int TIME_FOR_PANIC;

    [EditorEnum("荣誉不足")]
    public static int HONOUR_IS_NOT_ENOUGH;

    #endregion

    #region 战斗数据界面

    /// <summary>
    /// The PROPERTY_TYPE texts are fixed stat names. Several repeat the COMMON element attack and
    /// resistance words as separate fields.
    /// </summary>
    [EditorEnum("最大生命值")]
    public static int PROPERTY_TYPE_MAX_HP;

    [EditorEnum("生命值恢复")]
    public static int PROPERTY_TYPE_HP_RET;

    [EditorEnum("普通攻击")]
    public static int PROPERTY_TYPE_NORMAL_ATK;

    [EditorEnum("普通防御")]
    public static int PROPERTY_TYPE_NORMAL_DEF;

    [EditorEnum("移动速度")]
    public static int PROPERTY_TYPE_WALK_SPEED;

    [EditorEnum("攻击速度")]
    public static int PROPERTY_TYPE_ATK_SPEED;

    [EditorEnum("命中值")]
    public static int PROPERTY_TYPE_HIT_VALUE;

    [EditorEnum("闪避值")]
    public static int PROPERTY_TYPE_DODGE_VALUE;

    [EditorEnum("暴击值")]
    public static int PROPERTY_TYPE_CRIT_VALUE;

    [EditorEnum("免暴击值")]
    public static int PROPERTY_TYPE_CRIT_AVOID_VALUE;

    [EditorEnum("暴击倍率")]
    public static int PROPERTY_TYPE_CRIT_MULTI;

    [EditorEnum("风系攻击")]
    public static int PROPERTY_TYPE_WIND_ATK;

    [EditorEnum("火系攻击")]
    public static int PROPERTY_TYPE_FIRE_ATK;

    [EditorEnum("雷系攻击")]
    public static int PROPERTY_TYPE_THUNDER_ATK;

    [EditorEnum("风系抗性")]
    public static int PROPERTY_TYPE_WIND_DEF;

    [EditorEnum("火系抗性")]
    public static int PROPERTY_TYPE_FIRE_DEF;

    [EditorEnum("雷系抗性")]
    public static int PROPERTY_TYPE_THUNDER_DEF;

    [EditorEnum("战斗力")]
    public static int PROPERTY_TYPE_FIGHT_VALUE;

    #endregion

    #region 任务

    [EditorEnum("主线")]
    public static int TASK_MAIN_LINE;

    [EditorEnum("支线")]
    public static int TASK_BRACH_LINE;

    [EditorEnum("副本")]
    public static int TASK_DUNGON;

    [EditorEnum("国家")]
    public static int TASK_CAMP;


    [EditorEnum("接受任务")]
    public static int TASK_ACCEPTED;

    [EditorEnum("完成任务")]
    public static int TASK_COMPLETE;

    [EditorEnum("继 续")]
    public static int TASK_CONTINUE;

    [EditorEnum("寻 路")]
    public static int TASK_FIND_WAY;

    [EditorEnum("提 交")]
    public static int TASK_SUMMIT;

    [EditorEnum("接 取")]
    public static int TASK_ACCEPT;

    [EditorEnum("找{0}交任务")]
    public static int TASK_GO_SUMMIT_TASK;

    [EditorEnum("去找{0}谈话")]
    public static int TASK_GO_TO_TALK;

    [EditorEnum("不允许自动寻路")]
    public static int TASK_NOT_ALLOWS_FIND_WAY;


    [EditorEnum("可接")]
    public static int TASK_CAN_ACCEPT_IT;

    [EditorEnum("日常")]
    public static int TASK_DAILY;

    [EditorEnum("任务")]
    public static int TASK_TASK_FONT;

    /// <summary>
    /// Takes a quest type and a quest name. The first is placed inside literal brackets. For
    /// example, ("主线", "X") gives "是否放弃[主线]任务X".
    /// </summary>
    [EditorEnum("是否放弃[{0}]任务{1}")]
    public static int TASK_IS_CANCEL_TASK;

    [EditorEnum("未知任务{0}")]
    public static int TASK_DONT_KNOW_THE_TASK;

    /// <summary>
    /// The angle brackets are literal text around the quest name. For example, "X" gives "&lt;X&gt;
    /// 到达指定地点完成！".
    /// </summary>
    [EditorEnum("<{0}> 到达指定地点完成！")]
    public static int TASK_GO_TO_SPECIAL_COMPLETE;

    /// <summary>
    /// Takes a quest name and the minutes left. For example, ("X", 5) gives "任务&lt;X&gt;时限还剩5分钟".
    /// </summary>
    [EditorEnum("任务<{0}>时限还剩{1}分钟")]
    public static int TASK_REST_SOME_TIMES;

    [EditorEnum("<未知任务>")]
    public static int TASK_DONT_KNOW_TASK;

    [EditorEnum("此时不能接任务！")]
    public static int TASK_NOW_NOT_ACCEPT_TASK;

    [EditorEnum("任务<{0}>超时未交，已失败！")]
    public static int TASK_OUT_TIME_FAILED;

    [EditorEnum("所有任务已清除！")]
    public static int TASK_ALL_TASK_CLEAR;

    /// <summary>
    /// The \" escapes are literal double quotes in the C# string. For example, "X" displays as
    /// "任务"X"已清除！".
    /// </summary>
    [EditorEnum("任务\"{0}\"已清除！")]
    public static int TASK_THE_TASK_CLEARED;

    [EditorEnum("只有{0}才能接这个任务")]
    public static int TASK_OCCP_ACCEPT_IT;

    [EditorEnum("只有属于\"{0}\"阵营的才能接这个任务")]
    public static int TASK_CAMP_ACCEPT_IT;

    /// <summary>
    /// Takes a count and an item name. For example, (5, "草药") gives "请先收集5个草药".
    /// </summary>
    [EditorEnum("请先收集{0}个{1}")]
    public static int TASK_COLLECT_THING;

    [EditorEnum("您必须先完成<{0}>任务")]
    public static int TASK_MUST_COMPLETE_TASK;

    [EditorEnum("前置任务尚未完成")]
    public static int TASK_PERVIOUS_NOT_COMPLETE;

    [EditorEnum("任务\"{0}\"已被设置为完成过！")]
    public static int TASK_SET_COMPLETED_BY_BEFORE;

    [EditorEnum("未知怪物{0}")]
    public static int TASK_DONT_KNOW_MONSTER;

    [EditorEnum("未知目标")]
    public static int TASK_DONT_KNOW_TARGET;

    [EditorEnum("未知物品")]
    public static int TASK_DONT_KNOW_THING;

    [EditorEnum("到达")]
    public static int TASK_GONE_GOALD;

    [EditorEnum("到达未知地点")]
    public static int TASK_GONE_DONT_KONW_GOALD;

    /// <summary>
    /// The level is red, and the color then switches to white instead of closing. For example, 20
    /// gives "你需要升到[ff0000]20[ffffff]级才能领取该任务".
    /// </summary>
    [EditorEnum("你需要升到[ff0000]{0}[ffffff]级才能领取该任务")]
    public static int TASK_ACCEPT_LEVEL;

    [EditorEnum("任务不存在")]
    public static int TASK_NOTEXISTS;

    [EditorEnum("关 闭")]
    public static int TASK_CLOSE;

    /// <summary>
    /// The cost fills {0}. For example, 10 gives "是否消耗10元宝刷新星级别". TASK_EMPEROR_COMPLETE_RIGHTNOW
    /// has the same shape for instant completion.
    /// </summary>
    [EditorEnum("是否消耗{0}元宝刷新星级别")]
    public static int TASK_EMPEROR_REFRESH;

    [EditorEnum("今日皇榜任务可接次数已满")]
    public static int TASK_EMPEROR_CANNOT_ACCPET;

    [EditorEnum("是否消耗{0}元宝立即完成任务")]
    public static int TASK_EMPEROR_COMPLETE_RIGHTNOW;

    [EditorEnum("皇榜任务{0}级开放")]
    public static int EMPEROR_LEVEL_NOT_ENOUGH;

    [EditorEnum("请将等级提升到[f0ff00]{0}[-]级")]
    public static int TASK_LEVELUP_HINT;

    [EditorEnum("可以去杀死任意怪物")]
    public static int TASK_KILL_LEVEL_MONSTER_HINT;

    /// <summary>
    /// Takes a type and a name. The type sits in literal brackets. For example, ("日常", "X") gives
    /// "[日常]X(已完成)".
    /// </summary>
    [EditorEnum("[{0}]{1}(已完成)")]
    public static int QUEST_COMPLETE;

    [EditorEnum("皇榜任务已经为最高星级")]
    public static int EMPEROR_MAX_LEVEL;

    /// <summary>
    /// Takes a star count. For example, 4 gives "皇榜任务已经刷新为4星".
    /// </summary>
    [EditorEnum("皇榜任务已经刷新为{0}星")]
    public static int EMPEROR_LEVELUP_MSG;

    [EditorEnum("点击帮会任务界面交任务")]
    public static int TASK_GO_SUMMIT_GROUP_TASK;

    [EditorEnum("今日帮会任务已完成，明日继续")]
    public static int GROUP_TAST_COMPLETE_ALL;


    [EditorEnum("提交任务")]
    public static int TASK_AUTO_SUBMIT;

    [EditorEnum("立即完成")]
    public static int TASK_BTN_IMME_COMPLETE_LABEL;

    [EditorEnum("满星完成")]
    public static int TASK_BTN_EMPEROR_COMPLETE_LABEL;

    [EditorEnum("升到[f0ff00]{0}[-]级")]
    public static int QUEST_LEVELUP_COMPLETE_DES;

    #endregion

    #region 显示装备

    [EditorEnum("装备升级")]
    public static int QUEST_CQA_EQUIP_LEVELUP;

    [EditorEnum("摇钱树")]
    public static int QUEST_CQA_MONEY_TREE;

    [EditorEnum("在线领奖")]
    public static int QUEST_CQA_ONLINE_LOTTERY;

    [EditorEnum("仓库存取")]
    public static int QUEST_CQA_OPEN_STORE_HOUSE;

    [EditorEnum("天书领悟")]
    public static int QUEST_CQA_SKYBOOK;

    [EditorEnum("战神殿祭魂")]
    public static int QUEST_CQA_SOUL;

    [EditorEnum("占星")]
    public static int QUEST_CQA_STAR;

    [EditorEnum("装备锻造")]
    public static int QUEST_CQA_EQUIP_QUALITY;

    [EditorEnum("装备洗练")]
    public static int QUEST_CQA_EQUIP_RANDOM;

    [EditorEnum("装备进阶")]
    public static int QUEST_CQA_EQUIP_JINJIE;

    [EditorEnum("战魂升级")]
    public static int QUEST_CQA_SOUL_LEVELUP;

    [EditorEnum("战魂炼阵")]
    public static int QUEST_CQA_SOUL_DEPLOYSPIRIT;

    #endregion

    #region 充值相关

    /// <summary>
    /// Takes an ingot amount. For example, 60 gives "获取60元宝". RECHARGE_RMB takes the price string
    /// as is.
    /// </summary>
    [EditorEnum("获取{0}元宝")]
    public static int RECHARGE_YUANBAO;

    [EditorEnum("花费{0}")]
    public static int RECHARGE_RMB;

    [EditorEnum("订单已成功发送，请等待验证")]
    public static int RECHARGE_ORDER_SUECCESED;

    #region PP渠道 充值相关
    [EditorEnum("pp：禁止访问")]
    public static int RECHARGE_PP_FORBIDDEN;

    [EditorEnum("pp：该用户不存在")]
    public static int RECHARGE_PP_USER_NOT_EXIST;

    [EditorEnum("pp：必选参数丢失")]
    public static int RECHARGE_PP_PARAM_LOST;

    [EditorEnum("pp：pp币不足")]
    public static int RECHARGE_PP_FOUNDS_NOT_SUFFICIENT;

    [EditorEnum("pp：游戏数据不存在")]
    public static int RECHARGE_PP_GAME_NOT_EXIST;

    [EditorEnum("pp：开发者不存在")]
    public static int RECHARGE_PP_DEVELOPER_NOT_EXIST;

    [EditorEnum("pp：该区数据不存在")]
    public static int RECHARGE_PP_ZONE_NOT_EXIST;

    [EditorEnum("pp：系统错误")]
    public static int RECHARGE_PP_SYSTEM_ERROR;

    [EditorEnum("pp：购买失败")]
    public static int RECHARGE_PP_FAIL;

    [EditorEnum("pp：购买商品请求处理成功！如果长时间未收到商品请联系PP充值客服。电话020-38276673")]
    public static int RECHARGE_PP_COMMUICATION_FAIL;

    [EditorEnum("pp：用户已下线，非法访问")]
    public static int RECHARGE_PP_USEROFFLINE;

    /// <summary>
    /// 添加充值界面文本
    /// </summary>


    [EditorEnum("充值")]
    public static int RECHARGE_RECHARGE;


    [EditorEnum("你的元宝不足，是否前往充值？")]
    public static int RECHARGE_ASK_RECHARGE;


    [EditorEnum("每日领取")]
    public static int RECHARGE_DAY_AMOUNT_LABEL;


    [EditorEnum("赠送")]
    public static int RECHARGE_DAY_Gift_LABEL;

    /// <summary>
    /// Takes the remaining days. For example, 12 gives "剩余12天".
    /// </summary>
    [EditorEnum("剩余{0}天")]
    public static int RECHARGE_MONTH_CARD_REMAIN_DAY;

    [EditorEnum("月卡到期后才能再次购买")]
    public static int RECHARGE_MONTH_CARD_NO_BUY;

    #endregion

    #endregion

    #region 神秘商店抢购

    [EditorEnum("抢购尚未开始")]
    public static readonly int SHOP_LOOT_NO_BEGIN;

    [EditorEnum("抢购活动已结束")]
    public static readonly int SHOP_LOOT_TIME_END;

    [EditorEnum("此物品已被抢完")]
    public static readonly int SHOP_LOOT_NOTHING;

    /// <summary>
    /// Takes the remaining stock. For example, 3 gives "此物品只剩下3个了".
    /// </summary>
    [EditorEnum("此物品只剩下{0}个了")]
    public static readonly int SHOP_LOOT_REMAINDER_COUNT;

    [EditorEnum("购买数量不能为0")]
    public static readonly int SHOP_BUY_COUNT_ZERO;

    [EditorEnum("每日个人限量")]
    public static readonly int MYSTERYSHOP_PERSONAL_LIMIT_CAPTION;

    [EditorEnum("神秘商店即将关闭，请下次再来")]
    public static readonly int MYSTERYSHOP_SHOP_WILL_CLOSE;

    #endregion

    #region 技能以及技能错误码显示相关

    #region 技能

    [EditorEnum("技能尚未准备好")]
    public static int SKILL_IN_CD;

    [EditorEnum("技能尚未准备好(公共)")]
    public static int IN_PUBLIC_CD;


    [EditorEnum("只能对自己使用")]
    public static int SKILL_SELF_CAST_ONLY;

    [EditorEnum("需要一个目标")]
    public static int SKILL_NEED_TARGET;

    [EditorEnum("只能对友军使用")]
    public static int SKILL_NEED_FRIENDLY_TARGET;

    [EditorEnum("只能对敌人使用")]
    public static int SKILL_NEED_ENEMY_TARGET;

    [EditorEnum("只能对怪物使用")]
    public static int SKILL_NEED_PVE;

    [EditorEnum("只能对玩家使用")]
    public static int SKILL_NEED_PVP;

    [EditorEnum("目标已死亡")]
    public static int TARGET_DEAD;

    [EditorEnum("不能在安全区内攻击玩家")]
    public static int CANNOT_ATTACK_PLAYER_FROM_SAFEZONE;

    [EditorEnum("不能攻击新手保护模式下的玩家")]
    public static int CANNOT_ATTACK_PLAYER_IN_PROTECT_MODE;

    [EditorEnum("新手保护模式下不能攻击其他玩家")]
    public static int CANNOT_ATTACK_PLAYER_FROM_PROTECT_MODE;

    [EditorEnum("对方处于免战状态下")]
    public static int CANNOT_ATTACK_PLAYER_IN_PROTECT_ITEM;

    [EditorEnum("自身处于免战状态下")]
    public static int CANNOT_ATTACK_PLAYER_FROM_PROTECT_ITEM;

    /// <summary>
    /// Takes the skill point count. For example, 4 gives "当前技能点：4".
    /// </summary>
    [EditorEnum("当前技能点：{0}")]
    public static int SKILL_CURRENT_SKILL_POINT;

    [EditorEnum("描述：")]
    public static int SKILL_DESCRIPT_SKILL_INFO;

    [EditorEnum("冷却时间：")]
    public static int SKILL_COOL_DOWN_TIME;

    [EditorEnum("需技能点：")]
    public static int SKILL_NEED_SKILL_POINT;

    [EditorEnum("所需等级：")]
    public static int SKILL_NEED_ROLE_LEVEL;

    [EditorEnum("主动技能")]
    public static int SKILL_ACTIVE_SKILL;

    [EditorEnum("被动技能")]
    public static int SKILL_PASSIVITY_SKILL;

    [EditorEnum("技能描述：")]
    public static int SKILL_SKILL_DESCIPT_INFO;

    [EditorEnum("当前效果")]
    public static int SKILL_CURRENT_EFFECT;

    [EditorEnum("尚未学习此技能")]
    public static int SKILL_NOT_STUDY_THE_SKILL;

    [EditorEnum("下级效果")]
    public static int SKILL_NEXT_EFFECT;

    [EditorEnum("已达到最高等级")]
    public static int SKILL_LEVEL_IS_HIGHEST;

    [EditorEnum("快捷键设置成功")]
    public static int SKILL_SHORTCUT_SET_OK;

    /// <summary>
    /// Takes a skill name. For example, "X" gives "X升级成功". SKILL_LEVEL_UPGRADE_FAILED is the
    /// failure counterpart.
    /// </summary>
    [EditorEnum("{0}升级成功")]
    public static int SKILL_LEVEL_UPGRADE_OK;

    [EditorEnum("{0}升级失败")]
    public static int SKILL_LEVEL_UPGRADE_FAILED;

    [EditorEnum("学习技能成功")]
    public static int SKILL_LEARN_SKILL_SUCCESS;

    [EditorEnum("洗点后已学习技能将重置为1级")]
    public static int SKILL_REPOINT_SKILL_WARNNING;

    [EditorEnum("提示：您没有学习任何技能")]
    public static int SKILL_REPOINT_NOTHING_SKILL;

    [EditorEnum("技能尚未冷却")]
    public static int SKILL_NOT_COOL_DOWN;

    [EditorEnum("未开启")]
    public static int SKILL_INVALIDE;

    [EditorEnum("没有选中释放目标")]
    public static int SKILL_CAST_NOT_CASTER;

    [EditorEnum("技能系统未开放")]
    public static int SKILL_SYSTEM_NOT_OPEN;

    [EditorEnum("不能向该目标释放技能")]
    public static int SKILL_TARGET_INVAILD;


    /// <summary>
    /// The double \n puts a blank line under the title, and the gold help text is closed by [-].
    /// </summary>
    [EditorEnum("快捷键设置\n\n[DEB15C]将左边的技能拖动到快捷键中设置技能快捷键，点击自动设置可以自动设置快捷技能[-]")]
    public static int SKILL_SETTING_LABEL;


    [EditorEnum("冷却时间：")]
    public static int SKILL_TIPS_CD_LABEL;

    [EditorEnum("技能描述：")]
    public static int SKILL_TIPS_DES_LABEL;

    [EditorEnum("技能效果：")]
    public static int SKILL_TIPS_EFFECT_LABEL;

    /// <summary>
    /// The \n puts 开放 on a line under the level. For example, 30 renders "30级" above "开放".
    /// </summary>
    [EditorEnum("{0}级\n开放")]
    public static int SKY_BOX_OPEN_LEVEL;

    /// <summary>
    /// The first two slots are each followed by [-], which closes a color the argument opens
    /// itself. For example, ("[ff8000]A", "[00ff00]B", 300) gives
    /// "[ff8000]A[-]将把[00ff00]B[-]融合，融合后将获得300经验，是否进行融合？".
    /// </summary>
    [EditorEnum("{0}[-]将把{1}[-]融合，融合后将获得{2}经验，是否进行融合？")]
    public static int SKY_BOOK_SWALLOW;


    [EditorEnum("{0}[-]将融合橙色品质以下且等级为1的所有天书融合后可获得{1}经验，是否融合？")]
    public static int SKY_BOOK_SWALLOW_AUTO;

    [EditorEnum("当前没有可融合的天书")]
    public static int SKY_BOOK_SWALLOW_AUTO_NO;

    [EditorEnum("装 备")]
    public static int SKY_BOOK_EQUIP_UP_LABEL;

    [EditorEnum("卸 下")]
    public static int SKY_BOOK_EQUIP_DOWN_LABEL;


    /// <summary>
    /// The name and level run together with a literal Lv and no spaces. For example, ("X", 3) gives
    /// "是否出售XLv3".
    /// </summary>
    [EditorEnum("是否出售{0}Lv{1}")]
    public static int SKY_BOOK_SELL_PROMPT;

    [EditorEnum("一键卖出只能卖出白色品质的天书")]
    public static int SKY_BOOK_AUTO_SELL_PROMPT;

    [EditorEnum("当前没有可卖出的天书")]
    public static int SKY_BOOK_BAG_NOT_BOOK;


    [EditorEnum("等级达到[f0ff00]{0}[-]级，开放天书功能")]
    public static int SKY_BOOK_SYSTEM_OPEN_PROMPT;

    [EditorEnum("每次领悟可获得3本天书，当前背包不足")]
    public static int SKY_BOOK_BAG_NO_ENOUGH;

    [EditorEnum("白色品质的天书不能被融合")]
    public static int SKY_BOOK_WHITE_NOT_SWALLOW;

    [EditorEnum("只有白色天书才能出售")]
    public static int SKY_BOOK_SELL_NO_WHITE;

    [EditorEnum("已达到最大等级")]
    public static int SKY_BOOK_NOT_EAT;

    [EditorEnum("获得{0}经验")]
    public static int SKY_BOOK_GET_OUT_EXP;

    [EditorEnum("增加")]
    public static int SKY_BOOK_ADDITION_ADD;

    [EditorEnum("[FF0000]已达到当前最大值")]
    public static int SKY_BOOK_MAX_LEVEL;


    [EditorEnum("存 放")]
    public static int SKY_BOOK_BTN_LABEL_PUT;

    [EditorEnum("取 出")]
    public static int SKY_BOOK_BTN_LABEL_TAKE;

    [EditorEnum("加 锁")]
    public static int SKY_BOOK_BTN_LABEL_LOCK;

    [EditorEnum("解 锁")]
    public static int SKY_BOOK_BTN_LABEL_UNLOCK;


    [EditorEnum("该天书已锁定，不能融合")]
    public static int SKY_BOOK_LOCK_NO_MERGE;

    [EditorEnum("加锁的天书不能存入仓库")]
    public static int SKY_BOOK_LOCK_NO_SAVE;

    #endregion

    #region 物品系统提示
    //增加长字符串显示类型
    [EditorEnum("获得[00ff00]{0}[-][ffffff]经验")]
    public static readonly int SYSTEM_GET_EXP;

    /// <summary>
    /// The SYSTEM_GET texts color the amount green and close it, then switch the label to white.
    /// For example, 500 gives "获得[00ff00]500[-][ffffff]铜钱". SYSTEM_GET_EXP above uses the same
    /// shape.
    /// </summary>
    [EditorEnum("获得[00ff00]{0}[-][ffffff]铜钱")]
    public static readonly int SYSTEM_GET_MONEY;

    [EditorEnum("获得[00ff00]{0}[-][ffffff]荣誉")]
    public static readonly int SYSTEM_GET_HONOR;

    /// <summary>
    /// Each slot is followed by [-], so an argument that opens its own color is closed right after.
    /// For example, ("[00ff00]X", 2) gives "获得[00ff00]X[-]x2[-]".
    /// </summary>
    [EditorEnum("获得{0}[-]x{1}[-]")]
    public static readonly int SYSTEM_GET_EQUIP;

    [EditorEnum("恭喜您获得称号：{0}")]
    public static readonly int SYSTEM_GET_TITLE;

    [EditorEnum("称号【{0}】已过期")]
    public static readonly int SYSTEM_LOOS_TITLE;

    [EditorEnum("【{0}】")]
    public static readonly int SYSTEM_GET_ITEM;

    #endregion


    [EditorEnum("队伍已满")]
    public static int TEAM_MAX_PLAYER;

    [EditorEnum("你不是队长")]
    public static int TEAM_NOT_CAPTAIN;

    [EditorEnum("你已经在队伍里")]
    public static int TEAM_ALREADY_IN_TEAM;

    [EditorEnum("你不在队伍里")]
    public static int TEAM_NOT_IN_TEAM;

    [EditorEnum("对方不在队伍里")]
    public static int TEAM_NOT_TEAM_MEMBER;

    [EditorEnum("对方已离线")]
    public static int TEAM_MEMBER_NOT_ONLINE;

    /// <summary>
    /// Takes a name and an item, both in full-width brackets. For example, ("X", "Y") gives
    /// "【X】获取了【Y】".
    /// </summary>
    [EditorEnum("【{0}】获取了【{1}】")]
    public static int TEAM_GET_REWARD;

    #region 队伍UI优化

    [EditorEnum("未知队友")]
    public static readonly int TEAM_TEAMER_UNKNOWN;

    [EditorEnum("队伍大厅")]
    public static readonly int TEAM_TEAMER_HALL;


    [EditorEnum("房间人数:")]
    public static int TEAM_ROOM_PERSION_COUNT_LABEL;

    [EditorEnum("战斗力:")]
    public static int TEAM_ROOM_FIGHT_VALUE_LABEL;

    [EditorEnum("开放等级:")]
    public static int TEAM_PROMPT_LEVEL_LABEL;

    [EditorEnum("请通关前一关卡")]
    public static int TEAM_PROMPT_PASS_LABEL;

    #endregion

    #region 快速升级VIP

    [EditorEnum("立即升级")]
    public static int DIALOG_TITLE_LEVEL;

    /// <summary>
    /// Takes a cost, a VIP level and hours, and \n splits the sentence. For example, (100, 2, 72)
    /// gives "使用100元宝，可升级为VIP2，" then a new line with "同时还为您增加72小时会员时间!".
    /// </summary>
    [EditorEnum("使用{0}元宝，可升级为VIP{1}，\n同时还为您增加{2}小时会员时间!")]
    public static int DIALOG_PROMPT_LEVEL;

    [EditorEnum("(年卡会员)")]
    public static int VIP_YEAR_MEMBER;

    [EditorEnum("(已过期)")]
    public static int VIP_MEMBER_OVERDUE;

    [EditorEnum("立即成为VIP{0}")]
    public static int VIP_NEXT_LEVEL_UP;

    [EditorEnum("已经达到最大的vip等级，无法再次升级")]
    public static readonly int VIP_LEVEL_MAX;

    /// <summary>
    /// The leading spaces indent the text, and the \n breaks it before VIP. For example, "X" gives
    /// "    X使用成功 点击" then a second line.
    /// </summary>
    [EditorEnum("    {0}使用成功 点击\nVIP按钮可查看特权(只有在城市才可打开)")]
    public static readonly int VIP_ITEM_USE_SUCC;

    [EditorEnum("VIP卡使用成功")]
    public static readonly int VIP_ITEM_USE_SUCC_TITLE;

    [EditorEnum("会员即将到期")]
    public static readonly int VIP_VERGE_TIME_TITLE;

    /// <summary>
    /// The daily loss of ten points is literal, and only the remaining time is an argument. For
    /// example, "2天" gives "    您的VIP还剩2天即到期，...".
    /// </summary>
    [EditorEnum("    您的VIP还剩{0}即到期，至期后将无法享受会员特权，并且会员成长值每日减少10点。")]
    public static readonly int VIP_VERGE_TIME_PROMPT;

    [EditorEnum("每次只能购买一件装备")]
    public static readonly int SHOP_INPUT_BUY_MAX_NUM_1;

    [EditorEnum("已超过物品叠加上限")]
    public static readonly int SHOP_INPUT_BUY_MAX_NUM;

    #endregion

    #region VIP相关


    [EditorEnum("未配置")]
    public static int VIP_NO_FIND_CONFIG;

    [EditorEnum("未配置VIP{0}特权奖励")]
    public static int VIP_NO_FIND_AWARD_CONFIG;

    [EditorEnum("领 奖")]
    public static int VIP_BUTTON_AWARD;

    [EditorEnum("已领取")]
    public static int VIP_BUTTON_AWARD_ALREADY;

    [EditorEnum("VIP{0}每日领取")]
    public static int VIP_AWARD_BOX_TOP_VIP_LEVEL;

    [EditorEnum("(未成为VIP)")]
    public static int VIP_AWARD_BOX_NO_VIP_LEVEL;

    [EditorEnum("立即续费")]
    public static int VIP_IMMEDIATELY_PAY_MONEY;

    [EditorEnum("关 闭")]
    public static int VIP_CLOSE;

    [EditorEnum("背包内数量({0})")]
    public static int VIP_BAG_COUNT;

    [EditorEnum("使 用")]
    public static int VIP_BUTTON_USE;

    [EditorEnum("购 买")]
    public static int VIP_BUTTON_BUY;

    /// <summary>
    /// Takes a VIP level, a count and a maximum. For example, (3, 1, 5) gives "VIP3可购买(1/5)".
    /// </summary>
    [EditorEnum("VIP{0}可购买({1}/{2})")]
    public static int VIP_BUY_MIN_MAX_NUM;

    [EditorEnum("非VIP不能购买军令")]
    public static int VIP_NO_BUY_MILITARY;

    [EditorEnum("查看特权")]
    public static int VIP_LOOK_SPECIAL;

    [EditorEnum("立即成为VIP")]
    public static int VIP_BECOME_TITLE;

    [EditorEnum("延长VIP时间")]
    public static int VIP_DELAY_TIME_TITLE;


    [EditorEnum("VIP{0}特权")]
    public static int VIP_COMMENT_LABEL;

    /// <summary>
    /// The shortfall is colored and closed, and the target level follows. For example, (200, 4)
    /// gives "还差[0efc02]200[-]元宝成为VIP4".
    /// </summary>
    [EditorEnum("还差[0efc02]{0}[-]元宝成为VIP{1}")]
    public static int VIP_LEVELUP_LACK_GOLD;

    [EditorEnum("[FF0000]你尚未成为VIP")]
    public static int VIP_NOT_VIP_PLAYER;

    /// <summary>
    /// Two colors follow one another without [-]. For example, 3 gives
    /// "[DEB160]你当前级别：[FFFFFF]VIP3".
    /// </summary>
    [EditorEnum("[DEB160]你当前级别：[FFFFFF]VIP{0}")]
    public static int VIP_CURRENT_VIP_LEVEL;

    #endregion

    #region 通用优化界面


    /// <summary>
    /// Shares the text 无 with COMMON_NONE, and both are separate fields.
    /// </summary>
    [EditorEnum("无")]
    public static int NONE;


    [EditorEnum("1")]
    public static int LANGUAGE_VERSION;

    #endregion
    #endregion
    #endregion

    #endregion
    #endregion
    #endregion
    #endregion
    #endregion


    //添加 读取配置表的文本
    private static Dictionary<int, string> hints_;
}
