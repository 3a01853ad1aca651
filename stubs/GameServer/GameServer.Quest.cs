// Stands in for the game server: quests (QUEST, Proto.C2SQuest), kept per role (the quests held,
// each in a slot of the role's quest list, and the times each was handed in). Answers, as the
// client's ProtoProcessor_Quest reads them (action, error, quest_id, npc_sn, param1, pcq):
//   Accept  error AcceptQuestResult: QuestAlreadyAccepted when held, QuestListFull when every slot
//           is taken, else Ok with param1 = the slot and pcq = the quest (in progress; its
//           conditions and awards are the quest table's, which the client reads).
//   Cancel  error CancelQuestResult: QuestNotAccept when not held, else NoError (the slot freed).
//   Submit  error SubmitQuestResult: QuestNotAccept when not held, else Ok (the slot freed and
//           the quest counted as handed in).
// The other quest actions are dropped.
using System;

namespace GameServerStandIn
{
    public partial class GameServer
    {
        /// <summary>How many quests a role holds at most.</summary>
        const int QuestSlots = 20;

        void OnQuest(Session session, IntPtr msg)
        {
            Proto.C2SQuest.Action action = Proto.C2SQuest.get_action(msg);
            int questId = Proto.C2SQuest.get_quest_id(msg);
            int npcSn = Proto.C2SQuest.get_npc_sn(msg);
            int sn = session.InGameSn;
            int result;
            int slot = -1;
            switch (action)
            {
            case Proto.C2SQuest.Action.Accept:
                result = state_.ChangeRole(sn, role =>
                {
                    if (questId <= 0)
                        return (int)AcceptQuestResult.ConditionNotMet;
                    if (role.Quests.Exists(q => q.QuestId == questId))
                        return (int)AcceptQuestResult.QuestAlreadyAccepted;
                    for (int i = 0; i < QuestSlots; i++)
                    {
                        if (!role.Quests.Exists(q => q.Index == i))
                        {
                            slot = i;
                            role.Quests.Add(new QuestRecord { QuestId = questId, Index = i, NpcSn = npcSn });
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
                    return (int)SubmitQuestResult.Ok;
                });
                break;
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
                    }
                }
            });
        }
    }
}
