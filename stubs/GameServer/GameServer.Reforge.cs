// Stands in for the game server: converting, composing and recasting a piece of equipment (EQUIP,
// Proto.Equip, subid Convert / Compose / Recast) in the bag (bag_type 0) or worn (bag_type 1), by
// the piece's item row (the game's ItemReference) and the misc rows the client reads:
//   Convert   a piece with a ConvertEquipId becomes it, for its EquipConvertCost items and
//             EquipConvertMoneyCost money, at EquipConvertPer in 10000 (a failed try takes the
//             cost too): ConvertEquipResult (success, slot, item). Unpaid: success false, nothing
//             taken.
//   Compose   a piece with a ComposeEquipId becomes it, for its ComposeEquipCost items; the part
//             (IK3) joins the role's composed parts: ComposeResult (slot, composed parts, item).
//   Recast    a piece with stars loses them; of the items of misc row EQUIP_ENCHANCE_COST (7) for
//             the levels below its stars, equip_recast_get's ReturnRate in 10000 comes back into
//             the bag: StarsResult (success, slot, 0 stars).
// The items taken and given are sent as the bag's changes (GameServer.Items.cs). A request without
// such a piece, an unpaid compose, a recast without stars or without room for what comes back is
// logged and dropped.
using System;
using System.Collections.Generic;
using System.IO;

namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        /// <summary>The parts (a bit per IK3) whose piece was composed.</summary>
        public int EquipComposeParts { get; set; }
    }

    public partial class GameServer
    {
        readonly EquipRecastGetConfig recastGet_ = ConfigRows.Misc<EquipRecastGetConfig>("equip_recast_get");

        /// <summary>Takes every cost from the bag, or (false) nothing.</summary>
        static bool TakeCosts(RoleRecord role, EquipConvertCostConf[] costs, SortedDictionary<int, int> changed)
        {
            List<ItemRecord> before = role.Bag.ConvertAll(CopyItem);
            foreach (EquipConvertCostConf cost in costs ?? new EquipConvertCostConf[0])
            {
                if (!TakeItems(role, cost.costItem, cost.costCount, changed))
                {
                    role.Bag = before;
                    changed.Clear();
                    return false;
                }
            }
            return true;
        }

        void OnReforge(Session session, IntPtr msg, Proto.Equip.Request request)
        {
            int sn = session.InGameSn;
            int index = Proto.Equip.get_equip_index(msg);
            int bagType = Proto.Equip.get_bag_type(msg);
            string refused = null;
            bool success = false;
            int itemId = 0, parts = 0;
            SortedDictionary<int, int> changed = new SortedDictionary<int, int>();
            List<ItemRecord> added = new List<ItemRecord>();
            state_.ChangeRole(sn, role =>
            {
                ItemRecord piece = role.Bag == null ? null : bagType == 0 ? role.ItemAt(index) : bagType == 1 ? role.Worn.Find(i => i.Index == index) : null;
                ItemReference row = piece == null ? null : items_.GetReference(piece.RefId);
                if (row == null || !row.isEquip)
                {
                    refused = "no piece of equipment in slot " + index + " of bag " + bagType;
                    return false;
                }
                itemId = piece.RefId;
                if (request == Proto.Equip.Request.Convert)
                {
                    if (row.ConvertEquipId == 0 || role.Money < row.EquipConvertMoneyCost || !TakeCosts(role, row.EquipConvertCost, changed))
                        return false;
                    role.Money -= row.EquipConvertMoneyCost;
                    success = new Random().Next(10000) < row.EquipConvertPer;
                    if (success)
                        piece.RefId = itemId = row.ConvertEquipId;
                    return true;
                }
                if (request == Proto.Equip.Request.Compose)
                {
                    if (row.ComposeEquipId == 0 || !TakeCosts(role, row.ComposeEquipCost, changed))
                    {
                        refused = row.ComposeEquipId == 0 ? "item " + piece.RefId + " composes into none" : "too few materials";
                        return false;
                    }
                    piece.RefId = itemId = row.ComposeEquipId;
                    parts = role.EquipComposeParts |= 1 << row.IK3;
                    return true;
                }
                EquipStateRecord st;
                if (!role.EquipStates.TryGetValue(piece.Sn, out st) || st.Stars <= 0)
                {
                    refused = "item " + piece.RefId + " has no stars";
                    return false;
                }
                Dictionary<int, int> back = new Dictionary<int, int>();
                foreach (MiscConfig c in ConfigRows.MiscConf(MiscConfType.EQUIP_ENCHANCE_COST))
                {
                    if (c.p1 < st.Stars && c.p4 != 0 && c.p5 > 0)
                        back[c.p4] = (back.ContainsKey(c.p4) ? back[c.p4] : 0) + c.p5;
                }
                List<KeyValuePair<int, int>> shares = new List<KeyValuePair<int, int>>();
                foreach (KeyValuePair<int, int> one in back)
                    shares.Add(new KeyValuePair<int, int>(one.Key, (int)((long)one.Value * (recastGet_ == null ? 0 : recastGet_.ReturnRate) / 10000)));
                List<ItemRecord> put = GiveItemsLocked(role, shares);
                if (put == null)
                {
                    refused = "no room in the bag";
                    return false;
                }
                added.AddRange(put);
                st.Stars = 0;
                success = true;
                return true;
            });
            if (refused != null)
            {
                Log("dropped equip " + request + " of " + sn + ": " + refused);
                return;
            }
            foreach (KeyValuePair<int, int> one in changed)
                SendItemCount(session, one.Key, one.Value);
            SendAddedItems(session, added);
            SendInGame(session, Proto.PROTOCAL_TYPE.EQUIP, Proto.Equip.Create, Proto.Equip.Free, Proto.Equip.Serialize, m =>
            {
                if (request == Proto.Equip.Request.Convert)
                {
                    Proto.Equip.set_subid(m, Proto.Equip.MSG_ECHO_CONVERT_RESULT);
                    IntPtr r = Proto.Equip.get_convert_result(m);
                    Proto.Equip.ConvertEquipResult.set_success(r, success);
                    Proto.Equip.ConvertEquipResult.set_equip_pos(r, index);
                    Proto.Equip.ConvertEquipResult.set_bag_type(r, bagType);
                    Proto.Equip.ConvertEquipResult.set_item_id(r, itemId);
                }
                else if (request == Proto.Equip.Request.Compose)
                {
                    Proto.Equip.set_subid(m, Proto.Equip.MSG_ECHO_COMPOSE_RESULT);
                    IntPtr r = Proto.Equip.get_compose_result(m);
                    Proto.Equip.ComposeResult.set_equip_pos(r, index);
                    Proto.Equip.ComposeResult.set_bag_type(r, bagType);
                    Proto.Equip.ComposeResult.set_compose_parts(r, (uint)parts);
                    Proto.Equip.ComposeResult.set_item_id(r, itemId);
                }
                else
                {
                    Proto.Equip.set_subid(m, Proto.Equip.MSG_ECHO_STARS_RESULT);
                    IntPtr r = Proto.Equip.get_stars_result(m);
                    Proto.Equip.StarsResult.set_success(r, true);
                    Proto.Equip.StarsResult.set_equip_pos(r, index);
                    Proto.Equip.StarsResult.set_bag_type(r, bagType);
                    Proto.Equip.StarsResult.set_stars(r, 0);
                }
            });
            Log("equip " + request + " of slot " + index + " of " + sn + (success ? " done" : " failed") + ": item " + itemId + ", " + changed.Count + " slots taken from, " + added.Count + " filled");
        }
    }
}
