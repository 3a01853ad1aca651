/*
 * Defines several quest completion conditions. The counted ones (actions, player kills, dungeons,
 * activity dungeons, activity joins) are built from config rows and advanced by server
 * notifications. The state-based ones (camp, group) are read from the main player. Each class's
 * static Create scans a config array, keeps the rows with its own FunId and appends new instances
 * to a List. GetCompleteDesc turns the current state into a CompleteDescInfo, usually as text of
 * the form name(already/require), and can attach a move or interaction target.
 */
using System.Collections.Generic;

namespace QuestCompleteCondition
{
    /// <summary>
    /// Counted condition advanced by action notifications; CompareId also chooses the default
    /// description text.
    /// </summary>
    internal class TriggerAction : Counted
    {
        public TriggerAction(System.IntPtr obj)
            : base(obj)
        {
        }

        public TriggerAction(TriggerAction other)
            : base(other)
        {
        }

        private TriggerAction(int compareId, int requireCount)
            : base(compareId, requireCount)
        {
        }

        public override Base Clone()
        {
            return new TriggerAction(this);
        }

        public static void Create(QuestConditionCfg[] cfgList, List list)
        {
            if (cfgList != null && cfgList.Length > 0)
            {
                foreach (QuestConditionCfg cfg in cfgList)
                {
                    int requireId, requireCount;
                    string dsc;
                    // Rows must have FunId 4 and pass GetParamsFromConfig for QCT_ACTION. The
                    // config description is dropped, because GetCompleteDesc builds its text from
                    // CompareId.
                    if (cfg.FunId == 4 && GetParamsFromConfig(cfg, QuestConditionCfg.QCT_ACTION, out requireId, out requireCount, out dsc))
                    {
                        list.Add(new TriggerAction(requireId, requireCount));
                    }
                }
            }
        }

        public override bool OnServerNotifyQuestAction(int questId, int actionId)
        {
            // Returns whether IncAlreadCountIfNeed accepted the reported action id.
            return IncAlreadCountIfNeed(actionId);
        }

        public override CompleteDescInfo GetCompleteDesc(QuestReference qr)
        {
            bool isComplete = AlreadyCount >= RequireCount;
            string defaultDesc;
            // Each listed CompareId selects its ErrorCodes text, and any other id shows "???". A
            // non-empty quest CompleteDesc overrides the default. For example, id 6 with 2 of 5
            // done gives the QUEST_CQA_MONEY_TREE text followed by (2/5).
            switch(CompareId) {
                case 4: 
                    defaultDesc = ErrorCodes.GetText(ErrorCodes.QUEST_CQA_EQUIP_LEVELUP);
                    break;
                case 6:
                    defaultDesc = ErrorCodes.GetText(ErrorCodes.QUEST_CQA_MONEY_TREE);
                    break;
                case 3:
                    defaultDesc = ErrorCodes.GetText(ErrorCodes.QUEST_CQA_ONLINE_LOTTERY);
                    break;
                case 5:
                    defaultDesc = ErrorCodes.GetText(ErrorCodes.QUEST_CQA_OPEN_STORE_HOUSE);
                    break;
                case 7:
                    defaultDesc = ErrorCodes.GetText(ErrorCodes.QUEST_CQA_SKYBOOK);
                    break;
                case 2:
                    defaultDesc = ErrorCodes.GetText(ErrorCodes.QUEST_CQA_SOUL);
                    break;
                case 1:
                    defaultDesc = ErrorCodes.GetText(ErrorCodes.QUEST_CQA_STAR);
                    break;
                case 8:
                    defaultDesc = ErrorCodes.GetText(ErrorCodes.QUEST_CQA_EQUIP_QUALITY);
                    break;
                case 10:
                    defaultDesc = ErrorCodes.GetText(ErrorCodes.QUEST_CQA_EQUIP_RANDOM);
                    break;
                case 9:
                    defaultDesc = ErrorCodes.GetText(ErrorCodes.QUEST_CQA_EQUIP_JINJIE);
                    break;
                case 11:
                    defaultDesc = ErrorCodes.GetText(ErrorCodes.QUEST_CQA_SOUL_LEVELUP);
                    break;
                case 12:
                    defaultDesc = ErrorCodes.GetText(ErrorCodes.QUEST_CQA_SOUL_DEPLOYSPIRIT);
                    break;
                default:
                    defaultDesc = "???";
                    break;
            }
            return new CompleteDescInfo(this, isComplete,
                string.Format("{0}({1}/{2})",
                    qr.CompleteDesc.Length > 0 ? qr.CompleteDesc : defaultDesc,
                    AlreadyCount,
                    RequireCount));
        }
    }
    //击杀玩家
    internal class KillPlayer : Counted
    {
        /// <summary>
        /// Counts player kills reported through action notifications, with CompareId selecting
        /// which kills qualify.
        /// </summary>
        public KillPlayer(System.IntPtr obj)
            : base(obj)
        {
        }

