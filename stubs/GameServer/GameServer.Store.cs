// Stands in for the game server: the store (STORE_2, Proto.Store, subid a Proto.Store.Request).
// The goods are the rows of the store's table (StoreReference.txt, with the columns of the
// client's StoreReference): each on the tab (MainType) and paid in the cost type the table gives;
// the rows with Mystery 1 are the mystery shop's. The role's amount is kept with the role (a role
// gets StarterAmount when the store first sees it).
// Answers, as the client's MainPlayer.OnStore reads them (subid a Proto.Store.Action):
//   StoreList (version)   SYNC_AMOUNT (the role's amount), then STORE_UPDATE with the goods'
//                         version and, when the client's version is another, the goods.
//   MysteryShopList (version)
//                         MYSTERYSHOP_UPDATE the same way with the mystery goods.
//   Buy (store_id, count) when the goods exist, are paid in amount, the amount pays for them, a
//                         mystery good's PersonalLimitedCount is not passed and the bag has room:
//                         the items into the bag (ITEM_MAIN AddItem per slot filled, as
//                         GameServer.Items.cs sends them), then SYNC_AMOUNT with what is left (and
//                         for a mystery good PERSONAL_LIMIT_UPDATE with the role's count bought);
//                         the amount spent counts to the role's spend and activity (GameServer.Welfare.cs).
//                         Goods with a DiscountPrice are sold at it (as the client's BuyStoreItem
//                         counts it). A rush good (a row with an EndTime) is sold only from BeginTime
//                         to EndTime and while its LimitedCount is not sold out; what is left of it
//                         goes to every role in the game as SYNC_COUNT.
//   QuickBuyItem (item_id, count)
//                         the same for the item at its QuickBuyPrice in the item table (as the
//                         client's quick buy window counts it); an item without one is refused.
// A refused buy is logged and dropped (the client checks amount and room before it asks).
// After entering: MYSTERY_SHOP_OPEN while the table holds mystery goods, and VIP_DISCOUNT_OPEN while
// a level of misc row 6 (MiscConfType.VIP, the client's VipIbSacle) has a gold price rate p10 below
// the full 10000; no table holds their times, so each is open for the day (UTC). The counts of
// mystery goods bought go out at entering in ExtData mysteryshop_personal_limit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        /// <summary>The role's amount (the store's currency); null until the store first sees the role.</summary>
        public int? Amount { get; set; }
        /// <summary>Mystery goods id to the count the role bought.</summary>
        public Dictionary<int, int> MysteryBought { get; set; } = new Dictionary<int, int>();
    }

    public partial class GameServer
    {
        /// <summary>What a role has to spend when the store first sees it.</summary>
        const int StarterAmount = 100;

        readonly StoreTable store_ = StoreTable.Load();

        void OnStore(Session session, IntPtr msg)
        {
            Proto.Store.Request request = (Proto.Store.Request)Proto.Store.get_subid(msg);
            int sn = session.InGameSn;
            switch (request)
            {
            case Proto.Store.Request.StoreList:
                SendAmount(session, sn);
                StoreList(session, Proto.Store.get_version(msg), false);
                break;
            case Proto.Store.Request.MysteryShopList:
                StoreList(session, Proto.Store.get_version(msg), true);
                break;
            case Proto.Store.Request.Buy:
                StoreBuy(session, sn, store_.Get(Proto.Store.get_store_id(msg)), Proto.Store.get_count(msg));
                break;
            case Proto.Store.Request.QuickBuyItem:
                StoreBuy(session, sn, QuickBuyGoods(Proto.Store.get_item_id(msg)), Proto.Store.get_count(msg));
                break;
            default:
                Log("dropped store " + request + " of " + sn + ": not kept here");
                break;
            }
        }

        void StoreList(Session session, uint version, bool mystery)
        {
            bool same = version == StoreTable.Version;
            List<StoreTable.Goods> list = store_.All.FindAll(g => g.Mystery == mystery);
            SendStore(session, mystery ? Proto.Store.Action.MYSTERYSHOP_UPDATE : Proto.Store.Action.STORE_UPDATE, m =>
            {
                IntPtr update = mystery ? Proto.Store.get_mysteryshop_update(m) : Proto.Store.get_store_update(m);
                Proto.Store.StoreUpdate.set_version(update, StoreTable.Version);
                if (same)
                    return;
                foreach (StoreTable.Goods goods in list)
                {
                    IntPtr one = Proto.Store.StoreUpdate.add_stores(update);
                    Proto.Store.StoreOne.set_id(one, goods.Id);
                    Proto.Store.StoreOne.set_name(one, goods.Name);
                    Proto.Store.StoreOne.set_item_id(one, goods.ItemId);
                    Proto.Store.StoreOne.set_item_cnt(one, goods.ItemCount);
                    Proto.Store.StoreOne.set_mystery(one, goods.Mystery);
                    Proto.Store.StoreOne.set_main_type(one, goods.MainType);
                    Proto.Store.StoreOne.set_sub_type(one, goods.SubType);
                    Proto.Store.StoreOne.set_cost_type(one, goods.CostType);
                    Proto.Store.StoreOne.set_price(one, goods.Price);
                    Proto.Store.StoreOne.set_sort(one, goods.Sort);
                    if (goods.PersonalLimitedCount > 0)
                        Proto.Store.StoreOne.set_personal_limit_count(one, goods.PersonalLimitedCount);
                    Proto.Store.StoreOne.set_discount_price(one, goods.DiscountPrice);
                    Proto.Store.StoreOne.set_begin_time(one, goods.BeginTime);
                    Proto.Store.StoreOne.set_end_time(one, goods.EndTime);
                    Proto.Store.StoreOne.set_limited_count(one, goods.LimitedCount);
                    Proto.Store.StoreOne.set_current_count(one, goods.LimitedCount - goods.Sold);
                }
            });
            Log((mystery ? "mystery shop" : "store") + " list to " + session.InGameSn + ": " + (same ? "version " + version + " unchanged" : list.Count + " goods"));
        }

        void StoreBuy(Session session, int sn, StoreTable.Goods goods, int count)
        {
            if (goods == null || count <= 0)
            {
                Log("dropped a buy of " + sn + ": no such goods or count " + count);
                return;
            }
            string refused = null;
            List<ItemRecord> filled = null;
            int bought = 0, price = goods.DiscountPrice > 0 ? goods.DiscountPrice : goods.Price;
            int left = state_.ChangeRole(sn, role =>
            {
                int amount = role.Amount ?? StarterAmount;
                role.Amount = amount;
                int cost = price * count;
                role.MysteryBought.TryGetValue(goods.Id, out bought);
                if (goods.CostType != 1)
                    refused = "cost type " + goods.CostType + " is not kept here";
                else if (cost > amount)
                    refused = "costs " + cost + ", has " + amount;
                else if (goods.PersonalLimitedCount > 0 && bought + count > goods.PersonalLimitedCount)
                    refused = bought + " of " + goods.PersonalLimitedCount + " bought";
                else if (goods.EndTime > 0 && (ServerState.Now() < goods.BeginTime || ServerState.Now() >= goods.EndTime || goods.LimitedCount > 0 && goods.Sold + count > goods.LimitedCount))
                    refused = "rush buying closed or " + goods.Sold + " of " + goods.LimitedCount + " sold";
                else if ((filled = PutInBag(role, goods.ItemId, goods.ItemCount * count)) == null)
                    refused = "no room in the bag";
                if (refused != null)
                    return amount;
                if (goods.Mystery)
                    role.MysteryBought[goods.Id] = bought += count;
                if (goods.EndTime > 0)
                    goods.Sold += count;
                role.Amount = amount - cost;
                return role.Amount.Value;
            });
            if (refused != null)
            {
                Log("dropped a buy of " + count + " x goods " + goods.Id + " of " + sn + ": " + refused);
                return;
            }
            SendAddedItems(session, filled);
            NoticeItemsObtained(sn, filled, Proto.Log.ItemLog.Type.IBStore);
            SendStore(session, Proto.Store.Action.SYNC_AMOUNT, m => Proto.Store.Amount.set_amount(Proto.Store.get_sync_amount(m), left));
            Spent(session, sn, price * count);
            if (goods.LimitedCount > 0)
                foreach (KeyValuePair<Session, RoleRecord> one in InGame(null))
                    SendStore(one.Key, Proto.Store.Action.SYNC_COUNT, m =>
                    {
                        Proto.Store.SyncCount.set_store_id(Proto.Store.get_sync_count(m), goods.Id);
                        Proto.Store.SyncCount.set_count(Proto.Store.get_sync_count(m), goods.LimitedCount - goods.Sold);
                    });
            if (goods.Mystery)
            {
                SendStore(session, Proto.Store.Action.PERSONAL_LIMIT_UPDATE, m =>
                {
                    IntPtr update = Proto.Store.get_personal_limit_update(m);
                    Proto.Store.PersonalLimitUpdate.set_store_id(update, goods.Id);
                    Proto.Store.PersonalLimitUpdate.set_count(update, bought);
                });
            }
            Log(sn + " bought " + count + " x goods " + goods.Id + " (item " + goods.ItemId + "): amount now " + left);
        }

        /// <summary>One of the item at its QuickBuyPrice, paid in amount; null when it has none.</summary>
        StoreTable.Goods QuickBuyGoods(int itemId)
        {
            ItemReference row = items_.GetReference(itemId);
            if (row == null || row.QuickBuyPrice <= 0)
                return null;
            return new StoreTable.Goods { Id = -itemId, Name = string.Empty, ItemId = itemId, ItemCount = 1, CostType = 1, Price = row.QuickBuyPrice };
        }

        void SendAmount(Session session, int sn)
        {
            int amount = state_.ChangeRole(sn, role =>
            {
                if (role.Amount == null)
                    role.Amount = StarterAmount;
                return role.Amount.Value;
            });
            SendStore(session, Proto.Store.Action.SYNC_AMOUNT, m => Proto.Store.Amount.set_amount(Proto.Store.get_sync_amount(m), amount));
        }

        /// <summary>The shops open after entering: the mystery shop and the VIP discount, for the day.</summary>
        void SendShopsOpen(Session session)
        {
            long begin = Today() * 86400L, end = begin + 86400L;
            if (store_.All.Exists(g => g.Mystery))
                SendStore(session, Proto.Store.Action.MYSTERY_SHOP_OPEN, m =>
                {
                    Proto.Store.MysteryShopEvent.set_begin_time(Proto.Store.get_mystery_shop_open(m), begin);
                    Proto.Store.MysteryShopEvent.set_end_time(Proto.Store.get_mystery_shop_open(m), end);
                });
            if (Array.Exists(ConfigRows.MiscConf(MiscConfType.VIP), row => row.p10 > 0 && row.p10 < FullRate))
                SendStore(session, Proto.Store.Action.VIP_DISCOUNT_OPEN, m =>
                {
                    Proto.Store.VipDiscountEvent.set_begin_time(Proto.Store.get_vip_discount_open(m), (uint)begin);
                    Proto.Store.VipDiscountEvent.set_end_time(Proto.Store.get_vip_discount_open(m), (uint)end);
                });
        }

        /// <summary>The mystery goods the role bought, in the enter-game ExtData.</summary>
        static void FillStoreExtData(IntPtr ext, RoleRecord role)
        {
            IntPtr limits = Proto.ExtData.get_mysteryshop_personal_limit(ext);
            foreach (KeyValuePair<int, int> bought in role.MysteryBought)
            {
                IntPtr one = Proto.MysteryshopPersonalLimitData.add_one_data(limits);
                Proto.MysteryShopPersonalLimitOneData.set_store_id(one, bought.Key);
                Proto.MysteryShopPersonalLimitOneData.set_buy_count(one, bought.Value);
            }
        }

        /// <summary>
        /// Puts count of the item into the role's bag, in the free slots (a slot holds up to the
        /// item's stack size); copies of the items made, or null (and nothing put) when there is no
        /// room.
        /// </summary>
        List<ItemRecord> PutInBag(RoleRecord role, int refId, int count)
        {
            if (role.Bag == null)
                return null;
            ItemReference row = items_.GetReference(refId);
            int stack = row == null ? 1 : Math.Max(1, row.Count);
            List<int> free = new List<int>();
            for (int i = 0; i < BagSizeOf(role); i++)
            {
                if (role.ItemAt(i) == null)
                    free.Add(i);
            }
            if ((count + stack - 1) / stack > free.Count)
                return null;
            List<ItemRecord> made = new List<ItemRecord>();
            for (int f = 0; count > 0; f++)
            {
                ItemRecord item = role.AddItem(free[f], refId, Math.Min(stack, count));
                count -= item.Count;
                made.Add(CopyItem(item));
            }
            return made;
        }

        /// <summary>The items into the bag of a role under the state's lock; null (and nothing put) without room.</summary>
        List<ItemRecord> GiveItemsLocked(RoleRecord role, List<KeyValuePair<int, int>> items)
        {
            List<ItemRecord> added = new List<ItemRecord>();
            foreach (KeyValuePair<int, int> item in items)
            {
                if (item.Key <= 0 || item.Value <= 0)
                    continue;
                List<ItemRecord> made = PutInBag(role, item.Key, item.Value);
                if (made == null)
                {
                    foreach (ItemRecord one in added)
                        role.Bag.RemoveAll(i => i.Sn == one.Sn);
                    return null;
                }
                added.AddRange(made);
            }
            return added;
        }

        /// <summary>The items put into the bag, as ITEM_MAIN AddItem (the client's bag handler reads them), with what was done to a piece (states by serial) when given.</summary>
        void SendAddedItems(Session session, List<ItemRecord> added, Dictionary<long, EquipStateRecord> states = null)
        {
            foreach (ItemRecord item in added)
            {
                EquipStateRecord done = null;
                if (states != null)
                    states.TryGetValue(item.Sn, out done);
                SendItemMain(session, AddItemReply, m =>
                {
                    IntPtr add = Proto.C2SItem.get_add_item(m);
                    Proto.C2SItem.AddItem.set_index(add, item.Index);
                    FillItem(Proto.C2SItem.AddItem.get_item(add), item, done);
                });
            }
        }

        void SendStore(Session session, Proto.Store.Action action, Action<IntPtr> fill)
        {
            SendInGame(session, Proto.PROTOCAL_TYPE.STORE_2, Proto.Store.Create, Proto.Store.Free, Proto.Store.Serialize, m =>
            {
                Proto.Store.set_subid(m, (int)action);
                fill(m);
            });
        }
    }

    /// <summary>
    /// The store's goods: the rows of the store's table (StoreReference.txt, found as ItemTable
    /// finds its table), in the table's order.
    /// </summary>
    public class StoreTable
    {
        /// <summary>The goods do not change while the server runs.</summary>
        public const uint Version = 1;
        const string FileName = "StoreReference.txt";

        public class Goods
        {
            public int Id;
            public string Name;
            public int ItemId;
            public int ItemCount;
            public bool Mystery;
            /// <summary>The tab (the client's StoreMainType).</summary>
            public int MainType;
            public int SubType;
            /// <summary>0 money, 1 amount, 2 honour (as the client's BuyStoreItem checks them).</summary>
            public int CostType;
            public int Price;
            public int Sort;
            /// <summary>What one role may buy of it; 0: no limit.</summary>
            public int PersonalLimitedCount;
            /// <summary>The price when above 0; rush buying (EndTime not 0): sold from BeginTime to EndTime (UTC seconds), LimitedCount in all (0: no limit).</summary>
            public int DiscountPrice, LimitedCount;
            public uint BeginTime, EndTime;
            /// <summary>What all roles bought of a rush good while the server runs.</summary>
            public int Sold;
        }

        public readonly List<Goods> All = new List<Goods>();

        public Goods Get(int id)
        {
            return All.Find(g => g.Id == id);
        }

        public static StoreTable Load()
        {
            StoreTable table = new StoreTable();
            string file = ItemTable.FindFile(FileName);
            if (file == null)
                return table;
            string[] lines = File.ReadAllLines(file);
            if (lines.Length == 0)
                return table;
            List<string> header = new List<string>(lines[0].Split('\t'));
            for (int i = 1; i < lines.Length; i++)
            {
                string[] cols = lines[i].Split('\t');
                Func<string, int> col = name => ItemTable.Int(cols, header.IndexOf(name));
                if (col("ID") <= 0 || col("Item") <= 0)
                    continue;
                int name = header.IndexOf("Name");
                table.All.Add(new Goods
                {
                    Id = col("ID"),
                    Name = name >= 0 && name < cols.Length ? cols[name] : string.Empty,
                    ItemId = col("Item"),
                    ItemCount = Math.Max(1, col("Count")),
                    Mystery = col("Mystery") != 0,
                    MainType = col("MainType"),
                    SubType = col("SubType"),
                    CostType = col("CostType"),
                    Price = col("Price"),
                    Sort = col("Sort"),
                    PersonalLimitedCount = col("PersonalLimitedCount"),
                    DiscountPrice = col("DiscountPrice"),
                    BeginTime = (uint)col("BeginTime"),
                    EndTime = (uint)col("EndTime"),
                    LimitedCount = col("LimitedCount"),
                });
            }
            return table;
        }
    }
}
