// Stands in for the game server: the group territory battle (DUNGEON EnterGroupTerritory and
// GroupTerritoryRank, answered in ACTIVITY messages that the client's MainPlayer.OnActivityData
// reads), on the maps (Maps: MapId) of the config group_territory. No fight is run here: each
// entering of a group's member counts its group one score in that territory, kept for the day
// (UTC). A territory's occupant is its group of the most score, then the older group:
//   EnterGroupTerritory (id a map of Maps)   TerritoryOccupy {name the occupant}; a role without a
//                                            group or another map is refused (logged and dropped)
//   GroupTerritoryRank                       TerritoryRank {contest_rank: the groups of the
//                                            territory the role entered last today, by score}
// GroupTerritoryInfo and GroupTerritoryAward, whose answers the client does not read (no window
// reads them, no table holds an award), are logged and dropped.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace GameServerStandIn
{
    public partial class GameServer
    {
        /// <summary>Today's scores: territory map to group sn to score; the role's last territory.</summary>
        readonly Dictionary<int, Dictionary<int, int>> territoryScores_ = new Dictionary<int, Dictionary<int, int>>();
        readonly Dictionary<int, int> territoryOf_ = new Dictionary<int, int>();
        int territoryDay_;

        /// <summary>Handles the territory requests; false for other requests.</summary>
        bool Territory(Session session, int sn, Proto.C2SDungeon.Request request, IntPtr msg)
        {
            List<KeyValuePair<string, int>> ranked;
            switch (request)
            {
            case Proto.C2SDungeon.Request.EnterGroupTerritory:
                int map = Proto.C2SDungeon.get_id(msg);
                bool territory = MiscTable.Array(misc_.Json("group_territory"), "Maps").Exists(m => MiscTable.Int(m, "MapId") == map);
                lock (groupLock_)
                {
                    GroupRecord group = GroupOfLocked(sn);
                    if (!territory || group == null)
                    {
                        Log("dropped territory entering of " + sn + " to " + map + ": " + (territory ? "no group" : "not a territory of group_territory"));
                        return true;
                    }
                    Dictionary<int, int> scores = TerritoryScoresLocked(map);
                    int score;
                    scores.TryGetValue(group.Sn, out score);
                    scores[group.Sn] = score + 1;
                    territoryOf_[sn] = map;
                    ranked = TerritoryRankingLocked(sn);
                }
                SendActivity(session, Proto.C2SActivity.Action.TerritoryOccupy, m => Proto.C2SActivity.set_name(m, ranked[0].Key));
                Log(sn + " enters territory " + map + ": " + ranked[0].Key + " occupies it");
                return true;
            case Proto.C2SDungeon.Request.GroupTerritoryRank:
                lock (groupLock_)
                    ranked = TerritoryRankingLocked(sn);
                SendActivity(session, Proto.C2SActivity.Action.TerritoryRank, m =>
                {
                    IntPtr rank = Proto.C2SActivity.get_contest_rank(m);
                    for (int i = 0; i < ranked.Count; i++)
                    {
                        IntPtr info = Proto.ImperialContestRank.add_rank_info(rank);
                        Proto.ImperialContestInfo.set_group_name(info, ranked[i].Key);
                        Proto.ImperialContestInfo.set_rank(info, i + 1);
                        Proto.ImperialContestInfo.set_score(info, ranked[i].Value);
                    }
                });
                return true;
            }
            return false;
        }

        /// <summary>The scores of a territory today (those of another day go).</summary>
        Dictionary<int, int> TerritoryScoresLocked(int map)
        {
            if (territoryDay_ != Today())
            {
                territoryScores_.Clear();
                territoryOf_.Clear();
                territoryDay_ = Today();
            }
            Dictionary<int, int> scores;
            if (!territoryScores_.TryGetValue(map, out scores))
                territoryScores_[map] = scores = new Dictionary<int, int>();
            return scores;
        }

        /// <summary>The groups (name, score) of the role's territory today, best first, then the older.</summary>
        List<KeyValuePair<string, int>> TerritoryRankingLocked(int sn)
        {
            List<KeyValuePair<string, int>> ranked = new List<KeyValuePair<string, int>>();
            int map;
            if (!territoryOf_.TryGetValue(sn, out map))
                return ranked;
            List<KeyValuePair<int, int>> scores = new List<KeyValuePair<int, int>>(TerritoryScoresLocked(map));
            scores.Sort((a, b) => a.Value != b.Value ? b.Value.CompareTo(a.Value) : a.Key.CompareTo(b.Key));
            foreach (KeyValuePair<int, int> s in scores)
            {
                GroupRecord group = groups_.Find(g => g.Sn == s.Key);
                if (group != null)
                    ranked.Add(new KeyValuePair<string, int>(group.Name, s.Value));
            }
            return ranked;
        }
    }
}
