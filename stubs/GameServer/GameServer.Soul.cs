// Stands in for the game server: the souls and their deploy positions (MISC, Proto.Misc), kept per
// role, with the souls of SoulReference.txt that the client reads. Its answers are the MISC
// messages MainPlayer.OnMisc reads:
//   ObtainSoul (soul_ref)      a level 1 soul of a ref the table has, in the first free slot
//                              (0 .. Proto.PropertyType.SOUL_COUNT-1): SetSoul (index, soul).
//   SealSoul (soul_index)      the soul is taken away and its SealedProduce of its level goes into
//                              the bag: the items, then SetSoul (index) with no soul.
//   UpgradeSoul (soul_index, soul_prop)
//                              one step more (five steps make a level, as the client's Soul
//                              counts them), while the soul's level is below the role's, for the
//                              items of its LevelUpConsume (as Soul.LevelUpCost picks them): the
//                              bag's item counts, SetSoul with the soul, then SoulLevelupResult.
//   RiseSoul (soul_index)      the soul becomes the main soul (slot 0, which takes its slot):
//                              ExchangeSoul (index, 0).
//   DeploySoul (deploy_pos, bind_soul)
//                              the soul is bound to the position (0 .. SOUL_DEPLOY_COUNT-1) and any
//                              other soul on it unbound: SetSoul with the bound soul.
//   TurnSoul                   the role takes its main soul's form (slot 0) for the soul's
//                              turn_time seconds, once its CD (ms) from the last turn is over:
//                              SetCD (CDTYPE_SOULCD, kind 0, the CD), then a SYNC_EVENT Property
//                              STATE with the TURN_SOUL bit (the client's IsSoulMode), and STATE
//                              without it when turn_time is over.
// The souls go out at entering, in PlayerInfo soul. A request on an empty slot, a full set of
// slots or a position out of range, and a TurnSoul with no main soul or within the CD, is logged
// and dropped (the client's code checks them before it sends). The deploy positions open at entering
// (GameServer.SoulDeploy.cs, which answers SpiritDeploy with SetDeploy), so AddDeploy is not sent.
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
        /// <summary>Unix milliseconds of the last TurnSoul taken.</summary>
        public long SoulTurnedAt { get; set; }
    }

    public partial class GameServer
    {
        const int SoulStepsPerLevel = 5;

        SoulManager soulRows_;

        SoulManager SoulRows
        {
            get { return soulRows_ ?? (soulRows_ = ConfigRows.Table<SoulManager, SoulReference>()); }
        }

        void MiscSoul(Session session, int sn, Proto.Misc.Request request, IntPtr msg)
        {
            int index = Proto.Misc.get_soul_index(msg);
            string refused = null;
            SortedDictionary<int, int> taken = new SortedDictionary<int, int>();
            List<ItemRecord> sealedItems = null;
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
                        if (SoulRows.GetReference(refId) == null || free >= Proto.PropertyType.SOUL_COUNT)
                        {
                            refused = free < Proto.PropertyType.SOUL_COUNT ? "no soul " + refId : "no free soul slot";
                            return null;
                        }
                        soul = new SoulRecord { Index = free, RefId = refId, Level = 1 };
                        role.Souls.Add(soul);
                        return Copy(soul);
                    }
                case Proto.Misc.Request.SealSoul:
                    {
                        if (soul == null)
                            break;
                        SoulReference sealedRow = SoulRows.GetReference(soul.RefId);
                        List<SoulItemConfig> produce = sealedRow == null ? null : sealedRow.GetSealedProduce(soul.Level, soul.Step);
                        sealedItems = GiveItemsLocked(role, (produce ?? new List<SoulItemConfig>()).ConvertAll(one => new KeyValuePair<int, int>(one.item_ref, one.item_count)));
                        if (sealedItems == null)
                        {
                            refused = "no room in the bag";
                            return null;
                        }
                    }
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
                    SoulReference row = SoulRows.GetReference(soul.RefId);
                    SoulItemConfig cost = row == null ? new SoulItemConfig() : row.GetLevelUpConsume(soul.Level, soul.Step);
                    if (!TakeItems(role, cost.item_ref, cost.item_count, taken))
                    {
                        refused = "a step costs " + cost.item_count + " of item " + cost.item_ref;
                        return null;
                    }
                    if (++soul.Step >= SoulStepsPerLevel)
                    {
                        soul.Step = 0;
                        soul.Level++;
                    }
                    return Copy(soul);
                case Proto.Misc.Request.RiseSoul:
                    {
                        if (soul == null)
                            break;
                        SoulRecord main = role.Souls.Find(s => s.Index == 0);
                        if (main != null)
                            main.Index = index;
                        soul.Index = 0;
                        return Copy(soul);
                    }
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
            SendFightValue(session, sn);
            if (request == Proto.Misc.Request.RiseSoul)
            {
                SendMisc(session, Proto.Misc.Action.ExchangeSoul, m =>
                {
                    IntPtr exchange = Proto.Misc.get_exchange_soul(m);
                    Proto.Misc.ExchangeSoul.set_index1(exchange, index);
                    Proto.Misc.ExchangeSoul.set_index2(exchange, 0);
                });
                Log("RiseSoul of " + sn + ": slot " + index + " is the main soul");
                return;
            }
            foreach (KeyValuePair<int, int> one in taken)
                SendItemCount(session, one.Key, one.Value);
            if (sealedItems != null)
                SendAddedItems(session, sealedItems);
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

        void MiscTurnSoul(Session session, int sn)
        {
            string refused = null;
            SoulReference row = state_.ChangeRole(sn, role =>
            {
                SoulRecord main = role.Souls.Find(s => s.Index == 0);
                SoulReference r = main == null ? null : SoulRows.GetReference(main.RefId);
                long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                if (r == null)
                    refused = "no main soul";
                else if (now < role.SoulTurnedAt + (long)r.CD)
                    refused = "the soul's CD is not over";
                else
                    role.SoulTurnedAt = now;
                return refused == null ? r : null;
            });
            if (row == null)
            {
                Log("dropped TurnSoul of " + sn + ": " + (refused ?? "no such role"));
                return;
            }
            SendMisc(session, Proto.Misc.Action.SetCD, m =>
            {
                IntPtr cd = Proto.Misc.get_set_cd(m);
                Proto.Misc.SetCD.set_type(cd, (int)Proto.C2SMisc.ClearCD.CDType.CDTYPE_SOULCD);
                Proto.Misc.SetCD.set_kind(cd, 0);
                Proto.Misc.SetCD.set_cd(cd, (int)row.CD);
            });
            SendProperty(session, sn, PropertyType.STATE, 1 << (int)EntityStateMask.TURN_SOUL);
            System.Threading.Tasks.Task.Delay((int)(row.turn_time * 1000)).ContinueWith(_ =>
            {
                foreach (KeyValuePair<Session, RoleRecord> one in InGame(r => r.Sn == sn))
                    SendProperty(one.Key, sn, PropertyType.STATE, 0);
            });
            Log("TurnSoul of " + sn + ": soul " + row.ID + " for " + row.turn_time + " s");
        }

        /// <summary>The role's souls, in the enter-game PlayerInfo soul (as MainPlayer.SoulReadAll reads them).</summary>
        static void FillSouls(IntPtr info, RoleRecord role)
        {
            if (role.Souls.Count == 0)
                return;
            IntPtr souls = Proto.PlayerInfo.get_soul(info);
            foreach (SoulRecord s in role.Souls)
            {
                Proto.SoulArray.add_index(souls, s.Index);
                IntPtr soul = Proto.SoulArray.add_soul(souls);
                Proto.Soul.set_refid(soul, s.RefId);
                Proto.Soul.set_level(soul, s.Level);
                Proto.Soul.set_step(soul, s.Step);
                Proto.Soul.set_bind_deploy(soul, s.BindDeploy);
                Proto.Soul.set_levelup_lucky(soul, s.LevelupLucky);
            }
        }

        static SoulRecord Copy(SoulRecord s)
        {
            return new SoulRecord { Index = s.Index, RefId = s.RefId, Level = s.Level, Step = s.Step, BindDeploy = s.BindDeploy, LevelupLucky = s.LevelupLucky };
        }
    }
}
