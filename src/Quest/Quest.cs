/*
 * Reads a quest question's details from a native pointer through the C2SQuest accessors, and maps
 * quest group values to display names. Which fields are filled depends on the ask state.
 * QuestionInfo cannot change after construction, and any field the state does not cover keeps its
 * default of zero.
 */
using System;
using System.Collections.Generic;
using static Proto;

namespace Quest
{
    public static class QuestGroupToString
    {
        public static string Execute(QuestReference qr)
        {
            return EditorEnumDescribe<QuestGroup>.GetName(qr.QuestGroup);
        }

        public static string Execute(short questGroup)
        {
            return EditorEnumDescribe<global::QuestGroup>.GetName(questGroup);
        }
    }

    class QuestionInfo
    {
        public readonly int Error;
        public readonly int Exp;
        public readonly int Money;
        public readonly int QuestId;

        public readonly int QuestionId;
        public readonly int QuestionSN;
        public readonly int State;
        public readonly int Timeout;
        private readonly ItemList awardList_;

        public QuestionInfo(IntPtr ptr)
        {
            QuestId = C2SQuest.get_quest_id(ptr);
            QuestionId = C2SQuest.get_question_id(ptr);
            State = C2SQuest.get_ask_state(ptr);
            // Only states 1, 2 and 256 carry timeout, serial, money, exp and awards, and only
            // state 64 carries an error code. Any other state leaves all of these at zero, with no
            // award list.
            switch (State)
            {
                case 1:
                case 2:
                case 256:
                    Timeout = C2SQuest.get_timeout(ptr);
                    QuestionSN = C2SQuest.get_question_sn(ptr);
                    Money = C2SQuest.get_money(ptr);
                    Exp = C2SQuest.get_exp(ptr);
                    int awardCount = C2SQuest.award_id_size(ptr);
                    // The list is allocated only for a positive count, so awardList_ stays null
                    // when the count is zero or negative.
                    if (awardCount > 0)
                    {
                        awardList_ = new ItemList(awardCount);
                        for (int i = 0; i < awardCount; ++i)
                        {
                            awardList_.Add(C2SQuest.get_award_id(ptr, i), C2SQuest.get_award_count(ptr, i));
                        }
                    }
                    break;
                case 64:
                    Error = C2SQuest.get_error(ptr);
                    break;
            }
        }

        private QuestionInfo(int questId, short state, short error)
        {
            QuestId = questId;
            State = state;
            Error = error;
        }

        /// <summary>
        /// Yields null, not an empty sequence, when no awards were read; AwardCount returns 0 in
        /// that case.
        /// </summary>
        public IEnumerable<ItemList.Entry> AwardList
        {
            get { return awardList_; }
        }

        public int AwardCount
        {
            get { return awardList_ == null ? 0 : awardList_.Count; }
        }

        /// <summary>
        /// Builds an entry without a native pointer. It uses state 64, the state the pointer
        /// constructor reads an error code for, with error 14.
        /// </summary>
        public static QuestionInfo CreateWithTimeout(int questId)
        {
            return new QuestionInfo(questId, 64, 14);
        }
    }
}
