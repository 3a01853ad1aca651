// Stands in for the game server: quests (QUEST, Proto.C2SQuest), kept per role (the quests held,
// each in a slot of the role's quest list, and the times each was handed in), checked against the
// game's quest table (QuestReference.txt, read with the game's own QuestReferenceManager) as the
// client reads it. Answers, as the client's ProtoProcessor_Quest reads them (action, error,
// quest_id, npc_sn, param1, pcq):
//   Accept  error AcceptQuestResult: ConditionNotMet when the table has no such quest, when it
//           was handed in as often as it may be (once, or RepeatCount times) or, for an emperor
//           quest (TaskType 1), when it is not the one offered or EmperorCanAccpet were taken
//           today; NoLevel below its MinPlayerLevel; QuestAlreadyAccepted when held;
//           QuestListFull when every slot is taken (20 slots, the stand-in's choice: no table holds a
//           count); else Ok with param1 = the slot and pcq = the
//           quest (in progress, with its award money and exp; its conditions are the table's).
//   Cancel  error CancelQuestResult: QuestNotAccept when not held, else NoError (the slot freed).
//   Submit  error SubmitQuestResult: QuestNotAccept when not held, else Ok (the slot freed, the
//           quest counted as handed in and its AwardMoney and AwardExp given, the level rising
//           as the role table says: the money, experience and level properties follow).
//   QuestQuestion  the answer (question_id, answer) to a question of the quiz table
//           (QuestionReference.txt): ask_state 2 when it is the row's Answer, else 64 with error 1.
// The emperor tasks (emperor_config misc row; the role's offered quest, its star level, the tasks
// taken today and the paid refreshes are kept and sent in PlayerBase and as property syncs):
//   RefreshEmperorLevel      the star rises one (below Times' length, fewer than EmperorCanAccpet
//                            taken); past FreeRefreshStarCount refreshes it costs RefreshStarPrice.
//   CompleteEmperor          a held emperor quest is completed for CompleteRightNowPrice;
//   RefreshCompleteEmpperor  ... at the highest star for RefreshCompleteEmperorAmountCost: the
//                            answer (quest_id) completes it on the client.
// An emperor quest's awards are its table's times Times[star]/10000; handing it in offers the
// next emperor quest of the table at star 0. Amount is the store's (GameServer.Store.cs).
// The other quest actions are dropped.
using System;
using System.Collections.Generic;
using System.IO;

namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        /// <summary>The emperor quest offered now (0: the table's first).</summary>
        public int EmperorQuest { get; set; }
        public int EmperorLevel { get; set; }
        public int EmperorTimes { get; set; }
        public int EmperorRefreshTimes { get; set; }
    }

    public partial class GameServer
    {
        /// <summary>How many quests a role holds at most.</summary>
        const int QuestSlots = 20;

        static readonly QuestReferenceManager questTable_ = ConfigRows.Table<QuestReferenceManager, QuestReference>();
        static readonly QuestionReferenceManager questionTable_ = ConfigRows.Table<QuestionReferenceManager, QuestionReference>();
        static readonly EmperorConfig emperor_ = ConfigRows.Misc<EmperorConfig>("emperor_config") ?? new EmperorConfig();

        void OnQuest(Session session, IntPtr msg)
        {
            Proto.C2SQuest.Action action = Proto.C2SQuest.get_action(msg);
            int questId = Proto.C2SQuest.get_quest_id(msg);
            int npcSn = Proto.C2SQuest.get_npc_sn(msg);
            int sn = session.InGameSn;
            QuestReference qr = questTable_.GetReference(questId);
            bool emperor = qr != null && qr.TaskType == QuestReference.TASK_TYPE_EMPERORL;
            int result;
            int slot = -1;
            int money = 0;
            RoleRecord after = null;
            switch (action)
            {
            case Proto.C2SQuest.Action.Accept:
                result = state_.ChangeRole(sn, role =>
                {
                    int done;
                    role.CompletedQuests.TryGetValue(questId, out done);
                    if (qr == null || done >= Math.Max(1, qr.RepeatCount))
                        return (int)AcceptQuestResult.ConditionNotMet;
                    if (role.Level < qr.MinPlayerLevel)
                        return (int)AcceptQuestResult.NoLevel;
                    if (emperor && (questId != EmperorQuestOf(role) || role.EmperorTimes >= emperor_.EmperorCanAccpet))
                        return (int)AcceptQuestResult.ConditionNotMet;
                    if (role.Quests.Exists(q => q.QuestId == questId))
                        return (int)AcceptQuestResult.QuestAlreadyAccepted;
                    for (int i = 0; i < QuestSlots; i++)
                    {
                        if (!role.Quests.Exists(q => q.Index == i))
                        {
                            slot = i;
                            role.Quests.Add(new QuestRecord { QuestId = questId, Index = i, NpcSn = npcSn });
                            money = AwardOf(qr, qr.AwardMoney, role);
                            if (emperor)
                                role.EmperorTimes++;
                            after = role.Copy();
                            return (int)AcceptQuestResult.Ok;
                        }
                    }
                    return (int)AcceptQuestResult.QuestListFull;
                });
                break;
            case Proto.C2SQuest.Action.Cancel:
                result = state_.ChangeRole(sn, role =>
                    role.Quests.RemoveAll(q => q.QuestId == questId) > 0 ? (int)CancelQuestResult.NoError : (int)CancelQuestResult.QuestNotAccept);
                break;
            case Proto.C2SQuest.Action.Submit:
                result = state_.ChangeRole(sn, role =>
                {
                    if (role.Quests.RemoveAll(q => q.QuestId == questId) == 0)
                        return (int)SubmitQuestResult.QuestNotAccept;
                    int done;
                    role.CompletedQuests.TryGetValue(questId, out done);
                    role.CompletedQuests[questId] = done + 1;
                    if (qr != null)
                    {
                        role.Money += AwardOf(qr, qr.AwardMoney, role);
                        AddExpLocked(role, AwardOf(qr, qr.AwardExp, role));
                    }
                    if (emperor)
                    {
                        role.EmperorQuest = NextEmperorQuest(questId);
                        role.EmperorLevel = 0;
                    }
                    after = role.Copy();
                    return (int)SubmitQuestResult.Ok;
                });
                break;
            case Proto.C2SQuest.Action.QuestQuestion:
                OnQuestQuestion(session, msg);
                return;
            case Proto.C2SQuest.Action.RefreshEmperorLevel:
            case Proto.C2SQuest.Action.CompleteEmperor:
            case Proto.C2SQuest.Action.RefreshCompleteEmpperor:
                OnEmperor(session, action, questId, npcSn);
                return;
            default:
                Log("dropped quest " + action + " (quest " + questId + ") of " + sn + ": not kept here");
                return;
            }

            Log("quest " + action + " " + questId + " of " + sn + ": " + result + (slot >= 0 ? " in slot " + slot : ""));
            SendInGame(session, Proto.PROTOCAL_TYPE.QUEST, Proto.C2SQuest.Create, Proto.C2SQuest.Free, Proto.C2SQuest.Serialize, m =>
            {
                Proto.C2SQuest.set_action(m, action);
                Proto.C2SQuest.set_error(m, result);
                Proto.C2SQuest.set_quest_id(m, questId);
                Proto.C2SQuest.set_npc_sn(m, npcSn);
                if (action == Proto.C2SQuest.Action.Accept)
                {
                    Proto.C2SQuest.set_param1(m, slot);
                    if (slot >= 0)
                    {
                        IntPtr pcq = Proto.C2SQuest.get_pcq(m);
                        Proto.Quest.set_questid(pcq, questId);
                        Proto.Quest.set_status(pcq, 0);
                        Proto.Quest.set_money(pcq, money);
                        Proto.Quest.set_exp(pcq, AwardOf(qr, qr.AwardExp, after));
                    }
                }
            });
            if (after != null)
                SendEmperorProperties(session, after);
        }

        /// <summary>An award of the quest: an emperor quest's is times its star's rate.</summary>
        static int AwardOf(QuestReference qr, int award, RoleRecord role)
        {
            if (qr.TaskType != QuestReference.TASK_TYPE_EMPERORL || emperor_.Times == null || role.EmperorLevel >= emperor_.Times.Length)
                return award;
            return (int)(award * (emperor_.Times[role.EmperorLevel] / 10000f));
        }

        static int EmperorQuestOf(RoleRecord role)
        {
            return role.EmperorQuest != 0 ? role.EmperorQuest : NextEmperorQuest(0);
        }

        /// <summary>The emperor quest of the table after questId (the first after the last; 0: none).</summary>
        static int NextEmperorQuest(int questId)
        {
            List<int> ids = new List<int>();
            questTable_.ForEach(r => { if (r.TaskType == QuestReference.TASK_TYPE_EMPERORL) ids.Add(r.ID); });
            if (ids.Count == 0)
                return 0;
            return ids[(ids.IndexOf(questId) + 1) % ids.Count];
        }

        static partial void FillEmperor(IntPtr playerBase, RoleRecord role)
        {
            Proto.PlayerBase.set_emperor_quest(playerBase, EmperorQuestOf(role));
            Proto.PlayerBase.set_emperor_level(playerBase, role.EmperorLevel);
            Proto.PlayerBase.set_emperor_times_(playerBase, role.EmperorTimes);
            Proto.PlayerBase.set_emperor_refresh_times(playerBase, role.EmperorRefreshTimes);
        }

        void OnEmperor(Session session, Proto.C2SQuest.Action action, int questId, int npcSn)
        {
            int sn = session.InGameSn;
            int maxLevel = emperor_.Times == null ? 0 : emperor_.Times.Length - 1;
            string refused = null;
            bool paid = false;
            RoleRecord after = state_.ChangeRole(sn, role =>
            {
                int cost;
                if (action == Proto.C2SQuest.Action.RefreshEmperorLevel)
                {
                    if (role.EmperorTimes >= emperor_.EmperorCanAccpet || role.EmperorLevel >= maxLevel)
                        refused = "no refresh left";
                    cost = role.EmperorRefreshTimes >= emperor_.FreeRefreshStarCount ? emperor_.RefreshStarPrice : 0;
                }
                else
                {
                    if (questId != EmperorQuestOf(role) || !role.Quests.Exists(q => q.QuestId == questId))
                        refused = "quest " + questId + " is not a held emperor quest";
                    cost = action == Proto.C2SQuest.Action.CompleteEmperor ? emperor_.CompleteRightNowPrice : emperor_.RefreshCompleteEmperorAmountCost;
                }
                int amount = role.Amount ?? StarterAmount;
                if (refused == null && amount < cost)
                    refused = "amount " + amount + " below " + cost;
                if (refused != null)
                    return null;
                role.Amount = amount - cost;
                paid = cost > 0;
                if (action == Proto.C2SQuest.Action.RefreshEmperorLevel)
                {
                    role.EmperorLevel++;
                    role.EmperorRefreshTimes++;
                }
                else if (action == Proto.C2SQuest.Action.RefreshCompleteEmpperor)
                    role.EmperorLevel = maxLevel;
                return role.Copy();
            });
            if (after == null)
            {
                Log("dropped quest " + action + " of " + sn + ": " + (refused ?? "no such role"));
                return;
            }
            Log("quest " + action + " of " + sn + ": star " + after.EmperorLevel);
            if (paid)
                SendAmount(session, sn);
            SendEmperorProperties(session, after);
            if (action != Proto.C2SQuest.Action.RefreshEmperorLevel)
                SendInGame(session, Proto.PROTOCAL_TYPE.QUEST, Proto.C2SQuest.Create, Proto.C2SQuest.Free, Proto.C2SQuest.Serialize, m =>
                {
                    Proto.C2SQuest.set_action(m, action);
                    Proto.C2SQuest.set_quest_id(m, questId);
                    Proto.C2SQuest.set_npc_sn(m, npcSn);
                });
        }

        void OnQuestQuestion(Session session, IntPtr msg)
        {
            int questionId = Proto.C2SQuest.get_question_id(msg);
            QuestionReference row = questionTable_.GetReference(questionId);
            if (row == null)
            {
                Log("dropped the answer of " + session.InGameSn + " to question " + questionId + ": not in the table");
                return;
            }
            bool right = Proto.C2SQuest.get_answer(msg) == row.Answer;
            Log("quest question " + questionId + " of " + session.InGameSn + ": " + (right ? "right" : "wrong"));
            SendInGame(session, Proto.PROTOCAL_TYPE.QUEST, Proto.C2SQuest.Create, Proto.C2SQuest.Free, Proto.C2SQuest.Serialize, m =>
            {
                Proto.C2SQuest.set_action(m, Proto.C2SQuest.Action.QuestQuestion);
                Proto.C2SQuest.set_quest_id(m, Proto.C2SQuest.get_quest_id(msg));
                Proto.C2SQuest.set_question_id(m, questionId);
                Proto.C2SQuest.set_ask_state(m, right ? 2 : 64);
                if (!right)
                    Proto.C2SQuest.set_error(m, 1);
            });
        }

        /// <summary>The emperor task's properties of the role, as property syncs.</summary>
        void SendEmperorProperties(Session session, RoleRecord role)
        {
            SendProperty(session, role.Sn, PropertyType.CUR_EMPEROR_QUEST_ID, EmperorQuestOf(role));
            SendProperty(session, role.Sn, PropertyType.CUR_EMPEROR_LEVEL_, role.EmperorLevel);
            SendProperty(session, role.Sn, PropertyType.CUR_EMPEROR_TIMES, role.EmperorTimes);
            SendProperty(session, role.Sn, PropertyType.CUR_REFRESH_EMPEROR_QUEST_TIMES, role.EmperorRefreshTimes);
        }

        /// <summary>A property's new value for the client's role (SYNC_EVENT, Property).</summary>
        void SendProperty(Session session, int sn, int type, int value)
        {
            SendInGame(session, Proto.PROTOCAL_TYPE.SYNC_EVENT, Proto.SyncEvent.Create, Proto.SyncEvent.Free, Proto.SyncEvent.Serialize, m =>
            {
                Proto.SyncEvent.set_subid(m, (int)Proto.SyncEvent.Action.Property);
                Proto.SyncEvent.set_sn(m, sn);
                IntPtr property = Proto.SyncEvent.get_property(m);
                Proto.Property.add_type(property, type);
                Proto.Property.add_value(property, value);
            });
        }
    }
}
