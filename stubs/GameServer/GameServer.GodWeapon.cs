// Stands in for the game server: the magic weapon (ERANK, Proto.GodWeapon, subid a
// Proto.GodWeapon.Request), kept per role, with the weapons of GodWeaponReference.txt and the
// costs of the misc row godweapon_config that the client reads. Its answers are the ERANK
// messages MainPlayer.OnGodWeapon reads (refid, step, luckyvalue):
//   Increase (refid)   a weapon of the role's occupation one grade (Level) above the step, for
//                      levelup[step]'s items: each try adds baseper (1/10000) to the luck, and when
//                      the luck would reach 10000 the weapon is the role's, at its grade, luck 0.
//   Reset (refid)      another weapon of the same grade, for the worn weapon's first RecastCost.
//   SoulInsert (from_index the slot, to_index the bag slot, as MagicWeaponCastSoulWindow sends
//                      them)  one soul stone of the bag (ItemReference isGodWeaponSton, fitting the
//                      weapon's grade: CheckSoulStoneCondition) goes into the slot at level 0; a
//                      stone it replaces is gone, and its level's SOULSTONE_UPGRADE_COST row
//                      (misc_conf p1 the level) gives back p6 money, p7 amount and the items
//                      p8/p9, p10/p11, p12/p13 (the client's GetMiscReferenceForSoulInsert tells them).
//   SoulLevelUp (soul_index)  the slot's stone, below its MaxStar, rises a level for its level's row's
//                      p4/p5 items (GetMiscReferenceForSoulLeveUpCost).
// Every answer carries the weapon and its stones (soul_stone, an ItemArray: the slot, the stone's
// refid with its level as stars); so does ExtData god_weapon at entering.
// The items taken go first, as the bag's item counts. A request for a wrong weapon, a wrong stone
// or one the bag cannot pay is logged and dropped.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public class GodWeaponRecord
    {
        public int RefId { get; set; }
        public int Step { get; set; }
        public int Lucky { get; set; }
        /// <summary>The soul stone in each slot (0: none) and its level.</summary>
        public int[] Stones { get; set; } = new int[Proto.ClientData.GWEAPON_STONE_COUNT_MAX];
        public int[] StoneLevels { get; set; } = new int[Proto.ClientData.GWEAPON_STONE_COUNT_MAX];

        public GodWeaponRecord Copy()
        {
            return new GodWeaponRecord { RefId = RefId, Step = Step, Lucky = Lucky, Stones = (int[])Stones.Clone(), StoneLevels = (int[])StoneLevels.Clone() };
        }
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
            if (request == Proto.GodWeapon.Request.SoulInsert || request == Proto.GodWeapon.Request.SoulLevelUp)
            {
                GodWeaponSoul(session, sn, request, msg);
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
                return w.Copy();
            });
            if (!AnswerGodWeapon(session, sn, request, weapon, refused, changed, null))
                return;
            Log("god weapon " + request + " of " + sn + ": weapon " + weapon.RefId + ", step " + weapon.Step + ", luck " + weapon.Lucky);
        }

        /// <summary>Logs and drops a refused request (weapon null); else sends the bag's counts, what was given back and the weapon. False when dropped.</summary>
        bool AnswerGodWeapon(Session session, int sn, Proto.GodWeapon.Request request, GodWeaponRecord weapon, string refused, SortedDictionary<int, int> changed, Award award)
        {
            if (weapon == null)
            {
                Log("dropped god weapon " + request + " of " + sn + ": " + (refused ?? "no such role"));
                return false;
            }
            foreach (KeyValuePair<int, int> one in changed)
                SendItemCount(session, one.Key, one.Value);
            SendAward(session, award);
            SendInGame(session, Proto.PROTOCAL_TYPE.ERANK, Proto.GodWeapon.Create, Proto.GodWeapon.Free, Proto.GodWeapon.Serialize, m => FillGodWeapon(m, weapon));
            return true;
        }

        /// <summary>The weapon and its soul stones as a Proto.GodWeapon (an answer, or ExtData god_weapon at entering).</summary>
        static void FillGodWeapon(IntPtr m, GodWeaponRecord weapon)
        {
            Proto.GodWeapon.set_refid(m, weapon.RefId);
            Proto.GodWeapon.set_step(m, weapon.Step);
            Proto.GodWeapon.set_luckyvalue(m, weapon.Lucky);
            IntPtr stones = Proto.GodWeapon.get_soul_stone(m);
            for (int i = 0; i < weapon.Stones.Length; i++)
            {
                if (weapon.Stones[i] == 0)
                    continue;
                Proto.ItemArray.add_index(stones, i);
                IntPtr one = Proto.ItemArray.add_items(stones);
                Proto.Item.set_refid(one, weapon.Stones[i]);
                Proto.Item.set_count(one, 1);
                Proto.Item.set_stars(one, weapon.StoneLevels[i]);
            }
        }

        void GodWeaponSoul(Session session, int sn, Proto.GodWeapon.Request request, IntPtr msg)
        {
            bool insert = request == Proto.GodWeapon.Request.SoulInsert;
            int slot = insert ? Proto.GodWeapon.get_from_index(msg) : Proto.GodWeapon.get_soul_index(msg);
            int bagIndex = Proto.GodWeapon.get_to_index(msg);
            MiscConfig[] costs = ConfigRows.MiscConf(MiscConfType.SOULSTONE_UPGRADE_COST);
            SortedDictionary<int, int> changed = new SortedDictionary<int, int>();
            Award award = null;
            string refused = null;
            GodWeaponRecord weapon = state_.ChangeRole(sn, role =>
            {
                GodWeaponRecord w = role.GodWeapon;
                if (slot < 0 || slot >= w.Stones.Length)
                {
                    refused = "no slot " + slot;
                    return null;
                }
                MiscConfig row = Array.Find(costs, c => c.p1 == w.StoneLevels[slot]);
                if (!insert)
                {
                    ItemReference stone = items_.GetReference(w.Stones[slot]);
                    if (stone == null || w.StoneLevels[slot] >= stone.MaxStar || row.p4 == 0 || !TakeItems(role, row.p4, row.p5, changed))
                    {
                        refused = "the stone of slot " + slot + " cannot rise or its cost is not in the bag";
                        return null;
                    }
                    w.StoneLevels[slot]++;
                    return w.Copy();
                }
                ItemRecord put = role.ItemAt(bagIndex);
                ItemReference putRow = put == null ? null : items_.GetReference(put.RefId);
                if (putRow == null || !putRow.CheckSoulStoneCondition(w.Step))
                {
                    refused = "bag slot " + bagIndex + " holds no soul stone for grade " + w.Step;
                    return null;
                }
                if (w.Stones[slot] != 0)
                {
                    int id12, count13;
                    int.TryParse(row.p12, out id12);
                    int.TryParse(row.p13, out count13);
                    award = GiveLocked(role, new List<KeyValuePair<int, int>> { new KeyValuePair<int, int>(row.p8, row.p9),
                        new KeyValuePair<int, int>(row.p10, row.p11), new KeyValuePair<int, int>(id12, count13) }, row.p7, row.p6);
                    if ((refused = award.Refused) != null)
                        return null;
                }
                changed[put.Index] = --put.Count;
                if (put.Count <= 0)
                    role.Bag.Remove(put);
                w.Stones[slot] = put.RefId;
                w.StoneLevels[slot] = 0;
                return w.Copy();
            });
            if (!AnswerGodWeapon(session, sn, request, weapon, refused, changed, award))
                return;
            Log("god weapon " + request + " of " + sn + ": slot " + slot + " holds " + weapon.Stones[slot] + " at level " + weapon.StoneLevels[slot]);
        }
    }
}
