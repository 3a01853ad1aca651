/*
 * Drives the in-game main HUD. A single MonoBehaviour is published through the static instance_.
 * Awake subscribes to player, quest, activity, chat and world events, OnDestroy removes the same
 * subscriptions, and each event is turned into label text, bar widths and button visibility.
 * InitData runs at the end of Awake: it caches the full widths of the health bars before anything
 * rescales them, fills every panel, and applies the per-map panels through
 * OnDetailUIAfterLoadLevel. Update polls timers every frame for the radar, low-HP flash, potion
 * cooldown, kill-combo prompt, treasure shortcut, PVP icon and the contest and territory
 * countdowns, and LateUpdate closes the function menu on a click. Static wrappers let other
 * screens run novice-guide checks, item tips and shortcut toggles; they do nothing while no
 * instance exists.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class MianFaceUI : MonoBehaviour, IUIEntry
{
    /// <summary>
    /// Lifetime of the treasure shortcut icon. TreasureUpdate compares it with Time.time
    /// differences, so the icon disappears 300 seconds of game time after the last
    /// OnEventUseTreasury.
    /// </summary>
    private const int TREASURE_DELAY_TIME = 300;
    /// <summary>
    /// How long the kill-combo prompt stays up. OnWarlordComboCountChanged adds it to
    /// GameTimer.mtime, and Update hides the prompt once mtime passes that point.
    /// </summary>
    private const int BeheadsDisplayTime = 3 * 1000;
    /// <summary>
    /// Number of gather-goal labels on the group dungeon panel. SetGroupGungeonGoal stops at this
    /// many even when the config lists more gather items, and GroupDugeonGoalLabel is sized by it.
    /// </summary>
    public const int GROUPDUNGEON_MAX_GOAL_COUNT = 4;
    /// <summary>
    /// Map state slot read through World.GetMapState for the tower level. The label shows the
    /// stored state plus one, so a state of 0 reads as level 1.
    /// </summary>
    private const int ARES_TOWER_LEVEL_MAPFLAG_INDEX = 2;

    public UILabel taskControlNoticeLabel;
    public UILabel MpName;
    public UILabel selectname;
    public UILabel MpLevel;
    public UILabel selectlevel;
    public UILabel MpMoney;        	     // 元宝		
    public UISprite MpCamp;              //阵营	
    public UISprite selectcamp;

    public UISprite MpBlood;			//背景血量
    public UISprite selectblood;
    public UISprite UIhead;				//头像框
    public UILabel Hp;
    public UILabel selecthp;
    public UISprite selecthead;

    public UISprite LowHpPrompt;		// 血量低于20%时候 给出提示的东西
    /// <summary>
    /// True while current HP is at or below a fifth of max HP and not zero. UpdateLowHpPrompt reads
    /// it every frame to run or hide the red flash.
    /// </summary>
    private bool isInLowHp;
    /// <summary>
    /// Set after the HUD drinks a potion automatically. It blocks a second automatic potion until
    /// an HP rise clears it, so one low-HP stretch uses one bottle at a time.
    /// </summary>
    private bool isUsedHp;
    /// <summary>
    /// Direction of the current low-HP flash: true while fading in, false while fading out.
    /// UpdateLowHpPrompt flips it after more than 400 ms have passed.
    /// </summary>
    private bool isLowHpIn;				// 红色框是否正在出现
    /// <summary>
    /// GameTimer.mtime at the last flip of the flash direction.
    /// </summary>
    private int LowHpPromptTime;		// 上一次改变血量慢状态的时间

    public Transform SelectTf;
    
    //头顶目标操作菜单
    public UIGrid TargetOperateGrid;
    public GameObject GroupInviteButton;

    GameObject ItemTipTf;
    GameObject EquipTipTf;
    GameObject CompareEquipTipTf;

    public UILabel MapName;
    /// <summary>
    /// Full x scale of the player's HP bar, read once in InitData from the scene. Every later bar
    /// width is this value times the HP ratio.
    /// </summary>
    private float BloodLength;
    /// <summary>
    /// Full x scale of the selected target's HP bar, cached the same way in InitData.
    /// </summary>
    private float selectcrBloodLength;
    /// <summary>
    /// Currently selected role. Its HP and camp changes are routed to SelectBasePropertyChanged, so
    /// the handler must be unregistered before the field is replaced or cleared, and again in
    /// OnDestroy.
    /// </summary>
    private ClientRole selectcr_;
    public GameObject shortcutTf;

    public static MianFaceUI instance_;
    public GameObject TeamMemberView;
    public TeamHeadUI TeamMemberOne;
    public TeamHeadUI TeamMemberTwo;
    public TeamHeadUI TeamMemberThree;

    public MainFaceFuncBt funButton_;    // 右下角那个按钮
    public GameObject FuncObj_;

    public MianFaceSkillCtrl[] skillCtrl_;
    public GameObject fullscreenUI;

    public UILabel addHpCount;

    public BoxCollider PlayerHeadCollider;

    public UILabel mailLabel_;
    public GameObject HideParent;
    public Collider co_;

    public UIGrid bottomOperateGrid;					//下方操作格子
    public TreasuryIcon treasure_obj_;
    /// <summary>
    /// Time.time at the last OnEventUseTreasury. It starts the 300-second shortcut lifetime.
    /// </summary>
    private float treasure_start_time_;
    /// <summary>
    /// Item refid used by the treasure shortcut. -1 means none, and OnUseTreasureItem then does
    /// nothing.
    /// </summary>
    private int treasure_refid = -1;

    //国战UI
    public MainFaceCountryWar mainFaceCountryWar;

    public GameObject MPHeadobj;
    public Camera camera_;
    public GameObject TouchObj;

    public UICheckbox[] QuestCbs = new UICheckbox[3];
    public UILabel[] quests = new UILabel[3];
    public UILabel[] questTypes = new UILabel[3];
    public List<QuestReference> QuestStack = new List<QuestReference>();
    public Transform questBK_;
    public Transform questBK_target;
    public GameObject taskcontrol;
    public GameObject GameTaskNotice_;

    public UISprite Blood_CD;
    public UILabel Blood_CD_time;

    //聊天按钮
    public UILabel ChatButtonText;

    // short cut
    public GameObject ButtonAutoFight;              // 开启自动战斗按钮
    public GameObject ButtonExitDungeon;              // 退出副本
    public GameObject AddHpBtn;                  //加血按钮
    public GameObject SoulFactoryBtn;
    public GameObject ButtonMysteryShop;
    public GameObject ButtonContestFixtures;        //打开赛程
    public GameObject ButtonVipIbScale;             //vip商店
    public UISprite StartAut0Fight;                 //启动自动战斗的Sprite
    public GameObject AutoFightSprite;
    public GameObject AutoPathSprite;

    public GameObject MinimapObjectContainer; //MinmapObjSpriteContainer
    
    public GameObject MapSpriteObject;
    public GameObject minmap;
    public GameObject minmapBtn;
    public MeshRenderer RadarRender;

    public Transform UIGridParent_;
    public UILabel LabelPos;

    // buffs
    public GameObject BuffOne;
    public UISprite BuffBackgroundOne;
    public UISprite BuffIconOne;
    public GameObject BuffTwo;
    public UISprite BuffBackgroundTwo;
    public UISprite BuffIconTwo;
    public GameObject BuffThree;
    public UISprite BuffBackgroundThree;
    public UISprite BuffIconThree;
    public GameObject BuffFour;
    public UISprite BuffBackgroundFour;
    public UISprite BuffIconFour;

    //战场
    public UILabel MatchTimeLabel;

    //国王守卫
    public GameObject KingRefenceObject;
    public UISprite KingHead;
    public UISprite KingHp;
    public UILabel KingRefenceWave;
    public UILabel KingEnemyLeft;
    public GameObject KingRefenceMoveObject;
    public GameObject KingRefenceButton;

    /// <summary>
    /// Full x scale of the king's HP bar, cached in InitData. setIsKingRefence restores the bar to
    /// it.
    /// </summary>
    private float KingBloodLengh;

    //世界BOSS
    public GameObject WorldBossObject;
    public GameObject WorldBossMoveObject;
    public GameObject BtnRecord;
    public GameObject WorldBossButton;

    public UISprite WorldBossHp;
    public UISprite WorldBossHead;
    public UILabel WorldBossScoreLbl;
    public UILabel WorldBossBloodNumLbl;
    public UILabel WorldBossTimeLeftLbl;

    /// <summary>
    /// Full x scale of the world boss HP bar, cached in InitData.
    /// </summary>
    float WorldBossLengh;
    

    //战王
    public GameObject WarlordsObject;
    public UILabel SelfScoreLable;
    public UILabel TargetScoreLable;
    public UILabel MyScoreLable;
    public UILabel LeftTimeLable;

    public GameObject BeheadsPromptObject;
    public UILabel BeheadCountLabel;
    /// <summary>
    /// GameTimer.mtime at which Update hides the kill-combo prompt.
    /// </summary>
    private int BeheadDispearTime;

    public GameObject WarlordsMoveObject;
    public GameObject WarlordsButton;

    //活动的过程通知
    public GameObject DungeonGoalObject;
    public GameObject DungeonGoalMoveObject;
    public GameObject DungeonGoalButton;
    public UILabel DungeonGoalLabel;

    //押镖操作过程
    public PushClientItemUI pushClientItemUI;
    public PushActivityUI PushActivityUI;

    public UIGrid shortcutGrid;

    /// <summary>
    /// Slide distance for the king-defence panel. Its sign flips after every slide, so the next
    /// call moves the panel back. MoveWorldBossObj uses this field and isMoveKingDefence as well.
    /// </summary>
    private float kingDefencePosOffset = -360f;
    /// <summary>
    /// False while a king-defence or world-boss slide tween runs. The tween's finish callback sets
    /// it back to true.
    /// </summary>
    private bool isMoveKingDefence = true;

    /// <summary>
    /// Busy flag and alternating offset for the warlords panel, used the same way as the
    /// king-defence pair.
    /// </summary>
    private bool isMoveWarlords = true;
    private float WarlordPosOffset = -360f;

    /// <summary>
    /// Busy flag and alternating offset for the dungeon goal panel, used the same way as the
    /// king-defence pair.
    /// </summary>
    private float dungeonGoalPosOffset = -360f;
    private bool isMovedungeonGoal = true;

    /// <summary>
    /// Pool of activity push panels. InitData seeds it with the scene's PushActivity template, and
    /// PushActivityOpen grows it whenever no existing panel matches or is idle.
    /// </summary>
    private List<PushActivityUI> PushActivitys = new List<PushActivityUI>();

    public PushActivityUI PushActivity;

    public UIAnchor anchorBottomLeft;
    public UIAnchor anchorTopRight;
    public GameObject joyStick2;
    public EasyJoystick joyCtrl2;
    public SphereCollider joySC;
    public Transform guidTransform;

    //组队副本
    public GameObject GroupDungeonObject;
    public UILabel GroupDungeonMonsterGoal;
    public UILabel[] GroupDugeonGoalLabel = new UILabel[GROUPDUNGEON_MAX_GOAL_COUNT];

    //组队领地
    public GameObject TerritoryObject;
    public UILabel TerritoryFlagHp;
    public UILabel[] TerritoryNameLabel = new UILabel[4];
    public UILabel[] TerritoryScoreLabel = new UILabel[4];
    public UILabel[] TerritoryRankLabel = new UILabel[4];
    public GameObject TerritoryButton;
    public UIGrid UIGridSecond;

    /// <summary>
    /// Scoring interval for the current territory map, set in SetGroupTerritoryOccInfo. Zero turns
    /// the countdown off in both territory methods, which also keeps them away from a modulo by
    /// zero.
    /// </summary>
    int TerritoryScoreInteval = 0;
    public GameObject TerritoryLeftInfo;
    public GameObject TerritoryOccInfo;
    public UILabel TerritoryTimeLeft;
    public GameObject TerritoryRankInfo;
    public UILabel TerritoryOccLabel;

    // 主界面右上角buff栏
    public GameObject TopLeftParent_;
    public UISprite Icon_;
    public UILabel OnhorseLabel;
    public GameObject Horsenotice;

    public UILabel AresLevelLabel;
    public GameObject btnPVPIcon;
    public TweenColor btnPVPTeenColor;
    /// <summary>
    /// XYTime.ServerTick after which UpdatePVPIcon clears the pending PVP data.
    /// </summary>
    private uint pvpTimeOut;
    public GameObject EscortBtn;

    //邀请列表
    public GameObject GroupInviteListButton;		

    //争霸赛小副本进度
    public GameObject ContestKempObject;

    /// <summary>
    /// GameTimer.mtime at which the current contest countdown started.
    /// </summary>
    private int ContestSecondStartTime = 0;
    /// <summary>
    /// Seconds the current contest countdown started from.
    /// </summary>
    private int ContestSecondCount = 0;
    /// <summary>
    /// This is an ErrorCodes text id. Both ContestStartCount and UpdateContestSecond put its text
    /// in front of the remaining time.
    /// </summary>
    private int ContestTimeCode = 0;  //主要用于记录是什么倒计时

    //特效
    public Transform EffectParent;
    /// <summary>
    /// Loaded effect instances. Each Play method destroys the previous instance before requesting a
    /// new load, and OnEffectLoad stores the result in the field matching its context index.
    /// </summary>
    private GameObject BecomeKingEffect;
    private GameObject KingLandedEffect;               //成为国王，烟花特效
    /// <summary>
    /// OnEffectLoad applies this scale to every loaded effect, not only the king special one.
    /// </summary>
    public Vector3 kingSpecialEffectScale = new Vector3(-3000, 3000, 1);    //国王特效缩放
    private GameObject KingSpecialEffect;              //国王特效

    public UILabel SeverTime_;

    /// <summary>
    /// Window id under which WindowControl knows this screen; CreateMianFace opens the same id.
    /// </summary>
    public int GetDefineID()
    {
        return GUIDefine.UI_GAME_MIANFACEUI;
    }

    /// <summary>
    /// Registers static hooks once, independent of any instance. OnTeamMemberChanged checks
    /// instance_ and FuncOpen checks IsShow before touching the HUD, because either can fire while
    /// no HUD exists. OnDestroy does not remove them.
    /// </summary>
    public static void Initialize()
    {
        MainPlayer.TeamMemberChanged += new Action(OnTeamMemberChanged);
        FuncOpenDefine.RegBaseFuncOpenEvent(FuncOpen, FO_DEF.FUNCOPEN_TYPE_ONHORSE);
    }

    /// <summary>
    /// Order matters here. instance_ is set before any subscription, so handlers and static helpers
    /// can reach this object. The two OnEventAuto calls copy state that may already be active, and
    /// InitData runs last so every handler it calls finds its fields ready.
    /// </summary>
    void Awake()
    {
        taskControlNoticeLabel.text = ErrorCodes.GetText(ErrorCodes.TASK_CONTROL_NOTICE);
        instance_ = this;
        MainPlayer.AmountChangedEvent += new Action(OnAmountChanged);

        // One handler covers all listed properties, and BasePropertyChanged switches on the
        // property id. OnDestroy unregisters the identical list, so add or remove a property in
        // both places.
        MainPlayer.Instance.RegBasePropertyHandler(BasePropertyChanged,
              (int)ClientRole.Property.IF_bmask0_Icon,
              (int)ClientRole.Property.II_Level,
              (int)ClientRole.Property.BI_HpNow,
              (int)ClientRole.Property.BI_HpMax,
              (int)ClientRole.Property.II_Camp,
              (int)ClientRole.Property.II_HpBottleNum,
              (int)ClientRole.Property.BP_Exp,
             (int)ClientRole.Property.BP_Money,
              (int)ClientRole.Property.BP_Honor,
              (int)ClientRole.Property.II_FightValue,
              (int)ClientRole.Property.BI_Vip_Time,
              (int)ClientRole.Property.II_MilitaryOrder,
              (int)ClientRole.Property.II_KillCombo,
              (int)ClientRole.Property.II_OfficalPosition
        );

        MainPlayer.OnQuestAcceptEvent += OnQuestChange;
        MainPlayer.OnQuestStatusChangeEvent += OnQuestChange;
        MainPlayer.OnQuestCancelEvent += OnQuestSubmit;
        MainPlayer.OnQuestSubmitEvent += OnQuestSubmit;
        MainPlayer.OnEvent_TurnSoul += OnTurnSoul;
        MainPlayer.OnEvent_AutoFight += OnEventAutoFight;
        MainPlayer.OnEvent_AutoPath += OnEventAutoPath;
        XYRoleMotionAnimator.OnPlaySlowAniEvent += SetAniSpeed;

        // The auto-path and auto-fight events report only changes, so the current state is applied
        // once here.
        OnEventAutoPath(MainPlayer.Instance.IsAutoPathFinding);
        OnEventAutoFight(MainPlayer.Instance.IsAutoFighting);

        MainPlayer.OnObtainNewItemAction += OnNewItemToBag;

        Treasury.OnEventUseTreasury += OnEventUseTreasury;
        MainPlayer.OnSlideBottleEvent += OnSlideBottleEvent;

        MainPlayer.Instance.BuffAdded += OnBuffChanged;
        MainPlayer.Instance.BuffRemoved += OnBuffChanged;
        GameData.SelectedTargetChanged += OnSelectedTargetChanged;

        //国王守卫
        ActivityData.OnKingDefence += SetKingRefence;
        ActivityData.OnKingRefenceWaveChange += SetKingRefenceWave;

        // 世界boss
        ActivityData.OnWorldBoss += OnWorldBossBlood;
        ActivityData.OnWorldBossRank += OnOpenWorldBossRank;

        //邮件
        MainPlayer.MailHavenoReadMailEvent += OnHaveUnReadMail;
        MainPlayer.OnSoulChanged += OnSoulPropertyChange;
        MainPlayer.vipCardUseEvent += OnVipCardUse;
        
        //押镖
        ActivityManager.OnEvent_ActivityOpen += PushActivityOpen;

        //战王
        ActivityData.OnWarlordScoreChanged += UpdateWarlordsInfo;

        ActivityData.OnGroupDungeonDataChanged += SetGroupGungeonGoal;
        ActivityData.OnGroupTerritoryFlagInfo += SetGroupTerritoryFlagInfo;
        ActivityData.OnGroupTerritoryOccupy += SetGroupTerritoryOccInfo;
        ActivityData.OnGroupTerritoryThreeRank += SetGroupTerritoryRankInfo;

        //聊天信息通知
        Chat.OnNewChatMessgage += GetNewChatMessaget;

        //骑马
        MainPlayer.Instance.OnHorseEvent += ChangeHorse;

        //掠夺
        World.MapStateChanged += OnMapStateChanged;
        //pvp
        MainPlayer.OnPVPDataChg += OnPVPDataChg;

        ActivityData.OnEventInterceptMsg += OnEventInterceptMsg;
        MainPlayer.GroupInviteChanged += OnInviteListChanged;

        ActivityData.OnContestMyScoreChanged += UpdateContestFirstInfo;
        ActivityData.OnContestTryoutRemainTime += OnContestTryoutTime;
        ActivityData.OnContestReadyRemainTime += OnContestReadyTime;
        ActivityData.OnContestFightRemainTime += OnContestFightTime;

        MainPlayer.Instance.OnEventGroup += new Action(UpdateGroupInfo);

        InitData();
    }

    /// <summary>
    /// Returns the screen-space position of the player's head frame as seen by the HUD camera, or
    /// the zero vector when no HUD exists.
    /// </summary>
    public static Vector3 GetMianHeadUIpos()
    {
        if(instance_ != null)
        {
            return instance_.camera_.WorldToScreenPoint(instance_.UIhead.transform.position);
        }
        return Vector3.zero;
    }

    /// <summary>
    /// Fills every HUD element from the current player and map state. It runs once from Awake,
    /// after all subscriptions are in place.
    /// </summary>
    void InitData()
    {
        HidePlayerMenuOperate();

        // Full bar widths are read from the scene before anything rescales the bars. Reading them
        // later would store a shortened bar as its 100 % width.
        selectcrBloodLength = selectblood.transform.localScale.x;
        KingBloodLengh = KingHp.transform.localScale.x;
        WorldBossLengh = WorldBossHp.transform.localScale.x;
        BloodLength = MpBlood.transform.localScale.x;
        OnHaveUnReadMail(MainPlayer.Instance.mail_unreadcount);

        InitStackQuestList();

        MpName.text = MainPlayer.Instance.Name;
        MpMoney.text = MainPlayer.Instance.amount.ToString();
        MpLevel.text = MainPlayer.Instance.Level.ToString();
        MpCamp.spriteName = ClientRole.CampUIname(MainPlayer.Instance.Camp);
        MpCamp.enabled = !string.IsNullOrEmpty(MpCamp.spriteName);

        string nowValue = GlobalFun.CountFormatSupper(MainPlayer.Instance.Hp);
        string maxValue = GlobalFun.CountFormatSupper(MainPlayer.Instance.MaxHp);
        Hp.text = string.Format("{0}/{1}", nowValue, maxValue);
        UIhead.spriteName = ClientRole.HeadUIname(MainPlayer.Instance.Occupation);
        Vector3 sca = MpBlood.transform.localScale;
        // Bar width is full width times the HP ratio: full 200, HP 50 and max 200 give 50. A max
        // HP of 0 gives 0.01 and avoids a division by zero.
        sca.x = MainPlayer.Instance.MaxHp == 0 ? 0.01f : BloodLength * ((float)(MainPlayer.Instance.Hp) / (float)(MainPlayer.Instance.MaxHp));
        // A width of exactly zero becomes 0.01, so an empty bar stays active at its minimum. A
        // non-zero width below 0.01 from a tiny ratio hides the bar through the next line.
        sca.x = sca.x == 0 ? 0.01f : sca.x;
        MpBlood.gameObject.SetActive(sca.x >= 0.01f);
        MpBlood.transform.localScale = sca;
        addHpCount.text = MainPlayer.Instance.HpBottle.ToString();
        // With no bottles the counter shows a plus sign. In that state AddHpBtnClick opens the
        // bottle purchase UI instead of drinking.
        if (MainPlayer.Instance.HpBottle == 0)
        {
            addHpCount.text = "+";
        }

        // Low HP means HP times 5 is at or below max HP, which is 20 % or less. 200 of 1000
        // qualifies and 201 does not. Zero HP is excluded, so a dead player gets no flash.
        isInLowHp = MainPlayer.Instance.Hp * 5 <= MainPlayer.Instance.MaxHp && MainPlayer.Instance.Hp != 0;
    
        LabelPos.gameObject.SetActive(false);
        // A null buff argument just redraws all four buff slots from the player's current buffs.
        OnBuffChanged(MainPlayer.Instance, null);

        // The scene template becomes the first pooled push panel, so PushActivityOpen reuses it
        // before cloning anything.
        PushActivitys.Add(PushActivity);

        // Per-map panels are set up through the same method used after a level load.
        OnDetailUIAfterLoadLevel();

        MapName.text = World.currentMap.Name;
        fullscreenUI.SetActive(false);
    
        setRadarInfo();

      
        SetJoyBoxCollider();

        ChangeHorse();

        // Labels the chat button with the channel of the last message received before the HUD
        // existed.
        GetNewChatMessaget(Chat.Instance.LastMessageChannel);

        OnInviteListChanged();
    }

    /// <summary>
    /// Mirrors every subscription made in Awake, drops the selected target's handler, and then
    /// clears instance_ so the static helpers become no-ops. Outside cities the radar is closed,
    /// matching setRadarInfo, which opened it only there.
    /// </summary>
    void OnDestroy()
    {
        Debug.Log("MainFaceFUi OnDestroyXXXX");

        MainPlayer.OnQuestAcceptEvent -= OnQuestChange;
        MainPlayer.OnQuestStatusChangeEvent -= OnQuestChange;
        MainPlayer.OnQuestSubmitEvent -= OnQuestSubmit;
        MainPlayer.OnQuestCancelEvent -= OnQuestSubmit;
        MainPlayer.OnEvent_TurnSoul -= OnTurnSoul;

        MainPlayer.OnObtainNewItemAction -= OnNewItemToBag;
        GameData.SelectedTargetChanged -= OnSelectedTargetChanged;

        MainPlayer.OnEvent_AutoFight -= OnEventAutoFight;
        MainPlayer.OnEvent_AutoPath -= OnEventAutoPath;
        XYRoleMotionAnimator.OnPlaySlowAniEvent -= SetAniSpeed;

        Treasury.OnEventUseTreasury -= OnEventUseTreasury;
        MainPlayer.OnSlideBottleEvent -= OnSlideBottleEvent;

        // The target handler exists only while a target is selected, so it is removed only then.
        if (selectcr_ != null)
        {
            selectcr_.UnregBasePropertyHandler(SelectBasePropertyChanged,
            (int)ClientRole.Property.BI_HpNow,
            (int)ClientRole.Property.BI_HpMax,
            (int)ClientRole.Property.II_Camp);
        }

        MainPlayer.Instance.BuffAdded -= OnBuffChanged;
        MainPlayer.Instance.BuffRemoved -= OnBuffChanged;

        MainPlayer.Instance.UnregBasePropertyHandler(BasePropertyChanged,
              (int)ClientRole.Property.IF_bmask0_Icon,
              (int)ClientRole.Property.II_Level,
              (int)ClientRole.Property.BI_HpNow,
              (int)ClientRole.Property.BI_HpMax,
              (int)ClientRole.Property.II_Camp,
              (int)ClientRole.Property.II_HpBottleNum,
              (int)ClientRole.Property.BP_Exp,
             (int)ClientRole.Property.BP_Money,
              (int)ClientRole.Property.BP_Honor,
              (int)ClientRole.Property.II_FightValue,
              (int)ClientRole.Property.BI_Vip_Time,
              (int)ClientRole.Property.II_MilitaryOrder,
              (int)ClientRole.Property.II_KillCombo,
              (int)ClientRole.Property.II_OfficalPosition
        );

        //国王守卫
        ActivityData.OnKingDefence -= SetKingRefence;
        ActivityData.OnKingRefenceWaveChange -= SetKingRefenceWave;

        // 世界boss
        ActivityData.OnWorldBoss -= OnWorldBossBlood;
        ActivityData.OnWorldBossRank -= OnOpenWorldBossRank;

        // 邮件
        MainPlayer.MailHavenoReadMailEvent -= OnHaveUnReadMail;
        MainPlayer.AmountChangedEvent -= OnAmountChanged;

        MainPlayer.OnSoulChanged -= OnSoulPropertyChange;

        MainPlayer.vipCardUseEvent -= OnVipCardUse;
        //押镖
        ActivityManager.OnEvent_ActivityOpen -= PushActivityOpen;

        ActivityData.OnGroupDungeonDataChanged -= SetGroupGungeonGoal;
        
        ActivityData.OnWarlordScoreChanged -= UpdateWarlordsInfo;
        ActivityData.OnGroupTerritoryFlagInfo -= SetGroupTerritoryFlagInfo;
        ActivityData.OnGroupTerritoryOccupy -= SetGroupTerritoryOccInfo;
        ActivityData.OnGroupTerritoryThreeRank -= SetGroupTerritoryRankInfo;
        
        Chat.OnNewChatMessgage -= GetNewChatMessaget;

        MainPlayer.Instance.OnHorseEvent -= ChangeHorse;

        World.MapStateChanged -= OnMapStateChanged;

        MainPlayer.OnPVPDataChg -= OnPVPDataChg;
        ActivityData.OnEventInterceptMsg -= OnEventInterceptMsg;
        MainPlayer.GroupInviteChanged -= OnInviteListChanged;

        ActivityData.OnContestMyScoreChanged -= UpdateContestFirstInfo;
        ActivityData.OnContestTryoutRemainTime -= OnContestTryoutTime;
        ActivityData.OnContestReadyRemainTime -= OnContestReadyTime;
        ActivityData.OnContestFightRemainTime -= OnContestFightTime;

        MainPlayer.Instance.OnEventGroup -= new Action(UpdateGroupInfo);
        instance_ = null;

        if (!World.IsCity())
        {
            Radar.Instance.Close();
        }
    }

    /// <summary>
    /// Opens the HUD window through WindowControl under the id returned by GetDefineID.
    /// </summary>
    public static void CreateMianFace()
    {
        WindowControl.ShowWindowWithCheckCoExist(GUIDefine.UI_GAME_MIANFACEUI, false, false, true);
    }

    /// <summary>
    /// Unity calls this after a scene load. The HUD camera is re-enabled and the guide checks start
    /// after a short delay.
    /// </summary>
    void OnLevelWasLoaded()
    {
        Show();
        StartCoroutine(DoNoviceGuide());
    }
    /// <summary>
    /// Hiding works by disabling the HUD camera, not by deactivating objects, so IsShow reads
    /// camera_.enabled. UpdateJoyStick then hides the joystick as well.
    /// </summary>
    public static void Close()
    {
        if (instance_)
        {
            if (instance_.camera_ && instance_.camera_.enabled)
                instance_.camera_.enabled = false;
            instance_.UpdateJoyStick();
        }
    }
    /// <summary>
    /// Re-enables the HUD camera, and UpdateJoyStick shows the joystick again unless a full-screen
    /// window is open.
    /// </summary>
    public static void Show()
    {
        if (instance_)
        {
            if (instance_.camera_ && !instance_.camera_.enabled)
                instance_.camera_.enabled = true;
            instance_.UpdateJoyStick();
        }
    }

    /// <summary>
    /// True only while a HUD exists, has a camera and that camera is enabled.
    /// </summary>
    public static bool IsShow()
    {
        if (instance_ && instance_.camera_)
            return instance_.camera_.enabled;

        return false;
    }

    /// <summary>
    /// The 0.35 s wait lets the loaded scene settle before the function-open checks and guide
    /// triggers run. The calls follow a fixed order, so earlier guides are tried first, and most
    /// later checks skip when IsDoNoviceGuideOrFuncOpen already reports an active guide.
    /// </summary>
    IEnumerator DoNoviceGuide()
    {
        yield return new WaitForSeconds(0.35f);

        FuncOpenDefine.CheckAllCanOpen();
        FuncOpenDefine.ChechCampOpen();

        NoviceGuideUseTouch();
        NoviceGuideAutoFight();
        NoviceGuideEquip();
        NoviceGuideEquipStars();
        NoviceGuideERSkyBook();
        NoviceGuideEquipStrengthen();
        NoviceGuideEquipRandomP();			// 装备洗练
        NoviceGuideEquipForge();			// 锻造
        NoviceGuideEquipCombine();			// 合成
        NoviceGuideSoul();
        NoviceGuideSoulUp();
        NoviceGuideSkill();
        /// 出战选择
        NoviceGuideSoulDeploy();
        //百宝袋
        NoviceGuideTreasury();
        //魂灵工厂
        NoviceFirstSoulTemple();
        // 翅膀
        NoviceGuideWing();
    }

    /// <summary>
    /// Runs only outside cities. It points at the touch object until the USE_TOUCH flag is set, and
    /// it opens the intro dialogue in the first dungeon until FIRST_ENTER_DUNGEON is set.
    /// </summary>
    public void NoviceGuideUseTouch()
    {
        if(!World.IsCity())
        {
            if(!MainPlayer.Instance.IsGuideFlagSet(GuideFlag.USE_TOUCH))
            {
                NoviceGuideUI.SetNoviceAction(NoviceGuideUI.TOUCH_ACTION_INDEX);
                // The guide calls ClickTouchObj on this object by name, so renaming that method
                // breaks the chain to OKClick.
                NoviceGuideUI.SetGuideUI_static(camera_, TouchObj, "ClickTouchObj", gameObject, NoviceGuideUI.ArrowDir.LEFT, false, ErrorCodes.GetText(ErrorCodes.ClickTouchStr));
            }

            if (!MainPlayer.Instance.IsGuideFlagSet(GuideFlag.FIRST_ENTER_DUNGEON) && MiscStoryProxy.IsFirstDungeon())
            {
                DialogueUI.OpenDialogueUI();
            }
        }
    }

    void ClickTouchObj()
    {
        OKClick();
    }

    /// <summary>
    /// Second step of the touch guide. Once the touch object has been clicked, the arrow moves to
    /// the function button, provided the touch action is still current.
    /// </summary>
    void OKClick()
    {
        if(NoviceGuideUI.IsDoNoviceGuideAction(NoviceGuideUI.TOUCH_ACTION_INDEX))
        {
            NoviceGuideUI.SetGuideUI_static(camera_, FuncObj_, "OnClick", funButton_.gameObject, NoviceGuideUI.ArrowDir.RIGHT, false, ErrorCodes.GetText(ErrorCodes.ClickOkStr));
        }
    }

    /// <summary>
    /// Points at the first skill slot while the touch guide action is current. skillCtrl_ must hold
    /// at least one entry.
    /// </summary>
    public void NoviceFirstUseSkill()
    {
        if(NoviceGuideUI.IsDoNoviceGuideAction(NoviceGuideUI.TOUCH_ACTION_INDEX))
        {
            NoviceGuideUI.SetGuideUI_static(camera_, skillCtrl_[0].gameObject, "OnClick", skillCtrl_[0].gameObject, NoviceGuideUI.ArrowDir.RIGHT, false, ErrorCodes.GetText(ErrorCodes.UseSkillBtnStr));
        }
    }
    // 是否需要 引导自动战斗
    public void NoviceGuideAutoFight()
    {
        // The auto-fight guide needs no running guide, a map where CanOpenAutoFight is true, and
        // an unset AUTO_FIGHT flag. The arrow calls onHandleButtonAutoFight by name.
        if (!NoviceGuideUI.IsDoNoviceGuideOrFuncOpen() && CanOpenAutoFight() && !MainPlayer.Instance.IsGuideFlagSet(GuideFlag.AUTO_FIGHT))
        {
            NoviceGuideUI.SetNoviceAction(NoviceGuideUI.AUTO_FIGHT_INDEX);
            NoviceGuideUI.SetGuideUI_static(camera_, ButtonAutoFight, "onHandleButtonAutoFight", gameObject, NoviceGuideUI.ArrowDir.RIGHT, false, ErrorCodes.GetText(ErrorCodes.ClickAutoFighstr));
        }
    }

    // 是否需要 引导装备
    public void NoviceGuideEquip()
    {
        // Runs only in cities, only until the EQUIP flag is set, and only when the player holds an
        // item that CanEquipItem accepts.
        if (!NoviceGuideUI.IsDoNoviceGuideOrFuncOpen() && !MainPlayer.Instance.IsGuideFlagSet(GuideFlag.EQUIP) && World.IsCity() && ErrorCodes.IsOK(MainPlayer.Instance.CanEquipItem(MainPlayer.Instance.GetEquipItem())))
        {
            NoviceGuideUI.SetNoviceAction(NoviceGuideUI.EQUIP_INDEX );
            // An active HideParent means the main HUD is visible and the function menu closed, so
            // the arrow points at the head to open the menu through ShowFuncObj. Otherwise the
            // menu is already open and FuncUI shows the next step. The other guides below branch
            // the same way.
            if (HideParent.activeInHierarchy)
            {
                NoviceGuideUI.SetGuideUI_static(camera_, MPHeadobj, "ShowFuncObj", gameObject, NoviceGuideUI.ArrowDir.UP, false, ErrorCodes.GetText(ErrorCodes.OpenBagStr));
            }
            else
			{
                FuncUI.DoNoviceGuideUI_static();
			}
        }
    }

    // 是否需要 引导宝石
    public void NoviceGuideEquipStars()
    {
        // The gem inlay guide needs the function open, its flag unset, a city map, level 34 or
        // higher and no running guide.
        if (FuncOpenDefine.IsOpen(FO_DEF.FUNCOPEN_TYPE_EQUIP_XIANGQIAN) &&
            !MainPlayer.Instance.IsGuideFlagSet(GuideFlag.EQUIP_XIANGQIAN) && World.IsCity() && 
            MainPlayer.Instance.Level >= 34 && !NoviceGuideUI.IsDoNoviceGuideOrFuncOpen())
        {
            NoviceGuideUI.SetNoviceAction(NoviceGuideUI.EQUIP_XIANGQIAN_INDEX);
            if (HideParent.activeInHierarchy)
            {
                NoviceGuideUI.SetGuideUI_static(camera_, MPHeadobj, "ShowFuncObj", gameObject, NoviceGuideUI.ArrowDir.UP, false, ErrorCodes.GetText(ErrorCodes.OpenBagStr));
            }
            else
			{
                FuncUI.DoNoviceGuideUI_static();
			}
        }
    }

    /// <summary>
    /// Static entry for other screens that does nothing without a HUD instance. The other _static
    /// wrappers below follow the same rule.
    /// </summary>
    public static void  NoviceGuideEquipStars_static()
    {
        if (instance_)
        {
            instance_.NoviceGuideEquipStars();
        }
    }

    public void NoviceGuideERSkyBook()
    {
        // Needs level 40 or higher, plus the usual function-open, flag, city and no-running-guide
        // checks.
        if (FuncOpenDefine.IsOpen(FO_DEF.FUNCOPEN_TYPE_ERSKY) && 
            !MainPlayer.Instance.IsGuideFlagSet(GuideFlag.ERSKY) && World.IsCity() && 
            MainPlayer.Instance.Level >= 40 && !NoviceGuideUI.IsDoNoviceGuideOrFuncOpen())
        {
            NoviceGuideUI.SetNoviceAction(NoviceGuideUI.ERSKY_INDEX);
            if (HideParent.activeInHierarchy)
            {
                NoviceGuideUI.SetGuideUI_static(camera_, MPHeadobj, "ShowFuncObj", gameObject, NoviceGuideUI.ArrowDir.UP, false, ErrorCodes.GetText(ErrorCodes.OpenBagStr));
            }
            else
			{
                FuncUI.DoNoviceGuideUI_static();
			}
        }
    }

    public static void  NoviceGuideERSkyBook_static()
    {
        if (instance_)
        {
            instance_.NoviceGuideERSkyBook();
        }
    }

    // 是否需要 引导装备强化
    public void NoviceGuideEquipStrengthen()
    {
        // The strengthen guide additionally requires InfoPushSystem to report some equipment that
        // can be strengthened.
        if (FuncOpenDefine.IsOpen(FO_DEF.FUNCOPEN_TYPE_EQUIPSTRENGTHEN) &&
            !MainPlayer.Instance.IsGuideFlagSet(GuideFlag.EQUIP_STRENGTHEN) && World.IsCity() && 
            !NoviceGuideUI.IsDoNoviceGuideOrFuncOpen() && 
            InfoPushSystem.CanEquipStrengthen())
        {
            NoviceGuideUI.SetNoviceAction(NoviceGuideUI.EQUIP_STRENGTHEN_INDEX);         
            if (HideParent.activeInHierarchy)
            {
                NoviceGuideUI.SetGuideUI_static(camera_, MPHeadobj, "ShowFuncObj", gameObject, NoviceGuideUI.ArrowDir.UP, false, ErrorCodes.GetText(ErrorCodes.OpenFuncUIStr));
            }
            else
			{
                FuncUI.DoNoviceGuideUI_static();
			}
        }
    }
	
    public static void NoviceGuideEquipStrengthen_static()
    {
        if (instance_)
        {
            instance_.NoviceGuideEquipStrengthen();
        }
    }
	
	//是否需要引导装备洗练
	public void NoviceGuideEquipRandomP()
	{
		// The refine guide additionally requires InfoPushSystem to report equipment that can be
		// refined.
		if(FuncOpenDefine.IsOpen(FO_DEF.FUNCOPEN_TYPE_EQUIPRANDOMP) &&
            !MainPlayer.Instance.IsGuideFlagSet(GuideFlag.EQUIP_RANDOMP) && World.IsCity() &&
            !NoviceGuideUI.IsDoNoviceGuideOrFuncOpen() && InfoPushSystem.CanEquipRandomP())
		{
            NoviceGuideUI.SetNoviceAction(NoviceGuideUI.EQUIP_RANDOMP_INDEX);
            if (HideParent.activeInHierarchy)
            {
                NoviceGuideUI.SetGuideUI_static(camera_, MPHeadobj, "ShowFuncObj", gameObject, NoviceGuideUI.ArrowDir.UP, false, ErrorCodes.GetText(ErrorCodes.OpenFuncUIStr));
            }
            else
			{
                FuncUI.DoNoviceGuideUI_static();
			}	
		}
	}

    public static void NoviceGuideEquipRandomP_static()
    {
        if (instance_)
        {
            instance_.NoviceGuideEquipRandomP();
        }
    }

    // 是否需要 引导技能点
    public void NoviceGuideSkill()
    {
        // Needs level 2 or higher and at least one unspent skill point. BasePropertyChanged
        // re-runs this check on every level up.
        if (!MainPlayer.Instance.IsGuideFlagSet(GuideFlag.SKILL) && MainPlayer.Instance.Level >= 2 && World.IsCity() && MainPlayer.Instance.SkillPoint > 0 && !NoviceGuideUI.IsDoNoviceGuideOrFuncOpen())
        {
            NoviceGuideUI.SetNoviceAction(NoviceGuideUI.SKILL_INDEX);
            if (HideParent.activeInHierarchy)
            {
                NoviceGuideUI.SetGuideUI_static(camera_, MPHeadobj, "ShowFuncObj", gameObject, NoviceGuideUI.ArrowDir.UP, false, ErrorCodes.GetText(ErrorCodes.OpenFuncUIStr));
            }
            else
            {
                FuncUI.DoNoviceGuideUI_static();
            }
        }
    }

    // 是否需要 引导锻造
    public void NoviceGuideEquipForge()
    {
        // The forge guide additionally requires InfoPushSystem to report forgeable equipment.
        if (FuncOpenDefine.IsOpen(FO_DEF.FUNCOPEN_TYPE_EQUIPFORGE) &&
            !MainPlayer.Instance.IsGuideFlagSet(GuideFlag.EQUIP_FORGE) && World.IsCity() &&
            !NoviceGuideUI.IsDoNoviceGuideOrFuncOpen() && InfoPushSystem.CanEquipForge())
        {
            NoviceGuideUI.SetNoviceAction(NoviceGuideUI.EQUIP_FORGE_INDEX);
            if (HideParent.activeInHierarchy)
            {
                NoviceGuideUI.SetGuideUI_static(camera_, MPHeadobj, "ShowFuncObj", gameObject, NoviceGuideUI.ArrowDir.UP, false, ErrorCodes.GetText(ErrorCodes.OpenFuncUIStr));
            }
            else
            {
                FuncUI.DoNoviceGuideUI_static();
            }
        }
    }

    public static void NoviceGuideEquipForge_static()
    {
        if(instance_)
        {
            instance_.NoviceGuideEquipForge();
        }
    }

    // 是否需要 引导装备合成
    public void NoviceGuideEquipCombine()
    {
        // The combine guide additionally requires the player to hold equipment that
        // HasComposeEquip accepts.
        if (FuncOpenDefine.IsOpen(FO_DEF.FUNCOPEN_TYPE_EQUIPCOMBINE) &&
            !MainPlayer.Instance.IsGuideFlagSet(GuideFlag.EQUIP_COMBINE) && World.IsCity() &&
            !NoviceGuideUI.IsDoNoviceGuideOrFuncOpen() && MainPlayer.Instance.HasComposeEquip())
        {
            NoviceGuideUI.SetNoviceAction(NoviceGuideUI.EQUIP_COMBINE_INDEX);
            if (HideParent.activeInHierarchy)
            {
                NoviceGuideUI.SetGuideUI_static(camera_, MPHeadobj, "ShowFuncObj", gameObject, NoviceGuideUI.ArrowDir.UP, false, ErrorCodes.GetText(ErrorCodes.OpenFuncUIStr));
            }
            else
            {
                FuncUI.DoNoviceGuideUI_static();
            }
        }
    }

    public static void NoviceGuideEquipCombine_static()
    {
        if (instance_)
        {
            instance_.NoviceGuideEquipCombine();
        }
    }

    public void NoviceGuideSoul()
    {
        // The soul guide needs the first soul item, Soul.FIRST_SOUL_REFID, in the bag.
        if (FuncOpenDefine.IsOpen(FO_DEF.FUNCOPEN_TYPE_SOUL) &&
            !MainPlayer.Instance.IsGuideFlagSet(GuideFlag.SOUL) && World.IsCity() && 
            !NoviceGuideUI.IsDoNoviceGuideOrFuncOpen() && 
            MainPlayer.Instance.BagGetByRefid(Soul.FIRST_SOUL_REFID) != null)
        {
            NoviceGuideUI.SetNoviceAction(NoviceGuideUI.SOUL_INDEX);
            if (HideParent.activeInHierarchy)
            {
                NoviceGuideUI.SetGuideUI_static(camera_, MPHeadobj, "ShowFuncObj", gameObject, NoviceGuideUI.ArrowDir.UP, false, ErrorCodes.GetText(ErrorCodes.OpenFuncUIStr));
            }
            else
			{
                FuncUI.DoNoviceGuideUI_static();
			}
        }
    }
	
	public static void NoviceGuideSoul_static()
	{
		if(instance_)
		{
			instance_.NoviceGuideSoul();
		}
	}
	public void NoviceGuideSoulUp()
	{
        // The soul upgrade guide requires a main soul and an item of Soul.SOUL_ITEM_IK3 in the
        // bag.
        if (FuncOpenDefine.IsOpen(FO_DEF.FUNCOPEN_TYPE_UPGRADE_SOUL) && MainPlayer.Instance.MainSoul != null &&
            !MainPlayer.Instance.IsGuideFlagSet(GuideFlag.SOUL_UP_STEP) && World.IsCity() && 
            !NoviceGuideUI.IsDoNoviceGuideOrFuncOpen() &&
            MainPlayer.Instance.BagGetItemByIK3(Soul.SOUL_ITEM_IK3) != null )
		{
            NoviceGuideUI.SetNoviceAction(NoviceGuideUI.SOUL_UP_STEP_INDEX);
            if (HideParent.activeInHierarchy)
            {
                NoviceGuideUI.SetGuideUI_static(camera_, MPHeadobj, "ShowFuncObj", gameObject, NoviceGuideUI.ArrowDir.UP, false, ErrorCodes.GetText(ErrorCodes.OpenFuncUIStr));
            }
            else
			{
                FuncUI.DoNoviceGuideUI_static();
			}	
		}
	}

    public static void NoviceGuideSoulUp_static()
    {
        if (instance_)
        {
            instance_.NoviceGuideSoulUp();
        }
    }
	
	/// <summary>
	/// Any soul change re-checks the deploy guide; both index arguments are ignored.
	/// </summary>
	void OnSoulPropertyChange(int index, int index2)
	{
		NoviceGuideSoulDeploy();
	}
	void NoviceGuideSoulDeploy()
	{
        // The deploy guide starts only once the player owns at least two souls.
        if (FuncOpenDefine.IsOpen(FO_DEF.FUNCOPEN_TYPE_SOULCHANGE) && World.IsCity() && 
            MainPlayer.Instance.GetSoulCount() >= 2 && !NoviceGuideUI.IsDoNoviceGuideOrFuncOpen() &&
            !MainPlayer.Instance.IsGuideFlagSet(GuideFlag.SOULDEPLOY) )
        {
            NoviceGuideUI.SetNoviceAction(NoviceGuideUI.SOULDEPLOY_INDEX);
            if (HideParent.activeInHierarchy)
            {
                NoviceGuideUI.SetGuideUI_static(camera_, MPHeadobj, "ShowFuncObj", gameObject, NoviceGuideUI.ArrowDir.UP, false, ErrorCodes.GetText(ErrorCodes.OpenFuncUIStr));
            }
            else
			{
                FuncUI.DoNoviceGuideUI_static();
			}
        }
	}
	
	public static void NoviceGuideSoulDeploy_static()
	{
		if(instance_)
		{
			instance_.NoviceGuideSoulDeploy();
		}
	}
	
	//新手引导百宝袋
	public void NoviceGuideTreasury()
	{
		// Returns early when the treasure item is missing from the bag, has no reference, or its
		// level requirement is above the player's level.
		ClientItem it = MainPlayer.Instance.BagGetByRefid(Helper.TREASURY_REFID);
        if (it == null || it.reference == null || !it.reference.MeetLevel(MainPlayer.Instance.Level))
        {
            return;
        }

        if (!MainPlayer.Instance.IsGuideFlagSet(GuideFlag.TREASURE) && World.IsCity() && !NoviceGuideUI.IsDoNoviceGuideOrFuncOpen())
        {
            NoviceGuideUI.SetNoviceAction(NoviceGuideUI.TREASURE_INDEX);
            if (HideParent.activeInHierarchy)
            {
                NoviceGuideUI.SetGuideUI_static(camera_, MPHeadobj, "ShowFuncObj", gameObject, NoviceGuideUI.ArrowDir.UP, false, ErrorCodes.GetText(ErrorCodes.OpenFuncUIStr));
            }
            else
            {
                FuncUI.DoNoviceGuideUI_static();
            }
        }
	}


    void NoviceFirstSoulTemple()
    {
        // Needs the soul factory function open, a city map, no running guide and an unset
        // SOUL_TEMPLE flag.
        if (FuncOpenDefine.IsOpen(FO_DEF.FUNCOPEN_TYPE_SOUL_FAC) && World.IsCity()
            && !NoviceGuideUI.IsDoNoviceGuideOrFuncOpen() &&
            !MainPlayer.Instance.IsGuideFlagSet(GuideFlag.SOUL_TEMPLE))
        {
            // The target button sits in the top-right shortcut grid. That area is forced open, the
            // function menu closed and the grid repositioned before the arrow is placed, so the
            // arrow finds the button at its final position.
            ShowTopRight();
            CloseFuncObj();
            shortcutGrid.Reposition();
            NoviceGuideUI.SetNoviceAction(NoviceGuideUI.SOUL_TEMPLE_INDEX);
            NoviceGuideUI.SetGuideUI_static(camera_, SoulFactoryBtn, "OnClick", SoulFactoryBtn, NoviceGuideUI.ArrowDir.UP, false, ErrorCodes.GetText(ErrorCodes.ClickSoulTempleStr));
        }
    }

    public static void NoviceFirstSoulTemple_static()
    {
        if (instance_)
        {
            instance_.NoviceFirstSoulTemple();
        }
    }

    // 是否需要 引导翅膀
    public void NoviceGuideWing()
    {
        // The wing guide needs only the function open, its flag unset, a city map and no running
        // guide.
        if (FuncOpenDefine.IsOpen(FO_DEF.FUNCOPEN_TYPE_WING) 
            && !MainPlayer.Instance.IsGuideFlagSet(GuideFlag.WING) && World.IsCity() &&
            !NoviceGuideUI.IsDoNoviceGuideOrFuncOpen())
        {
            NoviceGuideUI.SetNoviceAction(NoviceGuideUI.WING_INDEX);
            if (HideParent.activeInHierarchy)
            {
                NoviceGuideUI.SetGuideUI_static(camera_, MPHeadobj, "ShowFuncObj", gameObject, NoviceGuideUI.ArrowDir.UP, false, ErrorCodes.GetText(ErrorCodes.OpenFuncUIStr));
            }
            else
            {
                FuncUI.DoNoviceGuideUI_static();
            }
        }
    }

    public static void NoviceGuideWing_static()
    {
        if(instance_)
        {
            instance_.NoviceGuideWing();
        }
    }

    /// <summary>
    /// Builds the tracked quest list at startup from quests that already hold a trace slot, ordered
    /// by that slot, and then tops it up to three through KeepQuestMaxCount. Maps that hide quest
    /// tracking skip it entirely.
    /// </summary>
    private void InitStackQuestList()
    {
        if (MiscDungeon.IsDungeonHideTraskTrace(World.currentMap.ID))
            return ;

        // Null quests and quests without a reference are skipped. Only quests with a non-zero
        // TraceIndex are kept.
        List<PlayerCurrentQuest> list = new List<PlayerCurrentQuest>();
        foreach (PlayerCurrentQuest poolQuest in MainPlayer.Instance.GetSortCurrentQuestList())
        {
            if (poolQuest == null || poolQuest.Ref == null)
                continue;
            if (poolQuest.TraceIndex != 0)
                list.Add(poolQuest);
        }

        list.Sort(delegate(PlayerCurrentQuest p1, PlayerCurrentQuest p2)
        {
            int index1 = 0;
            if (p1 != null)
                index1 = p1.TraceIndex;

            int index2 = 0;
            if (p2 != null)
                index2 = p2.TraceIndex;

            // Sorts by TraceIndex ascending, so the lowest trace slot ends up first in the
            // stack; entries with TraceIndex 0 were already filtered out above.
            return index1.CompareTo(index2);
        });

        for (int i = 0; i < list.Count; ++i)
            QuestStack.Add(list[i].Ref);

        KeepQuestMaxCount();
        UpdateQuestListText();
    }

    /// <summary>
    /// Keeps QuestStack at up to three entries. It removes nulls, fills gaps first from current
    /// quests and then from unaccepted quests the player's level allows, and trims any excess. The
    /// task-trace notice is shown if anything had to be added.
    /// </summary>
    private void KeepQuestMaxCount()
    {
        for (int i = 0; i < QuestStack.Count; ++i)
        {
            // The i-- makes the loop re-check the same index, which holds the next entry after a
            // removal.
            if (QuestStack[i] == null)
                QuestStack.RemoveAt(i--);
        }

        QuestReference qt = null;

        // First fills from the player's current quests in their sorted order, skipping quests
        // already tracked.
        if (QuestStack.Count < 3)
        {
            foreach (PlayerCurrentQuest poolQuest in MainPlayer.Instance.GetSortCurrentQuestList())
            {
                if (QuestStack.Contains(poolQuest.Ref))
                    continue;

                QuestStack.Add(poolQuest.Ref);
                qt = poolQuest.Ref;
                if (QuestStack.Count >= 3)
                    break;
            }
        }

        // If slots are still free, takes unaccepted quests whose minimum level the player meets.
        if (QuestStack.Count < 3)
        {
            QuestListGroupByMap qixlbm = new QuestListGroupByMap(QuestListGroupByMap.Kind.Unaccepted, false);
            IEnumerable<QuestListGroupByMap.Info> IE = qixlbm.GetInfoList();
            if (IE != null)
            {
                foreach (QuestListGroupByMap.Info infoQuest in IE)
                {
                    if (QuestStack.Contains(infoQuest.Ref) || infoQuest.Ref.MinPlayerLevel > MainPlayer.Instance.Level)
                        continue;

                    QuestStack.Add(infoQuest.Ref);
                    qt = infoQuest.Ref;
                    if (QuestStack.Count >= 3)
                        break;
                }
            }
        }

        // qt is the last quest added. Any addition shows the task-trace notice, which
        // OpenTaskTraceNotice limits to low-level city players.
        if (qt != null)
            OpenTaskTraceNotice(true);

        // Both fill loops stop at three, so this trim only matters when the stack already held
        // more entries.
        if (QuestStack.Count > 3)
        {
            QuestStack = QuestStack.GetRange(0, 3);
        }
    }

    /// <summary>
    /// Reacts to a single quest event and then refills and redraws the list. On accept it moves the
    /// quest to slot 0 and checks the first box. On submit or cancel it removes the quest and
    /// unchecks every box.
    /// </summary>
    public void UpdateQuestList(QuestReference q, bool Accept)
    {
        if (q == null)
            return;

        for (int i = 0; i < QuestStack.Count; ++i)
        {
            if (QuestStack[i] == null)
                QuestStack.RemoveAt(i);
        }

        // A completed quest hides the task-trace notice.
        PlayerCurrentQuest pq = MainPlayer.Instance.GetCurrentQuest(q.QuestId);
        if (pq != null && pq.WasCompleted)
            OpenTaskTraceNotice(false);

        // The accept branch runs only if the player really holds the quest. Status-change events
        // also arrive here with Accept set to true.
        if (Accept && MainPlayer.Instance.IsQuestAlreadyAccepted(q.ID))
        {
            if (QuestStack.Contains(q))
            {
                QuestStack.Remove(q);
            }
            else
            {
                // Makes room for a new quest when all slots are used. A stack of A, B, C with a
                // new quest D becomes D, A, B.
                if (QuestStack.Count == 3)
                {
                    QuestStack.RemoveAt(2);
                }
            }

            QuestStack.Insert(0, q);

            QuestCbs[0].gameObject.SetActive(true);
            QuestCbs[0].isChecked = true;
        }
        else if (!Accept && QuestStack.Contains(q))
        {
            for (int i = 0; i < QuestCbs.Length; ++i)
                QuestCbs[i].isChecked = false;

            QuestStack.Remove(q);
        }

        KeepQuestMaxCount();
        UpdateQuestListText();
    }

    /// <summary>
    /// Writes the type line and progress line for each tracked quest and hides the unused check
    /// boxes. It also passes each current quest's slot, 1 to 3, to the server through
    /// SetTraceIndex.
    /// </summary>
    void UpdateQuestListText()
    {
        for (int i = 0; i < QuestStack.Count; ++i)
        {
            if (QuestStack[i] == null)
                QuestStack.RemoveAt(i);
        }

        if (QuestStack.Count > 3)
        {
            QuestStack = QuestStack.GetRange(0, 3);
        }
        

        for (int i = 0; i < QuestStack.Count; i++)
        {
            questTypes[i].text = string.Format("[{0}]{1}", Quest.QuestGroupToString.Execute(QuestStack[i]), QuestStack[i].Name);

            PlayerCurrentQuest pq = MainPlayer.Instance.GetCurrentQuest(QuestStack[i].QuestId);
            if (pq != null)
            {
                // A completed quest shows where to hand it in: the end NPC, the emperor NPC for
                // emperor tasks without an end NPC, a group-task text for group tasks without an
                // NPC, or an auto-submit text.
                if (pq.WasCompleted)
                {
                    RoleReference npc = Global.role_mgr.GetReference(QuestStack[i].EndNpcTypeId);
                    questTypes[i].text = string.Format(ErrorCodes.GetText(ErrorCodes.QUEST_COMPLETE), Quest.QuestGroupToString.Execute(QuestStack[i]), QuestStack[i].Name);

                    if (npc == null && QuestStack[i].TaskType == QuestReference.TASK_TYPE_EMPERORL)
                    {
                        npc = Global.role_mgr.GetReference(Global.config.emperor_config.EmperorNpcId);
                    }

                    if (npc == null && QuestStack[i].TaskType == QuestReference.TASK_TYPE_GROUPTASK)
                    {
                        quests[i].text = ErrorCodes.GetText(ErrorCodes.TASK_GO_SUMMIT_GROUP_TASK);
                        continue;
                    }

                    if (npc == null)
                    {
                        quests[i].text = ErrorCodes.GetText(ErrorCodes.TASK_AUTO_SUBMIT);
                    }
                    else
                    {
                        quests[i].text = string.Format(ErrorCodes.GetText(ErrorCodes.TASK_GO_SUMMIT_TASK), npc.Name);
                    }
                }
                else
                {
                    // An incomplete quest shows its next unfinished condition.
                    QuestCompleteCondition.Base.CompleteDescInfo info = pq.GetNextUnCompleteDesc();
                    QuestCbs[i].gameObject.SetActive(true);
                    quests[i].text = info.Text;
                }

                SetTraceIndex(pq, i + 1);
            }
            else
            {
                // A quest not yet accepted shows its required level in one colour when the player
                // is below it, and otherwise a can-accept line in another colour.
                if (MainPlayer.Instance.Level < QuestStack[i].MinPlayerLevel)
                {
                    quests[i].text = string.Format("[{0}]【{1}{2}{3}】", 
                        "ff0000", QuestStack[i].MinPlayerLevel, ErrorCodes.GetText(ErrorCodes.COMMON_LEVEL), ErrorCodes.GetText(ErrorCodes.TASK_CAN_ACCEPT_IT));
                }
                else
                {
                    quests[i].text = string.Format("[{0}]【{1}{2}】", "ffffaf", ErrorCodes.GetText(ErrorCodes.CHAT_CURRENT), ErrorCodes.GetText(ErrorCodes.TASK_CAN_ACCEPT_IT));
                }
            }

            QuestCbs[i].gameObject.SetActive(true);
        }

        // Slots beyond the stack are unchecked and hidden.
        for (int i = QuestStack.Count; i < QuestCbs.Length; ++i)
        {
            QuestCbs[i].isChecked = false;
            QuestCbs[i].gameObject.SetActive(false);
        }

        // With nothing tracked, the first label shows a placeholder title and the type line is
        // cleared.
        if (QuestStack.Count == 0)
        {
            quests[0].text = "任务列表";
            questTypes[0].text = string.Empty;
        }

        UpdatequestBKSize();
    }

    /// <summary>
    /// Background height is 55 per tracked quest plus 20, so three quests give 185. The background
    /// target is hidden when nothing is tracked.
    /// </summary>
    void UpdatequestBKSize()
    {
        questBK_target.gameObject.SetActive(QuestStack.Count > 0);
        if (QuestStack.Count > 0)
        {
            Vector3 vk = questBK_.localScale;
            vk.y = QuestStack.Count * 55 + 20;
            if (vk.y == 0)
            {
                vk.y = 0.001f;
            }
            questBK_.localScale = vk;
        }
    }
    
    /// <summary>
    /// Receives accept and status-change events. A quest id unknown to quest_mgr only refreshes the
    /// text, and maps that hide tracking ignore the event.
    /// </summary>
    void OnQuestChange(object sender, MainPlayer.QuestEventArgs args)
    {
        if (MiscDungeon.IsDungeonHideTraskTrace(World.currentMap.ID))
            return ;

        if (args != null)
        {
            QuestReference qt = Global.quest_mgr.GetReference(args.QuestId);
            if (qt != null)
            {
                UpdateQuestList(qt, true);
            }
            else
            {
                UpdateQuestListText();
            }
        }
    }

    /// <summary>
    /// Receives submit and cancel events and removes the quest from tracking. Unknown ids and maps
    /// that hide tracking are ignored.
    /// </summary>
    void OnQuestSubmit(object sender, MainPlayer.QuestEventArgs args)
    {
        if (MiscDungeon.IsDungeonHideTraskTrace(World.currentMap.ID))
            return ;

        if (args != null)
        {
            QuestReference qt = Global.quest_mgr.GetReference(args.QuestId);
            if (qt != null)
            {
                UpdateQuestList(qt, false);
            }
        }
    }

    /// <summary>
    /// The notice shows only for players at level 10 or lower, on a city map, with no guide
    /// running. Passing false always hides it.
    /// </summary>
    public void OpenTaskTraceNotice(bool active)
    {
        GameTaskNotice_.SetActive(MainPlayer.Instance.Level <= 10 && active && !NoviceGuideUI.IsDoNoviceGuideOrFuncOpen() && World.IsCity());
    }

    /// <summary>
    /// Stores slot TraceIndex on the quest and tells the server when it changed. It then clears the
    /// same slot from every other current quest, so each slot belongs to one quest on both client
    /// and server.
    /// </summary>
    void SetTraceIndex(PlayerCurrentQuest pq, int TraceIndex)
    {
        if (pq == null)
            return;

        if (pq.TraceIndex != TraceIndex)
        {
            pq.TraceIndex = TraceIndex;
            MainPlayer.Instance.RequestQuestTrace(pq.Reference.ID, TraceIndex);
        }

        foreach (PlayerCurrentQuest poolQuest in MainPlayer.Instance.GetSortCurrentQuestList())
        {
            if (pq == poolQuest || poolQuest.TraceIndex != TraceIndex)
                continue;
            poolQuest.TraceIndex = 0;
            MainPlayer.Instance.RequestQuestTrace(poolQuest.Reference.ID, 0);
        }
    }

    /// <summary>
    /// A click with nothing tracked opens the task screen on its missed tab. Otherwise the player
    /// auto-moves toward the quest behind the clicked box.
    /// </summary>
    void QuestClick(GameObject obj)
    {
        OpenTaskTraceNotice(false);

        if (QuestStack.Count == 0)
        {
            TaskMianFaceUI.OpenTaskMianFace();
            TaskMianFaceUI.SetTab(TaskMianFaceUI.TaskType.Missed);
        }
        else
        {
            for (int i = 0; i < QuestCbs.Length; ++i)
            {
                // The loop stops at the first box without a quest, so only the first
                // QuestStack.Count boxes respond.
                if (i >= QuestStack.Count) return;
                if (obj == QuestCbs[i].gameObject)
                    NpcQuestUI.AutoMoveTo(QuestStack[i]);
            }
        }
    }

    /// <summary>
    /// Returns the 1-based slot of the first visible, checked box, or 0 when none is checked or no
    /// HUD exists.
    /// </summary>
    public static int TraceIndex()
    {
        if (instance_)
        {
            for (int i = 0; i < instance_.QuestCbs.Length; ++i)
            {
                if (!instance_.QuestCbs[i].gameObject.activeInHierarchy)
                    continue;
                if (instance_.QuestCbs[i].isChecked)
                    return i + 1;
            }
        }

        return 0;
    }

    void OpenTaskFace()
    {
        TaskMianFaceUI.OpenTaskMianFace();
    }
	
	/// <summary>
	/// Switches the function button and every skill slot between city and field backgrounds. It
	/// reads instance_ directly, so call it only while a HUD exists.
	/// </summary>
	public static void UpdateSkillCtrl()
	{
        if (instance_.funButton_ != null)
			instance_.funButton_.ChangeBg(World.IsCity());

		foreach(MianFaceSkillCtrl o in instance_.skillCtrl_)
		{
			o.ChangeBg(World.IsCity());
		}
		
	}

    /// <summary>
    /// Refreshes every skill icon after a soul switch; the turn flag is ignored.
    /// </summary>
    public void OnTurnSoul(bool turn)
    {
        foreach (MianFaceSkillCtrl o in instance_.skillCtrl_)
        {
            o.UpdateIcon();
        }
    }

    void OnAmountChanged()
    {
        MpMoney.text = MainPlayer.Instance.amount.ToString();
    }

    /// <summary>
    /// Single handler for the player properties registered in Awake. stateType selects the case,
    /// and oldValue holds the value before the change, cast to int wherever a case compares
    /// amounts.
    /// </summary>
    void BasePropertyChanged(ClientRole cr, int stateType, object oldValue)
    {
        if (cr != MainPlayer.Instance)
            return;

        switch (stateType)
        {
            // Level up shows a prompt, updates the level label and re-checks the skill-point
            // guide.
            case (int)ClientRole.Property.II_Level:
                {
                    LOG.Trace("******MainFaceUI levelup {0}", MainPlayer.Instance.Level);
                    GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.COMMON_PLAYER_LEVEL_UPGRADE), false, 0, 40, 1.5f);
                    MpLevel.text = MainPlayer.Instance.Level.ToString();
                    NoviceGuideSkill();
                }
                break;
            case (int)ClientRole.Property.BI_HpNow:
            case (int)ClientRole.Property.BI_HpMax:
                {
                    string nowValue = GlobalFun.CountFormatSupper(MainPlayer.Instance.Hp);
                    string maxValue = GlobalFun.CountFormatSupper(MainPlayer.Instance.MaxHp);
                    Hp.text = string.Format("{0}/{1}", nowValue, maxValue);
                    // Uses the same width formula and 0.01 floor as InitData.
                    Vector3 sca = MpBlood.transform.localScale;
                    sca.x = MainPlayer.Instance.MaxHp == 0 ? 0.01f : BloodLength * ((float)(MainPlayer.Instance.Hp) / (float)(MainPlayer.Instance.MaxHp));
                    sca.x = sca.x == 0 ? 0.01f : sca.x;
                    MpBlood.transform.localScale = sca;
                    MpBlood.gameObject.SetActive(sca.x >= 0.01f);
                    // Integer percentage: 150 of 1000 gives 15. A max HP of 0 counts as 100, so
                    // there is no low-HP state. The 20 threshold matches InitData's times-five
                    // test.
                    int bloodPercent = MainPlayer.Instance.MaxHp == 0 ? 100 : (MainPlayer.Instance.Hp * 100) / MainPlayer.Instance.MaxHp;
                    isInLowHp = bloodPercent <= 20 && MainPlayer.Instance.Hp != 0;

                    // Automatic potion use only happens where the potion button is shown.
                    if(AddHpBtn.activeInHierarchy)
                    {
                        // An HP rise after an automatic potion clears isUsedHp and allows the next
                        // automatic use.
                        if(isUsedHp && stateType == (int)ClientRole.Property.BI_HpNow && MainPlayer.Instance.Hp > (int)oldValue)
                        {
                            isUsedHp = false;
                        }
                        // At 15 % or less, while auto-fighting, with bottles left, alive and no
                        // automatic potion pending, one bottle is used. For example, 149 of 1000
                        // gives 14 and triggers it.
                        if(bloodPercent <= 15 && MainPlayer.Instance.IsAutoFighting && MainPlayer.Instance.HpBottle > 0 && !MainPlayer.Instance.StateDead&& !isUsedHp)
                        {
                            MainPlayer.Instance.UseHpBottle();
                            isUsedHp = true;
                        }
                    }
                }
                break;
            // A camp change updates the camp icon, hides it when the icon name is empty, and
            // announces the new camp.
            case (int)ClientRole.Property.II_Camp:
                MpCamp.spriteName = ClientRole.CampUIname(MainPlayer.Instance.Camp);
                MpCamp.enabled = !string.IsNullOrEmpty(MpCamp.spriteName);
                GameMessgeUI.ShowPrompt(string.Format(ErrorCodes.GetText(ErrorCodes.CAMP_JOIN_CAMP_TEXT), CampType.GetCampName(MainPlayer.Instance.Camp)), false, 0, 40, 1.5f);
                break;
            // The counter shows a plus sign at zero. A rise prompts the number of bottles added:
            // going from 3 to 5 shows 2.
            case (int)ClientRole.Property.II_HpBottleNum:
                {
                    int addHp = MainPlayer.Instance.HpBottle;
                    int oldint = (int)oldValue;
                    addHpCount.text = addHp.ToString();
                    if (addHp == 0)
                    {
                        addHpCount.text = "+";
                    }
                    if (addHp > oldint)
                    {
                        // 弹出结算
                        GameMessgeUI.ShowGamePromptInfo(string.Format(ErrorCodes.GetText(ErrorCodes.HP_BOTTLE_ADD_NUM), (addHp - oldint)), GameMessgeUI.EnumGamePromptType.EnumGamePromptType_HpBottle, 1f);
                    }
                }
                break;
            case (int)ClientRole.Property.BP_Exp:
                {
                    GameMessgeUI.ShowGamePromptInfo(string.Format(ErrorCodes.GetText(ErrorCodes.COMMON_EXP) + "+{0}", (int)oldValue), GameMessgeUI.EnumGamePromptType.EnumGamePromptType_Exp, 1f);
                }
                break;
            // Only money gains are prompted. The two timestamps around the prompt log how long the
            // prompt call took.
            case (int)ClientRole.Property.BP_Money:
                {
                    long startTime = GameTimer.mtime;
                    if (MainPlayer.Instance.Money > (int)oldValue)
                    {
                        GameMessgeUI.ShowGamePromptInfo(string.Format(ErrorCodes.GetText(ErrorCodes.COMMON_MONEY) + "+{0}", (MainPlayer.Instance.Money - (int)oldValue)), GameMessgeUI.EnumGamePromptType.EnumGamePromptType_Money, 1f);
                    }
                    long endTime = GameTimer.mtime;
                    Debug.Log("MianFaceUI startTime=" + startTime + "ms, endTime=" + endTime + "ms, delayTime= " + (endTime - startTime) + "ms");
                }

                break;
            // An honor gain shows a prompt and also writes a system chat line; losses show
            // nothing.
            case (int)ClientRole.Property.BP_Honor:
                {
                    if (MainPlayer.Instance.Honor > (int)oldValue)
                    {
                        GameMessgeUI.ShowGamePromptInfo(string.Format(ErrorCodes.GetText(ErrorCodes.COMMON_HONOR) + "+{0}", (MainPlayer.Instance.Honor - (int)oldValue)), GameMessgeUI.EnumGamePromptType.EnumGamePromptType_Honor, 1f);
                        Chat.AddChatSystemMsg(string.Format(ErrorCodes.GetText(ErrorCodes.SYSTEM_GET_HONOR), (MainPlayer.Instance.Honor - (int)oldValue)));
                    }
                }
                break;
            case (int)ClientRole.Property.II_FightValue:
                {
                    GameMessgeUI.ShowFightValueChanged((int)oldValue, MainPlayer.Instance.FightValue);
                }
                break;
            case (int)ClientRole.Property.BI_Vip_Time:
                {
                   OnVipSurplusTime();
                }
                break;
            // Military orders prompt gains and losses, each with a matching system chat line. An
            // unchanged value shows nothing.
            case (int)ClientRole.Property.II_MilitaryOrder:
                {
                    if(MainPlayer.Instance.military_orders > (int)oldValue)
                    {
                        GameMessgeUI.ShowGamePromptInfo(string.Format(ErrorCodes.GetText(ErrorCodes.COMMON_MILITRAY_ORDER) + "+{0}", (MainPlayer.Instance.military_orders - (int)oldValue)), GameMessgeUI.EnumGamePromptType.EnumGamePromptType_MilitrayOrder, 1f);
                        Chat.AddChatSystemMsg(string.Format(ErrorCodes.GetText(ErrorCodes.SYSTEM_GET_MILITARY_ORDER), (MainPlayer.Instance.military_orders - (int)oldValue)));
                    }
                    else if(MainPlayer.Instance.military_orders < (int)oldValue)
                    {
                        GameMessgeUI.ShowGamePromptInfo(string.Format(ErrorCodes.GetText(ErrorCodes.COMMON_MILITRAY_ORDER) + "-{0}", ((int)oldValue - MainPlayer.Instance.military_orders)), GameMessgeUI.EnumGamePromptType.EnumGamePromptType_MilitrayOrder, 1f);
                        Chat.AddChatSystemMsg(string.Format(ErrorCodes.GetText(ErrorCodes.SYSTEM_USE_MILITARY_ORDER), ((int)oldValue - MainPlayer.Instance.military_orders)));
                    }
                }
                break;
            case (int)ClientRole.Property.II_KillCombo:
                {
                    OnWarlordComboCountChanged();
                }
                break;
            // Becoming king plays the king effect. Any other non-civilian position plays the
            // official-change effect and announces the new title.
            case (int)ClientRole.Property.II_OfficalPosition:
                {
                    if(MainPlayer.Instance.IsKing)
                    {
                        PlayBecomeKingEffect();
                    }
                    else if (!MainPlayer.Instance.IsCivy)
                    {
                        PlayOfficialChangeEffect();
                        GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.COUNTRY_POSITION_PROPMT) + MiscCountryConfig.GetHeadString(MainPlayer.Instance.official_position), false, 0, 40, 1.5f);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// HideParent is the HUD part hidden while the function menu is open. Turning it back on also
    /// resizes the quest background, whose size depends on the current stack.
    /// </summary>
    public static void SetHideParentActive(bool active)
    {
        if (instance_)
        {
            if (instance_.HideParent.activeInHierarchy != active)
            {
                instance_.HideParent.SetActive(active);
            }
            if (active)
            {
                instance_.UpdatequestBKSize();
            }
        }
    }
    /// <summary>
    /// co_ acts as a lock during the menu animation. It is disabled here and re-enabled by
    /// HideMainFaceFinished, so a second tap while it is disabled is ignored.
    /// </summary>
    public void ShowAndCloseFuncObj()
    {
        if(!co_.enabled)
        {
            return;
        }
        co_.enabled = false;
        SetHideParentActive(false);
        FuncUI.ShowAndCloseFuncObj();
    }
    /// <summary>
    /// Opens the menu without checking the lock. The guide arrows call it by name.
    /// </summary>
    public void ShowFuncObj()
    {
        co_.enabled = false;
        SetHideParentActive(false);
        FuncUI.ShowFuncObj();
    }

    /// <summary>
    /// Closes the menu and restores HideParent. LateUpdate calls it on clicks outside the menu.
    /// </summary>
    public void CloseFuncObj()
    {
        co_.enabled = false;
        SetHideParentActive(true);
        FuncUI.CloseFuncObj();
    }

    /// <summary>
    /// Called when the menu animation ends, to re-enable the lock collider.
    /// </summary>
    public static void HideMainFaceFinished()
    {
        if (instance_)
            instance_.co_.enabled = true;
    }

	/// <summary>
	/// The target menu opens only on city, dungeon, border or battlefield maps and only for a
	/// player target. The invite button needs group rights and a target outside any group. A
	/// non-player target hides the menu.
	/// </summary>
	public void ShowPlayerMenuOperate()
	{
        if (World.IsCity() || World.IsDungeon() || World.IsBorder() || World.IsBattleField())
		{
            if (selectcr_ != null)
            {
                if (selectcr_.IsPlayer)
                {
                    GroupInviteButton.SetActive(GroupMemberType.IsHaveCompetence(MainPlayer.Instance.GroupType) && !selectcr_.IsInGroup());
                    TargetOperateGrid.gameObject.SetActive(true);
					TargetOperateGrid.Reposition();
                }
                else
                {
                    HidePlayerMenuOperate();
                }
            }
		}
	}
	
	public void HidePlayerMenuOperate()
	{
		TargetOperateGrid.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Toggles the target menu; ClickPlayerHead calls this.
	/// </summary>
	public void TogglePlayerMenuOperate()
	{
		if(TargetOperateGrid.gameObject.activeInHierarchy)
		{
			HidePlayerMenuOperate();
		}
		else
		{
			ShowPlayerMenuOperate();
		}
	}
	
	public void ShowChatWindow()
	{
		if (selectcr_ != null)
		{
			ChatUI.takePlayerToChat(selectcr_.Name);
		}
	}
	
	public void AddFriendHandler()
	{		
		if (selectcr_ != null)
		{
			MainPlayer.Instance.SendAddRelationMsg(selectcr_.Sn, selectcr_.Name, GameCmd.ClientRelation.ADD_TYPE_FRIEND);
		}
	}
	
	public void GroupInviteHandler()
	{
        if (selectcr_ != null)
        {
            MainPlayer.Instance.GroupInviteRequest(selectcr_.Sn);
        }
	}
	
	public void ShowPlayerProperty()
	{
        if (selectcr_ != null)
        {
            QueryPlayer.SendQuery(selectcr_.Sn);
        }
	}

    /// <summary>
    /// IK1 values 1 and 2 use the item tip. IK1 0 uses the equipment tip, or the comparison tip
    /// when the player already wears an item with the same IK3. Any other IK1 shows nothing.
    /// </summary>
    public static void ShowTip(ClientItem it, Int32 count, Vector3 pos)
    {
        if (it.reference.IK1 == 1 || it.reference.IK1 == 2)
        {
            GameObject go = ShowItemTip();
            ItemTipUI kItemTip = go.GetComponent<ItemTipUI>();

            kItemTip.UpdateItemInfo(it, 0, "UseInChat");
            TipControl ctrl = go.GetComponent<TipControl>();
            ctrl.SetTipPos(pos);
        }
        else if (it.reference.IK1 == 0)
        {
            ClientItem itemInUse = MainPlayer.Instance.GetEquipByIK3FromEquips(it.reference.IK3);
            GameObject go;
            if (itemInUse != null)
            {
                go = ShowCompareEquipTip();
                CompareEquipTipUI kItemTip = go.GetComponent<CompareEquipTipUI>();
                kItemTip.UpdateEquipsInfo(it, itemInUse, 0, "UseInChat");
            }
            else
            {
                go = ShowEquipTip();
                EquipTipUI kItemTip = go.GetComponent<EquipTipUI>();
                kItemTip.UpdateEquipInfo(it, 0, "UseInChat");
            }

            TipControl ctrl = go.GetComponent<TipControl>();
            ctrl.SetTipPos(pos);
        }
    }

    /// <summary>
    /// Builds a temporary ClientItem from a refid and count and shows its tip.
    /// </summary>
    public static void ShowTip(int ID, Int32 count, Vector3 pos)
    {
        ClientItem it = ClientItem.Create(ID, count);
        ShowTip(it, count, pos);
    }

    /// <summary>
    /// Opens the item tip window once and caches its object, afterwards only re-activating it. It
    /// returns null without a HUD. The two methods below do the same for the equipment and
    /// comparison tips.
    /// </summary>
    public static  GameObject ShowItemTip()
    {
        if (MianFaceUI.instance_ != null)
        {
            if (MianFaceUI.instance_.ItemTipTf == null)
            {
                MianFaceUI.instance_.ItemTipTf = WindowControl.ShowWindowWithCheckCoExist(GUIDefine.UI_GAME_ITEMTIP, false, true, true);
            }
            else if (!MianFaceUI.instance_.ItemTipTf.activeInHierarchy)
            {
                MianFaceUI.instance_.ItemTipTf.SetActive(true);
            }

            return MianFaceUI.instance_.ItemTipTf;
        }

        return null;
    }
    public static GameObject ShowEquipTip()
    {
        if (MianFaceUI.instance_ != null)
        {
            if (MianFaceUI.instance_.EquipTipTf == null)
            {
                MianFaceUI.instance_.EquipTipTf = WindowControl.ShowWindowWithCheckCoExist(GUIDefine.UI_GAME_EQUIPTIP, false, true, true);
            }
            else if (!MianFaceUI.instance_.EquipTipTf.activeInHierarchy)
            {
                MianFaceUI.instance_.EquipTipTf.SetActive(true);
            }

            return MianFaceUI.instance_.EquipTipTf;
        }

        return null;
    }

    public static GameObject ShowCompareEquipTip()
    {
        if (MianFaceUI.instance_ != null)
        {
            if (MianFaceUI.instance_.CompareEquipTipTf == null)
            {
                MianFaceUI.instance_.CompareEquipTipTf = WindowControl.ShowWindowWithCheckCoExist(GUIDefine.UI_GAME_COMPARETIP, false, true, true);
            }
            else if (!MianFaceUI.instance_.CompareEquipTipTf.activeInHierarchy)
            {
                MianFaceUI.instance_.CompareEquipTipTf.SetActive(true);
            }

            return MianFaceUI.instance_.CompareEquipTipTf;
        }

        return null;
    }
	
	/// <summary>
	/// Handles the selected target's HP and camp. Unlike the player's bar, a max HP of 0 here shows
	/// a full bar.
	/// </summary>
	void SelectBasePropertyChanged(ClientRole cr, int stateType, object oldValue)
	{
		switch(stateType)
		{
		case (int)ClientRole.Property.BI_HpNow:
		case (int)ClientRole.Property.BI_HpMax:
			{
                string nowValue = GlobalFun.CountFormatSupper(selectcr_.Hp);
                string maxValue = GlobalFun.CountFormatSupper(selectcr_.MaxHp);
                selecthp.text = string.Format("{0}/{1}", nowValue, maxValue);
                Vector3 sca = selectblood.transform.localScale;
                sca.x = selectcr_.MaxHp == 0 ? selectcrBloodLength : selectcrBloodLength * ((float)(selectcr_.Hp) / (float)(selectcr_.MaxHp));
                sca.x = sca.x == 0 ? 0.01f : sca.x;
                selectblood.transform.localScale = sca;
                selectblood.gameObject.SetActive(sca.x >=  0.01f);
			}
			break;
		case (int)ClientRole.Property.II_Camp:
			selectcamp.spriteName = ClientRole.CampUIname(selectcr_.Camp);
			selectcamp.enabled = !string.IsNullOrEmpty(selectcamp.spriteName);
			break;
		}
	}

	/// <summary>
	/// No target, or an object-type AI, hides the panel and drops the handler. A different target
	/// moves the handler from the old role to the new one. Every field is then redrawn, which also
	/// covers reselecting the same role.
	/// </summary>
	void OnSelectedTargetChanged(ClientRole kTarget)
	{
        if (!instance_)
            return;

		if(kTarget == null || kTarget.RoleRef.isObjectAI)
		{
			SelectTf.gameObject.SetActive(false);
			
			if(selectcr_ != null)
			{
				selectcr_.UnregBasePropertyHandler(SelectBasePropertyChanged,
					(int)ClientRole.Property.BI_HpNow,
					(int)ClientRole.Property.BI_HpMax,
					(int)ClientRole.Property.II_Camp);
				selectcr_ = null;
			}
		}
		else
		{
			SelectTf.gameObject.SetActive(true);
			if (selectcr_ != kTarget)
			{
				if (selectcr_ != null)
				{
					selectcr_.UnregBasePropertyHandler(SelectBasePropertyChanged,
						(int)ClientRole.Property.BI_HpNow,
						(int)ClientRole.Property.BI_HpMax,
						(int)ClientRole.Property.II_Camp
					);
				}
				
				selectcr_ = kTarget;
				
				selectcr_.RegBasePropertyHandler(SelectBasePropertyChanged,
					(int)ClientRole.Property.BI_HpNow,
					(int)ClientRole.Property.BI_HpMax,
					(int)ClientRole.Property.II_Camp);
			}			
			
			// Selecting a target always closes the target menu; it is reopened by clicking the
			// head.
			selecthp.enabled = true;
            string nowValue = GlobalFun.CountFormatSupper(selectcr_.Hp);
            string maxValue = GlobalFun.CountFormatSupper(selectcr_.MaxHp);
			selecthp.text = string.Format("{0}/{1}", nowValue, maxValue);
			
			HidePlayerMenuOperate();
		
			selectname.text = kTarget.Name;
			selectlevel.text = kTarget.Level.ToString();
			
			selectcamp.spriteName = ClientRole.CampUIname(kTarget.Camp);
			// The camp icon is shown only for player targets.
			selectcamp.enabled = !string.IsNullOrEmpty(selectcamp.spriteName) && selectcr_.IsPlayer;
		
			Vector3 sca = selectblood.transform.localScale;
			sca.x = selectcr_.MaxHp == 0 ? selectcrBloodLength : selectcrBloodLength * ((float)(selectcr_.Hp) / (float)(selectcr_.MaxHp));
            sca.x = sca.x == 0 ? 0.01f : sca.x;
			selectblood.transform.localScale = sca;
            selectblood.gameObject.SetActive(sca.x >= 0.01f);
			
			// Boss monsters get a different bar sprite from other targets.
			selectblood.spriteName = MonsterType.IsBoss(selectcr_.RoleRef.monster_type) ?  "xuetiao4" : "xuetiao3";
						
			if(selectcr_.IsPlayer)
			{
				// Players show an occupation head, and other roles show their reference icon.
				selecthead.spriteName = ClientRole.HeadUIname(kTarget.Occupation);
			}
			else
			{
				selecthead.spriteName = UIManager.GetUISprintname(selectcr_.RoleRef.Icon);
			}
		}
	}
	/// <summary>
	/// On country-war maps the button opens the country-war shop. With no bottles it opens the
	/// bottle UI. Otherwise it drinks one bottle if the cooldown is over and the player is alive.
	/// </summary>
	private void AddHpBtnClick()
    {
        if (World.IsCountryWar())
        {
            CountryWarShopUI.OpenUI();
        }
        else if (MainPlayer.Instance.HpBottle == 0)
        {
            bloodBottle.OpenHpBottleUI();
        }
        else if (Blood_CD.fillAmount <= 0 && !MainPlayer.Instance.StateDead)
        {
            MainPlayer.Instance.UseHpBottle();
        }
	}

    /// <summary>
    /// Sets the chat button label for the private, team, group and camp channels and clears it for
    /// any other channel. The colour always follows the channel.
    /// </summary>
    public void GetNewChatMessaget(int type)
    {
        switch (type)
        {
            case Chat.TYPE_ASK:
                ChatButtonText.text = ErrorCodes.GetText(ErrorCodes.CHAT_MIANFACE_BUTTON_PRIVATE);
                break;
            case Chat.TYPE_TEAM:
                ChatButtonText.text = ErrorCodes.GetText(ErrorCodes.CHAT_MIANFACE_BUTTON_TEAM);
                break;
            case Chat.TYPE_GROUP:
                ChatButtonText.text = ErrorCodes.GetText(ErrorCodes.CHAT_MIANFACE_BUTTON_GROUP);
                break;
            case Chat.TYPE_CAMP:
                ChatButtonText.text = ErrorCodes.GetText(ErrorCodes.CHAT_MIANFACE_BUTTON_CAMP);
                break;
            default:
                ChatButtonText.text = string.Empty;
                break;
        }
        ChatButtonText.color = ChatMiddle.GetChannelColor(type);
    }

    /// <summary>
    /// Opening chat clears the last-message channel.
    /// </summary>
    public void OnChat()
    {
        ChatUI.OpenChatMianFace();
        Chat.Instance.ClearLastMessageChannel();
    }

	
	void ShowInterActive()
	{	
		 InterActive.OpenInterActive();
	}

    /// <summary>
    /// Applies map-dependent button visibility after closing the menu. The fight record shortcut
    /// shows on world boss, warlords, group territory and first-round contest maps, and the mystery
    /// shop and VIP discount shortcuts show only on normal maps and when open.
    /// </summary>
    public void setActiveByMapType()
    {
        CloseFuncObj();	// 这里设置菜单初始值
        // short cut
        SetPushShortCutActive(UIGridType.FightRecord, MiscDungeon.IsWorldBoss(World.currentMap.ID) || MiscDungeon.IsWarlords(World.currentMap.ID) 
            || MiscDungeon.IsGroupTerritory(World.currentMap.ID) || MiscContestProxy.IsContestFirstDungeon(World.currentMap.ID));
        // The exit button shows on every non-normal map except warlords.
        SetPushShortCutActive(UIGridType.ExitDungeon, !World.IsNormal() && !MiscDungeon.IsWarlords(World.currentMap.ID));
        ButtonAutoFight.SetActive(CanOpenAutoFight());  // 自动战斗需要格外处理
        // The potion button shows only on country-war, dungeon, border or battlefield maps.
        // Battlefield and offline arena dungeons, contest dungeons and map refid 452 are excluded,
        // and ONE_MAP_ADD_MP must be set.
        AddHpBtn.SetActive((World.IsCountryWar() || World.IsDungeon() || World.IsBorder() || World.IsBattleField()) &&
            !MiscDungeon.IsBattleField(World.currentMap.ID) && !MiscDungeon.IsOfflineArena(World.currentMap.ID) &&
            MainPlayer.Instance.IsGuideFlagSet(GuideFlag.ONE_MAP_ADD_MP) && !MiscContestProxy.IsContestDungeon(World.currentMapRefid) &&
            World.currentMapRefid != 452);
        if (MiscDungeon.IsBattleField(World.currentMap.ID) || MiscDungeon.IsOfflineArena(World.currentMap.ID))
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.FIGHT_WILL_START, false, 0, 40, 1.5f);
        }
        StartAut0Fight.spriteName = MainPlayer.Instance.IsAutoFighting ? "icon_tingzhizidongzhandou" : "icon_zidongzhandou";

        SetPushShortCutActive(UIGridType.MysteryShop, World.IsNormal() && MainPlayer.Instance.CheckMysteryOpen());
        SetPushShortCutActive(UIGridType.ContestFixtures, MiscContestProxy.IsContestSecondDungeon(World.currentMapRefid));
        SetPushShortCutActive(UIGridType.IbVipScale, World.IsNormal() && MainPlayer.Instance.CheckVipDiscountOpen());
    }

    /// <summary>
    /// Country war always allows auto-fight. Elsewhere it needs a non-city map, the ONE_MAP_ADD_MP
    /// flag, and a map that is not a battlefield, warlords, battlefield-ready or contest map.
    /// </summary>
    public bool CanOpenAutoFight()
    {
        if (World.IsCountryWar())
            return true;

        return !World.IsCity() && MainPlayer.Instance.IsGuideFlagSet(GuideFlag.ONE_MAP_ADD_MP) &&
            !MiscDungeon.IsBattleField(World.currentMap.ID) && !MiscDungeon.IsWarlords(World.currentMap.ID) && !MiscDungeon.IsReadyBattleField() && 
            !MiscContestProxy.IsContestDungeon(World.currentMapRefid);
    }

    private void OpenWorldMap()
    {
        WorldMapUI.OpenWorldMapUI();
    }

    public void OpenSoulFactory()
    {
        SoulFactoryUI.OpenSoulFactoryUI();
    }

	/// <summary>
	/// Asks for confirmation; only the first button of the box exits the dungeon.
	/// </summary>
	public void OnExitDungeon()
	{
		CommonMsgBoxUI.CreateCommonMsgBox(OnHandleExitDungeonWindow, ErrorCodes.GetText(ErrorCodes.DUNGEON_EXIT_DUNGEON_TEXT), ErrorCodes.GetText(ErrorCodes.DUNGEON_IS_EXIT_DUNGEON), ErrorCodes.GetText(ErrorCodes.COMMON_OK), ErrorCodes.GetText(ErrorCodes.COMMON_CANCEL));
	}
	
	void OnHandleExitDungeonWindow(CommonMsgBoxUI.CommonMsg om)
	{
		if (om.ct_ == CommonMsgBoxUI.ClickType.First)
		{
			MainPlayer.Instance.ExitDungeon();
		}
	}

    /// <summary>
    /// Ends the auto-fight guide step if it is current, then toggles auto-fight. While
    /// auto-fighting, a move to the player's own position stops it; otherwise auto-kill starts at
    /// the same spot on the current map.
    /// </summary>
    public void onHandleButtonAutoFight()
    {
        if (NoviceGuideUI.IsDoNoviceGuideAction(NoviceGuideUI.AUTO_FIGHT_INDEX))
        {
            NoviceGuideUI.SetNoviceAction(-1);
        }

        if (MainPlayControl.Instance)
        {
            if (MainPlayer.Instance.IsAutoFighting)
            {
                AutoMove.GotoGround(MainPlayControl.Instance.Position.x, MainPlayControl.Instance.Position.z);
            }
            else
            {
                AutoMove.Goto_AutoKillMonster(MainPlayControl.Instance.Position.x, MainPlayControl.Instance.Position.z, World.currentMap.ID, -1);
            }
        }
    }

    /// <summary>
    /// The indicator is hidden during slow animation even while auto-fighting. SetAniSpeed re-runs
    /// this method whenever the slow state changes.
    /// </summary>
    public void OnEventAutoFight(bool ret)
    {
        StartAut0Fight.spriteName = MainPlayer.Instance.IsAutoFighting ? "icon_tingzhizidongzhandou" : "icon_zidongzhandou";
        if (AutoFightSprite)
        {
            AutoFightSprite.SetActive(ret && !XYRoleMotionAnimator.PlaySlowAni);
        }
    }

    public void SetAniSpeed(float anispeed)
    {
        OnEventAutoFight(MainPlayer.Instance.IsAutoFighting);
    }

    public void OnEventAutoPath(bool ret)
    {
        if (AutoPathSprite != null)
        {
            AutoPathSprite.SetActive(ret);
        }
    }

    /// <summary>
    /// Per-frame polling. Each step returns quickly when its panel or map type does not apply.
    /// </summary>
    void Update()
    {
        UpdateRadar();

        UpdateLowHpPrompt();

        // Mirrors whether any full-screen window is open. LateUpdate and UpdateJoyStick both read
        // fullscreenUI's state.
        if (WindowControl.HasFullScreenWindowShow())
        {
            if (!fullscreenUI.activeInHierarchy)
                fullscreenUI.SetActive(true);
        }
        else
        {
            if (fullscreenUI.activeInHierarchy)
                fullscreenUI.SetActive(false);
        }

        TreasureUpdate();

        UpdateWarlords();
        UpdateBattleField();

        UpdatePVPIcon();

        if (Blood_CD.gameObject.activeInHierarchy)
        {
            // remain divided by total gives the overlay fill. The label divides remain by 1000 and
            // adds one, so 2500 shows 3 and 999 shows 1.
            int remain = MainPlayer.Instance.CDGetHpBottle(0).remain;
            if (MainPlayer.Instance.CDGetHpBottle(0).total > 0 && remain > 0)
            {
                Blood_CD.fillAmount = (float)remain / (float)MainPlayer.Instance.CDGetHpBottle(0).total;
                Blood_CD_time.text = ((int)(remain / 1000) + 1).ToString();
            }
            else
            {
                Blood_CD_time.text = string.Empty;
                Blood_CD.fillAmount = 0;
            }
        }

        if (BeheadsPromptObject.activeInHierarchy)
        {
            if (GameTimer.mtime > BeheadDispearTime)
            {
                BeheadsPromptObject.SetActive(false);
            }
        }

        UpdateContestSecond();

        UpdateTerritory();

        SeverTime_.text = XYTime.StandardTimeString(XYTime.ServerTime, "HH:mm");
    }

	// 关闭 菜单 最后执行
	void LateUpdate()
	{
		// Returns early when a UI element is pressed, when the menu is already closed (HideParent
		// active), or when a full-screen window is open. Otherwise any mouse-button release or
		// touch closes the function menu, unless a guide is running.
		if (UIManager.isUIPressed())
			return ;

        if (HideParent.activeInHierarchy)
            return;

        if (fullscreenUI.activeInHierarchy)
			return;
		
		if (UnityEngine.Input.GetMouseButtonUp(0) ||
			UnityEngine.Input.GetMouseButtonUp(1) ||
			UnityEngine.Input.GetMouseButtonUp(2) ||
			UnityEngine.Input.touchCount > 0)
		{
			if (NoviceGuideUI.IsDoNoviceGuideOrFuncOpen())
				return;
			
			CloseFuncObj();
		}

		return;
	}
	
	/// <summary>
	/// Clicking the player's head toggles the target menu.
	/// </summary>
	public void ClickPlayerHead()
	{
		TogglePlayerMenuOperate();
	}


    /// <summary>
    /// While isInLowHp holds, every time more than 400 ms have passed the flash flips direction and
    /// a 0.5 s alpha tween starts from the opposite end. The overlay therefore pulses in and out
    /// until HP recovers.
    /// </summary>
    void UpdateLowHpPrompt()
    {
        if (!LowHpPrompt)
            return;

        if (isInLowHp)
        {
            LowHpPrompt.gameObject.SetActive(true);
            if (GameTimer.mtime - LowHpPromptTime > 400)
            {
                isLowHpIn = !isLowHpIn;
                if (isLowHpIn)
                {
                    LowHpPrompt.color = new Color(1f, 1f, 1f, 0f);
                    TweenAlpha.Begin(LowHpPrompt.gameObject, 0.5f, 1f);
                }
                else
                {
                    LowHpPrompt.color = new Color(1f, 1f, 1f, 1f);
                    TweenAlpha.Begin(LowHpPrompt.gameObject, 0.5f, 0f);
                }
                LowHpPromptTime = GameTimer.mtime;
            }
        }
        else
        {
            isInLowHp = false;
            LowHpPrompt.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Cities get the minimap button and no radar, with the grid shifted 65 units right. Other maps
    /// open the radar on the minimap objects and reset the grid.
    /// </summary>
    void setRadarInfo()
    {
        if (World.IsCity())
        {
            minmapBtn.SetActive(true);
            minmap.SetActive(false);
            Radar.Instance.Close();

            UIGridParent_.localPosition = new Vector3(65f,0,0);
        }
        else
        {
            minmapBtn.SetActive(false);
            minmap.SetActive(true);
            Radar.Instance.Open(MinimapObjectContainer, MapSpriteObject, RadarRender);

            UIGridParent_.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// The radar is updated only on non-city maps, where setRadarInfo opened it.
    /// </summary>
    void UpdateRadar()
    {
        if (!World.IsCity())
        {
            Radar.Instance.Update();
        }
    }

    /// <summary>
    /// Hides all four slots and lets RefreshBuffIcon fill them again from the role's buffs, in the
    /// order ForeachBuff delivers them.
    /// </summary>
    public void OnBuffChanged(ClientRole role, ClientBuff buf)
    {
        BuffOne.SetActive(false);
        BuffTwo.SetActive(false);
        BuffThree.SetActive(false);
        BuffFour.SetActive(false);
		role.ForeachBuff( RefreshBuffIcon );
    }

    public void ClearBuffIcon(ClientRole role, ClientBuff buf)
    {
        BuffOne.SetActive(false);
        BuffTwo.SetActive(false);
        BuffThree.SetActive(false);
        BuffFour.SetActive(false);
    }

    /// <summary>
    /// Puts one buff into the first inactive slot. It returns false for a null buff or when all
    /// four slots are used, and true otherwise.
    /// </summary>
    public bool RefreshBuffIcon(ClientBuff buf)
    {
        if (buf == null)
            return false;

        // A buff without an icon returns true without taking a slot.
        if (string.IsNullOrEmpty(buf.reference.IconFile))
            return true;

        GameObject buffObj = null;
        UISprite buffIcon = null;
        UISprite buffBG = null;
        if (!BuffOne.activeSelf)
        {
            buffObj = BuffOne;
            buffIcon = BuffIconOne;
            buffBG = BuffBackgroundOne;
        }
        else if (!BuffTwo.activeSelf)
        {
            buffObj = BuffTwo;
            buffIcon = BuffIconTwo;
            buffBG = BuffBackgroundTwo;
        }
        else if (!BuffThree.activeSelf)
        {
            buffObj = BuffThree;
            buffIcon = BuffIconThree;
            buffBG = BuffBackgroundThree;
        }
        else if (!BuffFour.activeSelf)
        {
            buffObj = BuffFour;
            buffIcon = BuffIconFour;
            buffBG = BuffBackgroundFour;
        }
        else
		{
            return false;
		}

        if (buffObj)
        {
            buffObj.SetActive(true);
            // IsBuff buffs get one background sprite and all others get the second one.
            if (buf.reference.IsBuff)
                buffBG.spriteName = "bg_buff_blue";
            else
                buffBG.spriteName = "bg_buff_red";
            buffIcon.spriteName = UIManager.GetUISprintname(buf.reference.IconFile);		
        }
		return true;
    }

    /// <summary>
    /// Shows the time until the next match. With an interval of 60, a limit of 600 and 530 left,
    /// elapsed is 70, 70 % 60 is 10, and 50 remains.
    /// </summary>
    public void SetIsBattleFieldMatchMap(bool ret)
    {
        MatchTimeLabel.gameObject.SetActive(ret);
        if(ret)
        {
            ActivityReference r = Global.activity_mgr.GetReference(GameCmd.Activity.ID_SEQ_KNOCKOUT);
            if (r != null)
            {
                MatchTimeLabel.gameObject.SetActive(r.IsOpen);
                if (r.IsOpen)
                {
                    int spaceSecond = MiscOnlineArenaProxy.GetMatchInterval() - (r.TimeLimit - (r.TimeLeft)) % MiscOnlineArenaProxy.GetMatchInterval();
                    MatchTimeLabel.text = ErrorCodes.GetText(ErrorCodes.BATTLEFIELD_MATCH_TIME) + GameTimer.GetTimeString(spaceSecond);
                }
            }
        }
    }

    /// <summary>
    /// Called every frame from Update, so the match countdown keeps refreshing on match maps.
    /// </summary>
    public void UpdateBattleField()
    {
        if (MiscOnlineArenaProxy.IsMatchMap(World.currentMap.ID))
        {
            SetIsBattleFieldMatchMap(true);
        }
    }

    /// <summary>
    /// Resets the king bar to full and sets the king's head icon. The wave label shows count plus
    /// one over the maximum: a count of 0 with a maximum of 10 reads 1/10. Wave 0 also shows the
    /// start prompt.
    /// </summary>
    public void setIsKingRefence(bool ret)
    {
        KingRefenceObject.SetActive(ret);
        if (ret)
        {
            Vector3 sca = KingHp.transform.localScale;
            sca.x = KingBloodLengh;
            KingHp.transform.localScale = sca;

            RoleReference roler = Global.role_mgr.GetReference(Global.config.king_defence.KingRefId);
            if (roler != null)
            {
                KingHead.spriteName = UIManager.GetUISprintname(roler.Icon);
            }

            KingRefenceWave.text = string.Format(ErrorCodes.GetText(ErrorCodes.DUNGEON_TIMES) + ":{0}/{1}", ActivityData.Instance.mKingDefeceData.mWaveCount + 1, Global.config.king_defence.MaxWave);
            KingEnemyLeft.text = string.Format(ErrorCodes.GetText(ErrorCodes.ENEMY_LEFT) + ":" + ActivityData.Instance.mKingDefeceData.mEnemyCount);

            if (ActivityData.Instance.mKingDefeceData.mWaveCount == 0)
            {
                GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.DUNGEON_KING_DEFENCE_START), false, 0, 40, 1.5f);
            }
        }
    }

    /// <summary>
    /// Returns before changing anything when max HP is 0. Otherwise width is full times HP over
    /// max, with a 0.001 floor: full 120 and 30 of 60 give 60.
    /// </summary>
    public void SetKingRefence()
    {
        KingDefenceData dat = ActivityData.Instance.mKingDefeceData;
        Vector3 sca = KingHp.transform.localScale;
        if (dat.mKingMaxHp == 0)
            return;
        sca.x = KingBloodLengh * dat.mKingHp / dat.mKingMaxHp;

        if (sca.x < 0.001)
        {
            sca.x = 0.001f;
        }

        KingHp.transform.localScale = sca;

        KingEnemyLeft.text = string.Format(ErrorCodes.GetText(ErrorCodes.ENEMY_LEFT) + ":{0}", dat.mEnemyCount);
    }

    /// <summary>
    /// Announces the next wave with the configured hint and advances the wave label.
    /// </summary>
    public void SetKingRefenceWave()
    {
        GameMessgeUI.ShowPrompt(Global.config.king_defence.NextWaveHint, false, 0, 40, 1.5f);
        KingRefenceWave.text = string.Format(ErrorCodes.GetText(ErrorCodes.DUNGEON_TIMES) + ":{0}/{1}", ActivityData.Instance.mKingDefeceData.mWaveCount + 1, Global.config.king_defence.MaxWave);
    }

    public void OnEnterKingDefenceShop()
    {
        KingDefenceShop.OpenKingDefenceShop();
    }

    /// <summary>
    /// Slides the panel by the current offset over 0.3 s and rotates the toggle button by half the
    /// offset, 180 degrees either way. The flag blocks new slides until the tween ends, and the
    /// offset's sign flips so the next call slides the panel back.
    /// </summary>
    void MoveKingDefence()
    {
        if (!isMoveKingDefence)
            return;

        isMoveKingDefence = false;

        Vector3 pos = KingRefenceMoveObject.transform.localPosition;
        pos.x += kingDefencePosOffset;
        Vector3 rot = KingRefenceButton.transform.localEulerAngles;
        rot.z += kingDefencePosOffset / 2;
        KingRefenceButton.transform.localEulerAngles = rot;

        TweenPosition tp = TweenPosition.Begin(KingRefenceMoveObject, 0.3f, pos);
        tp.eventReceiver = gameObject;
        // The tween calls the finish method on this object by name, so renaming that method leaves
        // the busy flag false for good.
        tp.callWhenFinished = "MoveKingDefenceFinish";

        kingDefencePosOffset = -kingDefencePosOffset;
    }

    void MoveKingDefenceFinish()
    {
        isMoveKingDefence = true;
    }

    /// <summary>
    /// Requests the ranking that matches the current map; on other maps nothing is requested.
    /// </summary>
    public void OpenFightRank()
    {
        if (MiscDungeon.IsWorldBoss(World.currentMap.ID))
        {
            MainPlayer.Instance.RequestWorldBossRankList();
        }
        else if (MiscDungeon.IsWarlords(World.currentMap.ID))
        {
            MainPlayer.Instance.RequestWarlordRank();
        }
        else if (MiscDungeon.IsGroupTerritory(World.currentMap.ID))
        {
            MainPlayer.Instance.RequestTerritotyRank();
        }
        else if (MiscContestProxy.IsContestFirstDungeon(World.currentMap.ID))
        {
            MainPlayer.Instance.RequestContestTryout();
        }

        LOG.Trace("开始请求获取排行榜");
    }

    public void OnOpenWorldBossRank()
    {
        WorldBossRankListUI.OpenUI();
    }

    /// <summary>
    /// Shows the boss panel with a full bar and the head of the first configured boss role, then
    /// applies the current boss data.
    /// </summary>
    public void setIsWorldBoss(bool ret)
    {
        WorldBossObject.gameObject.SetActive(ret);
        if (ret)
        {
            Vector3 sca = WorldBossHp.transform.localScale;
            sca.x = WorldBossLengh;
            WorldBossHp.transform.localScale = sca;
            RoleReference roler = Global.role_mgr.GetReference(Global.config.world_boss.RoleRefId[0]);
            if (roler != null)
            {
                WorldBossHead.spriteName = UIManager.GetUISprintname(roler.Icon);
            }

            OnWorldBossBlood(ActivityData.Instance.mWorldBossData);
        }
    }

    /// <summary>
    /// 进入非竞技场地图，请求线下竞技场推送信息
    /// </summary>
    public void setIsLastMapOfflineArena(bool ret)
    {
        // ret says whether the map just left was the offline arena. The follow-up runs only while
        // in game and with no guide running.
        if (!ret)
            return;

        if (NoviceGuideUI.IsDoNoviceGuideOrFuncOpen() || !GameManager.isInGame)
            return;

        StartCoroutine(OpenOfflineArena());
    }

    /// <summary>
    /// Waits 1.5 s before handing over to the offline arena handler.
    /// </summary>
    IEnumerator OpenOfflineArena()
    {
        yield return new WaitForSeconds(1.5f);
        OfflineArena.OnHandleOfflineArena();
    }

    /// <summary>
    /// The ratio is computed in double, with a 0.001 floor. Negative HP, max HP or score values
    /// leave their widget unchanged.
    /// </summary>
    public void OnWorldBossBlood(WorldBossData data)
    {
        if (WorldBossHp == null)
            return;

        Vector3 sca = WorldBossHp.transform.localScale;

        if (data.mWorldBossMaxHp > 0 && data.mWorldBossHp >= 0)
        {
            sca.x = (float)(WorldBossLengh * ((double)data.mWorldBossHp / (double)data.mWorldBossMaxHp));
            if (sca.x < 0.001)
                sca.x = 0.001f;
            WorldBossHp.transform.localScale = sca;
        }

        if (WorldBossBloodNumLbl != null && data.mWorldBossHp >= 0)
            WorldBossBloodNumLbl.text = data.mWorldBossHp + "/" + data.mWorldBossMaxHp;

        if (WorldBossScoreLbl != null && data.mMyScore >= 0)
            WorldBossScoreLbl.text = ErrorCodes.GetText(ErrorCodes.WORLD_BOSS_MY_SCORE_TEXT) + data.mMyScore.ToString();
    }

    /// <summary>
    /// Shares isMoveKingDefence and kingDefencePosOffset with MoveKingDefence, so a slide of either
    /// panel flips the offset both use and blocks the other until it finishes.
    /// </summary>
    void MoveWorldBossObj()
    {
        if (!isMoveKingDefence)
            return;

        isMoveKingDefence = false;

        Vector3 pos = WorldBossMoveObject.transform.localPosition;
        pos.x += kingDefencePosOffset;
        Vector3 rot = WorldBossButton.transform.localEulerAngles;
        rot.z += kingDefencePosOffset / 2;
        WorldBossButton.transform.localEulerAngles = rot;

        TweenPosition tp = TweenPosition.Begin(WorldBossMoveObject, 0.3f, pos);
        tp.eventReceiver = gameObject;
        tp.callWhenFinished = "MoveWorldBossFinish";

        kingDefencePosOffset = -kingDefencePosOffset;
    }

    void MoveWorldBossFinish()
    {
        isMoveKingDefence = true;
    }

    //战王
    void setIsWarlords(bool ret)
    {
        // Shows the warlords panel and fills the scores. It announces the camp once, clearing
        // IsNeedPromptWarlordCamp, and shows the activity's remaining time when the activity
        // reference exists.
        WarlordsObject.SetActive(ret);
        if (ret)
        {
            UpdateWarlordsInfo();
            LeftTimeLable.text = string.Empty;

            if (ActivityData.Instance.IsNeedPromptWarlordCamp)
            {
                GameMessgeUI.ShowPrompt(ErrorCodes.WARLORD_ENTER_DONGZHUO_PROMPT + ActivityData.Instance.WarlordCamp, false, 0, 40, 1.5f);
                ActivityData.Instance.IsNeedPromptWarlordCamp = false;
            }

            ActivityReference r = Global.activity_mgr.GetReference(GameCmd.Activity.ID_WARLORDS);
            if (r != null)
            {
                LeftTimeLable.text = GameTimer.GetTimeString(r.TimeLeft);
            }
        }
    }

    /// <summary>
    /// The first label shows the player's own side. Temp camp DongHan reads ScroeOfDongZhuo as its
    /// own score, and every other camp reads ScoreOfZhuHou.
    /// </summary>
    public void UpdateWarlordsInfo()
    {
        if (MainPlayer.Instance.TempCamp == Country.DongHan)
        {
            SelfScoreLable.text = ErrorCodes.GetText(ErrorCodes.WARLORD_DONGZHUO_SCORE) + ActivityData.Instance.ScroeOfDongZhuo.ToString();
            TargetScoreLable.text = ErrorCodes.GetText(ErrorCodes.WARLORD_ZHUHOU_SCORE) + ActivityData.Instance.ScoreOfZhuHou.ToString();
        }
        else
        {
            SelfScoreLable.text = ErrorCodes.GetText(ErrorCodes.WARLORD_ZHUHOU_SCORE) + ActivityData.Instance.ScoreOfZhuHou.ToString();
            TargetScoreLable.text = ErrorCodes.GetText(ErrorCodes.WARLORD_DONGZHUO_SCORE) + ActivityData.Instance.ScroeOfDongZhuo.ToString();
        }

        MyScoreLable.text = ActivityData.Instance.ScoreOfMine.ToString();
    }

    /// <summary>
    /// Shows the combo count for BeheadsDisplayTime from now. Each new kill restarts that timer,
    /// and counts accepted by MiscWarlords also go to chat.
    /// </summary>
    public void OnWarlordComboCountChanged()
    {
        BeheadDispearTime = GameTimer.mtime + BeheadsDisplayTime;
        BeheadCountLabel.text = DamageInfo.getNumberString(MainPlayer.Instance.KillCombo, DamageInfo.NumberType.NumberType_Yellow);
        BeheadsPromptObject.SetActive(true);

        if (MiscWarlords.IsComboNeedPrompt(MainPlayer.Instance.KillCombo))
        {
            Chat.AddChatSystemMsg(string.Format(ErrorCodes.GetText(ErrorCodes.WARLORD_COMBO_PROMPT), MainPlayer.Instance.KillCombo));
        }
    }

    /// <summary>
    /// Runs every frame but only on warlords maps, refreshing the remaining time.
    /// </summary>
    public void UpdateWarlords()
    {
        if (!MiscDungeon.IsWarlords(World.currentMap.ID))
        {
            return;
        }

        ActivityReference r = Global.activity_mgr.GetReference(GameCmd.Activity.ID_WARLORDS);
        if (r != null)
        {
            LeftTimeLable.text = GameTimer.GetTimeString(r.TimeLeft);
        }
    }

    /// <summary>
    /// Same slide-and-flip toggle as MoveKingDefence, with its own flag and offset.
    /// </summary>
    void MoveWarlords()
    {
        if (!isMoveWarlords)
            return;

        isMoveWarlords = false;

        Vector3 pos = WarlordsMoveObject.transform.localPosition;
        pos.x += WarlordPosOffset;
        Vector3 rot = WarlordsButton.transform.localEulerAngles;
        rot.z += WarlordPosOffset / 2;
        WarlordsButton.transform.localEulerAngles = rot;

        TweenPosition tp = TweenPosition.Begin(WarlordsMoveObject, 0.3f, pos);
        tp.eventReceiver = gameObject;
        tp.callWhenFinished = "MoveWarlordsFinish";

        WarlordPosOffset = -WarlordPosOffset;
    }

    void MoveWarlordsFinish()
    {
        isMoveWarlords = true;
    }

    /// <summary>
    /// Called from InitData; resets every per-map panel. DungeonGoalObject is hidden first because
    /// setIsRidingAlone and SetIsContestFirst only ever switch it on.
    /// </summary>
    public void OnDetailUIAfterLoadLevel()
    {
		DungeonGoalObject.SetActive(false);
        setActiveByMapType();
        UpdateSkillCtrl();
        OnDetailTeamMemberInfo();
        setIsKingRefence(MiscDungeon.IsKingDefence(World.currentMap.ID));   //国王守卫提示
        setIsRidingAlone(MiscDungeon.IsRidingDungeon(World.currentMap.ID));
        setIsWorldBoss(MiscDungeon.IsWorldBoss(World.currentMap.ID));
        setIsWarlords(MiscDungeon.IsWarlords(World.currentMap.ID));
        setIsGroupDungeon(MiscDungeon.IsGroupDungeon(World.currentMap.ID));
        SetIsGroupTerritory(MiscDungeon.IsGroupTerritory(World.currentMap.ID));
        setIsLastMapOfflineArena(MiscDungeon.IsOfflineArena(World.lastMapRefid));

        TreasureDisappear();
        taskcontrol.SetActive(!World.IsCountryWar() && !MiscDungeon.IsDungeonHideTraskTrace(World.currentMap.ID));
        SetIsBattleFieldMatchMap(MiscOnlineArenaProxy.IsMatchMap(World.currentMap.ID));
        SetIsAresTower(MiscAresTowerProxy.IsAresTowerDungeon(World.currentMapRefid));
        // Map refid 452, which also excludes the potion button in setActiveByMapType, is the only
        // map on which SetIsPVPScene hides the auto-fight sprite.
        SetIsPVPScene(World.currentMapRefid == 452);
        SetIsContestFirst(MiscContestProxy.IsContestFirstDungeon(World.currentMapRefid));

        OpenTaskTraceNotice(true);
        SetCountryWar();
    }
	
	/// <summary>
	/// Static target of MainPlayer.TeamMemberChanged, registered in Initialize, that redraws the
	/// team heads only when a HUD exists.
	/// </summary>
	public static void OnTeamMemberChanged()
	{
		if(MianFaceUI.instance_ != null)
		{
			MianFaceUI.instance_.OnDetailTeamMemberInfo();
		}
	}
	
	/// <summary>
	/// Team heads are hidden in cities and when there are no members. Otherwise up to three other
	/// members fill the slots in index order, skipping the player: four members including the
	/// player fill all three slots.
	/// </summary>
	public void OnDetailTeamMemberInfo()
	{
		TeamMemberView.SetActive(false);
		
		if(World.IsCity())
		{
			return;
		}
		
		int nCount = MainPlayer.Instance.GetMemberCount();
		if(nCount == 0)
		{
			TeamMemberView.SetActive(false);
			return;
		}
		
		TeamMemberView.SetActive(true);
		
		TeamMemberOne.gameObject.SetActive(false);
		TeamMemberTwo.gameObject.SetActive(false);
		TeamMemberThree.gameObject.SetActive(false);
		
		int n = 1;
		TeamHeadUI TeamMemberHead = null;
	
		for(int i = 0; i < nCount; i++)
		{
			TeamMember tm = MainPlayer.Instance.GetTeamMemberByIndex(i);
			if(tm.Sn == MainPlayer.Instance.Sn)
			{
				// 这个是主角
				continue;
			}
			
			if(n == 1)
			{
				TeamMemberHead = TeamMemberOne;
			}
			else if(n == 2)
			{
				TeamMemberHead = TeamMemberTwo;
			}
			else if(n == 3)
			{
				TeamMemberHead = TeamMemberThree;
			}
			else
			{
				break;
			}
			
			n++;
			
			TeamMemberHead.gameObject.SetActive(true);
			TeamMemberHead.setDisplayInfo(tm);
		}
	}
	
	/// <summary>
	/// Announces a new bag item and may trigger the guide matching its kind. Items without a
	/// reference are ignored.
	/// </summary>
	private void OnNewItemToBag(ClientItem item, Int32 addCount,Int32 logtype)
	{
		ItemReference it = Global.item_mgr.GetReference(item.refid);
		
		if(it == null)
		{
			return;
		}
		
		DetailItemLog(logtype);
		
		string msg = ItemReference.GetColorByQulity(it.Quality, it.Name) + "[00ff00]x" + addCount + "[-]";

        // No floating prompt while the gift or roulette award window is open; the chat line is
        // still written.
        if (!WindowControl.CheckWindowShow(GUIDefine.UI_GAME_GIFT) && !WindowControl.CheckWindowShow(GUIDefine.UI_GAME_ROULETTEAWARD))
            GameMessgeUI.ShowGamePromptInfo(msg, GameMessgeUI.EnumGamePromptType.EnumGamePromptType_Exp, 1f);

        string displayMsg = ErrorCodes.GetText(ErrorCodes.ITEM_REWARED_ITEMS) + msg;
		string itemMsg = ChatMiddle.DisplayItemInChat(item.sn);
		
		// When ChatMiddle returns an item link, the link replaces the plain coloured name in the
		// chat line.
		if(itemMsg != null)
		{
			displayMsg = string.Format(ErrorCodes.GetText(ErrorCodes.ITEM_REWARED_ITEMS) + itemMsg + "[00ff00]x" + addCount + "[-]");
		}
		Chat.AddChatSystemMsg(displayMsg);

        // Only the first matching item kind triggers its guide.
        if (it.IK1 == ItemReference.EQUIP_FORMATION)
        {
            NoviceGuideEquip();	 		//引导解锁装备
        }
        else if (it.IK3 == EquipKindAll.EquipConfig.BODYSTRENGTH_IK3)	//引导装备强化
        {
            NoviceGuideEquipStrengthen();
        }
        else if (it.IK3 == EquipKindAll.EquipConfig.SOULFORGING_IK3)  //引导锻造
        {
            NoviceGuideEquipForge();
        }
        else if (it.IK3 == EquipKindAll.EquipConfig.EQUMENTOBTAIN_IK3)   //引导合成
        {
            NoviceGuideEquipCombine();
        }
        else if (it.ID == Soul.FIRST_SOUL_REFID)                       //引导魂灵
        {
            NoviceGuideSoul();
        }
        else if (it.IK3 == Soul.SOUL_ITEM_IK3)  					   //魂灵升级
        {
        	NoviceGuideSoulUp();
        }
        else if(it.IK3 == Equip.EQUIP_HOLE_METAIL_TYPE)		// 宝石			//宝石镶嵌
        {
            NoviceGuideEquipStars();
        }
        else if (it.ID == Helper.TREASURY_REFID)		// 百宝袋
		{
			NoviceGuideTreasury();
		}
    }
	
	/// <summary>
	/// Plays the get-item effect for the two soul strengthen log types and for the random-property
	/// log type.
	/// </summary>
	void DetailItemLog(Int32 type)
	{

		switch(type)
		{
		case (Int32)ItemLogType.ITEMLOG_SOUL_STRENGTH_REFINE:
		case (Int32)ItemLogType.ITEMLOG_SOUL_STRENGTH_COMBINE:
		case (Int32)ItemLogType.ITEMLOG_RANDOM_P:		                //洗练
			GameMessgeUI.ShowGetItemEffect();
			break;
		}
	}
	
	/// <summary>
	/// Prepares the shop screen and requests its store data.
	/// </summary>
	public static void ReqShopData()
	{
		ShopUI.Initialize();
		MainPlayer.Instance.GetStoreData();
	}
	//横刀立马活动
	void setIsRidingAlone(bool ret)
	{
		// Shows the goal panel with the map's first completion condition. It never hides the
		// panel; OnDetailUIAfterLoadLevel does that beforehand.
		if(ret)
		{
			DungeonGoalObject.SetActive(ret);
			DungeonGoalLabel.text = World.currentMap.CompleteCondition1;
		}
	}

    /// <summary>
    /// Same slide-and-flip toggle as MoveKingDefence, with its own flag and offset.
    /// </summary>
    void MoveDungeonGoal()
    {
        if (!isMovedungeonGoal)
            return;

        isMovedungeonGoal = false;


        Vector3 pos = DungeonGoalMoveObject.transform.localPosition;
        pos.x += dungeonGoalPosOffset;
        Vector3 rot = DungeonGoalButton.transform.localEulerAngles;
        rot.z += dungeonGoalPosOffset / 2;
        DungeonGoalButton.transform.localEulerAngles = rot;

        TweenPosition tp = TweenPosition.Begin(DungeonGoalMoveObject, 0.3f, pos);
        tp.eventReceiver = gameObject;
        tp.callWhenFinished = "MoveDungeonGoalFinish";

        dungeonGoalPosOffset = -dungeonGoalPosOffset;
    }

    void MoveDungeonGoalFinish()
    {
        isMovedungeonGoal = true;
    }

    // PushActivityUI 推送活动信息
    private void PushActivityOpen(ActivityReference Ar, int cdRemain)
    {
        // Only time-limited activities get a push panel.
        if (Ar == null)
            return;

        if (!Ar.HasTimeLimit)
            return;

        PushActivityUI PushActivityUI = null;
        PushActivityUI defaultPushActivityUI = null;

        // Prefers the panel already showing this activity, otherwise the first idle panel, which
        // reports activity id -1.
        for (int i = 0; i < PushActivitys.Count; i++)
        {
            if (PushActivitys[i].GetActivityID() == Ar.ID)
            {
                PushActivityUI = PushActivitys[i];
                break;
            }
            else if (PushActivitys[i].GetActivityID() == -1)
            {
                if (defaultPushActivityUI == null)
                    defaultPushActivityUI = PushActivitys[i];
            }
        }

        if (PushActivityUI == null)
        {
            PushActivityUI = defaultPushActivityUI;
        }

        if (PushActivityUI == null)
        {
            // With no panel free, the template is cloned under the same parent and kept in the
            // pool for reuse.
            GameObject newUIGo = NGUITools.AddChild(PushActivity.transform.parent.gameObject, PushActivity.gameObject);
            PushActivityUI = newUIGo.GetComponent<PushActivityUI>();
            PushActivitys.Add(PushActivityUI);
        }

        PushActivityUI.SetPushActivity(Ar, cdRemain);


    }

    public static void SetPushShortCutActive_static(UIGridType type, bool active)
    {
        if (instance_)
        {
            instance_.SetPushShortCutActive(type, active);
        }
    }

    /// <summary>
    /// Toggles a shortcut button only when its state differs, then repositions the shortcut grid.
    /// </summary>
    private void SetPushShortCutActive(UIGridType type, bool active)
    {
        switch (type)
        {
            case UIGridType.ExitDungeon:
                {
                    if (ButtonExitDungeon.activeSelf != active)
                    {
                        ButtonExitDungeon.SetActive(active);
                    }
                }
                break;
            case UIGridType.FightRecord:
                {
                    if (BtnRecord.activeSelf != active)
                    {
                        BtnRecord.SetActive(active);
                    }
                }
                break;
            case UIGridType.MysteryShop:
                {
                    if (ButtonMysteryShop.activeSelf != active)
                    {
                        ButtonMysteryShop.SetActive(active);
                    }
                }
                break;
            case UIGridType.ContestFixtures:
                {
                    if (ButtonContestFixtures.activeSelf != active)
                    {
                        ButtonContestFixtures.SetActive(active);
                    }
                }
                break;
            case UIGridType.IbVipScale:
                {
                    if (ButtonVipIbScale.activeSelf != active)
                    {
                        ButtonVipIbScale.SetActive(active);
                    }
                }
                break;
        }
        // The grid is repositioned on every call, even when no button changed.
        shortcutGrid.repositionNow = true;
        shortcutGrid.Reposition();
    }

	//more
	void OnHaveUnReadMail(int count)
	{
		// The badge shows the count, and its parent object is visible only when the count is above
		// zero.
		mailLabel_.text = count.ToString();
		if(mailLabel_.transform.parent)
		{
			mailLabel_.transform.parent.gameObject.SetActive(count > 0);
		}
	}
	void OnOpenMail()
	{
		InterActive.OpenMailTab();
	}
	public static void OpenAssistant()
	{
        LittleAssistantUI.OpenUI();
	}
    
	/// <summary>
	/// Runs on BI_Vip_Time changes and shows the remaining VIP time in a message box. Its callback
	/// opens the VIP UI for either button.
	/// </summary>
	void OnVipSurplusTime()
	{
		string surplusTime = GlobalFun.formatTime1(MainPlayer.Instance.vipAboutToExpired, 0);
		string title = ErrorCodes.GetText(ErrorCodes.VIP_VERGE_TIME_TITLE);
		string message = string.Format(ErrorCodes.GetText(ErrorCodes.VIP_VERGE_TIME_PROMPT), surplusTime);
		CommonMsgBoxUI.CreateCommonMsgBox(OnVipExpireOKHandler, title, message, ErrorCodes.GetText(ErrorCodes.VIP_IMMEDIATELY_PAY_MONEY), ErrorCodes.GetText(ErrorCodes.VIP_CLOSE));
	}
	void OnVipExpireOKHandler(CommonMsgBoxUI.CommonMsg om)
	{
		VipUI.ShowUI();
	}
	
	void OnVipCardUse(string name)
	{
		// Shows the card-used box only when the VIP window is not already open; its first button
		// opens that window.
		if(!WindowControl.CheckWindowShow(GUIDefine.UI_GAME_VIP))
		{
			string title = ErrorCodes.GetText(ErrorCodes.VIP_ITEM_USE_SUCC_TITLE);
			string message = string.Format(ErrorCodes.GetText(ErrorCodes.VIP_ITEM_USE_SUCC), name);
			CommonMsgBoxUI.CreateCommonMsgBox(OnVipSpecialHandler, title, message, ErrorCodes.GetText(ErrorCodes.VIP_LOOK_SPECIAL), ErrorCodes.GetText(ErrorCodes.VIP_CLOSE), 0, UIWidget.Pivot.Left);
		}
	}
	void OnVipSpecialHandler(CommonMsgBoxUI.CommonMsg om)
	{
		if(om.ct_ == CommonMsgBoxUI.ClickType.First)
		{
			WindowControl.ShowWindowWithCheckCoExist(GUIDefine.UI_GAME_VIP, true, true, true);
		}
	}

    /// <summary>
    /// Prepares the mystery shop screen and requests its data.
    /// </summary>
    public void OpenMysteryShop()
    {
        MysteryShopUI.Initialize();
        MainPlayer.Instance.GetMysteryShopData();
    }

    public void OnOpenIbVipScale()
    {
        VipIbSacle.ShowUI();
    }
    //添加新功能百宝袋
    public void OnEventUseTreasury(int refid)
    {  
        // -1 is ignored. Any other refid becomes the shortcut item, shows the icon, repositions
        // the bottom grid and restarts the 300-second lifetime.
        if (refid != -1)
        {
            treasure_obj_.RefId = treasure_refid = refid;
            if (!treasure_obj_.gameObject.activeInHierarchy)
            {
                treasure_obj_.gameObject.SetActive(true);
            }
            bottomOperateGrid.Reposition();
            treasure_start_time_ = Time.time;
        }
    }

    //点击百宝袋使用道具
    public void OnUseTreasureItem()
    {	
        // Uses one item of the stored refid and shows whatever text BagUseItemByRefid returns.
        if (treasure_refid != -1)
        {
            GameMessgeUI.ShowPrompt(MainPlayer.Instance.BagUseItemByRefid(treasure_refid), false, 0, 40, 1.5f);
        }
    }
    /// <summary>
    /// Hides the treasure icon and repositions the bottom grid, also when the icon was already
    /// hidden.
    /// </summary>
    private void TreasureDisappear()
    {
        if (treasure_obj_.gameObject.activeInHierarchy)
        {
            treasure_obj_.gameObject.SetActive(false);
        }
        bottomOperateGrid.Reposition();
    }

    public static void TreasureShortKeyEnd()
    {
        if (instance_)
        {
            instance_.TreasureDisappear();
        }
    }

    /// <summary>
    /// Hides the icon once more than TREASURE_DELAY_TIME seconds have passed since it was last set.
    /// </summary>
    void TreasureUpdate()
    {
        if (treasure_obj_.gameObject.activeInHierarchy)
        {
            if (Time.time - treasure_start_time_ > TREASURE_DELAY_TIME)
            {
                TreasureShortKeyEnd();
            }
        }
    }

    /// <summary>
    /// Coroutines can only start on an active object, so the collider sync is skipped while the HUD
    /// is inactive. UpdateJoyStick calls this again when the joystick reappears.
    /// </summary>
    public void SetJoyBoxCollider()
    {
        if(gameObject.activeInHierarchy)
        {
            StartCoroutine(SetJoy());
        }
    }

	/// <summary>
	/// Sizes the sphere collider over the on-screen joystick. It waits a frame, polls the joystick
	/// rect until it has size, then converts the rect from screen pixels into UI units.
	/// </summary>
	public IEnumerator SetJoy()
    {
        yield return null;
        if (joySC && joyCtrl2)
        {
            int setCount = 0;
            Rect rect = joyCtrl2.GetRealRect();
            // Retries every 0.3 s and gives up after 30 attempts, about 9 s, leaving the collider
            // unchanged.
            while (rect.width < 0.01 || rect.height < 0.01)
            {
                setCount++;
                if (setCount >= 30)
                    break;
                rect = joyCtrl2.GetRealRect();
                yield return new WaitForSeconds(0.3f);
            }

            if (setCount >= 30)
                yield break;

            Vector3 pos = new Vector3(rect.x + rect.width / 2, rect.y + rect.height / 2, 0);
            // Flips y by subtracting it from the screen height, for the rect's vertical direction.
            pos.y = Screen.height - pos.y;
            float virtualCameraWidth = anchorTopRight.transform.localPosition.x - anchorBottomLeft.transform.localPosition.x;
            // Pixels-to-UI factor. A virtual width of 1280 on a 640-pixel screen gives 2, so a
            // rect at x 40 with width 100 gets radius (140·2 − 40·2) / 2 = 100.
            float radioX = virtualCameraWidth / Screen.width;
            joySC.center = pos * radioX;
            joySC.radius = (rect.x + rect.width) * radioX - rect.x * radioX;
            joySC.radius /= 2;

            if (guidTransform)
            {
                guidTransform.localPosition = joySC.center;
            }
        }
    }

    /// <summary>
    /// The joystick is visible only while the HUD camera is on and no full-screen window is open.
    /// The collider is recomputed each time it becomes visible.
    /// </summary>
    public void UpdateJoyStick()
    {
        bool b = (camera_.enabled && !fullscreenUI.activeSelf);
        if (joyStick2 && joyStick2.activeSelf != b)
        {
            if (b)
            {
                SetJoyBoxCollider();
            }
            joyStick2.SetActive(b);
        }
    }
	
	/// <summary>
	/// Opens the slide-bottle UI 1.5 s later; the ok flag is ignored.
	/// </summary>
	public void OnSlideBottleEvent(bool ok)
	{	
        StartCoroutine(StartGame());
	}

    IEnumerator StartGame()
    {
        yield return new WaitForSeconds(1.5f);

        SlideBottleUI.OpenSlideBottleUI();
    }

    /// <summary>
    /// Shows the group dungeon panel with all gather labels hidden. SetGroupGungeonGoal then shows
    /// one label per configured goal.
    /// </summary>
    public void setIsGroupDungeon(bool ret)
    {
        GroupDungeonObject.SetActive(ret);
        if (ret)
        {
            for (int i = 0; i < GROUPDUNGEON_MAX_GOAL_COUNT; ++i)
            {
                GroupDugeonGoalLabel[i].gameObject.SetActive(false);
            }
            SetGroupGungeonGoal();
        }
    }

    /// <summary>
    /// Writes each gather goal and the kill goal. A goal that is not yet met gets a different
    /// colour and clears Done, so the panel hides itself once every goal is met. It returns early
    /// when the config or its gather list is missing.
    /// </summary>
    public void SetGroupGungeonGoal()
    {
        bool Done = true;

        if (MiscGroupDungeonPorxy.config == null || MiscGroupDungeonPorxy.config.GatItems == null)
            return;
        GatherConfig cfg = null;

        for (int i = 0; i < MiscGroupDungeonPorxy.GetGatherItemCount() && i < GROUPDUNGEON_MAX_GOAL_COUNT; ++i)
        {
            cfg = MiscGroupDungeonPorxy.config.GatItems[i];
            MapObjectReference mor = Global.mapobj_r_mgr.GetReference(cfg.id);
            if (mor == null)
                continue;

            string curCountString = "[53B436]" + ActivityData.Instance.mGroupDungeonData[i].ToString() + "[-]";
            string goalCountString = "[53B436]" + cfg.count.ToString() + "[-]";

            // A goal is met when the gathered count reaches the configured count: 2 of 5 is unmet,
            // and 5 of 5 is met.
            if(ActivityData.Instance.mGroupDungeonData[i] < cfg.count)
            {
                goalCountString = "[ED1D00]" + cfg.count.ToString() + "[-]";
                Done = false;
            }
            GroupDugeonGoalLabel[i].text = string.Format(ErrorCodes.GetText(ErrorCodes.GROUP_DUNGEON_GOAL_PROMPT), mor.Name, curCountString, goalCountString);
            GroupDugeonGoalLabel[i].gameObject.SetActive(true);
        }
            
        string curNum = "[53B436]" + ActivityData.Instance.mGroupDungeonMonsterCount.ToString() + "[-]";
        string goalNum = "[53B436]" + MiscGroupDungeonPorxy.config.killcount.ToString() + "[-]";

        if(ActivityData.Instance.mGroupDungeonMonsterCount < MiscGroupDungeonPorxy.config.killcount)
        {
            goalNum = "[ED1D00]" + MiscGroupDungeonPorxy.config.killcount.ToString() + "[-]";
            Done = false;
        }
        GroupDungeonMonsterGoal.text = string.Format(ErrorCodes.GetText(ErrorCodes.GROUP_DUNGEON_MONSTER_GOAL_PROMPT), curNum, goalNum);

        if(Done)
        {
            GroupDungeonObject.SetActive(false);
        }
    }

    /// <summary>
    /// Toggles all territory widgets together and repositions the second grid. When shown, it fills
    /// the flag, occupant and rank info at once.
    /// </summary>
    public void SetIsGroupTerritory(bool ret)
    {
        TerritoryObject.SetActive(ret);
        TerritoryLeftInfo.SetActive(ret);
        TerritoryButton.SetActive(ret);
        TerritoryRankInfo.SetActive(ret);
        UIGridSecond.Reposition();

        if (ret)
        {
            SetGroupTerritoryFlagInfo();
            SetGroupTerritoryOccInfo();
            SetGroupTerritoryRankInfo();
        }
    }

    /// <summary>
    /// Shows the flag's current and max HP from ActivityData.
    /// </summary>
    public void SetGroupTerritoryFlagInfo()
    {
        TerritoryFlagHp.text = string.Format(ErrorCodes.GetText(ErrorCodes.GROUP_TERRITORY_FLAG_HP), ActivityData.Instance.TerritoryFlagHp, ActivityData.Instance.TerritoryFlagMaxHp);
    }

    /// <summary>
    /// Shows the occupant, or dashes when there is none, and refreshes the scoring interval for
    /// this map. It does nothing outside territory maps.
    /// </summary>
    public void SetGroupTerritoryOccInfo()
    {
        if (!MiscDungeon.IsGroupTerritory(World.currentMap.ID))
            return;
        string OccNameStr = ActivityData.Instance.CurrentTerritoryOccupyName;
        if (string.IsNullOrEmpty(ActivityData.Instance.CurrentTerritoryOccupyName))
        {
            OccNameStr = "---";
        }
        TerritoryOccLabel.text = ErrorCodes.GetText(ErrorCodes.GROUP_TERRITORY_OCCUPANT) + OccNameStr;

        ActivityReference r = Global.activity_mgr.GetReference(GameCmd.Activity.ID_GROUP_TERRITORY);
        if (r == null)
            return;
        TerritoryScoreInteval = MiscGroupTerritoryPorxy.GetScoreTimeByID(World.currentMapRefid);        
        if (TerritoryScoreInteval != 0)
        {
            // Seconds until the next scoring tick, using server-adjusted time. With an interval of
            // 300 and a time of 1000, 1000 % 300 is 100 and 200 seconds remain.
            long timeLeft = TerritoryScoreInteval - (XYTime.ClientUtcSeconds + XYTime.DeltaOfServerAndClient) % TerritoryScoreInteval;
            TerritoryTimeLeft.text = string.Format(ErrorCodes.GetText(ErrorCodes.GROUP_TERRITORY_TIMELEFT), GameTimer.GetTimeString((int)timeLeft));
        }
    }

    /// <summary>
    /// Runs every frame on territory maps and refreshes the countdown with the same formula as
    /// SetGroupTerritoryOccInfo.
    /// </summary>
    void UpdateTerritory()
    {
        if (!MiscDungeon.IsGroupTerritory(World.currentMap.ID))
            return;

        ActivityReference r = Global.activity_mgr.GetReference(GameCmd.Activity.ID_GROUP_TERRITORY);
        if (r == null)
            return;

        if (TerritoryScoreInteval != 0)
        {
            long timeLeft = TerritoryScoreInteval - (XYTime.ClientUtcSeconds + XYTime.DeltaOfServerAndClient) % TerritoryScoreInteval;

            TerritoryTimeLeft.text = string.Format(ErrorCodes.GetText(ErrorCodes.GROUP_TERRITORY_TIMELEFT), GameTimer.GetTimeString((int)timeLeft));
        }
    }

    /// <summary>
    /// Fills one row per TerritoryTopThree entry, with dashes for an empty entry. That array must
    /// not be longer than the four label arrays.
    /// </summary>
    public void SetGroupTerritoryRankInfo()
    {
        TerritoryGroupRanInfo r;
        for (int i = 0; i < ActivityData.Instance.TerritoryTopThree.Length; ++i)
        {
            r = ActivityData.Instance.TerritoryTopThree[i];

            if (r == null)
            {
                string na = "---";
                TerritoryRankLabel[i].text = na;
                TerritoryScoreLabel[i].text = na;
                TerritoryNameLabel[i].text = na;
                continue;
            }

            TerritoryNameLabel[i].text = ActivityData.Instance.TerritoryTopThree[i].GroupName;
            TerritoryScoreLabel[i].text = ActivityData.Instance.TerritoryTopThree[i].Score.ToString();
            TerritoryRankLabel[i].text = ActivityData.Instance.TerritoryTopThree[i].Rank.ToString();
        }
    }

    /// <summary>
    /// Requests the territory info from the server.
    /// </summary>
    public void OnHandleQuickOpenTerritory()
    {
        MainPlayer.Instance.RequestGroupTerritoryInfo();
    }

    //充值按钮
    void OnHanleReharge()
    {
        // Opens the recharge view.
        RechargeView.OpenRechargeView();
    }

	// 隐藏按钮
	void HideObjClick()
	{
		// Toggles the top-left buff area and swaps the toggle icon to match its new state.
		TopLeftParent_.SetActive(!TopLeftParent_.activeSelf);
		Icon_.spriteName = TopLeftParent_.activeSelf ? "icon_ying" : "icon_zhan" ;
	}

	/// <summary>
	/// Only opens the area, never closes it.
	/// </summary>
	public void ShowTopRight()
	{
		if(!TopLeftParent_.activeSelf)
		{
			TopLeftParent_.SetActive(true);
		}
	}
	//坐骑
	void Onhorse()
	{
		// Any tap hides the new-horse notice first. Taps within 1000 ms of the last accepted one
		// are then dropped by OperateCD.
		if(Horsenotice.activeInHierarchy)
        {
			Horsenotice.SetActive(false);
        }
		if(!OperateCD.IsOperate("MainFaceOnhorse", 1*1000))
		{
			return ;
		}
        // Before the mount function opens, the tap only shows a prompt.
        if (!FuncOpenDefine.IsOpen(FO_DEF.FUNCOPEN_TYPE_ONHORSE))
		{
            GameMessgeUI.ShowPrompt(string.Format(ErrorCodes.GetText(ErrorCodes.PET_NO_OPEN), 30), false, 0, 40, 1.5f);
			return;
		}
		// The same button dismounts while riding and mounts otherwise.
		if(MainPlayer.Instance.IsHorseRiding())
		{
			MainPlayer.Instance.DismountHorseRequest();
		}
		else
		{
			MainPlayer.Instance.LaunchHorse();
		}
	}

    /// <summary>
    /// The argument is ignored; the label always follows IsHorseRiding.
    /// </summary>
    void ChangeHorse(bool onhorse = false)
	{
		OnhorseLabel.text = MainPlayer.Instance.IsHorseRiding() ? ErrorCodes.GetText(ErrorCodes.DOWN_HORSE) : ErrorCodes.GetText(ErrorCodes.ON_HORSE);
	}

    /// <summary>
    /// Static handler registered in Initialize. It shows the new-horse notice once mounting opens,
    /// but only while the HUD is shown.
    /// </summary>
    private static void FuncOpen(int id)
    {
        if (!IsShow())
            return;
        
        if (FuncOpenDefine.IsOpen(FO_DEF.FUNCOPEN_TYPE_ONHORSE))
        {
            MianFaceUI.instance_.Horsenotice.SetActive(true);
        }
    }
	
	/// <summary>
	/// Updates the tower level label when its map state slot changes, only on tower maps.
	/// </summary>
	void OnMapStateChanged(int index, int state)
	{
		if(MiscAresTowerProxy.IsAresTowerDungeon(World.currentMapRefid))
		{
		    if(index == ARES_TOWER_LEVEL_MAPFLAG_INDEX)
		    {
                AresLevelLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.ARES_TOWER_LEVEL_INFO), World.GetMapState(ARES_TOWER_LEVEL_MAPFLAG_INDEX) + 1);
		    }
		}
	}
	
	/// <summary>
	/// Shows the level label only on tower maps, with the stored state plus one.
	/// </summary>
	public void SetIsAresTower(bool ret)
	{
	    AresLevelLabel.gameObject.SetActive(ret);
        if(ret)
        {
            AresLevelLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.ARES_TOWER_LEVEL_INFO), World.GetMapState(ARES_TOWER_LEVEL_MAPFLAG_INDEX) + 1);
        }
	}
	
	/// <summary>
	/// A positive count shows the PVP icon, restarts its colour tween and sets the timeout from
	/// MiscPVP.PVP_REQUEST_TIME. Zero or less hides it. The bottom grid is repositioned in both
	/// cases.
	/// </summary>
	void OnPVPDataChg(int infos)
	{
		if(infos > 0)
		{
			btnPVPIcon.SetActive(true);
			btnPVPTeenColor.Reset();
			btnPVPTeenColor.Play(true);
			
			pvpTimeOut = XYTime.ServerTick + MiscPVP.PVP_REQUEST_TIME;
		}
		else
		{
			btnPVPIcon.SetActive(false);
		}
		bottomOperateGrid.Reposition();
	}
	
	/// <summary>
	/// Clears the pending PVP data once ServerTick passes the timeout while the icon is visible.
	/// </summary>
	void UpdatePVPIcon()
	{
		if(btnPVPIcon.activeInHierarchy)
		{
			if(XYTime.ServerTick > pvpTimeOut)
			{
                MainPlayer.PVPDataClear();
			}
		}
	}
	
	/// <summary>
	/// Requests only work on city or country map types and only against a selected player. Other
	/// map types show the rule text.
	/// </summary>
	void OnPVPRequest()
	{
	    if(World.currentMap.Type == GameCmd.MapType.MAP_TYPE_CITY || World.currentMap.Type == GameCmd.MapType.MAP_TYPE_COUNTRY)
	    {
    		if(selectcr_ != null)
    		{
                if(selectcr_.IsPlayer)
                {
    		        MainPlayer.Instance.PVPRequest(selectcr_.Sn);
    				GameMessgeUI.ShowPrompt(ErrorCodes.PVP_REQUEST_SENDING, false, 0, 40, 1.5f);
                }
    		}
	    }
	    else
	    {
	        GameMessgeUI.ShowPrompt(ErrorCodes.PVP_RULE, false, 0, 40, 1.5f);
	    }
	}
	
	/// <summary>
	/// Opens the tourney entry window.
	/// </summary>
	void OnPVPUI()
	{
        WindowControl.ShowWindowWithCheckCoExist(GUIDefine.UI_GAME_TOURNEYENTER, true, true, true);
	}
	
	/// <summary>
	/// Only ever hides the auto-fight sprite; a false argument does nothing.
	/// </summary>
	void SetIsPVPScene(bool ret)
	{
	    if(ret)
	    {
	        StartAut0Fight.gameObject.SetActive(false);
	    }
	}

    /// <summary>
    /// The escort button shows while any intercept messages are pending.
    /// </summary>
    void OnEventInterceptMsg()
    {
        EscortBtn.SetActive(ActivityData.Instance.InterceptMsgCount > 0);
        bottomOperateGrid.Reposition();
    }

    /// <summary>
    /// The invite list button shows while any group invites are pending.
    /// </summary>
    void OnInviteListChanged()
    {
        GroupInviteListButton.SetActive(MainPlayer.Instance.GroupInviteInfo.Count > 0);
        bottomOperateGrid.Reposition();
    }

    /// <summary>
    /// Opens the group invite list.
    /// </summary>
    void OnGroupInviteUI()
    {
        GroupInviteView.OpenGroupInviteUI();
    }


    /// <summary>
    /// Joining a group clears the pending group invitations.
    /// </summary>
    public void UpdateGroupInfo()
    {
        if (MainPlayer.Instance.IsInGroup())
        {
            MainPlayer.Instance.ClearGroupInviteInfo();
        }
    }

    /// <summary>
    /// Shows the goal panel with the current contest score. Like setIsRidingAlone, it never hides
    /// the panel.
    /// </summary>
    void SetIsContestFirst(bool ret)
    {
        if (ret)
        {
            DungeonGoalObject.SetActive(ret);
            DungeonGoalLabel.text = ErrorCodes.GetText(ErrorCodes.CONTEST_SCORE) + ActivityData.Instance.mContestScore.ToString();
        }
    }

    /// <summary>
    /// Refreshes the contest score text when the score changes.
    /// </summary>
    public void UpdateContestFirstInfo()
    {
        DungeonGoalLabel.text = ErrorCodes.GetText(ErrorCodes.CONTEST_SCORE) + ActivityData.Instance.mContestScore.ToString();
    }

    /// <summary>
    /// Starts a countdown by recording its start time and length. UpdateContestSecond derives the
    /// remaining time from these values every frame.
    /// </summary>
    void ContestStartCount(int secs, int promptid)
    {
        ContestTimeCode = promptid;

        ContestSecondStartTime = GameTimer.mtime;
        ContestSecondCount = secs;

        MatchTimeLabel.text = ErrorCodes.GetText(promptid) + GameTimer.GetTimeString(secs);
        MatchTimeLabel.gameObject.SetActive(true);

    }

    /// <summary>
    /// Remaining seconds are the starting count minus whole elapsed seconds: 60 seconds with 15 500
    /// ms elapsed leaves 45. The label hides itself once the count reaches zero.
    /// </summary>
    void UpdateContestSecond()
    {
        if (!MiscContestProxy.IsContestDungeon(World.currentMapRefid))
            return;

        if (!MatchTimeLabel.gameObject.activeInHierarchy)
            return;
        int timeleft = ContestSecondCount - (GameTimer.mtime - ContestSecondStartTime) / 1000;

        MatchTimeLabel.text = ErrorCodes.GetText(ContestTimeCode) + GameTimer.GetTimeString(timeleft);
        MatchTimeLabel.gameObject.SetActive(timeleft > 0);
    }

    /// <summary>
    /// Requests the knockout fixtures from the server.
    /// </summary>
    public void OnHandleContestFixtures()
    {
        MainPlayer.Instance.RequestContestKnockout();
    }

    /// <summary>
    /// Try-out and fight phases share the same prompt text, while the ready phase uses its own.
    /// </summary>
    public void OnContestTryoutTime(int time)
    {
        ContestStartCount(time, ErrorCodes.CONTEST_TIME_LEFT_PROMPT);
    }

    public void OnContestReadyTime(int time)
    {
        ContestStartCount(time, ErrorCodes.CONTEST_TIME_PROMPT);
    }

    public void OnContestFightTime(int time)
    {
        ContestStartCount(time, ErrorCodes.CONTEST_TIME_LEFT_PROMPT);
    }

    /// <summary>
    /// Shows the contest icon only on contest maps and never hides it.
    /// </summary>
    public void ShowContestKemoIcon()
    {
        if (MiscContestProxy.IsContestDungeon(World.currentMapRefid))
        {
            ContestKempObject.SetActive(true);
        }
    }

    /// <summary>
    /// Shows the country-war panel only on country-war maps.
    /// </summary>
    void SetCountryWar()
    {
        mainFaceCountryWar.gameObject.SetActive(World.IsCountryWar());
    }

    /// <summary>
    /// Destroys any previous instance and loads the effect asynchronously. The context value 1
    /// tells OnEffectLoad which field receives the result; the other two Play methods use 2 and 3.
    /// </summary>
    public void PlayBecomeKingEffect()
    {
        if (BecomeKingEffect)
        {
            Destroy(BecomeKingEffect);
            BecomeKingEffect = null;
        }
        XYSingleAssetLoader.AsyncLoad("res/effect/go_ui_eff_yuxi.go", OnEffectLoad, 1);
    }

    public void PlayKingLandedEffect()
    {
        if (KingLandedEffect)
        {
            Destroy(KingLandedEffect);
            KingLandedEffect = null;
        }
        XYSingleAssetLoader.AsyncLoad("res/effect/go_ui_eff_yanhua.go", OnEffectLoad, 2);
    }

    public void PlayKingSpecialEffect()
    {
        if (KingSpecialEffect)
        {
            Destroy(KingSpecialEffect);
            KingSpecialEffect = null;
        }
        XYSingleAssetLoader.AsyncLoad("res/effect/go_ui_eff_038.go", OnEffectLoad, 3);
    }

    public void PlayOfficialChangeEffect()
    {

    }


    /// <summary>
    /// Stores the loaded effect in the field chosen by the context index, then moves it to the UI
    /// 3D layer under EffectParent with zero rotation and position and kingSpecialEffectScale.
    /// </summary>
    void OnEffectLoad(object context, UnityEngine.Object res)
    {
        int index = (int)context;
        GameObject eff = null;
        switch (index)
        {
            case 1:
                BecomeKingEffect = res as GameObject;
                eff = BecomeKingEffect;
                break;
            case 2:
                KingLandedEffect = res as GameObject;
                eff = KingLandedEffect;
                break;
            case 3:
                KingSpecialEffect = res as GameObject;
                eff = KingSpecialEffect;
                break;
        }

        LOG.Trace("Play Effect: index={0}, effect={1}", index, eff);

        XYClientCommon.ChangeLayer(eff, (int)LayerIdx.UI_3D, true);
        eff.transform.parent = EffectParent;
        eff.transform.localEulerAngles = Vector3.zero;
		eff.transform.localPosition = Vector3.zero;
		eff.transform.localScale = kingSpecialEffectScale;
    }

    /// <summary>
    /// Shortcut buttons that SetPushShortCutActive can toggle, each mapped to one GameObject field.
    /// </summary>
    public enum UIGridType
    {
        ExitDungeon,
        FightRecord,
        MysteryShop,
        ContestFixtures,
        IbVipScale,
    }
}
