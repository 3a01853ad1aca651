// Stands in for the game server: the offline arena (DUNGEON OfflineArenaInfo and
// OfflineArenaFight). The arena's ranking is kept in memory: a role asking for the arena's state
// joins it at the bottom. A fight (target_sn holding target_rank, above the challenger) is not run
// here: the challenger wins when its fight value is at least the defender's, and then takes the
// defender's rank, the defender its old one: GAME_MESSAGE Event offline_arena_rank {player_a the
// winner, player_b the defender, param the rank taken} to every role in the game. The client has
// no arena window (it reads no answer to the state, the ranking or the award), and no match of
// the battlefield is run: OfflineArenaRank, OfflineArenaGetAward, BattleFieldMatch and
// BattleFieldMatchCancel are logged and dropped.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public partial class GameServer
    {
        /// <summary>The arena's ranking: sns, rank 1 first.</summary>
        readonly List<int> arena_ = new List<int>();

        bool Arena(Session session, int sn, Proto.C2SDungeon.Request request, IntPtr msg)
        {
            if (request == Proto.C2SDungeon.Request.OfflineArenaInfo)
            {
                lock (arena_)
                {
                    if (!arena_.Contains(sn))
                        arena_.Add(sn);
                    Log(sn + " holds arena rank " + (arena_.IndexOf(sn) + 1));
                }
                return true;
            }
            if (request != Proto.C2SDungeon.Request.OfflineArenaFight)
                return false;
            int target = Proto.C2SDungeon.get_target_sn(msg), rank = Proto.C2SDungeon.get_target_rank(msg);
            RoleRecord challenger = state_.FindRole(sn), defender = state_.FindRole(target);
            bool won;
            lock (arena_)
            {
                int mine = arena_.IndexOf(sn);
                if (challenger == null || defender == null || mine < 0 || rank < 1 || rank > mine || arena_[rank - 1] != target)
                {
                    Log("dropped an arena fight of " + sn + " with " + target + " at rank " + rank + ": not a rank above it");
                    return true;
                }
                won = FightValue(challenger) >= FightValue(defender);
                if (won)
                {
                    arena_[rank - 1] = sn;
                    arena_[mine] = target;
                }
            }
            Log("arena fight of " + sn + " with " + target + ": " + (won ? "won rank " + rank : "lost"));
            if (!won)
                return true;
            foreach (KeyValuePair<Session, RoleRecord> one in InGame(null))
            {
                SendInGame(one.Key, Proto.PROTOCAL_TYPE.GAME_MESSAGE, Proto.GameMessage.Create, Proto.GameMessage.Free, Proto.GameMessage.Serialize, m =>
                {
                    Proto.GameMessage.set_type(m, Proto.GameMessage.Type.Event);
                    Proto.GameMessage.set_sub_type(m, Proto.GameMessage.SubType.offline_arena_rank);
                    IntPtr details = Proto.GameMessage.get_details(m);
                    Proto.GameMessage.Details.set_player_a(details, challenger.Name);
                    Proto.GameMessage.Details.set_player_b(details, defender.Name);
                    Proto.GameMessage.Details.set_param(details, rank);
                });
            }
            return true;
        }
    }
}
