// Stands in for the game server: working on equipment (EQUIP, Proto.Equip, subid a
// Proto.Equip.Request), for a piece in the role's bag (bag_type 0) or worn (bag_type 1, the slot
// its part; GameServer.Wear.cs). A piece is an item that does not stack; its stars, quality and random properties are kept
// with the role by the item's serial. An enhance costs the row of misc_conf 7 EQUIP_ENCHANCE_COST
// for the piece's stars (p1): p2 money and p5 of item p4 from the bag, and with must_success (the
// client's "success is sure") its p3 amount too; the materials of the others are the bag slots
// named in item_index (not the piece itself): one item is taken from each. What is taken is sent
// as the bag's item counts (GameServer.Items.cs), the money (SYNC_EVENT Property) and the amount
// (STORE_2 SYNC_AMOUNT). Its answers are the EQUIP messages the client's MainPlayer.ProcessEquip
// reads:
//   EnchanceLevelUp     paid, the stars rise two at the row's p7 in 10000, else one at its p6
//                       (one for sure with must_success), up to the item row's MaxStar; a rise
//                       or not, the day's EQUIP_ENCHANCE activity option counts one
//                       (GameServer.Welfare.cs):
//                       StarsResult (success, slot, stars).
//   QualityLevelUp      with a material the quality rises one, from the item table's quality up
//                       to MaxQuality: QualityResult.
//   RandomProperty      with a material new random properties are drawn and held until confirmed
//                       (each an id that HoldEffectType defines, 1 .. PWrapDefProbability, from
//                       the piece's serial and its draws, the stand-in's choice: no table holds
//                       them): RandomResult (slot, the drawn properties).
//   RandomConfirmProperty  the held properties become the piece's: RandomConfirmResult.
// Unpaid, nothing is taken and the answer says success false (RandomProperty is then dropped, as
// its answer has no success). Wearing and taking off: GameServer.Wear.cs; the
// costumes' wear/take-off: GameServer.Character.cs; Convert, Compose and Recast: GameServer.Reforge.cs.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public class EquipStateRecord
    {
        public int Stars { get; set; }
        public int Quality { get; set; }
        public int[] Random { get; set; } = new int[0];
        /// <summary>Drawn and not yet confirmed; null when none.</summary>
        public int[] Drawn { get; set; }
        public int Draws { get; set; }
    }

    public partial class RoleRecord
    {
        /// <summary>Item serial to what was done to the piece.</summary>
        public Dictionary<long, EquipStateRecord> EquipStates { get; set; } = new Dictionary<long, EquipStateRecord>();
    }

    public partial class GameServer
    {
        /// <summary>The top quality (the client's ClientItem.CanQualityUp stops there).</summary>
        const int MaxQuality = ItemQuality.PERFECT_YELLOW;
        /// <summary>As many as the client keeps (ClientItem.RANDOM_ATTRIBUTE_COUNT).</summary>
        static readonly int RandomCount = ClientItem.RANDOM_ATTRIBUTE_COUNT;

        void OnEquip(Session session, IntPtr msg)
        {
            Proto.Equip.Request request = (Proto.Equip.Request)Proto.Equip.get_subid(msg);
            int sn = session.InGameSn;
            int index = Proto.Equip.get_equip_index(msg);
            int bagType = Proto.Equip.get_bag_type(msg);
            switch (request)
            {
            case Proto.Equip.Request.EnchanceLevelUp:
            case Proto.Equip.Request.QualityLevelUp:
            case Proto.Equip.Request.RandomProperty:
            case Proto.Equip.Request.RandomConfirmProperty:
                break;
            case Proto.Equip.Request.EquipItem:
            case Proto.Equip.Request.UnEquipItem:
                OnWear(session, msg, request == Proto.Equip.Request.EquipItem);
                return;
            case Proto.Equip.Request.EquipAVItem: case Proto.Equip.Request.UnEquipItemAV: EquipCostume(session, sn, request == Proto.Equip.Request.EquipAVItem, msg); return;
            case Proto.Equip.Request.Convert:
            case Proto.Equip.Request.Compose:
            case Proto.Equip.Request.Recast:
                OnReforge(session, msg, request);
                return;
            default:
                Log("dropped equip " + request + " of " + sn + ": not kept here");
                return;
            }
            if (bagType != 0 && bagType != 1)
            {
                Log("dropped equip " + request + " of " + sn + ": no such bag " + bagType);
                return;
            }
            List<int> materials = new List<int>();
            for (int i = 0; i < Proto.Equip.item_index_size(msg); i++)
                materials.Add(Proto.Equip.get_item_index(msg, i));
            bool mustSuccess = Proto.Equip.get_must_success(msg);

            SortedDictionary<int, int> changed = new SortedDictionary<int, int>();
            string refused = null;
            bool success = false, paid = false;
            EquipStateRecord after = state_.ChangeRole(sn, role =>
            {
                ItemRecord piece = bagType == 0 ? role.ItemAt(index) : role.Worn.Find(i => i.Index == index);
                ItemReference row = piece == null ? null : items_.GetReference(piece.RefId);
                if (row == null || row.Count > 1)
                {
                    refused = piece == null ? "no item in slot " + index : "item " + piece.RefId + " is no piece of equipment";
                    return null;
                }
                EquipStateRecord st;
                if (!role.EquipStates.TryGetValue(piece.Sn, out st))
                    role.EquipStates[piece.Sn] = st = new EquipStateRecord { Quality = row.Quality };
                bool room = request == Proto.Equip.Request.EnchanceLevelUp ? st.Stars < row.MaxStar
                    : request == Proto.Equip.Request.QualityLevelUp ? st.Quality < MaxQuality
                    : true;
                if (request == Proto.Equip.Request.RandomConfirmProperty)
                {
                    if (st.Drawn == null)
                    {
                        refused = "nothing drawn for slot " + index;
                        return null;
                    }
                    st.Random = st.Drawn;
                    st.Drawn = null;
                    success = true;
                }
                else if (request == Proto.Equip.Request.EnchanceLevelUp)
                {
                    MiscConfig[] costs = Array.FindAll(ConfigRows.MiscConf(MiscConfType.EQUIP_ENCHANCE_COST), c => c.p1 == st.Stars);
                    int amount = role.Amount ?? StarterAmount, price = costs.Length > 0 && mustSuccess ? costs[0].p3 : 0;
                    if (room && costs.Length > 0 && role.Money >= costs[0].p2 && amount >= price && TakeItems(role, costs[0].p4, costs[0].p5, changed))
                    {
                        paid = true;
                        role.Money -= costs[0].p2;
                        role.Amount = amount - price;
                        int roll = random_.Next(10000), rise = mustSuccess ? 1 : roll < costs[0].p7 ? 2 : roll < costs[0].p7 + costs[0].p6 ? 1 : 0;
                        st.Stars = Math.Min(row.MaxStar, st.Stars + rise);
                        success = rise > 0;
                    }
                }
                else if (room && TakeMaterials(role, bagType == 0 ? index : -1, materials, changed))
                {
                    success = true;
                    if (request == Proto.Equip.Request.QualityLevelUp)
                        st.Quality++;
                    else
                    {
                        // Drawn from the piece's serial and its draws so far.
                        Random draw = new Random(unchecked((int)piece.Sn * 31 + ++st.Draws));
                        st.Drawn = new int[RandomCount];
                        for (int i = 0; i < RandomCount; i++)
                            st.Drawn[i] = draw.Next(1, HoldEffectType.PWrapDefProbability + 1);
                    }
                }
                else if (request == Proto.Equip.Request.RandomProperty)
                {
                    refused = "no material for slot " + index;
                    return null;
                }
                return new EquipStateRecord { Stars = st.Stars, Quality = st.Quality, Random = (int[])st.Random.Clone(), Drawn = st.Drawn == null ? null : (int[])st.Drawn.Clone() };
            });
            if (after == null)
            {
                Log("dropped equip " + request + " of " + sn + ": " + (refused ?? "no such role"));
                return;
            }
            foreach (KeyValuePair<int, int> one in changed)
                SendItemCount(session, one.Key, one.Value);
            if (paid)
            {
                SendAmount(session, sn);
                CountActive(session, sn, ActiveOptionType.EQUIP_ENCHANCE, 1);
            }
            SendInGame(session, Proto.PROTOCAL_TYPE.EQUIP, Proto.Equip.Create, Proto.Equip.Free, Proto.Equip.Serialize, m =>
            {
                switch (request)
                {
                case Proto.Equip.Request.EnchanceLevelUp:
                    {
                        Proto.Equip.set_subid(m, Proto.Equip.MSG_ECHO_STARS_RESULT);
                        IntPtr r = Proto.Equip.get_stars_result(m);
                        Proto.Equip.StarsResult.set_success(r, success);
                        Proto.Equip.StarsResult.set_equip_pos(r, index);
                        Proto.Equip.StarsResult.set_bag_type(r, bagType);
                        Proto.Equip.StarsResult.set_stars(r, after.Stars);
                    }
                    break;
                case Proto.Equip.Request.QualityLevelUp:
                    {
                        Proto.Equip.set_subid(m, Proto.Equip.MSG_ECHO_QUALITY_RESULT);
                        IntPtr r = Proto.Equip.get_quality_result(m);
                        Proto.Equip.QualityResult.set_success(r, success);
                        Proto.Equip.QualityResult.set_equip_pos(r, index);
                        Proto.Equip.QualityResult.set_bag_type(r, bagType);
                        Proto.Equip.QualityResult.set_quality(r, after.Quality);
                    }
                    break;
                case Proto.Equip.Request.RandomProperty:
                    {
                        Proto.Equip.set_subid(m, Proto.Equip.MSG_ECHO_RANDON_RESULT);
                        IntPtr r = Proto.Equip.get_random_result(m);
                        Proto.Equip.RandomResult.set_equip_pos(r, index);
                        Proto.Equip.RandomResult.set_bag_type(r, bagType);
                        foreach (int v in after.Drawn)
                            Proto.Equip.RandomResult.add_random_property(r, v);
                    }
                    break;
                default:
                    {
                        Proto.Equip.set_subid(m, Proto.Equip.MSG_ECHO_RANDON_CONFIRM_RESULT);
                        IntPtr r = Proto.Equip.get_random_confirm_result(m);
                        Proto.Equip.RandomConfirmResult.set_equip_pos(r, index);
                        Proto.Equip.RandomConfirmResult.set_bag_type(r, bagType);
                        foreach (int v in after.Random)
                            Proto.Equip.RandomConfirmResult.add_random_property(r, v);
                    }
                    break;
                }
            });
            Log("equip " + request + " of slot " + index + " of " + sn + (success ? " done" : " failed") + ": stars " + after.Stars + ", quality " + after.Quality + ", " + changed.Count + " material slots used");
        }

        /// <summary>Takes one item from each material slot (not the piece); false (nothing taken) when any is empty.</summary>
        static bool TakeMaterials(RoleRecord role, int piece, List<int> materials, SortedDictionary<int, int> changed)
        {
            if (materials.Count == 0 || materials.Contains(piece))
                return false;
            List<ItemRecord> items = new List<ItemRecord>();
            foreach (int index in materials)
            {
                ItemRecord item = role.ItemAt(index);
                if (item == null || items.Contains(item))
                    return false;
                items.Add(item);
            }
            foreach (ItemRecord item in items)
            {
                item.Count--;
                changed[item.Index] = item.Count;
                if (item.Count <= 0)
                    role.Bag.Remove(item);
            }
            return true;
        }
    }
}
