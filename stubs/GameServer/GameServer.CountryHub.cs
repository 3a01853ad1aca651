// Stands in for the game server: the country hub (the king's privileges and the offices' daily
// award, COUNTRY) and choosing a camp (MISC ChooseCamp), from the config country of the misc table
// (MiscReference.txt) and the offices of GameServer.Country.cs (the king the first). What a role
// did today is counted per role (country count types: 1 vote, 2 chat ban, 3 gift, 4 border alert,
// 5 daily award, 6 task) and sent at once (MISC EnterCount {type 4, id the count type, count}) and
// at entering, in ExtData (EnterCount); a count stops at the config's SendGiftMaxCount,
// PublishTaskMaxCount, BorderAlertMaxCount and ForbidMaxCount.
//   SendGift (the king)      GAME_MESSAGE Event king_giftbag {player_a, player_a_camp} to the
//                            roles of the king's camp in the game.
//   PublishQuest (the king)  GAME_MESSAGE Event king_publish_quest {player_a, player_a_camp, param
//                            the quest} to the roles of the camp in the game; the quest is the
//                            first of group camp (25) of the quest table (QuestReference.txt).
//   DisableChat (the king, sn, or sn -1 and name)
//                            the role, of the king's camp, says nothing in chat today.
//   DailyAward (an official) once a day: the DailyAward items of the role's office go into the
//                            bag (ITEM_MAIN AddItem).
//   ChooseCamp (camp)        a role of no camp (CT_NO_CAMP, 100) joins camp 0, 1 or 2 (100: the
//                            camp of the fewest roles): SYNC_EVENT Property {sn, CAMP, camp}.
//   KingChangeAttired (the king, once)
//                            SYNC_EVENT Property {sn, KING_ATTIRED, 1}; at entering ExtData
//                            king_attired.
// GetGift (the config holds no gift) is logged and dropped.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        /// <summary>Country count type to what the role did on CountryDay.</summary>
        public Dictionary<int, int> CountryCounts { get; set; } = new Dictionary<int, int>();
        public int CountryDay { get; set; }
        /// <summary>1 once the king has put on the king's attire.</summary>
        public int KingAttired { get; set; }
        /// <summary>The day (days since 1970, UTC) the role may not chat (0: none).</summary>
        public int MutedDay { get; set; }
    }

    public partial class GameServer
    {
        // The country count types (the client's PanelKingSpecialDialog and OfficerUI read them).
        const int CountVote = 1, CountForbid = 2, CountGift = 3, CountBorder = 4, CountAward = 5, CountTask = 6;
        const int CountryEnterType = 4;
        const int NoCamp = ServerState.NoCamp, CampCount = 3;
        /// <summary>QuestGroup.CAMP: the quests a king publishes.</summary>
        const int CampQuestGroup = 25;
        /// <summary>PropertyType.CAMP and KING_ATTIRED.</summary>
        const int CampProperty = 5, KingAttiredProperty = 69;

        /// <summary>
        /// Counts one of the role's country actions today; false (nothing counted) when the day's
        /// count has reached max.
        /// </summary>
        bool CountryCount(int sn, int type, int max)
        {
            int today = Today(), count = 0;
            bool counted = state_.ChangeRole(sn, role =>
            {
                if (role.CountryDay != today)
                {
                    role.CountryCounts.Clear();
                    role.CountryDay = today;
                }
                role.CountryCounts.TryGetValue(type, out int n);
                if (n >= max)
                    return false;
                role.CountryCounts[type] = count = n + 1;
                return true;
            });
            if (counted)
                foreach (KeyValuePair<Session, RoleRecord> one in InGame(r => r.Sn == sn))
                    SendEnterCount(one.Key, CountryEnterType, type, count);
            return counted;
        }

        /// <summary>The role's office (0: none): its place among the camp's officials.</summary>
        int OfficeOf(RoleRecord role)
        {
            return Officials(role.Camp, Scores()).FindIndex(r => r.Sn == role.Sn) + 1;
        }

        /// <summary>The king's privileges and the daily award; false when the request is not one of them.</summary>
        bool CountryHub(Session session, RoleRecord role, Proto.C2SCountry.Request request, IntPtr msg)
        {
            JsonElement country = misc_.Json("country");
            switch (request)
            {
            case Proto.C2SCountry.Request.SendGift:
                if (KingAct(role, CountGift, "SendGiftMaxCount"))
                    CountryEvent(role, Proto.GameMessage.SubType.king_giftbag, 0);
                return true;
            case Proto.C2SCountry.Request.PublishQuest:
                int quest = CampQuest();
                if (quest == 0)
                    Log("dropped a quest publish of " + role.Sn + ": no quest of group " + CampQuestGroup);
                else if (KingAct(role, CountTask, "PublishTaskMaxCount"))
                    CountryEvent(role, Proto.GameMessage.SubType.king_publish_quest, quest);
                return true;
            case Proto.C2SCountry.Request.DisableChat:
                // The king's dialog sends sn -1 and the name typed.
                RoleRecord target = Proto.C2SCountry.get_sn(msg) > 0 ? state_.FindRole(Proto.C2SCountry.get_sn(msg)) : state_.FindRoleByName(Proto.C2SCountry.get_name(msg));
                if (target == null || target.Camp != role.Camp)
                    Log("dropped a chat ban of " + role.Sn + ": no role of the camp");
                else if (KingAct(role, CountForbid, "ForbidMaxCount"))
                {
                    state_.ChangeRole(target.Sn, r => r.MutedDay = Today());
                    Log(target.Sn + " is banned from chat today by " + role.Sn);
                }
                return true;
            case Proto.C2SCountry.Request.KingChangeAttired:
                bool attired = OfficeOf(role) == 1 && state_.ChangeRole(role.Sn, r =>
                {
                    if (r.KingAttired != 0)
                        return false;
                    r.KingAttired = 1;
                    return true;
                });
                if (!attired)
                {
                    Log("dropped an attire change of " + role.Sn + ": not the king, or attired");
                    return true;
                }
                SendProperty(session, role.Sn, KingAttiredProperty, 1);
                return true;
            case Proto.C2SCountry.Request.DailyAward:
                int office = OfficeOf(role);
                JsonElement award = default(JsonElement);
                foreach (JsonElement o in MiscTable.Array(country, "Officials"))
                    if (office > 0 && o.TryGetProperty("Id", out JsonElement id) && id.GetInt32() == office)
                        award = o;
                if (award.ValueKind != JsonValueKind.Object || !CountryCount(role.Sn, CountAward, 1))
                {
                    Log("dropped a daily award of " + role.Sn + ": no office (" + office + ") or taken today");
                    return true;
                }
                List<ItemRecord> put = new List<ItemRecord>();
                state_.ChangeRole(role.Sn, r =>
                {
                    foreach (JsonElement item in MiscTable.Array(award, "DailyAward"))
                        put.AddRange(PutInBag(r, item.GetProperty("id").GetInt32(), item.GetProperty("count").GetInt32()) ?? new List<ItemRecord>());
                    return 0;
                });
                SendAddedItems(session, put);
                Log("daily award of office " + office + " to " + role.Sn + ": " + put.Count + " items");
                return true;
            }
            return false;
        }

        bool KingAct(RoleRecord role, int type, string maxMember)
        {
            if (OfficeOf(role) != 1)
            {
                Log("dropped a king's act of " + role.Sn + ": not the king of camp " + role.Camp);
                return false;
            }
            if (!CountryCount(role.Sn, type, MiscTable.Int(misc_.Json("country"), maxMember)))
            {
                Log("dropped a king's act of " + role.Sn + ": " + maxMember + " reached today");
                return false;
            }
            return true;
        }

        /// <summary>An event notice of the king to the roles of his camp in the game.</summary>
        void CountryEvent(RoleRecord king, Proto.GameMessage.SubType subType, int param)
        {
            foreach (KeyValuePair<Session, RoleRecord> one in InGame(r => r.Camp == king.Camp))
            {
                SendInGame(one.Key, Proto.PROTOCAL_TYPE.GAME_MESSAGE, Proto.GameMessage.Create, Proto.GameMessage.Free, Proto.GameMessage.Serialize, m =>
                {
                    Proto.GameMessage.set_type(m, Proto.GameMessage.Type.Event);
                    Proto.GameMessage.set_sub_type(m, subType);
                    IntPtr details = Proto.GameMessage.get_details(m);
                    Proto.GameMessage.Details.set_player_a(details, king.Name);
                    Proto.GameMessage.Details.set_player_a_camp(details, king.Camp);
                    Proto.GameMessage.Details.set_param(details, param);
                });
            }
            Log(subType + " of king " + king.Sn + " to camp " + king.Camp);
        }

        /// <summary>The first quest of group camp in the quest table; 0 when there is none.</summary>
        static int CampQuest()
        {
            int quest = 0;
            questTable_.Find(q => (quest = q.QuestGroup == CampQuestGroup ? q.ID : 0) != 0);
            return quest;
        }

        bool Muted(int sn)
        {
            RoleRecord role = state_.FindRole(sn);
            return role != null && role.MutedDay == Today();
        }

        void ChooseCamp(Session session, int sn, int camp)
        {
            if (camp == NoCamp)
            {
                int[] counts = new int[CampCount];
                foreach (RoleRecord r in state_.AllRoles(null))
                    if (r.Camp >= 0 && r.Camp < CampCount)
                        counts[r.Camp]++;
                camp = Array.IndexOf(counts, Math.Min(counts[0], Math.Min(counts[1], counts[2])));
            }
            bool chosen = camp >= 0 && camp < CampCount && state_.ChangeRole(sn, role =>
            {
                if (role.Camp != NoCamp)
                    return false;
                role.Camp = camp;
                return true;
            });
            if (!chosen)
            {
                Log("dropped a camp choice of " + sn + ": camp " + camp + " or the role has one");
                return;
            }
            SendProperty(session, sn, CampProperty, camp);
            Log(sn + " joins camp " + camp);
        }

        /// <summary>The role's country counts of today, in the enter-game ExtData.</summary>
        void FillCountryExtData(IntPtr ext, RoleRecord role)
        {
            Proto.ExtData.set_king_attired(ext, role.KingAttired);
            if (role.CountryDay != Today())
                return;
            foreach (KeyValuePair<int, int> one in role.CountryCounts)
            {
                IntPtr count = Proto.ExtData.add_enter_count(ext);
                Proto.EnterCount.set_type(count, CountryEnterType);
                Proto.EnterCount.set_id(count, one.Key);
                Proto.EnterCount.set_count(count, one.Value);
            }
        }
    }
}
