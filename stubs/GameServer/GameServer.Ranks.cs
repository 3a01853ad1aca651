// Stands in for the game server: the ares tower and riding alone (DUNGEON requests, answered in
// ACTIVITY messages that the client's MainPlayer.OnActivityData reads into ActivityData). Each
// role's best run is kept: the tower's level (the config mars_tower: its MapId and Levels) and
// the levels of each riding alone mode (the config riding_alone: schemas[mode].levels, the first
// the map entered). No fight is run here, so an entry of the tower clears its next level and an
// entry of a mode clears all its levels, in no time (use_time 0). The ranking is by level, then
// time, then the older role; rank 0 is none.
//   AresTowerSelfRank            AresTower {level, use_time, rank}
//   AresTowerRankList            AresTowerRank {riding_rank: the ranking in simple}
//   RidingAloneSelfRank (type)   RidingAlone {type, level, use_time, rank}
//   RidingAloneRankList (type)   RidingAloneRank {type, riding_rank: the mode's ranking}
// The best is sent too when a run ends (its result window is 3 for the tower, 2 for a mode). A wipe
// (WipeDungeon, GameServer.Dungeon.cs) needs a run cleared and costs, of the role's amount, the
// WipeCost of the tower's level cleared or the mode's wipe_cost, each time.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        /// <summary>The highest tower level cleared.</summary>
        public int TowerLevel { get; set; }
        /// <summary>Riding alone mode to the levels cleared in the best run.</summary>
        public Dictionary<int, int> RidingLevels { get; set; } = new Dictionary<int, int>();
    }

    public partial class GameServer
    {
        const int TowerResult = 3, RidingResult = 2;
        /// <summary>The ranking's mode of the tower.</summary>
        const int TowerMode = -1;

        /// <summary>The riding alone mode whose first level is map (-1 none).</summary>
        int RidingMode(int map)
        {
            int mode = 0;
            foreach (JsonElement schema in MiscTable.Array(misc_.Json("riding_alone"), "schemas"))
            {
                foreach (JsonElement level in MiscTable.Array(schema, "levels"))
                {
                    if (level.GetInt32() == map)
                        return mode;
                    break;
                }
                mode++;
            }
            return -1;
        }

        int RidingLevelCount(int mode)
        {
            int n = 0, at = 0;
            foreach (JsonElement schema in MiscTable.Array(misc_.Json("riding_alone"), "schemas"))
                if (at++ == mode)
                    foreach (JsonElement level in MiscTable.Array(schema, "levels"))
                        n++;
            return n;
        }

        /// <summary>
        /// A tower or riding run that ended on map: the role's best is kept and sent; its result
        /// window (0 when the map is neither).
        /// </summary>
        int RankedRunEnded(Session session, int sn, int map)
        {
            bool tower = MiscTable.Int(misc_.Json("mars_tower"), "MapId") == map;
            int mode = tower ? TowerMode : RidingMode(map);
            if (tower)
            {
                int levels = 0;
                foreach (JsonElement l in MiscTable.Array(misc_.Json("mars_tower"), "Levels"))
                    levels++;
                state_.ChangeRole(sn, r => r.TowerLevel = Math.Min(levels, r.TowerLevel + 1));
            }
            else if (mode >= 0)
                state_.ChangeRole(sn, r => r.RidingLevels[mode] = RidingLevelCount(mode));
            else
                return 0;
            SendSelfRank(session, sn, mode);
            return mode == TowerMode ? TowerResult : RidingResult;
        }

        /// <summary>
        /// What a wipe of map costs the role (of its amount): the tower's cleared level's WipeCost,
        /// a riding mode's wipe_cost; -1 when there is nothing cleared to wipe; 0 for other maps.
        /// </summary>
        int WipeCost(RoleRecord role, int map)
        {
            if (MiscTable.Int(misc_.Json("mars_tower"), "MapId") == map)
            {
                int at = 0;
                foreach (JsonElement l in MiscTable.Array(misc_.Json("mars_tower"), "Levels"))
                    if (++at == role.TowerLevel)
                        return l.GetProperty("WipeCost").GetInt32();
                return -1;
            }
            int mode = RidingMode(map), n = 0;
            if (mode < 0)
                return 0;
            if (!role.RidingLevels.ContainsKey(mode))
                return -1;
            foreach (JsonElement schema in MiscTable.Array(misc_.Json("riding_alone"), "schemas"))
                if (n++ == mode)
                    return schema.GetProperty("wipe_cost").GetInt32();
            return 0;
        }

        /// <summary>The roles with a run of the mode, best first: (role, level).</summary>
        List<KeyValuePair<RoleRecord, int>> Ranking(int mode)
        {
            List<KeyValuePair<RoleRecord, int>> ranked = new List<KeyValuePair<RoleRecord, int>>();
            foreach (RoleRecord r in state_.AllRoles(null))
            {
                int level = mode == TowerMode ? r.TowerLevel : r.RidingLevels.TryGetValue(mode, out int n) ? n : 0;
                if (level > 0)
                    ranked.Add(new KeyValuePair<RoleRecord, int>(r, level));
            }
            // Every run here takes no time: by level, then the older role.
            ranked.Sort((a, b) => a.Value != b.Value ? b.Value.CompareTo(a.Value) : a.Key.Sn.CompareTo(b.Key.Sn));
            return ranked;
        }

        void SendSelfRank(Session session, int sn, int mode)
        {
            List<KeyValuePair<RoleRecord, int>> ranked = Ranking(mode);
            int at = ranked.FindIndex(p => p.Key.Sn == sn);
            SendActivity(session, mode == TowerMode ? Proto.C2SActivity.Action.AresTower : Proto.C2SActivity.Action.RidingAlone, m =>
            {
                if (mode != TowerMode)
                    Proto.C2SActivity.set_type(m, mode);
                Proto.C2SActivity.set_level(m, at < 0 ? 0 : ranked[at].Value);
                Proto.C2SActivity.set_use_time(m, 0);
                Proto.C2SActivity.set_rank(m, at + 1);
            });
        }

        void SendRankList(Session session, int mode)
        {
            List<KeyValuePair<RoleRecord, int>> ranked = Ranking(mode);
            SendActivity(session, mode == TowerMode ? Proto.C2SActivity.Action.AresTowerRank : Proto.C2SActivity.Action.RidingAloneRank, m =>
            {
                if (mode != TowerMode)
                    Proto.C2SActivity.set_type(m, mode);
                IntPtr rank = Proto.C2SActivity.get_riding_rank(m);
                foreach (KeyValuePair<RoleRecord, int> one in ranked)
                {
                    IntPtr info;
                    switch (mode)
                    {
                    case 1: info = Proto.RidingRank.add_difficulty(rank); break;
                    case 2: info = Proto.RidingRank.add_nightmare(rank); break;
                    case 3: info = Proto.RidingRank.add_inferno(rank); break;
                    default: info = Proto.RidingRank.add_simple(rank); break;
                    }
                    Proto.RidingRankInfo.set_sn(info, one.Key.Sn);
                    Proto.RidingRankInfo.set_name(info, one.Key.Name);
                    Proto.RidingRankInfo.set_finish_level(info, one.Value);
                    Proto.RidingRankInfo.set_use_time(info, 0);
                }
            });
            Log("ranking of mode " + mode + " to " + session.InGameSn + ": " + ranked.Count);
        }
    }
}
