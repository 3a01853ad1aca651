// Stands in for the game server: the bag (ITEM_MAIN, Proto.C2SItem), kept per role. Its answers
// are the messages the client's ProcessOnItemMain reads, for bag_type BAG:
//   entering the game  an AddItem (subid 5) per item of the bag, with a piece's stars, quality and
//                      random properties; a role entering for the first time gets the starter
//                      items first;
//   UseItem            the slot's count one less: an ItemData Count (subid 4; 0 empties the slot,
//                      log_type ItemLog Use) (a costume goes to the wardrobe instead:
//                      GameServer.Character.cs); a VIP card (ItemFunParam Vip) adds its p1 to the
//                      role's VIP value (GameServer.Activity.cs): SYNC_EVENT VIP_VALUE, VIP_LEVEL;
//   QuickSellItems     each slot sold for its table sell price times its count (the money is kept
//                      with the role): an ItemData Count 0 per slot;
//   ArrangeBag         the stacks merged into their slots (up to the table's stack size): an
//                      ItemData Count per slot changed, then the new order: a CollationBag
//                      (subid 13) with the new_index list.
// Buying grids and map boxes are answered in GameServer.Bag.cs. A request on an empty slot, an item
// that cannot be used and arranging another bag are logged and dropped.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public partial class GameServer
    {
        // The replies of ProcessOnItemMain (its subid cases).
        const int ItemDataReply = 4;
        const int AddItemReply = 5;
        const int CollationReply = 13;

        /// <summary>What a new role carries: (item, count) in the first slots.</summary>
        static readonly int[,] StarterItems = { { 1001, 5 }, { 1001, 3 }, { 2001, 1 } };

        void SendBag(Session session, int sn)
        {
            Dictionary<long, EquipStateRecord> states = null;
            List<ItemRecord> bag = state_.ChangeRole(sn, role =>
            {
                if (role.Bag == null)
                {
                    role.Bag = new List<ItemRecord>();
                    for (int i = 0; i < StarterItems.GetLength(0); i++)
                        role.AddItem(i, StarterItems[i, 0], StarterItems[i, 1]);
                }
                states = new Dictionary<long, EquipStateRecord>(role.EquipStates);
                return role.Bag.ConvertAll(CopyItem);
            });
            if (bag == null)
                return;
            SendAddedItems(session, bag, states);
            Log("bag of " + sn + ": " + bag.Count + " items");
        }

        /// <summary>An item as Proto.Item: refid, count and serial, and the stars, quality and random properties done to it (GameServer.Equip.cs) when any.</summary>
        static void FillItem(IntPtr one, ItemRecord item, EquipStateRecord done)
        {
            Proto.Item.set_refid(one, item.RefId);
            Proto.Item.set_count(one, item.Count);
            Proto.Item.set_sn(one, item.Sn);
            if (done == null)
                return;
            Proto.Item.set_stars(one, done.Stars);
            if (done.Quality > 0)
                Proto.Item.set_quality(one, done.Quality);
            foreach (int p in done.Random)
                Proto.Item.add_random_property(one, p);
        }

        void OnItemMain(Session session, IntPtr msg)
        {
            Proto.C2SItem.Request request = (Proto.C2SItem.Request)Proto.C2SItem.get_subid(msg);
            int sn = session.InGameSn;
            switch (request)
            {
            case Proto.C2SItem.Request.UseItem:
                OnUseItem(session, sn, Proto.C2SItem.get_item_index(msg));
                break;
            case Proto.C2SItem.Request.QuickSellItems:
                {
                    List<int> indexes = new List<int>();
                    for (int i = 0; i < Proto.C2SItem.index_size(msg); i++)
                        indexes.Add(Proto.C2SItem.get_index(msg, i));
                    OnSellItems(session, sn, indexes);
                }
                break;
            case Proto.C2SItem.Request.ArrangeBag:
                if ((BagType)Proto.C2SItem.get_bag_type(msg) != BagType.BAG)
                {
                    Log("dropped arranging bag " + (BagType)Proto.C2SItem.get_bag_type(msg) + " of " + sn + ": not kept here");
                    break;
                }
                OnArrangeBag(session, sn, msg);
                break;
            case Proto.C2SItem.Request.QuickBuyGrids:
                OnQuickBuyGrids(session, sn, (BagType)Proto.C2SItem.get_bag_type(msg));
                break;
            case Proto.C2SItem.Request.OpenMapBox:
                OnOpenMapBox(session, sn, Proto.C2SItem.get_sn(msg), Proto.C2SItem.get_item_index(msg));
                break;
            default:
                Log("dropped item request " + request + " of " + sn + ": not kept here");
                break;
            }
        }

        void OnUseItem(Session session, int sn, int index)
        {
            if (UseCostume(session, sn, index))
                return;
            string refused = null;
            RoleRecord vip = null;
            int count = state_.ChangeRole(sn, role =>
            {
                ItemRecord item = role.ItemAt(index);
                ItemReference row = item == null ? null : items_.GetReference(item.RefId);
                if (item == null || row == null || !row.CanUse)
                {
                    refused = item == null ? "no item in slot " + index : "item " + item.RefId + " cannot be used";
                    return -1;
                }
                item.Count--;
                if (item.Count <= 0)
                    role.Bag.Remove(item);
                foreach (FunItemConf fun in row.ItemFunParam ?? new FunItemConf[0])
                    if (fun.FuncID == FunItemConf.Vip)
                        AddVipValueLocked(vip = role, fun.p1);
                return item.Count;
            });
            if (refused != null)
            {
                Log("dropped a use of " + sn + ": " + refused);
                return;
            }
            SendItemCount(session, index, count, (int)Proto.Log.ItemLog.Type.Use);
            if (vip != null)
                SendVip(session, vip);
            Log("item in slot " + index + " of " + sn + " used: " + count + " left");
        }

        void OnSellItems(Session session, int sn, List<int> indexes)
        {
            List<int> sold = new List<int>();
            int money = state_.ChangeRole(sn, role =>
            {
                foreach (int index in indexes)
                {
                    ItemRecord item = role.ItemAt(index);
                    if (item == null || sold.Contains(index))
                        continue;
                    ItemReference row = items_.GetReference(item.RefId);
                    role.Money += (row == null ? 0 : row.SellPrice) * item.Count;
                    role.Bag.Remove(item);
                    sold.Add(index);
                }
                return role.Money;
            });
            foreach (int index in sold)
                SendItemCount(session, index, 0);
            Log("sold " + sold.Count + " of " + indexes.Count + " slots of " + sn + ": money now " + money);
        }

        void OnArrangeBag(Session session, int sn, IntPtr msg)
        {
            List<int> order = new List<int>();
            for (int i = 0; i < Proto.C2SItem.new_index_size(msg); i++)
                order.Add(Proto.C2SItem.get_new_index(msg, i));
            // The new order must name each slot 0..n-1 once, as the client applies it.
            RoleRecord owner = state_.FindRole(sn);
            bool[] seen = new bool[order.Count];
            foreach (int index in order)
            {
                if (owner == null || index < 0 || index >= order.Count || index >= BagSizeOf(owner) || seen[index])
                {
                    Log("dropped arranging the bag of " + sn + ": the new order is not one of its slots");
                    return;
                }
                seen[index] = true;
            }

            // Slot -> count after the merges, for the slots that changed.
            SortedDictionary<int, int> changed = new SortedDictionary<int, int>();
            state_.ChangeRole(sn, role =>
            {
                if (role.Bag == null)
                    return false;
                for (int s = 0; s < Proto.C2SItem.stacks_size(msg); s++)
                {
                    IntPtr stack = Proto.C2SItem.get_stacks(msg, s);
                    ItemRecord into = role.ItemAt(Proto.C2SItem.Stack.get_index(stack));
                    ItemReference row = into == null ? null : items_.GetReference(into.RefId);
                    if (row == null)
                        continue;
                    for (int f = 0; f < Proto.C2SItem.Stack.from_size(stack) && into.Count < Math.Max(1, row.Count); f++)
                    {
                        ItemRecord from = role.ItemAt(Proto.C2SItem.Stack.get_from(stack, f));
                        if (from == null || from == into || from.RefId != into.RefId)
                            continue;
                        int moved = Math.Min(from.Count, Math.Max(1, row.Count) - into.Count);
                        into.Count += moved;
                        from.Count -= moved;
                        changed[into.Index] = into.Count;
                        changed[from.Index] = from.Count;
                        if (from.Count <= 0)
                            role.Bag.Remove(from);
                    }
                }
                // Slot i takes the item that was in slot order[i].
                Dictionary<int, ItemRecord> before = new Dictionary<int, ItemRecord>();
                foreach (ItemRecord item in role.Bag)
                    before[item.Index] = item;
                for (int i = 0; i < order.Count; i++)
                {
                    ItemRecord item;
                    if (before.TryGetValue(order[i], out item))
                        item.Index = i;
                }
                return true;
            });

            foreach (KeyValuePair<int, int> one in changed)
                SendItemCount(session, one.Key, one.Value);
            SendItemMain(session, CollationReply, m =>
            {
                IntPtr collation = Proto.C2SItem.get_collation_bag(m);
                foreach (int index in order)
                    Proto.C2SItem.CollationBag.add_index(collation, index);
            });
            Log("bag of " + sn + " arranged: " + changed.Count + " slots merged");
        }

        void SendItemCount(Session session, int index, int count, int logType = -1)
        {
            SendItemMain(session, ItemDataReply, m =>
            {
                if (logType >= 0)
                    Proto.C2SItem.set_log_type(m, logType);
                IntPtr data = Proto.C2SItem.get_item_data(m);
                Proto.C2SItem.ItemData.set_index(data, index);
                Proto.C2SItem.ItemData.set_type(data, Proto.C2SItem.DataType.Count);
                Proto.C2SItem.ItemData.set_value(data, Math.Max(0, count));
            });
        }

        void SendItemMain(Session session, int subid, Action<IntPtr> fill)
        {
            SendInGame(session, Proto.PROTOCAL_TYPE.ITEM_MAIN, Proto.C2SItem.Create, Proto.C2SItem.Free, Proto.C2SItem.Serialize, m =>
            {
                Proto.C2SItem.set_subid(m, subid);
                Proto.C2SItem.set_bag_type(m, (int)BagType.BAG);
                fill(m);
            });
        }
    }
}