        public KillPlayer(KillPlayer other)
            : base(other)
        {
        }

        private KillPlayer(int compareId, int requireCount)
            : base(compareId, requireCount)
        {
        }

        public override Base Clone()
        {
            return new KillPlayer(this);
        }

        public static void Create(QuestConditionCfg[] cfgList, List list)
        {
            if (cfgList != null && cfgList.Length > 0)
            {
                foreach (QuestConditionCfg cfg in cfgList)
                {
                    int requireCompareId, requireCount;
                    string dsc;
                    // Requires FunId 11 and a row that passes GetParamsFromConfig for
                    // QCT_KILL_PLAYER; the config description is dropped.
                    if (cfg.FunId == 11 && GetParamsFromConfig(cfg, QuestConditionCfg.QCT_KILL_PLAYER, out requireCompareId, out requireCount, out dsc))
                    {
                        list.Add(new KillPlayer(requireCompareId, requireCount));
                    }
                }
            }
        }

        public override bool OnServerNotifyQuestAction(int questId, int actionId)
        {
            return IncAlreadCountIfNeed(actionId);
        }

        /// <summary>
        /// Counts one kill only while below RequireCount, and only when the reported id is
        /// negative, equals CompareId, or is 99. Example with CompareId 1 and RequireCount 3: ids
        /// 1, -1 and 99 each add one and id 2 adds nothing. Once three are counted, every further
        /// report returns false.
        /// </summary>
        protected override bool IncAlreadCountIfNeed(int compareId)
        {
            if (alreadyCount_ < RequireCount)
            {
                if (compareId < 0 || compareId == CompareId
                    || compareId == 99)
                {
                    alreadyCount_++;
                    return true;
                }
            }
            return false;
        }

        public override CompleteDescInfo GetCompleteDesc(QuestReference qr)
        {
            bool isComplete = AlreadyCount >= RequireCount;
            string defaultDesc;
            // CompareId values 0, 1, 2 and 99 each select a fixed text; any other value gets a
            // placeholder.
            switch(CompareId) {
                case 0:
                    defaultDesc = "蜀国玩家";
                    break;
                case 1:
                    defaultDesc = "魏国玩家";
                    break;
                case 2:
                    defaultDesc = "吴国玩家";
                    break;
                case 99:
                    defaultDesc = "任意敌对玩家";
                    break;
                default:
                    defaultDesc = "？？";
                    break;
            }
            // The quest's CompleteDesc is used as a format template whose {0} receives the
            // selected text, and the counts are appended. For example, 1 of 3 kills yields the
            // filled template followed by (1/3).
            return new CompleteDescInfo(this, isComplete,
                string.Format("{0}({1}/{2})",
                    string.Format(qr.CompleteDesc,
                    defaultDesc),
                    AlreadyCount,
                    RequireCount));
        }
    }

    /// <summary>
    /// Counted condition for finishing the dungeon whose map id is CompareId; it can attach a
    /// dungeon entry target to its description.
    /// </summary>
    internal class FinishDungeon : Counted
    {
        public FinishDungeon(int CompareId, int requireCount)
            : base(CompareId, requireCount)
        {
        }

