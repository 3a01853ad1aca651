// Stands in for the game server: the warlords (DUNGEON WarlordsData, WarlordsEnter and
// WarlordsRank, answered in ACTIVITY messages that the client's MainPlayer.OnActivityData reads),
// from the config warlords_config: the level brackets (LvMap) and their fields (MapID). Each day a
// role asking is put on the side of its bracket with fewer roles (1 Dong Zhuo, 2 the lords; the
// first on a tie) and enters one of its bracket's fields. No fight is run here, so the scores stay 0.
//   WarlordsData               WarlordOpen {camp the role's side, player_count: per field of the
//                              bracket, the roles of side 1 then side 2 in it}
//   WarlordsEnter (dungeon_id) a field of the role's bracket: WarlordScore {the sides' and the
//                              role's scores}
//   WarlordsRank               WarlordRank {warlord_rank: the day's roles of the bracket, by
//                              score, then the older}
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        public int WarlordDay { get; set; }
        public int WarlordSide { get; set; }
        public int WarlordField { get; set; }
    }

    public partial class GameServer
    {
        const int DongZhuo = 1, Lords = 2;

        /// <summary>The fields of the bracket of level (empty when none holds it).</summary>
        List<int> WarlordFields(int level)
        {
            List<int> fields = new List<int>();
            foreach (JsonElement lv in MiscTable.Array(misc_.Json("warlords_config"), "LvMap"))
                if (level >= lv.GetProperty("MinLevel").GetInt32() && level <= lv.GetProperty("MaxLevel").GetInt32())
                    foreach (JsonElement map in MiscTable.Array(lv, "MapID"))
                        fields.Add(map.GetInt32());
            return fields;
        }

        /// <summary>Today's roles of the bracket of fields.</summary>
        List<RoleRecord> Warlords(List<int> fields)
        {
            int day = Today();
            return state_.AllRoles(r => r.WarlordDay == day && WarlordFields(r.Level).Count > 0 && fields.Contains(WarlordFields(r.Level)[0]));
        }

        bool Warlord(Session session, int sn, Proto.C2SDungeon.Request request, IntPtr msg)
        {
            RoleRecord role = state_.FindRole(sn);
            List<int> fields = role == null ? new List<int>() : WarlordFields(role.Level);
            switch (request)
            {
            case Proto.C2SDungeon.Request.WarlordsData:
                if (fields.Count == 0)
                {
                    Log("dropped warlords data of " + sn + ": no bracket of level " + (role == null ? 0 : role.Level));
                    return true;
                }
                int day = Today();
                List<RoleRecord> others = Warlords(fields);
                int side = role.WarlordDay == day ? role.WarlordSide
                    : others.FindAll(r => r.WarlordSide == Lords).Count < others.FindAll(r => r.WarlordSide == DongZhuo).Count ? Lords : DongZhuo;
                state_.ChangeRole(sn, r =>
                {
                    if (r.WarlordDay != day)
                        r.WarlordField = 0;
                    r.WarlordDay = day;
                    return r.WarlordSide = side;
                });
                List<RoleRecord> all = Warlords(fields);
                SendActivity(session, Proto.C2SActivity.Action.WarlordOpen, m =>
                {
                    Proto.C2SActivity.set_camp(m, side);
                    foreach (int field in fields)
                    {
                        Proto.C2SActivity.add_player_count(m, all.FindAll(r => r.WarlordField == field && r.WarlordSide == DongZhuo).Count);
                        Proto.C2SActivity.add_player_count(m, all.FindAll(r => r.WarlordField == field && r.WarlordSide == Lords).Count);
                    }
                });
                Log(sn + " is on warlords side " + side);
                return true;
            case Proto.C2SDungeon.Request.WarlordsEnter:
                int map = Proto.C2SDungeon.get_dungeon_id(msg);
                if (!fields.Contains(map) || role.WarlordDay != Today())
                {
                    Log("dropped a warlords entry of " + sn + " to " + map + ": not a field of its bracket, or no side today");
                    return true;
                }
                state_.ChangeRole(sn, r => r.WarlordField = map);
                SendActivity(session, Proto.C2SActivity.Action.WarlordScore, m =>
                {
                    Proto.C2SActivity.set_score_dong_zhuo(m, 0);
                    Proto.C2SActivity.set_score_zhu_hou(m, 0);
                    Proto.C2SActivity.set_score(m, 0);
                });
                Log(sn + " enters warlords field " + map);
                return true;
            case Proto.C2SDungeon.Request.WarlordsRank:
                List<RoleRecord> ranked = Warlords(fields);
                ranked.Sort((a, b) => a.Sn.CompareTo(b.Sn));
                SendActivity(session, Proto.C2SActivity.Action.WarlordRank, m =>
                {
                    for (int i = 0; i < ranked.Count; i++)
                    {
                        IntPtr one = Proto.C2SActivity.add_warlord_rank(m);
                        Proto.WarlordRank.set_sn(one, ranked[i].Sn);
                        Proto.WarlordRank.set_rank(one, i + 1);
                        Proto.WarlordRank.set_name(one, ranked[i].Name);
                        Proto.WarlordRank.set_score(one, 0);
                        Proto.WarlordRank.set_camp(one, ranked[i].WarlordSide);
                        Proto.WarlordRank.set_even_cut(one, 0);
                        Proto.WarlordRank.set_field(one, ranked[i].WarlordField);
                    }
                });
                return true;
            }
            return false;
        }
    }
}
