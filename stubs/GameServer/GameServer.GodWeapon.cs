// Stands in for the game server: the magic weapon (ERANK, Proto.GodWeapon, subid a
// Proto.GodWeapon.Request), kept per role, with the weapons of GodWeaponReference.txt and the
// costs of the misc row godweapon_config that the client reads. Its answers are the ERANK
// messages MainPlayer.OnGodWeapon reads (refid, step, luckyvalue):
//   Increase (refid)   a weapon of the role's occupation one grade (Level) above the step, for
//                      levelup[step]'s items: each try adds baseper (1/10000) to the luck, and when
//                      the luck would reach 10000 the weapon is the role's, at its grade, luck 0.
//   Reset (refid)      another weapon of the same grade, for the worn weapon's first RecastCost.
// The items taken go first, as the bag's item counts. A request for a wrong weapon or one the bag
// cannot pay is logged and dropped. The soul stones (SoulInsert, SoulLevelUp) are logged and
// dropped: OnGodWeapon reads no stone from the answer.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public class GodWeaponRecord
    {
        public int RefId { get; set; }
        public int Step { get; set; }
        public int Lucky { get; set; }
    }

    public partial class RoleRecord
    {
        public GodWeaponRecord GodWeapon { get; set; } = new GodWeaponRecord();
    }

    public partial class GameServer
    {
        const int GodWeaponLuckyFull = 10000;

        GodWeaponReferenceManager godWeapons_;
        GodWeaponConfig godWeaponCosts_;

        void OnGodWeapon(Session session, IntPtr msg)
        {
            Proto.GodWeapon.Request request = (Proto.GodWeapon.Request)Proto.GodWeapon.get_subid(msg);
            int sn = session.InGameSn;
            if (request != Proto.GodWeapon.Request.Increase && request != Proto.GodWeapon.Request.Reset)
            {
                Log("dropped god weapon " + request + " of " + sn + ": no soul stone is kept here");
                return;
            }
            if (godWeapons_ == null)
            {
                godWeapons_ = ConfigRows.Table<GodWeaponReferenceManager, GodWeaponReference>();
                godWeaponCosts_ = ConfigRows.Misc<GodWeaponConfig>("godweapon_config") ?? new GodWeaponConfig { levelup = new GodWeaponLevelUp[0] };
            }
            int refId = Proto.GodWeapon.get_refid(msg);
            GodWeaponReference wanted = godWeapons_.GetReference(refId);
            SortedDictionary<int, int> changed = new SortedDictionary<int, int>();
            string refused = null;
            GodWeaponRecord weapon = state_.ChangeRole(sn, role =>
            {
                GodWeaponRecord w = role.GodWeapon;
                int costItem, costCount;
                if (request == Proto.GodWeapon.Request.Increase)
                {
                    if (wanted == null || wanted.Occupation != role.Occupation || wanted.Level != w.Step + 1 || w.Step >= godWeaponCosts_.levelup.Length)
                    {
                        refused = "weapon " + refId + " is not the next grade";
                        return null;
                    }
                    costItem = godWeaponCosts_.levelup[w.Step].ItemCostID;
                    costCount = godWeaponCosts_.levelup[w.Step].ItemCostCount;
                }
                else
                {
                    GodWeaponReference worn = godWeapons_.GetReference(w.RefId);
                    if (worn == null || wanted == null || wanted.ID == worn.ID || wanted.Occupation != role.Occupation || wanted.Level != worn.Level
                        || worn.RecastCost == null || worn.RecastCost.Length == 0)
                    {
                        refused = "weapon " + refId + " is no recast of " + w.RefId;
                        return null;
                    }
                    costItem = worn.RecastCost[0].ItemCostID;
                    costCount = worn.RecastCost[0].ItemCostCount;
                }
                if (!TakeItems(role, costItem, costCount, changed))
                {
                    refused = "costs " + costCount + " of item " + costItem;
                    return null;
                }
                if (request == Proto.GodWeapon.Request.Reset)
                    w.RefId = refId;
                else if (w.Lucky + godWeaponCosts_.levelup[w.Step].baseper >= GodWeaponLuckyFull)
                {
                    w.RefId = refId;
                    w.Step = wanted.Level;
                    w.Lucky = 0;
                }
                else
                    w.Lucky += godWeaponCosts_.levelup[w.Step].baseper;
                return new GodWeaponRecord { RefId = w.RefId, Step = w.Step, Lucky = w.Lucky };
            });
            if (weapon == null)
            {
                Log("dropped god weapon " + request + " of " + sn + ": " + (refused ?? "no such role"));
                return;
            }
            foreach (KeyValuePair<int, int> one in changed)
                SendItemCount(session, one.Key, one.Value);
            SendInGame(session, Proto.PROTOCAL_TYPE.ERANK, Proto.GodWeapon.Create, Proto.GodWeapon.Free, Proto.GodWeapon.Serialize, m =>
            {
                Proto.GodWeapon.set_refid(m, weapon.RefId);
                Proto.GodWeapon.set_step(m, weapon.Step);
                Proto.GodWeapon.set_luckyvalue(m, weapon.Lucky);
            });
            Log("god weapon " + request + " of " + sn + ": weapon " + weapon.RefId + ", step " + weapon.Step + ", luck " + weapon.Lucky);
        }
    }
}