        public FinishDungeon(FinishDungeon other)
            : base(other)
        {
        }

        public FinishDungeon(System.IntPtr obj)
            : base(obj)
        {
        }

        public override Base Clone()
        {
            return new FinishDungeon(this);
        }

        // 攻略副本(QCT_DUNGEON)类型上的任务完成条件
        public static void Create(QuestConditionCfg[] cfgList, List list)
        {
            if (cfgList == null || cfgList.Length <= 0)
                return;

            foreach (QuestConditionCfg cfg in cfgList)
            {
                int requireId, requireCount;
                string dsc;
                // Only FunId 6 rows are considered, and they must then pass GetParamsFromConfig
                // for QCT_DUNGEON.
                if (cfg.FunId != 6)
                    continue;

                if (GetParamsFromConfig(cfg, QuestConditionCfg.QCT_DUNGEON, out requireId, out requireCount, out dsc))
                {
                    list.Add(new FinishDungeon(requireId, requireCount));
                }
            }
        }

        // 完成某副本
        public override void OnServerNotifyQuestDungeonFinished(int questId, int dungeonId)
        {
            if (IncAlreadCountIfNeed(dungeonId))
            {
            }
        }

        public override CompleteDescInfo GetCompleteDesc(QuestReference qr)
        {
            bool isComplete = AlreadyCount >= RequireCount;
            // A hidden condition shows only the Unknown_map text and the counts, skipping the map
            // lookup and any target.
            if (qr.HideCondition)
                return new CompleteDescInfo(this, isComplete,
                    string.Format(ErrorCodes.GetText(ErrorCodes.Unknown_map) + "({0}/{1})", AlreadyCount, RequireCount));
            MapReference mapr = Global.mapr_mgr.GetReference(CompareId);
            string mapName = string.Empty;
            if (qr.CompleteDesc.Length > 0){
                mapName = qr.CompleteDesc;
            }
            else{
                // Without a quest description the map's name is used. If CompareId has no map
                // reference, the Unknown_target text is formatted with the id instead.
                mapName = mapr == null ? string.Format(ErrorCodes.GetText(ErrorCodes.Unknown_target), CompareId.ToString()) : mapr.Name;
            }
             
            string dsc = string.Format("{0}({1}/{2})", mapName, AlreadyCount.ToString(), RequireCount.ToString());
            // Auto-move also requires the map reference, even when a quest description supplied
            // the name. The target is the map's default gate position.
            if (qr.IsAutoMoveEnable_Condition && mapr != null)
            {
                MapPosConfig pos = mapr.GetMapPos((int)DungeonGate.GateType.Default);
                return CompleteDescInfo.CreateWithDungeon(this, isComplete, dsc, CompareId, pos.x, pos.y);
            }
            return new CompleteDescInfo(this, isComplete, dsc);
        }
    }

    /// <summary>
    /// Condition with no counter: it is complete as soon as the main player's camp differs from
    /// 100.
    /// </summary>
    internal class ChooseCamp : Base
    {
        public ChooseCamp()
        {
        }

        public ChooseCamp(System.IntPtr obj)
        {
        }

        public static void Create(QuestConditionCfg[] cfgList, List list)
        {
            if (cfgList == null || cfgList.Length <= 0)
                return;

            foreach (QuestConditionCfg cfg in cfgList)
            {
                // Every FunId 7 row adds one instance, and no parameters are read.
                if (cfg.FunId != 7)
                    continue;
                list.Add(new ChooseCamp());
            }
        }

        public override Quest.Status CheckStatus(MainPlayer player)
        {
            if (player.Camp != 100)
                return Quest.Status.Completed;

            return Quest.Status.Unknown;
        }

        public override Base Clone()
        {
            return new ChooseCamp();
        }

