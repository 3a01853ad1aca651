// Stands in for the game server: compounding and breaking down items (PRODUCT, Proto.Product,
// subid item_compound), by the game's recipe table ProductReference (read as the client's
// CompoundUI reads it: the recipe of the item chosen is the row whose itemID is that item).
//   Compound (id, count)    count of the chosen item make count / MaterialList[0].p2 products:
//                           each takes p2 of every MaterialList item and gives p2 of every
//                           ProductItemRef item.
//   DeCompound (id, count)  count of the row's itemID are taken; each gives p2 of every
//                           DecompoundRef item.
// The answer is the bag's change as GameServer.Items.cs sends it: an ItemData Count per slot taken
// from, then an AddItem per slot filled. A recipe that is missing or not IsCompound, too few
// materials, or no room in the bag is logged and dropped (nothing is taken). CompoundRate and the
// random outputs (ProductRateItemRef) are not drawn here.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public partial class GameServer
    {
        readonly ProductReferenceManager products_ = ConfigRows.Table<ProductReferenceManager, ProductReference>();

        void OnProduct(Session session, IntPtr msg)
        {
            int sn = session.InGameSn;
            IntPtr compound = Proto.Product.get_item_compound(msg);
            Proto.Product.ItemCompound.Type type = Proto.Product.ItemCompound.get_type(compound);
            ProductReference recipe = products_.GetReference(Proto.Product.ItemCompound.get_id(compound));
            int count = Proto.Product.ItemCompound.get_count(compound);
            bool make = type == Proto.Product.ItemCompound.Type.Compound;
            MaterialListConfig[] taken = make ? recipe?.MaterialList : new[] { new MaterialListConfig { p1 = recipe == null ? 0 : recipe.itemID, p2 = 1 } };
            MaterialListConfig[] given = make ? recipe?.ProductItemRef : recipe?.DecompoundRef;
            int times = make && taken != null && taken.Length > 0 && taken[0].p2 > 0 ? count / taken[0].p2 : count;
            if (Proto.Product.get_subid(msg) != Proto.Product.item_compound || recipe == null || !recipe.IsCompound || taken == null || given == null || times <= 0)
            {
                Log("dropped " + type + " of " + count + " by " + sn + ": no such recipe or too few");
                return;
            }

            string refused = null;
            SortedDictionary<int, int> changed = new SortedDictionary<int, int>();
            List<ItemRecord> added = new List<ItemRecord>();
            state_.ChangeRole(sn, role =>
            {
                List<ItemRecord> before = role.Bag == null ? null : role.Bag.ConvertAll(CopyItem);
                foreach (MaterialListConfig m in taken)
                {
                    if (!TakeItems(role, m.p1, m.p2 * times, changed))
                    {
                        refused = "too few of item " + m.p1;
                        break;
                    }
                }
                foreach (MaterialListConfig g in given)
                {
                    List<ItemRecord> put = refused == null ? PutInBag(role, g.p1, g.p2 * times) : null;
                    if (put == null)
                    {
                        refused = refused ?? "no room in the bag";
                        break;
                    }
                    added.AddRange(put);
                }
                if (refused != null)
                    role.Bag = before;
                return refused == null;
            });
            if (refused != null)
            {
                Log("dropped " + type + " " + recipe.ID + " x " + times + " by " + sn + ": " + refused);
                return;
            }
            foreach (KeyValuePair<int, int> one in changed)
                SendItemCount(session, one.Key, one.Value);
            SendAddedItems(session, added);
            Log(type + " " + recipe.ID + " x " + times + " by " + sn + ": " + changed.Count + " slots taken from, " + added.Count + " filled");
        }
    }
}
