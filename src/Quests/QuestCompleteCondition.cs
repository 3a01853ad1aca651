using System;
using System.Collections;
using System.Collections.Generic;

namespace QuestCompleteCondition
{
    /// <summary>
    /// One completion condition of a quest the player holds. A condition comes either from the
    /// server's quest message (a Proto.Quest.Condition: its type is the QuestConditionCfg FunId) or
    /// from the quest table's condition rows (each kind's static Create). The server's notices of
    /// what the player did reach every condition of the quest named; each kind counts only its own.
    /// A condition that changes with the player's own state (camp, group) is asked again when that
    /// property changes.
    /// </summary>
    internal abstract partial class Base
    {
        protected Base()
        {
        }

        public abstract Base Clone();

        /// <summary>The line the quest tracker and the quest window show for this condition.</summary>
        public abstract CompleteDescInfo GetCompleteDesc(QuestReference qr);

        /// <summary>Completed once the condition is met; Unknown while it is not.</summary>
        public virtual Quest.Status CheckStatus(MainPlayer player)
        {
            return Quest.Status.Unknown;
        }

        /// <summary>Whether picking up or opening this map object counts for the condition.</summary>
        public virtual bool IsMapObjectCompleteNeed(int mapObjectId)
        {
            return false;
        }

        /// <summary>Whether using this item counts for the condition.</summary>
        public virtual bool IsItemCompleteNeed(int itemId)
        {
            return false;
        }

        /// <summary>
        /// Whether the condition waits for the player to reach a place, which the server confirms
        /// (GotoCompleted) when asked.
        /// </summary>
        public virtual bool NeedCheckGoto(MainPlayer player)
        {
            return false;
        }

        // The server's notices. Those answering bool say whether the condition changed.
        public virtual void OnServerNotifyQuestMonsterKilled(int questId, int typeId)
        {
        }

        public virtual void OnServerNotifyQuestMonsterKilledLevelRange(int questId, int level)
        {
        }

        public virtual void OnServerNotifyQuestItemUsed(int questId, int itemId)
        {
        }

        public virtual void OnServerNotifyQuestMapobjTriggered(int questId, int mapObjRefId)
        {
        }

        public virtual bool OnServerNotifyQuestAI(int questId, int count)
        {
            return false;
        }

        /// <summary>An action the player did (TriggerAction), or the camp of a player killed (KillPlayer).</summary>
        public virtual bool OnServerNotifyQuestAction(int questId, int actionId)
        {
            return false;
        }

        public virtual void OnServerNotifyQuestDungeonFinished(int questId, int dungeonId)
        {
        }

        public virtual void OnServerNotifyJoinActivity(int questId, int act_type)
        {
        }

        public virtual void OnServerNotifyQuestGotoCompleted(int questId)
        {
        }

        /// <summary>
        /// A property of the player changed (All: any may have). True when the condition must be
        /// checked again.
        /// </summary>
        public bool OnPlayerPropertyChanged(Quest.PlayerProperty pp)
        {
            bool changed = false;
            if ((pp & Quest.PlayerProperty.Camp) != 0)
                changed |= OnPlayerCampChanged();
            if ((pp & Quest.PlayerProperty.Group) != 0)
                changed |= OnPlayerGroupChanged();
            return changed;
        }

        protected virtual bool OnPlayerCampChanged()
        {
            return false;
        }

        protected virtual bool OnPlayerGroupChanged()
        {
            return false;
        }

        /// <summary>
        /// The condition of a server quest message by its type (QuestConditionCfg FunId); null for
        /// a type the client has no condition for.
        /// </summary>
        public static Base Create(IntPtr condition, QuestReference qr)
        {
            int type = Proto.Quest.Condition.get_type(condition);
            if (type == QuestConditionCfg.QCT_AI)
                return new AICondition(condition, qr);
            if (type == QuestConditionCfg.QCT_ACTION)
                return new TriggerAction(condition);
            if (type == QuestConditionCfg.QCT_DUNGEON)
                return new FinishDungeon(condition);
            if (type == CHOOSE_CAMP)
                return new ChooseCamp(condition);
            if (type == QuestConditionCfg.QCT_ACTDUNGEON)
                return new FinishActDungeon(condition);
            if (type == QuestConditionCfg.QCT_JOINACTIVITY)
                return new JoinActivity(condition);
            if (type == JOIN_GROUP)
                return new JoinGroup(condition);
            if (type == QuestConditionCfg.QCT_KILL_PLAYER)
                return new KillPlayer(condition);
            return null;
        }

