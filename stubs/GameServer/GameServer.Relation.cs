// Stands in for the game server: friends and the blacklist (RELATE, Proto.Relation), kept per role
// as the other role's sn and its relation bits (Friend 1, Black 2; a role is on one list at a
// time). The lists' limits are the misc row relationship (MaxFriend, MaxBlack). Answers, as the
// client's MainPlayer.ProcessRelation reads them:
//   DigestList  every relation of the role: the other's name, bits, level, occupation, camp,
//               fight value and whether it is in the game.
//   Add         (sn, else name; rs) NoPlayer when there is no such role (or it is the role
//               itself), ListFull when the list of rs holds its limit, else OK: the bits become
//               rs and mem is the other role.
//   Delete      (sn, rs) the bits of rs are taken off: OK with the other's sn and name; NoPlayer
//               when it was on no such list.
//   Info        (name, the search) OK with mem the role of that name; NoPlayer when there is none.
// A role added as a friend, when in the game, gets BacameFriend with mem the adder; a role entering
// or leaving the game is told to the roles in the game that hold it as a friend: PeerOnlineChange
// (sn, online).
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        /// <summary>The other role's sn to its relation bits.</summary>
        public Dictionary<int, int> Relations { get; set; } = new Dictionary<int, int>();
    }

    public partial class GameServer
    {
        readonly Model.RelationshipConfig relationship_ = ConfigRows.Misc<Model.RelationshipConfig>("relationship") ?? new Model.RelationshipConfig();

        void OnRelation(Session session, IntPtr msg)
        {
            Proto.Relation.Action action = Proto.Relation.get_action(msg);
            int sn = session.InGameSn;
            int otherSn = Proto.Relation.get_sn(msg);
            string name = Proto.Relation.get_name(msg);
            int rs = Proto.Relation.get_rs(msg);
            RoleRecord other = otherSn != 0 ? state_.FindRole(otherSn) : state_.FindRoleByName(name);
            Proto.Relation.ErrorCode error = Proto.Relation.ErrorCode.OK;
            switch (action)
            {
            case Proto.Relation.Action.DigestList:
                SendDigests(session, sn);
                return;
            case Proto.Relation.Action.Info:
                other = state_.FindRoleByName(name);
                if (other == null)
                    error = Proto.Relation.ErrorCode.NoPlayer;
                break;
            case Proto.Relation.Action.Add:
                if (other == null || other.Sn == sn || (rs != Relation.RS_FRIEND && rs != Relation.RS_BLACKLIST))
                {
                    error = Proto.Relation.ErrorCode.NoPlayer;
                    break;
                }
                int limit = rs == Relation.RS_FRIEND ? relationship_.MaxFriend : relationship_.MaxBlack;
                error = state_.ChangeRole(sn, role =>
                {
                    int held = 0;
                    foreach (KeyValuePair<int, int> one in role.Relations)
                        if ((one.Value & rs) != 0 && one.Key != other.Sn)
                            held++;
                    if (held >= limit)
                        return Proto.Relation.ErrorCode.ListFull;
                    role.Relations[other.Sn] = rs;
                    return Proto.Relation.ErrorCode.OK;
                });
                if (error == Proto.Relation.ErrorCode.OK && rs == Relation.RS_FRIEND)
                    TellBecameFriend(sn, other.Sn);
                break;
            case Proto.Relation.Action.Delete:
                error = state_.ChangeRole(sn, role =>
                {
                    int bits;
                    if (!role.Relations.TryGetValue(otherSn, out bits) || (bits & rs) == 0)
                        return Proto.Relation.ErrorCode.NoPlayer;
                    if ((bits & ~rs) == 0)
                        role.Relations.Remove(otherSn);
                    else
                        role.Relations[otherSn] = bits & ~rs;
                    return Proto.Relation.ErrorCode.OK;
                });
                break;
            default:
                Log("dropped relation " + action + " of " + sn + ": not kept here");
                return;
            }
            Log("relation " + action + " of " + sn + " with " + (other == null ? name : other.Name) + " (" + rs + "): " + error);
            SendInGame(session, Proto.PROTOCAL_TYPE.RELATE, Proto.Relation.Create, Proto.Relation.Free, Proto.Relation.Serialize, m =>
            {
                Proto.Relation.set_action(m, action);
                Proto.Relation.set_errorcode(m, (int)error);
                Proto.Relation.set_rs(m, rs);
                Proto.Relation.set_sn(m, other == null ? otherSn : other.Sn);
                Proto.Relation.set_name(m, other == null ? name ?? string.Empty : other.Name);
                if (other != null && error == Proto.Relation.ErrorCode.OK)
                    FillRelationMem(Proto.Relation.get_mem(m), other, action == Proto.Relation.Action.Add ? rs : 0);
            });
        }

        static void FillRelationMem(IntPtr mem, RoleRecord other, int bits)
        {
            Proto.RelationMem.set_sn(mem, other.Sn);
            Proto.RelationMem.set_name(mem, other.Name);
            Proto.RelationMem.set_bits(mem, bits);
            Proto.RelationMem.set_your_level(mem, other.Level);
            Proto.RelationMem.set_your_occupation(mem, other.Occupation);
            Proto.RelationMem.set_your_camp(mem, other.Camp);
            Proto.RelationMem.set_your_fightvalue(mem, FightValue(other));
        }

        /// <summary>The role other, when in the game, is told that the role sn has added it as a friend.</summary>
        void TellBecameFriend(int sn, int other)
        {
            RoleRecord adder = state_.FindRole(sn);
            foreach (KeyValuePair<Session, RoleRecord> one in InGame(r => r.Sn == other))
                SendInGame(one.Key, Proto.PROTOCAL_TYPE.RELATE, Proto.Relation.Create, Proto.Relation.Free, Proto.Relation.Serialize, m =>
                {
                    Proto.Relation.set_action(m, Proto.Relation.Action.BacameFriend);
                    FillRelationMem(Proto.Relation.get_mem(m), adder, Relation.RS_FRIEND);
                });
        }

        /// <summary>The roles in the game that hold role as a friend are told it entered or left the game.</summary>
        void TellFriendsOnline(RoleRecord role, bool online)
        {
            List<int> friends = state_.AllRoles(r => r.Relations.TryGetValue(role.Sn, out int bits) && (bits & Relation.RS_FRIEND) != 0).ConvertAll(r => r.Sn);
            foreach (KeyValuePair<Session, RoleRecord> one in InGame(r => friends.Contains(r.Sn)))
                SendInGame(one.Key, Proto.PROTOCAL_TYPE.RELATE, Proto.Relation.Create, Proto.Relation.Free, Proto.Relation.Serialize, m =>
                {
                    Proto.Relation.set_action(m, Proto.Relation.Action.PeerOnlineChange);
                    Proto.Relation.set_sn(m, role.Sn);
                    Proto.Relation.set_online(m, online);
                });
        }

        void SendDigests(Session session, int sn)
        {
            Dictionary<int, int> relations = state_.ChangeRole(sn, role => new Dictionary<int, int>(role.Relations));
            if (relations == null)
                return;
            List<int> online = InGame(null).ConvertAll(p => p.Value.Sn);
            SendInGame(session, Proto.PROTOCAL_TYPE.RELATE, Proto.Relation.Create, Proto.Relation.Free, Proto.Relation.Serialize, m =>
            {
                Proto.Relation.set_action(m, Proto.Relation.Action.DigestList);
                foreach (KeyValuePair<int, int> one in relations)
                {
                    RoleRecord other = state_.FindRole(one.Key);
                    if (other == null)
                        continue;
                    IntPtr d = Proto.Relation.add_digests(m);
                    Proto.RelationDigest.set_sn(d, other.Sn);
                    Proto.RelationDigest.set_name(d, other.Name);
                    Proto.RelationDigest.set_bits(d, one.Value);
                    Proto.RelationDigest.set_level(d, other.Level);
                    Proto.RelationDigest.set_occupation(d, other.Occupation);
                    Proto.RelationDigest.set_camp(d, other.Camp);
                    Proto.RelationDigest.set_fight_value(d, FightValue(other));
                    Proto.RelationDigest.set_online(d, online.Contains(other.Sn));
                }
            });
            Log("relation list of " + sn + ": " + relations.Count);
        }
    }
}
