// Stands in for the game server: the storehouse (STORE, Proto.StoreHouse), kept per role beside
// its bag (GameServer.Items.cs). Its answers are what the client reads:
//   ItemList          the storehouse's items: a StoreHouse ITEM_LIST (success, item_list) that
//                     MainPlayer.OnStorehouse reads;
//   StoreItem (item_index, a bag slot)
//                     the whole slot moves to the first free storehouse slot: ITEM_MAIN ItemData
//                     Count 0 for the bag slot (bag_type BAG), ITEM_MAIN AddItem for the storehouse
//                     slot (bag_type STOREHOUSE), then a StoreHouse reply (subid the request,
//                     success);
//   FetchItem (item_index, a storehouse slot)
//                     the whole slot moves to the first free bag slot, the other way round.
// An empty slot or no free slot on the other side is answered with success false, nothing moved.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        /// <summary>The storehouse's slots (0 .. StorehouseSize-1, as PlayerBase tells the client) that hold an item.</summary>
        public List<ItemRecord> Storehouse { get; set; } = new List<ItemRecord>();
    }

    public partial class GameServer
    {
        void OnStorehouse(Session session, IntPtr msg)
        {
            Proto.StoreHouse.Request request = (Proto.StoreHouse.Request)Proto.StoreHouse.get_subid(msg);
            int sn = session.InGameSn;
            switch (request)
            {
            case Proto.StoreHouse.Request.ItemList:
                SendStorehouseList(session, sn);
                break;
            case Proto.StoreHouse.Request.StoreItem:
                MoveStoreItem(session, sn, request, Proto.StoreHouse.get_item_index(msg), true);
                break;
            case Proto.StoreHouse.Request.FetchItem:
                MoveStoreItem(session, sn, request, Proto.StoreHouse.get_item_index(msg), false);
                break;
            default:
                Log("dropped storehouse request " + request + " of " + sn + ": not kept here");
                break;
            }
        }

        static ItemRecord CopyItem(ItemRecord i)
        {
            return new ItemRecord { Index = i.Index, RefId = i.RefId, Count = i.Count, Sn = i.Sn };
        }

        void SendStorehouseList(Session session, int sn)
        {
            List<ItemRecord> store = state_.ChangeRole(sn, role => role.Storehouse.ConvertAll(CopyItem));
            if (store == null)
                return;
            SendInGame(session, Proto.PROTOCAL_TYPE.STORE, Proto.StoreHouse.Create, Proto.StoreHouse.Free, Proto.StoreHouse.Serialize, m =>
            {
                Proto.StoreHouse.set_subid(m, (int)Proto.StoreHouse.Action.ITEM_LIST);
                Proto.StoreHouse.set_success(m, true);
                IntPtr list = Proto.StoreHouse.get_item_list(m);
                foreach (ItemRecord item in store)
                {
                    Proto.ItemArray.add_index(list, item.Index);
                    IntPtr one = Proto.ItemArray.add_items(list);
                    Proto.Item.set_refid(one, item.RefId);
                    Proto.Item.set_count(one, item.Count);
                    Proto.Item.set_sn(one, item.Sn);
                }
            });
            Log("storehouse of " + sn + ": " + store.Count + " items");
        }

        /// <summary>toStore: a bag slot into the storehouse; else a storehouse slot into the bag.</summary>
        void MoveStoreItem(Session session, int sn, Proto.StoreHouse.Request request, int index, bool toStore)
        {
            string refused = null;
            ItemRecord moved = state_.ChangeRole(sn, role =>
            {
                if (role.Bag == null)
                {
                    refused = "no bag yet";
                    return null;
                }
                List<ItemRecord> from = toStore ? role.Bag : role.Storehouse;
                List<ItemRecord> to = toStore ? role.Storehouse : role.Bag;
                int size = toStore ? StorehouseSizeOf(role) : BagSizeOf(role);
                ItemRecord item = from.Find(i => i.Index == index);
                if (item == null)
                {
                    refused = "no item in slot " + index;
                    return null;
                }
                int free = 0;
                while (free < size && to.Exists(i => i.Index == free))
                    free++;
                if (free >= size)
                {
                    refused = "no free slot";
                    return null;
                }
                from.Remove(item);
                item.Index = free;
                to.Add(item);
                return CopyItem(item);
            });
            if (moved != null)
            {
                SendItemCountIn(session, toStore ? BagType.BAG : BagType.STOREHOUSE, index, 0);
                SendItemMainIn(session, toStore ? BagType.STOREHOUSE : BagType.BAG, AddItemReply, m =>
                {
                    IntPtr add = Proto.C2SItem.get_add_item(m);
                    Proto.C2SItem.AddItem.set_index(add, moved.Index);
                    IntPtr one = Proto.C2SItem.AddItem.get_item(add);
                    Proto.Item.set_refid(one, moved.RefId);
                    Proto.Item.set_count(one, moved.Count);
                    Proto.Item.set_sn(one, moved.Sn);
                });
            }
            SendInGame(session, Proto.PROTOCAL_TYPE.STORE, Proto.StoreHouse.Create, Proto.StoreHouse.Free, Proto.StoreHouse.Serialize, m =>
            {
                Proto.StoreHouse.set_subid(m, (int)request);
                Proto.StoreHouse.set_success(m, moved != null);
            });
            Log(request + " slot " + index + " of " + sn + (moved != null ? ": now in slot " + moved.Index : " refused: " + refused));
        }

        void SendItemCountIn(Session session, BagType bag, int index, int count)
        {
            SendItemMainIn(session, bag, ItemDataReply, m =>
            {
                IntPtr data = Proto.C2SItem.get_item_data(m);
                Proto.C2SItem.ItemData.set_index(data, index);
                Proto.C2SItem.ItemData.set_type(data, Proto.C2SItem.DataType.Count);
                Proto.C2SItem.ItemData.set_value(data, Math.Max(0, count));
            });
        }

        void SendItemMainIn(Session session, BagType bag, int subid, Action<IntPtr> fill)
        {
            SendInGame(session, Proto.PROTOCAL_TYPE.ITEM_MAIN, Proto.C2SItem.Create, Proto.C2SItem.Free, Proto.C2SItem.Serialize, m =>
            {
                Proto.C2SItem.set_subid(m, subid);
                Proto.C2SItem.set_bag_type(m, (int)bag);
                fill(m);
            });
        }
    }
}
