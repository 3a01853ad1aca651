// Stands in for the game server: the world boss (DUNGEON WorldBossEnter and WorldBossRankList,
// answered in ACTIVITY messages that the client's MainPlayer.OnActivityData reads). One boss a day
// (UTC) of BossMaxHp (no table holds its hit points); no fight is run here, so each entry deals
// the role's fight value in damage, which is its score of the day:
//   WorldBossEnter      WorldBoss {hp, max_hp, score} to the role
//   WorldBossRankList   WorldBossRank {contest_rank: the day's roles by damage, then the older}
// The king defence (the config king_defence's MapRefId) is a dungeon (GameServer.Dungeon.cs) that
// ends at once, all its waves beaten: before its end goes KingDefenceWave {wave the last of the
// config's MaxWave (counted from 0), count 0 enemies left}. No table holds the king's hit points
// or a wave's enemies, so KingDefence {hp, max_hp, count} is not sent; nor does one list the king
// defence shop's items, so BuyAndUseItemInKingDefence (item_index) is logged and dropped.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        public int BossDay { get; set; }
        public int BossDamage { get; set; }
    }

    public partial class GameServer
    {
        const int BossMaxHp = 100000;

        /// <summary>The boss's hit points left today.</summary>
        int BossHp()
        {
            int day = Today(), dealt = 0;
            foreach (RoleRecord r in state_.AllRoles(null))
                if (r.BossDay == day)
                    dealt += r.BossDamage;
            return Math.Max(0, BossMaxHp - dealt);
        }

        static readonly KingDefenceConfig kingDefence_ = ConfigRows.Misc<KingDefenceConfig>("king_defence") ?? new KingDefenceConfig();

        /// <summary>A dungeon that ended: the king defence's last wave, when it is the king defence.</summary>
        void KingDefenceEnded(Session session, int map)
        {
            if (map != kingDefence_.MapRefId || kingDefence_.MaxWave <= 0)
                return;
            SendActivity(session, Proto.C2SActivity.Action.KingDefenceWave, m =>
            {
                Proto.C2SActivity.set_wave(m, kingDefence_.MaxWave - 1);
                Proto.C2SActivity.set_count(m, 0);
            });
        }

        /// <summary>Handles the world boss requests; false for other requests.</summary>
        bool WorldBoss(Session session, int sn, Proto.C2SDungeon.Request request)
        {
            int day = Today();
            if (request == Proto.C2SDungeon.Request.WorldBossEnter)
            {
                int hp = BossHp();
                int score = state_.ChangeRole(sn, r =>
                {
                    if (r.BossDay != day)
                        r.BossDamage = 0;
                    r.BossDay = day;
                    r.BossDamage += Math.Min(hp, FightValue(r));
                    return r.BossDamage;
                });
                hp = BossHp();
                SendActivity(session, Proto.C2SActivity.Action.WorldBoss, m =>
                {
                    Proto.C2SActivity.set_hp(m, hp);
                    Proto.C2SActivity.set_max_hp(m, BossMaxHp);
                    Proto.C2SActivity.set_score(m, score);
                });
                Log(sn + " fights the world boss: " + score + " damage today, " + hp + " left");
                return true;
            }
            if (request == Proto.C2SDungeon.Request.WorldBossRankList)
            {
                List<KeyValuePair<RoleRecord, int>> ranked = new List<KeyValuePair<RoleRecord, int>>();
                foreach (RoleRecord r in state_.AllRoles(null))
                    if (r.BossDay == day && r.BossDamage > 0)
                        ranked.Add(new KeyValuePair<RoleRecord, int>(r, r.BossDamage));
                ranked.Sort((a, b) => a.Value != b.Value ? b.Value.CompareTo(a.Value) : a.Key.Sn.CompareTo(b.Key.Sn));
                SendActivity(session, Proto.C2SActivity.Action.WorldBossRank, m => FillContestRank(Proto.C2SActivity.get_contest_rank(m), ranked, -1));
                return true;
            }
            return false;
        }
    }
}
