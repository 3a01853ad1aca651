// Stands in for the game server: the bag's other requests (ITEM_MAIN, Proto.C2SItem), beside
// GameServer.Items.cs, and the game's tables they read:
//   QuickBuyGrids (bag_type)  the bag (or storehouse) grows by the misc row quick_buygrids_config's
//                             BagBuyCount (StoreBuyCount) slots, up to the client's most
//                             (60, 32), for BagBuyPrice
//                             (StoreBuyPrice) amount a slot: an ExtendsCells (subid 14, size) for
//                             that bag, then the store's SYNC_AMOUNT with what is left.
//   OpenMapBox (sn, item_index)  the map object sn of MapObjectConfigReference, a box of
//                             MapObjectReference: its Data items (each at its rate of 10000) go
//                             into the bag (AddItem per slot); a box with NeedItemRef needs that
//                             item in item_index and, with NeedItemRemove, takes one.
// A refused request (too little amount, no slot left to buy, no such box, no tool, no room in the
// bag) is logged and dropped; the client checks amount and tool before it asks.
using System;
using System.Collections.Generic;
using System.IO;

namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        /// <summary>The bag's and the storehouse's bought size; 0 until slots are bought.</summary>
        public int BagSlots { get; set; }
        public int StorehouseSlots { get; set; }
    }

    public partial class GameServer
    {
        const int ExtendsCellsReply = 14;
        /// <summary>The most slots the client keeps (its Global.MAX_BAGSIZE and MAX_STOREHOUSE_SIZE).</summary>
        const int MaxBagSize = 60;
        const int MaxStorehouseSize = 32;

        readonly MapObjectReferenceManager mapObjects_ = ConfigRows.Table<MapObjectReferenceManager, MapObjectReference>();
        readonly MapObjectConfigReferenceManager mapObjectConfigs_ = ConfigRows.Table<MapObjectConfigReferenceManager, MapObjectConfigReference>();

        static int BagSizeOf(RoleRecord role)
        {
            return role.BagSlots > 0 ? role.BagSlots : BagSize;
        }

        static int StorehouseSizeOf(RoleRecord role)
        {
            return role.StorehouseSlots > 0 ? role.StorehouseSlots : StorehouseSize;
        }

        void OnQuickBuyGrids(Session session, int sn, BagType bag)
        {
            QuickBuyGrids config = ConfigRows.Misc<QuickBuyGrids>("quick_buygrids_config");
            if (config == null || (bag != BagType.BAG && bag != BagType.STOREHOUSE))
            {
                Log("dropped buying grids of " + bag + " of " + sn + ": no quick_buygrids_config or no such bag");
                return;
            }
            bool isBag = bag == BagType.BAG;
            string refused = null;
            int size = 0;
            int left = state_.ChangeRole(sn, role =>
            {
                int amount = role.Amount ?? StarterAmount;
                size = isBag ? BagSizeOf(role) : StorehouseSizeOf(role);
                int count = Math.Min(isBag ? config.BagBuyCount : config.StoreBuyCount, (isBag ? MaxBagSize : MaxStorehouseSize) - size);
                int cost = count * (isBag ? config.BagBuyPrice : config.StoreBuyPrice);
                if (count <= 0 || cost > amount)
                {
                    refused = count <= 0 ? "no slot left to buy" : "costs " + cost + ", has " + amount;
                    return amount;
                }
                size += count;
                if (isBag)
                    role.BagSlots = size;
                else
                    role.StorehouseSlots = size;
                role.Amount = amount - cost;
                return role.Amount.Value;
            });
            if (refused != null)
            {
                Log("dropped buying grids of " + bag + " of " + sn + ": " + refused);
                return;
            }
            SendInGame(session, Proto.PROTOCAL_TYPE.ITEM_MAIN, Proto.C2SItem.Create, Proto.C2SItem.Free, Proto.C2SItem.Serialize, m =>
            {
                Proto.C2SItem.set_subid(m, ExtendsCellsReply);
                Proto.C2SItem.set_bag_type(m, (int)bag);
                Proto.C2SItem.set_size(m, size);
            });
            SendStore(session, Proto.Store.Action.SYNC_AMOUNT, m => Proto.Store.Amount.set_amount(Proto.Store.get_sync_amount(m), left));
            Log(bag + " of " + sn + " grown to " + size + " slots: amount now " + left);
        }

        void OnOpenMapBox(Session session, int sn, int objectSn, int toolIndex)
        {
            MapObjectConfigReference placed = null;
            mapObjectConfigs_.Find(r =>
            {
                if (!r.isRole && r.sn == objectSn)
                    placed = r;
                return placed != null;
            });
            MapObjectReference box = placed == null ? null : mapObjects_.GetReference(placed.refid);
            if (box == null)
            {
                Log("dropped opening map object " + objectSn + " of " + sn + ": no such box");
                return;
            }
            string refused = null;
            SortedDictionary<int, int> changed = new SortedDictionary<int, int>();
            List<ItemRecord> added = new List<ItemRecord>();
            state_.ChangeRole(sn, role =>
            {
                ItemRecord tool = box.NeedItemRef > 0 ? role.ItemAt(toolIndex) : null;
                if (box.NeedItemRef > 0 && (tool == null || tool.RefId != box.NeedItemRef))
                {
                    refused = "no item " + box.NeedItemRef + " in slot " + toolIndex;
                    return false;
                }
                List<KeyValuePair<int, int>> drops = new List<KeyValuePair<int, int>>();
                foreach (DropTableConfig drop in box.Data ?? new DropTableConfig[0])
                {
                    if (drop.rate >= 10000 || new Random().Next(10000) < drop.rate)
                        drops.Add(new KeyValuePair<int, int>(drop.item_ref, drop.count));
                }
                List<ItemRecord> put = GiveItemsLocked(role, drops);
                if (put == null)
                {
                    refused = "no room in the bag";
                    return false;
                }
                added.AddRange(put);
                if (tool != null && box.NeedItemRemove)
                {
                    tool.Count--;
                    changed[tool.Index] = tool.Count;
                    if (tool.Count <= 0)
                        role.Bag.Remove(tool);
                }
                return true;
            });
            if (refused != null)
            {
                Log("dropped opening map box " + objectSn + " of " + sn + ": " + refused);
                return;
            }
            foreach (KeyValuePair<int, int> one in changed)
                SendItemCount(session, one.Key, one.Value);
            SendAddedItems(session, added);
            Log("map box " + objectSn + " (" + box.ID + ") opened by " + sn + ": " + added.Count + " slots filled");
        }
    }
}
