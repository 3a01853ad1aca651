// Stands in for the game server: duels (PVP, Proto.PVP, subid a Proto.PVP.Request). Answers are
// the PVP messages the client's MainPlayer.OnPVP reads (subid a Proto.PVP.Type):
//   Ask (sn the target)       the target, another role in the game, is invited: Invite {sn, name of
//                             the asker} to the target; the invitation is kept until agreed or
//                             refused.
//   Agree (sn the asker)      an invitation kept from the asker is fought out: the role of the
//                             higher fight value wins, equal values draw; Result {result a
//                             PVPResult as each side sees it} to both.
//   Refuse                    every invitation kept for the sender goes; the askers are not told
//                             (the client reads no answer to it).
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public partial class GameServer
    {
        // PVPResult, as the client's PVPResultUI reads it.
        const int PvpWin = 0, PvpFail = 1, PvpDraw = 2;

        /// <summary>Target sn to the sns of the roles that invited it.</summary>
        readonly Dictionary<int, List<int>> pvpInvites_ = new Dictionary<int, List<int>>();

        void OnPvp(Session session, IntPtr msg)
        {
            Proto.PVP.Request request = (Proto.PVP.Request)Proto.PVP.get_subid(msg);
            int sn = session.InGameSn;
            int other = Proto.PVP.get_sn(msg);
            switch (request)
            {
            case Proto.PVP.Request.Ask:
                PvpAsk(sn, other);
                break;
            case Proto.PVP.Request.Agree:
                PvpAgree(sn, other);
                break;
            case Proto.PVP.Request.Refuse:
                lock (pvpInvites_)
                    pvpInvites_.Remove(sn);
                Log("duel invitations of " + sn + " refused");
                break;
            default:
                Log("dropped pvp " + request + " of " + sn);
                break;
            }
        }

        void PvpAsk(int sn, int target)
        {
            List<KeyValuePair<Session, RoleRecord>> to = InGame(r => r.Sn == target);
            RoleRecord asker = state_.FindRole(sn);
            if (target == sn || to.Count == 0 || asker == null)
            {
                Log("dropped a duel of " + sn + " with " + target + ": not another role in the game");
                return;
            }
            lock (pvpInvites_)
            {
                if (!pvpInvites_.TryGetValue(target, out List<int> askers))
                    pvpInvites_[target] = askers = new List<int>();
                if (!askers.Contains(sn))
                    askers.Add(sn);
            }
            SendInGame(to[0].Key, Proto.PROTOCAL_TYPE.PVP, Proto.PVP.Create, Proto.PVP.Free, Proto.PVP.Serialize, m =>
            {
                Proto.PVP.set_subid(m, (int)Proto.PVP.Type.Invite);
                Proto.PVP.set_sn(m, asker.Sn);
                Proto.PVP.set_name(m, asker.Name);
            });
            Log(sn + " invites " + target + " to a duel");
        }

        void PvpAgree(int sn, int asker)
        {
            lock (pvpInvites_)
            {
                if (!pvpInvites_.TryGetValue(sn, out List<int> askers) || !askers.Remove(asker))
                {
                    Log("dropped a duel agree of " + sn + ": no invitation of " + asker);
                    return;
                }
            }
            List<KeyValuePair<Session, RoleRecord>> both = InGame(r => r.Sn == sn || r.Sn == asker);
            if (both.Count < 2)
            {
                Log("dropped a duel of " + asker + " and " + sn + ": one of them left the game");
                return;
            }
            foreach (KeyValuePair<Session, RoleRecord> one in both)
            {
                int mine = FightValue(one.Value);
                int theirs = FightValue(both.Find(p => p.Value.Sn != one.Value.Sn).Value);
                int result = mine > theirs ? PvpWin : mine < theirs ? PvpFail : PvpDraw;
                SendInGame(one.Key, Proto.PROTOCAL_TYPE.PVP, Proto.PVP.Create, Proto.PVP.Free, Proto.PVP.Serialize, m =>
                {
                    Proto.PVP.set_subid(m, (int)Proto.PVP.Type.Result);
                    Proto.PVP.set_result(m, result);
                });
            }
            Log("duel of " + asker + " and " + sn + " fought");
        }
    }
}