        public override CompleteDescInfo GetCompleteDesc(QuestReference qr)
        {
            // Completion is recomputed from MainPlayer.Instance on every call rather than stored.
            bool isComplete = CheckStatus(MainPlayer.Instance) == Quest.Status.Completed;
            string dsc = "选择效力国家";
            if (qr.CompleteDesc.Length > 0)
                dsc = qr.CompleteDesc;

            int npcid;
            // The talk-NPC target is attached only when the quest allows auto-move and
            // ChatNpcPosTable has an entry for key 2. Otherwise a plain description is returned.
            if (qr.IsAutoMoveEnable_Condition
                && ChatNpcPosTable.Get(2, out npcid))
            {
                return CompleteDescInfo.CreateWithTalkNpc(this, isComplete, dsc, npcid);
            }
            return new CompleteDescInfo(this, isComplete, dsc);
        }

        /// <summary>
        /// Returns true for every camp change, without looking at the new camp.
        /// </summary>
        protected override bool OnPlayerCampChanged()
        {
            return true;
        }
    }

    /// <summary>
    /// Counts completions of any activity dungeon of one activity type, held in CompareId, rather
    /// than of a single dungeon.
    /// </summary>
    internal class FinishActDungeon : Counted
    {
        public FinishActDungeon(int compareId, int requireCount)
            : base(compareId, requireCount)
        {
        }

        public FinishActDungeon(FinishActDungeon other)
            : base(other)
        {
        }

        public FinishActDungeon(System.IntPtr obj)
            : base(obj)
        {
        }

        public override Base Clone()
        {
            return new FinishActDungeon(this);
        }

        // 活动副本, 完成活动次数
        public static void Create(QuestConditionCfg[] cfgList, List list)
        {
            if (cfgList == null || cfgList.Length <= 0)
                return;

            foreach (QuestConditionCfg cfg in cfgList)
            {
                if (cfg.FunId != 8)
                    continue;

                // Unlike FinishDungeon, this reads param2 as the required count and param1 as the
                // activity type directly, without GetParamsFromConfig.
                int requireCount = System.Convert.ToInt32(cfg.param2);
                if (requireCount <= 0) continue; // 需要次数不能为0

                int requireType = System.Convert.ToInt32(cfg.param1);
                list.Add(new FinishActDungeon(requireType, requireCount));
            }
        }

        public override void OnServerNotifyQuestDungeonFinished(int questId, int dungeonId)
        {
            int activityType;
            // Dungeons that MiscDungeon does not classify as activity dungeons are ignored. For
            // the rest, the activity type, not the dungeon id, is passed on for matching.
            if (MiscDungeon.IsActivityDungeon(dungeonId, out activityType))
            {
                IncAlreadCountIfNeed(activityType);
            }
        }

        public override CompleteDescInfo GetCompleteDesc(QuestReference qr)
        {
            bool isComplete = AlreadyCount >= RequireCount;
            // A hidden condition shows only the counts, e.g. (1/3), with no name.
            if (qr.HideCondition)
                return new CompleteDescInfo(this, isComplete,
                    string.Format("({0}/{1})", AlreadyCount, RequireCount));
            ActivityReference ar = Global.activity_mgr.GetReference(CompareId);
            string activityName = string.Empty;
            if (qr.CompleteDesc.Length > 0) {
                activityName = qr.CompleteDesc;
            }
            else {
                activityName = ar == null ? ErrorCodes.GetText(ErrorCodes.Unknown_map) : ar.Name;
            }
            string dsc = string.Format("{0}({1}/{2})", activityName,  AlreadyCount.ToString(), RequireCount.ToString());

            // The target uses CompareId as the dungeon type and is attached even when no activity
            // reference was found.
            if (qr.IsAutoMoveEnable_Condition)
            {
                return CompleteDescInfo.CreateWithDungeonType(this, isComplete, dsc, CompareId);
            }
            return new CompleteDescInfo(this, isComplete, dsc);
        }
    }

