/*
 * Counted completion condition whose progress the server sets directly. Its text comes from the
 * QCT_AI config row: a description in param3 and a time unit in param4. It is built either from a
 * native object plus a quest reference, or from a config array through Create. GetCompleteDesc
 * then reports the remaining amount in that unit.
 */
using System.Collections.Generic;

namespace QuestCompleteCondition
{
    //挂机条件
    internal class AICondition : Counted
    {
        private readonly string timeUnit_;   //等待时间格式 例如：2秒，这种: "秒"
        private readonly string comment_ = "计时"; //当extDesc没有数据时，用的显示
        public AICondition(System.IntPtr obj, QuestReference qr)
            : base(obj)
        {
            // 这里需要特殊一下，因为AICondition的参数类型是QCT_AI，即 param3保存的副本描述，param4保存时间格式(xx时间)，
            // 所以客户端在构造该对象时特别处理配置的初始化。 
            if (qr.ConditionCfg != null)
            {
                // Only the first QCT_AI row is used. The break stops the loop after that row even
                // if both params were empty, which leaves the defaults in place.
                foreach (QuestConditionCfg condition in qr.ConditionCfg)
                {
                    if (condition.FunId != QuestConditionCfg.QCT_AI)
                        continue;
                    string s = condition.param3;

                    if (!string.IsNullOrEmpty(s))
                        comment_ = s;

                    s = condition.param4;

                    if (!string.IsNullOrEmpty(s))
                        timeUnit_ = s;

                    break;
                }
            }
        }

        private AICondition(AICondition other)
            : base(other)
        {
            comment_ = other.comment_;
            timeUnit_ = other.timeUnit_;
        }

        private AICondition(int compareId, int requireCount, string comment, string timeUnit)
            : base(compareId, requireCount)
        {
            // Empty values keep the default comment text and leave the time unit null.
            if (!string.IsNullOrEmpty(comment))
                comment_ = comment;

            if (!string.IsNullOrEmpty(timeUnit))
                timeUnit_ = timeUnit;
        }

        public override Base Clone()
        {
            return new AICondition(this);
        }

        public static void Create(QuestConditionCfg[] cfgList, List list)
        {
            if (cfgList != null && cfgList.Length > 0)
            {
                foreach (QuestConditionCfg cfg in cfgList)
                {
                    int requireCompareId, requireCount;
                    string dsc;
                    if (GetParamsFromConfig(cfg, QuestConditionCfg.QCT_AI, out requireCompareId, out requireCount, out dsc))
                    {
                        // The description returned by GetParamsFromConfig becomes the comment, and
                        // param4 of the same row becomes the time unit.
                        list.Add(new AICondition(requireCompareId, requireCount, dsc, cfg.param4));
                    }
                }
            }
        }

        public override CompleteDescInfo GetCompleteDesc(QuestReference qr)
        {
            // The remaining amount is RequireCount minus AlreadyCount. For example, 60 required
            // and 45 reached gives 15 in timeUnit_. A non-empty CompleteDesc on the quest replaces
            // comment_.
            return new CompleteDescInfo(this, AlreadyCount >= RequireCount,
                qr.CompleteDesc.Length > 0 ? qr.CompleteDesc : comment_,
                -1, -1, -1, new CompleteDescInfo.RemainTimeInfo(RequireCount - AlreadyCount, timeUnit_));
        }

        // 添加对ai状态的支持
        public override bool OnServerNotifyQuestAI(int questId, int count)
        {
            // Overwrites rather than adds, so the notified value is the total progress; the method
            // always reports a change.
            AlreadyCount = count;
            return true;
        }
    }
}
