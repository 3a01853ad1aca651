// Stands in for the game server: the country (COUNTRY, Proto.C2SCountry, subid a
// Proto.C2SCountry.Request), computed from the roles of every account and the votes kept here in
// memory. Each camp holds its own election, in weeks (Monday 00:00 UTC to the next Monday); its
// candidates are the camp's CandidateCount roles of the highest level (then fight value, then the
// older role). A role of the config country's VoterLimitLevel votes by its VoteConfig: vote index
// i costs its CostAmount of the role's amount (index 0 the free vote) and is given LimitCount times
// a day, counted as country count type 1 for the free vote (which the client's ElectionUI reads)
// and -i for a gold vote. Answers are the COUNTRY messages the client's MainPlayer.OnCountry reads
// (subid a Proto.C2SCountry.Action):
//   CandidateList   CandidateList: the camp's candidates with the votes they hold (score) and the
//                   week's vote_begin_time / vote_end_time (unix seconds).
//   Vote (index, sn)
//                   a vote for a candidate of the voter's camp is kept: a gold vote's STORE
//                   SYNC_AMOUNT, and UpdateCandidate (player_sn, score) to every role of the camp
//                   in the game.
//   OfficialList    OfficialList: the camp's candidates holding votes, most votes first, op_id their
//                   place (1 the king), reputation their votes; at most OfficialCount.
//   PrestigeRank    PrestigeRank: the camp's first 50 roles (the stand-in's choice: no table holds a
//                   count) by votes held, then level and fight value, with the op_id of their
//                   office (0 none).
// A role's office (its op_id) and prestige (the votes it holds) are in PlayerBase official_position
// and reputation at entering, and after each vote every role of the camp in the game is sent its
// own (SYNC_EVENT Property OFFICIALPOSITION, REPUTATION).
// The offices are the config country's Officials. The king's privileges and the daily award are
// answered in GameServer.CountryHub.cs, the war in GameServer.CountryWar.cs.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace GameServerStandIn
{
    public partial class GameServer
    {
        const int CandidateCount = 10;
        const int PrestigeRankSize = 50;
        const int WeekSeconds = 7 * 24 * 3600;

        readonly object countryLock_ = new object();
        /// <summary>The votes of the week that begins at voteWeek_: candidate sn to the votes it holds.</summary>
        readonly Dictionary<int, int> votes_ = new Dictionary<int, int>();
        long voteWeek_;

        static long WeekBegin()
        {
            DateTime today = DateTime.UnixEpoch.AddDays(Today());
            DateTime monday = today.AddDays(-(((int)today.DayOfWeek + 6) % 7));
            return new DateTimeOffset(monday, TimeSpan.Zero).ToUnixTimeSeconds();
        }

        /// <summary>The votes for each sn this week (starts a new week's votes when one began).</summary>
        Dictionary<int, int> Scores()
        {
            lock (countryLock_)
            {
                long week = WeekBegin();
                if (week != voteWeek_)
                {
                    voteWeek_ = week;
                    votes_.Clear();
                }
                return new Dictionary<int, int>(votes_);
            }
        }

        static int ScoreOf(Dictionary<int, int> scores, int sn)
        {
            return scores.TryGetValue(sn, out int n) ? n : 0;
        }

        List<RoleRecord> Candidates(int camp)
        {
            List<RoleRecord> roles = RankedRoles().FindAll(r => r.Camp == camp);
            return roles.GetRange(0, Math.Min(CandidateCount, roles.Count));
        }

        /// <summary>The camp's officials: candidates holding votes, most first.</summary>
        List<RoleRecord> Officials(int camp, Dictionary<int, int> scores)
        {
            List<RoleRecord> officials = Candidates(camp).FindAll(r => ScoreOf(scores, r.Sn) > 0);
            // A stable sort: equal votes keep the candidates' order.
            List<RoleRecord> sorted = new List<RoleRecord>(officials);
            sorted.Sort((a, b) => ScoreOf(scores, a.Sn) != ScoreOf(scores, b.Sn) ? ScoreOf(scores, b.Sn).CompareTo(ScoreOf(scores, a.Sn))
                : officials.IndexOf(a).CompareTo(officials.IndexOf(b)));
            int offices = 0;
            foreach (System.Text.Json.JsonElement office in MiscTable.Array(misc_.Json("country"), "Officials"))
                offices++;
            return sorted.GetRange(0, Math.Min(offices, sorted.Count));
        }

        void OnCountry(Session session, IntPtr msg)
        {
            Proto.C2SCountry.Request request = (Proto.C2SCountry.Request)Proto.C2SCountry.get_subid(msg);
            RoleRecord role = state_.FindRole(session.InGameSn);
            if (role == null)
                return;
            switch (request)
            {
            case Proto.C2SCountry.Request.CandidateList:
                CountryCandidates(session, role);
                break;
            case Proto.C2SCountry.Request.Vote:
                CountryVote(session, role, Proto.C2SCountry.get_index(msg), Proto.C2SCountry.get_sn(msg));
                break;
            case Proto.C2SCountry.Request.OfficialList:
                CountryOfficials(session, role, Proto.C2SCountry.Action.OfficialList);
                break;
            case Proto.C2SCountry.Request.PrestigeRank:
                CountryOfficials(session, role, Proto.C2SCountry.Action.PrestigeRank);
                break;
            default:
                if (!CountryHub(session, role, request, msg) && !CountryWar(session, role, request, msg))
                    Log("dropped country " + request + " of " + role.Sn + ": not kept here");
                break;
            }
        }

        void SendCountry(Session session, Proto.C2SCountry.Action action, Action<IntPtr> fill)
        {
            SendInGame(session, Proto.PROTOCAL_TYPE.COUNTRY, Proto.C2SCountry.Create, Proto.C2SCountry.Free, Proto.C2SCountry.Serialize, m =>
            {
                Proto.C2SCountry.set_subid(m, (int)action);
                fill(m);
            });
        }

        static void FillCandidate(IntPtr one, RoleRecord role, int score)
        {
            Proto.KingCandidate.set_player_sn(one, role.Sn);
            Proto.KingCandidate.set_name(one, role.Name);
            Proto.KingCandidate.set_level(one, role.Level);
            Proto.KingCandidate.set_occupation(one, role.Occupation);
            Proto.KingCandidate.set_fightval(one, FightValue(role));
            Proto.KingCandidate.set_score(one, score);
        }

        void CountryCandidates(Session session, RoleRecord role)
        {
            Dictionary<int, int> scores = Scores();
            List<RoleRecord> candidates = Candidates(role.Camp);
            long begin = WeekBegin();
            SendCountry(session, Proto.C2SCountry.Action.CandidateList, m =>
            {
                IntPtr list = Proto.C2SCountry.get_candidate_list(m);
                foreach (RoleRecord c in candidates)
                    FillCandidate(Proto.C2SCountry.CandidateList.add_candidates(list), c, ScoreOf(scores, c.Sn));
                Proto.C2SCountry.CandidateList.set_vote_begin_time(list, (uint)begin);
                Proto.C2SCountry.CandidateList.set_vote_end_time(list, (uint)(begin + WeekSeconds));
            });
            Log("candidates of camp " + role.Camp + " for " + role.Sn + ": " + candidates.Count);
        }

        void CountryVote(Session session, RoleRecord voter, int index, int sn)
        {
            Scores();
            JsonElement country = misc_.Json("country");
            List<JsonElement> config = MiscTable.Array(country, "VoteConfig");
            RoleRecord candidate = Candidates(voter.Camp).Find(r => r.Sn == sn);
            int cost = index >= 0 && index < config.Count ? MiscTable.Int(config[index], "CostAmount") : 0;
            if (candidate == null || index < 0 || index >= config.Count || voter.Level < MiscTable.Int(country, "VoterLimitLevel")
                || !state_.ChangeRole(voter.Sn, r => (r.Amount ?? StarterAmount) >= cost)
                || !CountryCount(voter.Sn, index == 0 ? CountVote : -index, MiscTable.Int(config[index], "LimitCount")))
            {
                Log("dropped vote " + index + " of " + voter.Sn + " for " + sn + ": no candidate of camp " + voter.Camp + ", no such vote, below its level or amount, or its count reached today");
                return;
            }
            if (cost > 0)
            {
                state_.ChangeRole(voter.Sn, r => r.Amount = (r.Amount ?? StarterAmount) - cost);
                SendAmount(session, voter.Sn);
            }
            lock (countryLock_)
                votes_[sn] = ScoreOf(votes_, sn) + 1;
            int score = ScoreOf(Scores(), sn);
            foreach (KeyValuePair<Session, RoleRecord> one in InGame(r => r.Camp == voter.Camp))
                SendCountry(one.Key, Proto.C2SCountry.Action.UpdateCandidate, m =>
                    FillCandidate(Proto.C2SCountry.get_update_candidate(m), candidate, score));
            Log("vote of " + voter.Sn + " for " + sn + ": " + score + " votes");
            NoticeKingElected(voter.Camp, sn);
            SyncOffices(voter.Camp);
        }

        /// <summary>The role's office and prestige (the votes it holds), in PlayerBase at entering.</summary>
        void FillOffice(IntPtr playerBase, RoleRecord role)
        {
            Proto.PlayerBase.set_official_position(playerBase, OfficeOf(role));
            Proto.PlayerBase.set_reputation(playerBase, ScoreOf(Scores(), role.Sn));
        }

        /// <summary>After a vote each role of the camp in the game is told its office and prestige (SYNC_EVENT Property).</summary>
        void SyncOffices(int camp)
        {
            Dictionary<int, int> scores = Scores();
            List<RoleRecord> officials = Officials(camp, scores);
            foreach (KeyValuePair<Session, RoleRecord> one in InGame(r => r.Camp == camp))
            {
                SendProperty(one.Key, one.Value.Sn, PropertyType.OFFICIALPOSITION, officials.FindIndex(r => r.Sn == one.Value.Sn) + 1);
                SendProperty(one.Key, one.Value.Sn, PropertyType.REPUTATION, ScoreOf(scores, one.Value.Sn));
            }
        }

        void CountryOfficials(Session session, RoleRecord role, Proto.C2SCountry.Action action)
        {
            Dictionary<int, int> scores = Scores();
            List<RoleRecord> officials = Officials(role.Camp, scores);
            List<RoleRecord> listed;
            if (action == Proto.C2SCountry.Action.OfficialList)
                listed = officials;
            else
            {
                List<RoleRecord> ranked = RankedRoles().FindAll(r => r.Camp == role.Camp);
                listed = new List<RoleRecord>(ranked);
                listed.Sort((a, b) => ScoreOf(scores, a.Sn) != ScoreOf(scores, b.Sn) ? ScoreOf(scores, b.Sn).CompareTo(ScoreOf(scores, a.Sn))
                    : ranked.IndexOf(a).CompareTo(ranked.IndexOf(b)));
                listed = listed.GetRange(0, Math.Min(PrestigeRankSize, listed.Count));
            }
            SendCountry(session, action, m =>
            {
                IntPtr list = action == Proto.C2SCountry.Action.OfficialList ? Proto.C2SCountry.get_official_list(m) : Proto.C2SCountry.get_prestige_rank(m);
                foreach (RoleRecord r in listed)
                {
                    IntPtr one = Proto.OfficialPositionList.add_op(list);
                    int office = officials.FindIndex(o => o.Sn == r.Sn);
                    Proto.OfficialPosition.set_op_id(one, office + 1);
                    Proto.OfficialPosition.set_player_sn(one, r.Sn);
                    Proto.OfficialPosition.set_name(one, r.Name);
                    Proto.OfficialPosition.set_occupation(one, r.Occupation);
                    Proto.OfficialPosition.set_level(one, r.Level);
                    Proto.OfficialPosition.set_fightval(one, FightValue(r));
                    Proto.OfficialPosition.set_reputation(one, ScoreOf(scores, r.Sn));
                }
            });
            Log(action + " of camp " + role.Camp + " for " + role.Sn + ": " + listed.Count);
        }
    }
}
