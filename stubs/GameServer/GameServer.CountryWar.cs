// Stands in for the game server: the country war (COUNTRY DeclareWar and CountryWar, answered in
// COUNTRY CountryWar messages that the client's MainPlayer.OnCountryWar reads). The king (the first
// office, GameServer.Country.cs) of a camp not at war declares war on another camp; the war runs
// WarSeconds from then (no table holds its length). The roles of both camps may enter it while it
// runs; no fight is run here, so every score stays 0 and a war ends with no result.
//   DeclareWar (camp, message)     GAME_MESSAGE Event king_delcarewar {player_a the king,
//                                  player_a_camp, player_b the message, player_b_camp} to every
//                                  role in the game. On the king's own camp it is the border
//                                  alert: no war, counted as country count 4 against the config
//                                  country's BorderAlertMaxCount, the notice to the camp's roles.
//   CountryWar Summary             SummaryResp: the last war of the role's camp (camp1 the one that
//                                  declared, begin_time, end_time, record the roles entered).
//   CountryWar Enter               the role joins its camp's war that runs: MyRankInfo {rank, score}.
//   CountryWar Rank                RankResp: the roles entered, the older first.
//   CountryWar Log                 LogResp: the wars of the role's camp, the last first.
// Defence and BuyItem are logged and dropped.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public partial class GameServer
    {
        const int WarSeconds = 3600;

        class WarRecord
        {
            public int Attacker;
            public int Defender;
            public uint Begin;
            public uint End;
            public readonly List<int> Entered = new List<int>();
        }

        readonly List<WarRecord> wars_ = new List<WarRecord>();

        /// <summary>The last war of the camp (null when none); under countryLock_.</summary>
        WarRecord LastWarLocked(int camp)
        {
            return wars_.FindLast(w => w.Attacker == camp || w.Defender == camp);
        }

        /// <summary>The country war requests; false for other requests.</summary>
        bool CountryWar(Session session, RoleRecord role, Proto.C2SCountry.Request request, IntPtr msg)
        {
            if (request == Proto.C2SCountry.Request.DeclareWar)
            {
                DeclareWar(role, Proto.C2SCountry.get_camp(msg), Proto.C2SCountry.get_message(msg));
                return true;
            }
            if (request != Proto.C2SCountry.Request.CountryWar)
                return false;
            Proto.C2SCountry.WarRequest war = (Proto.C2SCountry.WarRequest)Proto.C2SCountry.get_war_subid(msg);
            List<WarRecord> log;
            WarRecord last;
            int rank = 0;
            lock (countryLock_)
            {
                last = LastWarLocked(role.Camp);
                if (war == Proto.C2SCountry.WarRequest.Enter && last != null && ServerState.Now() < last.End && !last.Entered.Contains(role.Sn))
                    last.Entered.Add(role.Sn);
                if (last != null)
                    rank = last.Entered.IndexOf(role.Sn) + 1;
                log = wars_.FindAll(w => w.Attacker == role.Camp || w.Defender == role.Camp);
                log.Reverse();
            }
            switch (war)
            {
            case Proto.C2SCountry.WarRequest.Summary:
                SendCountryWar(session, Proto.C2SCountry.CountryWar.SummaryResp, m => FillWar(Proto.C2SCountry.CountryWar.get_summary_resp(m), last));
                break;
            case Proto.C2SCountry.WarRequest.Enter:
                if (rank == 0)
                {
                    Log("dropped a war entry of " + role.Sn + ": camp " + role.Camp + " is not at war");
                    break;
                }
                SendCountryWar(session, Proto.C2SCountry.CountryWar.MyRankInfo, m =>
                {
                    IntPtr mine = Proto.C2SCountry.CountryWar.get_my_rank_info(m);
                    Proto.C2SCountry.MyRankInfo.set_rank(mine, rank);
                    Proto.C2SCountry.MyRankInfo.set_score(mine, 0);
                });
                break;
            case Proto.C2SCountry.WarRequest.Rank:
                List<RoleRecord> entered = new List<RoleRecord>();
                if (last != null)
                    lock (countryLock_)
                        foreach (int sn in last.Entered)
                            entered.Add(state_.FindRole(sn));
                SendCountryWar(session, Proto.C2SCountry.CountryWar.RankResp, m =>
                {
                    IntPtr list = Proto.C2SCountry.CountryWar.get_rank_resp(m);
                    foreach (RoleRecord r in entered.FindAll(r => r != null))
                    {
                        IntPtr one = Proto.CountryWarRankInfoList.add_info(list);
                        Proto.CountryWarRankInfo.set_player_sn(one, r.Sn);
                        Proto.CountryWarRankInfo.set_player_name(one, r.Name);
                        Proto.CountryWarRankInfo.set_player_lv(one, r.Level);
                        Proto.CountryWarRankInfo.set_fight_value(one, FightValue(r));
                        Proto.CountryWarRankInfo.set_score(one, 0);
                        Proto.CountryWarRankInfo.set_camp(one, r.Camp);
                        Proto.CountryWarRankInfo.set_group_name(one, string.Empty);
                    }
                });
                break;
            case Proto.C2SCountry.WarRequest.Log:
                SendCountryWar(session, Proto.C2SCountry.CountryWar.LogResp, m =>
                {
                    IntPtr list = Proto.C2SCountry.CountryWar.get_log_resp(m);
                    foreach (WarRecord w in log)
                        FillWar(Proto.CountryWarLogList.add_log_info(list), w);
                });
                break;
            default:
                Log("dropped country war " + war + " of " + role.Sn + ": not kept here");
                break;
            }
            return true;
        }

        void DeclareWar(RoleRecord king, int camp, string message)
        {
            // A declaration on the king's own camp is the border alert (PanelKingSpecialDialog).
            bool alert = camp == king.Camp;
            lock (countryLock_)
            {
                WarRecord last = LastWarLocked(king.Camp), theirs = LastWarLocked(camp);
                if (alert ? !KingAct(king, CountBorder, "BorderAlertMaxCount") : OfficeOf(king) != 1 || camp < 0 || camp >= CampCount
                    || (last != null && ServerState.Now() < last.End) || (theirs != null && ServerState.Now() < theirs.End))
                {
                    Log("dropped a war declared by " + king.Sn + " on camp " + camp + ": not the king, a camp at war, or the day's border alerts given");
                    return;
                }
                uint now = ServerState.Now();
                if (!alert)
                    wars_.Add(new WarRecord { Attacker = king.Camp, Defender = camp, Begin = now, End = now + WarSeconds });
            }
            foreach (KeyValuePair<Session, RoleRecord> one in InGame(r => !alert || r.Camp == king.Camp))
            {
                SendInGame(one.Key, Proto.PROTOCAL_TYPE.GAME_MESSAGE, Proto.GameMessage.Create, Proto.GameMessage.Free, Proto.GameMessage.Serialize, m =>
                {
                    Proto.GameMessage.set_type(m, Proto.GameMessage.Type.Event);
                    Proto.GameMessage.set_sub_type(m, Proto.GameMessage.SubType.king_delcarewar);
                    IntPtr details = Proto.GameMessage.get_details(m);
                    Proto.GameMessage.Details.set_player_a(details, king.Name);
                    Proto.GameMessage.Details.set_player_a_camp(details, king.Camp);
                    Proto.GameMessage.Details.set_player_b(details, message ?? string.Empty);
                    Proto.GameMessage.Details.set_player_b_camp(details, camp);
                });
            }
            Log("camp " + king.Camp + (alert ? " is alerted at its border" : " declares war on camp " + camp));
        }

        void FillWar(IntPtr info, WarRecord war)
        {
            if (war == null)
                return;
            Proto.CountryWarLogInfo.set_camp1(info, war.Attacker);
            Proto.CountryWarLogInfo.set_camp2(info, war.Defender);
            Proto.CountryWarLogInfo.set_fight_result(info, 0);
            lock (countryLock_)
                Proto.CountryWarLogInfo.set_record(info, war.Entered.Count);
            Proto.CountryWarLogInfo.set_camp1_first(info, string.Empty);
            Proto.CountryWarLogInfo.set_camp2_first(info, string.Empty);
            Proto.CountryWarLogInfo.set_begin_time(info, war.Begin);
            Proto.CountryWarLogInfo.set_end_time(info, war.End);
            Proto.CountryWarLogInfo.set_next_begin_time(info, 0);
        }

        void SendCountryWar(Session session, int subid, Action<IntPtr> fill)
        {
            SendCountry(session, Proto.C2SCountry.Action.CountryWar, m =>
            {
                IntPtr war = Proto.C2SCountry.get_country_war(m);
                Proto.C2SCountry.CountryWar.set_subid(war, subid);
                fill(war);
            });
        }
    }
}