    /// <summary>
    /// Counts joins of the activity whose id is CompareId, advanced by join notifications.
    /// </summary>
    internal class JoinActivity : Counted
    {
        public JoinActivity(int compareId, int requiredCount)
            : base(compareId, requiredCount)
        {
        }

        public JoinActivity(JoinActivity other)
            : base(other)
        {
        }

        public JoinActivity(System.IntPtr obj)
            : base(obj)
        {
        }

        public override Base Clone()
        {
            return new JoinActivity(this);
        }

        // 活动类型上的任务条件
        public static void Create(QuestConditionCfg[] cfgList, List list)
        {
            if (cfgList == null || cfgList.Length <= 0)
                return;

            foreach (QuestConditionCfg cfg in cfgList)
            {
                if (cfg.FunId != 9)
                    continue;

                // Same param layout as FinishActDungeon: param2 is the required count and param1
                // is the activity id.
                int requireCount = System.Convert.ToInt32(cfg.param2);
                if (requireCount <= 0) continue; // 需要次数不能为0

                int requireId = System.Convert.ToInt32(cfg.param1);
                list.Add(new JoinActivity(requireId, requireCount));
            }
        }

        public override void OnServerNotifyJoinActivity(int questId, int act_type)
        {
            // The notified activity type goes through IncAlreadCountIfNeed, and its result is not
            // used.
            IncAlreadCountIfNeed(act_type);
        }

        public override CompleteDescInfo GetCompleteDesc(QuestReference qr)
        {
            bool isComplete = AlreadyCount >= RequireCount;
            if (qr.HideCondition)
                return new CompleteDescInfo(this, isComplete,
                    string.Format(ErrorCodes.GetText(ErrorCodes.Unknown_Activity) + "({0}/{1})", AlreadyCount, RequireCount));
            ActivityReference ar = Global.activity_mgr.GetReference(CompareId);
            string activityName = string.Empty;
            if (qr.CompleteDesc.Length > 0) {
                activityName = qr.CompleteDesc;
            }
            else
            {
                activityName = ar == null ? ErrorCodes.GetText(ErrorCodes.Unknown_Activity) : ar.Name;
            }
            string dsc = string.Format("{0}({1}/{2})", activityName, AlreadyCount.ToString(), RequireCount.ToString());
            // The activity target is attached only for a found activity marked daily, using that
            // activity's own ID.
            if (qr.IsAutoMoveEnable_Condition && ar != null && ar.IsDaily)
            {
                return CompleteDescInfo.CreateWithActivity(this, isComplete, dsc, ar.ID);
            }
            return new CompleteDescInfo(this, isComplete, dsc);
        }
    }

    /// <summary>
    /// State-based condition: complete whenever the main player's GroupSn is anything other than
    /// -1.
    /// </summary>
    internal class JoinGroup : Base
    {
        public JoinGroup() { }

        public JoinGroup(System.IntPtr obj)
        {
        }

        // 加入帮会
        public static void Create(QuestConditionCfg[] cfgList, List list)
        {
            if (cfgList == null || cfgList.Length <= 0)
                return;

            foreach (QuestConditionCfg cfg in cfgList)
            {
                if (cfg.FunId != 10)
                    continue;

                list.Add(new JoinGroup());
            }
        }

        public override Quest.Status CheckStatus(MainPlayer player)
        {
            if (player.GroupSn != -1)
                return Quest.Status.Completed;

            return Quest.Status.Unknown;
        }

        public override Base Clone()
        {
            return new JoinGroup();
        }

        public override CompleteDescInfo GetCompleteDesc(QuestReference qr)
        {
            bool isComplete = CheckStatus(MainPlayer.Instance) == Quest.Status.Completed;
            string dsc = "加入任意帮会";
            if (qr.CompleteDesc.Length > 0)
                dsc = qr.CompleteDesc;
            // Always attaches the group target, regardless of the auto-move setting or the
            // completion state.
            return CompleteDescInfo.CreateWithGroup(this, isComplete, dsc);
        }

        protected override bool OnPlayerGroupChanged()
        {
            return true;
        }
    }

}