        // The FunIds ChooseCamp and JoinGroup read (QuestConditionCfg names no constant for them).
        const int CHOOSE_CAMP = 7;
        const int JOIN_GROUP = 10;
    }

    /// <summary>
    /// A condition met by doing something a number of times: CompareId names what is counted (a
    /// monster, an action, a map, an activity type...), RequireCount how many times, AlreadyCount
    /// how many so far. In a server quest message its Proto.Quest.Condition data holds
    /// [CompareId, RequireCount, AlreadyCount].
    /// </summary>
    internal abstract class Counted : Base
    {
        private readonly int compareId_;
        private readonly int requireCount_;
        protected int alreadyCount_;

        protected Counted(IntPtr obj)
        {
            int size = Proto.Quest.Condition.data_size(obj);
            compareId_ = size > 0 ? Proto.Quest.Condition.get_data(obj, 0) : 0;
            requireCount_ = size > 1 ? Proto.Quest.Condition.get_data(obj, 1) : 0;
            alreadyCount_ = size > 2 ? Proto.Quest.Condition.get_data(obj, 2) : 0;
        }

        protected Counted(Counted other)
        {
            compareId_ = other.compareId_;
            requireCount_ = other.requireCount_;
            alreadyCount_ = other.alreadyCount_;
        }

        protected Counted(int compareId, int requireCount)
        {
            compareId_ = compareId;
            requireCount_ = requireCount;
        }

        public int CompareId
        {
            get { return compareId_; }
        }

        public int RequireCount
        {
            get { return requireCount_; }
        }

        public int AlreadyCount
        {
            get { return alreadyCount_; }
            protected set { alreadyCount_ = value; }
        }

        public override Quest.Status CheckStatus(MainPlayer player)
        {
            return alreadyCount_ >= requireCount_ ? Quest.Status.Completed : Quest.Status.Unknown;
        }

        /// <summary>
        /// Counts one more when the id is the one this condition counts, until RequireCount is
        /// reached. True when it counted.
        /// </summary>
        protected virtual bool IncAlreadCountIfNeed(int compareId)
        {
            if (alreadyCount_ < requireCount_ && compareId == compareId_)
            {
                alreadyCount_++;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads a table row of the kind funId: param1 the id counted, param2 the count required
        /// (more than 0), param3 the text shown. False for a row of another kind, or whose numbers
        /// do not read.
        /// </summary>
        protected static bool GetParamsFromConfig(QuestConditionCfg cfg, int funId, out int compareId, out int requireCount, out string dsc)
        {
            compareId = 0;
            requireCount = 0;
            dsc = cfg.param3;
            if (cfg.FunId != funId)
                return false;
            if (!int.TryParse(cfg.param1, out compareId) || !int.TryParse(cfg.param2, out requireCount))
                return false;
            return requireCount > 0;
        }
    }

    /// <summary>The completion conditions of one quest, in order.</summary>
    internal class List : IEnumerable<Base>
    {
        private readonly List<Base> list_ = new List<Base>();

        public int Count
        {
            get { return list_.Count; }
        }

        public Base this[int index]
        {
            get { return list_[index]; }
        }

        public void Add(Base condition)
        {
            if (condition != null)
                list_.Add(condition);
        }

        /// <summary>A copy whose conditions count on their own.</summary>
        public List Clone()
        {
            List ret = new List();
            foreach (Base condition in list_)
                ret.Add(condition.Clone());
            return ret;
        }

        public IEnumerator<Base> GetEnumerator()
        {
            return list_.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>The conditions of a server quest message (Proto.Quest), in its order.</summary>
        public static List Create(IntPtr quest, QuestReference qr)
        {
            List ret = new List();
            int count = Proto.Quest.condition_size(quest);
            for (int i = 0; i < count; ++i)
                ret.Add(Base.Create(Proto.Quest.get_condition(quest, i), qr));
            return ret;
        }

        /// <summary>The conditions of a quest's table rows, none counted yet.</summary>
        public static List Create(QuestReference qr)
        {
            List ret = new List();
            QuestConditionCfg[] cfgList = qr == null ? null : qr.ConditionCfg;
            AICondition.Create(cfgList, ret);
            TriggerAction.Create(cfgList, ret);
            KillPlayer.Create(cfgList, ret);
            FinishDungeon.Create(cfgList, ret);
            ChooseCamp.Create(cfgList, ret);
            FinishActDungeon.Create(cfgList, ret);
            JoinActivity.Create(cfgList, ret);
            JoinGroup.Create(cfgList, ret);
            return ret;
        }
    }
}
