// Stands in for the game server: the souls and their deploy positions (MISC, Proto.Misc), kept per
// role. Its answers are the MISC messages MainPlayer.OnMisc reads:
//   ObtainSoul (soul_ref)      a level 1 soul of that ref in the first free slot
//                              (0 .. Proto.PropertyType.SOUL_COUNT-1): SetSoul (index, soul).
//   SealSoul (soul_index)      the soul is taken away: SetSoul (index) with no soul.
//   UpgradeSoul (soul_index, soul_prop)
//                              one step more (five steps make a level, as the client's Soul
//                              counts them), while the soul's level is below the role's:
//                              SetSoul with the soul, then SoulLevelupResult (result true).
//   DeploySoul (deploy_pos, bind_soul)
//                              the soul is bound to the position (0 .. SOUL_DEPLOY_COUNT-1) and any
//                              other soul on it unbound: SetSoul with the bound soul.
// A request on an empty slot, a full set of slots or a position out of range is logged and
// dropped. TurnSoul and RiseSoul need the soul tables, which the server does not have: logged and
// dropped. No request swaps two slots, so ExchangeSoul is not sent. The deploy positions open at
// entering (GameServer.SoulDeploy.cs, which answers SpiritDeploy with SetDeploy), so AddDeploy is
// not sent.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public class SoulRecord
    {
        public int Index { get; set; }
        public int RefId { get; set; }
        public int Level { get; set; }
        public int Step { get; set; }
        public int BindDeploy { get; set; } = -1;
        public int LevelupLucky { get; set; }
    }

    public partial class RoleRecord
    {
        public List<SoulRecord> Souls { get; set; } = new List<SoulRecord>();
    }

    public partial class GameServer
    {
        const int SoulStepsPerLevel = 5;

        void MiscSoul(Session session, int sn, Proto.Misc.Request request, IntPtr msg)
        {
            int index = Proto.Misc.get_soul_index(msg);
            string refused = null;
            SoulRecord changed = state_.ChangeRole(sn, role =>
            {
                SoulRecord soul = role.Souls.Find(s => s.Index == index);
                switch (request)
                {
                case Proto.Misc.Request.ObtainSoul:
                    {
                        int refId = Proto.Misc.get_soul_ref(msg);
                        int free = 0;
                        while (free < Proto.PropertyType.SOUL_COUNT && role.Souls.Exists(s => s.Index == free))
                            free++;
                        if (refId <= 0 || free >= Proto.PropertyType.SOUL_COUNT)
                        {
                            refused = refId <= 0 ? "no soul " + refId : "no free soul slot";
                            return null;
                        }
                        soul = new SoulRecord { Index = free, RefId = refId, Level = 1 };
                        role.Souls.Add(soul);
                        return Copy(soul);
                    }
                case Proto.Misc.Request.SealSoul:
                    if (soul == null)
                        break;
                    role.Souls.Remove(soul);
                    return new SoulRecord { Index = index, RefId = 0 };
                case Proto.Misc.Request.UpgradeSoul:
                    if (soul == null)
                        break;
                    if (soul.Level >= role.Level)
                    {
                        refused = "soul level " + soul.Level + " is not below the role's " + role.Level;
                        return null;
                    }
                    if (++soul.Step >= SoulStepsPerLevel)
                    {
                        soul.Step = 0;
                        soul.Level++;
                    }
                    return Copy(soul);
                case Proto.Misc.Request.DeploySoul:
                    {
                        int pos = Proto.Misc.get_deploy_pos(msg);
                        int bind = Proto.Misc.get_bind_soul(msg);
                        soul = role.Souls.Find(s => s.Index == bind);
                        index = bind;
                        if (soul == null)
                            break;
                        if (pos < 0 || pos >= Proto.ClientData.SOUL_DEPLOY_COUNT)
                        {
                            refused = "no deploy position " + pos;
                            return null;
                        }
                        foreach (SoulRecord other in role.Souls)
                            if (other.BindDeploy == pos)
                                other.BindDeploy = -1;
                        soul.BindDeploy = pos;
                        return Copy(soul);
                    }
                }
                refused = "no soul in slot " + index;
                return null;
            });
            if (changed == null)
            {
                Log("dropped " + request + " of " + sn + ": " + (refused ?? "no such role"));
                return;
            }
            SendMisc(session, Proto.Misc.Action.SetSoul, m =>
            {
                IntPtr set = Proto.Misc.get_set_soul(m);
                Proto.Misc.SetSoul.set_index(set, changed.Index);
                if (changed.RefId == 0)
                    return;
                IntPtr soul = Proto.Misc.SetSoul.get_soul(set);
                Proto.Soul.set_refid(soul, changed.RefId);
                Proto.Soul.set_level(soul, changed.Level);
                Proto.Soul.set_step(soul, changed.Step);
                Proto.Soul.set_bind_deploy(soul, changed.BindDeploy);
                Proto.Soul.set_levelup_lucky(soul, changed.LevelupLucky);
            });
            if (request == Proto.Misc.Request.UpgradeSoul)
                SendMisc(session, Proto.Misc.Action.SoulLevelupResult, m => Proto.Misc.SoulLevelupResult.set_result(Proto.Misc.get_soul_levelup_result(m), true));
            Log(request + " of " + sn + ": slot " + changed.Index + (changed.RefId == 0 ? " emptied" : " soul " + changed.RefId + " level " + changed.Level + " step " + changed.Step + " deploy " + changed.BindDeploy));
        }

        static SoulRecord Copy(SoulRecord s)
        {
            return new SoulRecord { Index = s.Index, RefId = s.RefId, Level = s.Level, Step = s.Step, BindDeploy = s.BindDeploy, LevelupLucky = s.LevelupLucky };
        }
    }
}
