// Stands in for the game server: wearing and taking off equipment (EQUIP, Proto.Equip, subid
// EquipItem / UnEquipItem), with the role's worn pieces kept by part (the item row's IK3, as the
// client's Equip slots). The item rows are the game's ItemReference, read as the client reads them.
//   EquipItem (equip_item: a bag slot)  a piece of equipment the role may wear (IK1 EQUIP, IK3 a part
//                    0..9, its occupation or 100, its level) goes to its part; the piece worn there
//                    before takes its bag slot.
//   UnEquipItem (equip_index: a part)   the piece goes to the first free bag slot.
// Each is answered with a SYNC_EVENT Equip for the role (equip, index = the bag slot, part), which
// the client's OnSyncEquip reads. A refused request (no such piece, a costume, a full bag) is
// logged and dropped; the client checks the same before it asks. The worn pieces come back in
// PlayerInfo's equip at entering.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        /// <summary>The worn pieces; Index is the part.</summary>
        public List<ItemRecord> Worn { get; set; } = new List<ItemRecord>();
    }

    public partial class GameServer
    {

        void OnWear(Session session, IntPtr msg, bool wear)
        {
            int sn = session.InGameSn;
            int index = wear ? (Proto.Equip.equip_item_size(msg) > 0 ? Proto.Equip.get_equip_item(msg, 0) : -1) : -1;
            int part = wear ? -1 : Proto.Equip.get_equip_index(msg);
            string refused = null;
            state_.ChangeRole(sn, role =>
            {
                if (wear)
                {
                    ItemRecord piece = role.ItemAt(index);
                    ItemReference row = piece == null ? null : items_.GetReference(piece.RefId);
                    if (row == null || !row.isEquip || row.IK3 < 0 || row.IK3 >= Pos.CLOTH
                        || (row.occupation != role.Occupation && row.occupation != 100) || !row.MeetLevel(role.Level))
                    {
                        refused = piece == null ? "no item in slot " + index : "item " + piece.RefId + " cannot be worn";
                        return false;
                    }
                    part = row.IK3;
                    ItemRecord before = role.Worn.Find(i => i.Index == part);
                    role.Bag.Remove(piece);
                    role.Worn.Remove(before);
                    piece.Index = part;
                    role.Worn.Add(piece);
                    if (before != null)
                    {
                        before.Index = index;
                        role.Bag.Add(before);
                    }
                    return true;
                }
                ItemRecord worn = role.Worn.Find(i => i.Index == part);
                int free = 0;
                while (free < BagSizeOf(role) && role.ItemAt(free) != null)
                    free++;
                if (worn == null || role.Bag == null || free >= BagSizeOf(role))
                {
                    refused = worn == null ? "nothing worn at part " + part : "no free bag slot";
                    return false;
                }
                role.Worn.Remove(worn);
                worn.Index = index = free;
                role.Bag.Add(worn);
                return true;
            });
            if (refused != null)
            {
                Log("dropped " + (wear ? "wearing" : "taking off") + " of " + sn + ": " + refused);
                return;
            }
            SendEquipSync(session, sn, wear, part, index);
            Log(sn + (wear ? " wears bag slot " : " takes off into bag slot ") + index + " at part " + part);
        }

        /// <summary>A piece worn from, or taken off into, slot index at part: SYNC_EVENT Equip (OnSyncEquip reads it).</summary>
        void SendEquipSync(Session session, int sn, bool wear, int part, int index)
        {
            SendInGame(session, Proto.PROTOCAL_TYPE.SYNC_EVENT, Proto.SyncEvent.Create, Proto.SyncEvent.Free, Proto.SyncEvent.Serialize, m =>
            {
                Proto.SyncEvent.set_subid(m, (int)Proto.SyncEvent.Action.Equip);
                Proto.SyncEvent.set_sn(m, sn);
                IntPtr equip = Proto.SyncEvent.get_equip(m);
                Proto.SyncEvent.Equip.set_equip(equip, wear);
                Proto.SyncEvent.Equip.add_index(equip, index);
                Proto.SyncEvent.Equip.add_part(equip, part);
            });
        }

        /// <summary>The worn pieces with their stars, quality and random properties, as PlayerInfo's equip (the client's EquipReadAll reads it).</summary>
        static void FillWorn(IntPtr info, RoleRecord role)
        {
            IntPtr equip = Proto.PlayerInfo.get_equip(info);
            foreach (ItemRecord item in role.Worn)
            {
                Proto.ItemArray.add_index(equip, item.Index);
                EquipStateRecord done;
                role.EquipStates.TryGetValue(item.Sn, out done);
                FillItem(Proto.ItemArray.add_items(equip), item, done);
            }
        }
    }
}
