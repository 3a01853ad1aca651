// Stands in for the game server: the imperial contest (DUNGEON ImperialContest* requests, answered
// in ACTIVITY messages that the client's MainPlayer.OnActivityData reads into ActivityData). No
// fight is run here: each tryout a role enters counts one score and one medal, kept per day and
// per week (Monday, UTC). The rankings are by score, then the older role:
//   ImperialContestEnter        ContestScore {score of today}
//   ImperialContestSummary      ContestSummary {contest: daily_medal_rank and the_week_rank; the
//                               client takes the first of each as the champion}
//   ImperialContestMedalDaily   ContestDaily {contest.daily_medal_rank}
//   ImperialContestMedalWeek    ContestWeek {contest.the_week_rank}
//   ImperialContestTryoutRank   ContestRank {contest_rank: today's ranking}
//   ImperialContestKnockout     ContestFixtures {contest_rank: the sixteen best of today, round 0}
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        public int ContestDay { get; set; }
        public int ContestDayScore { get; set; }
        public long ContestWeek { get; set; }
        public int ContestWeekScore { get; set; }
    }

    public partial class GameServer
    {
        const int ContestPlaces = 16;

        /// <summary>Handles the contest requests; false for other requests.</summary>
        bool Contest(Session session, int sn, Proto.C2SDungeon.Request request)
        {
            switch (request)
            {
            case Proto.C2SDungeon.Request.ImperialContestEnter:
                int day = Today();
                long week = WeekBegin();
                int score = state_.ChangeRole(sn, r =>
                {
                    if (r.ContestDay != day)
                        r.ContestDayScore = 0;
                    if (r.ContestWeek != week)
                        r.ContestWeekScore = 0;
                    r.ContestDay = day;
                    r.ContestWeek = week;
                    r.ContestWeekScore++;
                    return ++r.ContestDayScore;
                });
                SendActivity(session, Proto.C2SActivity.Action.ContestScore, m => Proto.C2SActivity.set_score(m, score));
                Log(sn + " enters a contest tryout: " + score + " today");
                return true;
            case Proto.C2SDungeon.Request.ImperialContestSummary:
                SendContest(session, Proto.C2SActivity.Action.ContestSummary, true, true);
                return true;
            case Proto.C2SDungeon.Request.ImperialContestMedalDaily:
                SendContest(session, Proto.C2SActivity.Action.ContestDaily, true, false);
                return true;
            case Proto.C2SDungeon.Request.ImperialContestMedalWeek:
                SendContest(session, Proto.C2SActivity.Action.ContestWeek, false, true);
                return true;
            case Proto.C2SDungeon.Request.ImperialContestTryoutRank:
            case Proto.C2SDungeon.Request.ImperialContestKnockout:
                bool knockout = request == Proto.C2SDungeon.Request.ImperialContestKnockout;
                List<KeyValuePair<RoleRecord, int>> ranked = ContestRanking(false);
                if (knockout)
                    ranked = ranked.GetRange(0, Math.Min(ContestPlaces, ranked.Count));
                SendActivity(session, knockout ? Proto.C2SActivity.Action.ContestFixtures : Proto.C2SActivity.Action.ContestRank,
                    m => FillContestRank(Proto.C2SActivity.get_contest_rank(m), ranked, knockout ? 0 : -1));
                return true;
            }
            return false;
        }

        /// <summary>The roles with a score today (week: this week), best first.</summary>
        List<KeyValuePair<RoleRecord, int>> ContestRanking(bool week)
        {
            int day = Today();
            long weekBegin = WeekBegin();
            List<KeyValuePair<RoleRecord, int>> ranked = new List<KeyValuePair<RoleRecord, int>>();
            foreach (RoleRecord r in state_.AllRoles(null))
            {
                int score = week ? (r.ContestWeek == weekBegin ? r.ContestWeekScore : 0) : (r.ContestDay == day ? r.ContestDayScore : 0);
                if (score > 0)
                    ranked.Add(new KeyValuePair<RoleRecord, int>(r, score));
            }
            ranked.Sort((a, b) => a.Value != b.Value ? b.Value.CompareTo(a.Value) : a.Key.Sn.CompareTo(b.Key.Sn));
            return ranked;
        }

        void SendContest(Session session, Proto.C2SActivity.Action action, bool daily, bool week)
        {
            List<KeyValuePair<RoleRecord, int>> days = daily ? ContestRanking(false) : null;
            List<KeyValuePair<RoleRecord, int>> weeks = week ? ContestRanking(true) : null;
            SendActivity(session, action, m =>
            {
                IntPtr contest = Proto.C2SActivity.get_contest(m);
                if (days != null)
                    FillContestRank(Proto.ImperialContestData.get_daily_medal_rank(contest), days, -1);
                if (weeks != null)
                    FillContestRank(Proto.ImperialContestData.get_the_week_rank(contest), weeks, -1);
            });
            Log(action + " to " + session.InGameSn);
        }

        static void FillContestRank(IntPtr rank, List<KeyValuePair<RoleRecord, int>> ranked, int round)
        {
            for (int i = 0; i < ranked.Count; i++)
            {
                RoleRecord r = ranked[i].Key;
                IntPtr info = Proto.ImperialContestRank.add_rank_info(rank);
                Proto.ImperialContestInfo.set_player_sn(info, r.Sn);
                Proto.ImperialContestInfo.set_player_name(info, r.Name);
                Proto.ImperialContestInfo.set_player_lv(info, r.Level);
                Proto.ImperialContestInfo.set_player_camp(info, r.Camp);
                Proto.ImperialContestInfo.set_group_name(info, string.Empty);
                Proto.ImperialContestInfo.set_fight_val(info, FightValue(r));
                Proto.ImperialContestInfo.set_occupation(info, r.Occupation);
                Proto.ImperialContestInfo.set_rank(info, i + 1);
                Proto.ImperialContestInfo.set_score(info, ranked[i].Value);
                Proto.ImperialContestInfo.set_medal(info, ranked[i].Value);
                Proto.ImperialContestInfo.set_round(info, round);
            }
        }
    }
}
