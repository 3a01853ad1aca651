// Stands in for the game server: the character's requests.
//   QUERY_PLAYER [Proto.PlayerInfo: sn]   the role of that sn, of any account, in the game or not:
//                                         its PlayerInfo (as at entering, with its group's name),
//                                         which the client's QueryPlayer.OnQueryResult reads. An
//                                         unknown sn is logged and dropped (the client reads no
//                                         refusal: its window opens only on an answer).
//   entering the game                     the titles of the title table (TitleReference.txt) whose
//                                         conditions the role meets, in ExtData (title_data) as
//                                         MainPlayer.TitleReadAll reads them. The stand-in keeps
//                                         the role's level only, so a title is met when each of its
//                                         conditions is a level reached (TitleConditionType.LevelUp).
// Costumes (pieces of kind ItemKind3.EQUIP_AV in the item table) are kept in the role's wardrobe
// (as many slots as the client's ClothesStore) and its one worn slot:
//   UseItem of a costume in the bag   it leaves the bag (ItemData Count 0) for the first free
//                                     wardrobe slot: AddItem with bag_type CLOTHES (the client then
//                                     asks to wear it);
//   EquipAVItem (equip_item: a wardrobe slot)   the piece is worn, the one worn before goes to its
//                                     slot: a SyncEvent Equip (equip, part EQUIP_AV, the slot), which
//                                     the client's MainPlayer.OnSyncEquip reads;
//   UnEquipItemAV                     the worn piece goes to the first free wardrobe slot: a
//                                     SyncEvent Equip (not equip, that slot).
// An empty slot, nothing worn or a full wardrobe is logged and dropped (the client checks first).
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        /// <summary>The costumes in the wardrobe, Index their wardrobe slot.</summary>
        public List<ItemRecord> Wardrobe { get; set; } = new List<ItemRecord>();
        public ItemRecord WornCostume { get; set; }
    }

    public partial class GameServer
    {
        /// <summary>As many as the client's wardrobe (MainPlayer.ClothesStore) holds.</summary>
        const int WardrobeSize = 24;
        readonly TitleReferenceManager titleTable_ = ConfigRows.Table<TitleReferenceManager, TitleReference>();

        void FillTitleExtData(IntPtr ext, RoleRecord role)
        {
            IntPtr data = Proto.ExtData.get_title_data(ext);
            titleTable_.ForEach(title =>
            {
                if (title.Condition == null || title.Condition.Length == 0)
                    return;
                foreach (TitleConditionConfig c in title.Condition)
                    if (c.Condtion != TitleConditionType.LevelUp || role.Level < c.p1)
                        return;
                Proto.Title.set_title_id(Proto.TitleData.add_titles(data), title.ID);
            });
        }

        void OnQueryPlayer(Session session, IntPtr msg)
        {
            int sn = Proto.PlayerInfo.get_sn(msg);
            RoleRecord role = state_.FindRole(sn);
            if (role == null)
            {
                Log("dropped query of " + session.InGameSn + " for player " + sn + ": no such role");
                return;
            }
            SendInGame(session, Proto.PROTOCAL_TYPE.QUERY_PLAYER, Proto.PlayerInfo.Create, Proto.PlayerInfo.Free, Proto.PlayerInfo.Serialize, m =>
            {
                FillPlayerInfo(m, role);
                Proto.PlayerInfo.set_group_name(m, GroupNameOf(role.Sn));
            });
            Log(session.InGameSn + " looked at '" + role.Name + "' (" + sn + ")");
        }
    
        static int FreeWardrobeSlot(RoleRecord role)
        {
            for (int i = 0; i < WardrobeSize; i++)
                if (!role.Wardrobe.Exists(c => c.Index == i))
                    return i;
            return -1;
        }

        /// <summary>A costume used in the bag goes to the wardrobe; false (nothing done) for any other item.</summary>
        bool UseCostume(Session session, int sn, int index)
        {
            int slot = -1;
            ItemRecord moved = state_.ChangeRole(sn, role =>
            {
                ItemRecord item = role.ItemAt(index);
                ItemReference row = item == null ? null : items_.GetReference(item.RefId);
                if (row == null || row.IK3 != ItemKind3.EQUIP_AV || (slot = FreeWardrobeSlot(role)) < 0)
                    return null;
                role.Bag.Remove(item);
                role.Wardrobe.Add(new ItemRecord { Index = slot, RefId = item.RefId, Count = 1, Sn = item.Sn });
                return new ItemRecord { Index = slot, RefId = item.RefId, Count = 1, Sn = item.Sn };
            });
            if (moved == null)
                return false;
            SendItemCount(session, index, 0);
            SendItemMain(session, AddItemReply, m =>
            {
                Proto.C2SItem.set_bag_type(m, (int)BagType.CLOTHES);
                IntPtr add = Proto.C2SItem.get_add_item(m);
                Proto.C2SItem.AddItem.set_index(add, moved.Index);
                IntPtr one = Proto.C2SItem.AddItem.get_item(add);
                Proto.Item.set_refid(one, moved.RefId);
                Proto.Item.set_count(one, 1);
                Proto.Item.set_sn(one, moved.Sn);
            });
            Log("costume " + moved.RefId + " of " + sn + " to wardrobe slot " + moved.Index);
            return true;
        }

        void EquipCostume(Session session, int sn, bool wear, IntPtr msg)
        {
            int wanted = wear && Proto.Equip.equip_item_size(msg) > 0 ? Proto.Equip.get_equip_item(msg, 0) : -1;
            string refused = null;
            int slot = state_.ChangeRole(sn, role =>
            {
                if (wear)
                {
                    ItemRecord piece = role.Wardrobe.Find(c => c.Index == wanted);
                    if (piece == null)
                    {
                        refused = "no costume in wardrobe slot " + wanted;
                        return -1;
                    }
                    role.Wardrobe.Remove(piece);
                    if (role.WornCostume != null)
                    {
                        role.WornCostume.Index = wanted;
                        role.Wardrobe.Add(role.WornCostume);
                    }
                    role.WornCostume = piece;
                    return wanted;
                }
                int free = FreeWardrobeSlot(role);
                if (role.WornCostume == null || free < 0)
                {
                    refused = role.WornCostume == null ? "no costume worn" : "the wardrobe is full";
                    return -1;
                }
                role.WornCostume.Index = free;
                role.Wardrobe.Add(role.WornCostume);
                role.WornCostume = null;
                return free;
            });
            if (refused != null || slot < 0)
            {
                Log("dropped costume " + (wear ? "wear" : "take-off") + " of " + sn + ": " + (refused ?? "no such role"));
                return;
            }
            SendEquipSync(session, sn, wear, ItemKind3.EQUIP_AV, slot);
            Log("costume of " + sn + (wear ? " worn from" : " taken off to") + " wardrobe slot " + slot);
        }
    }
}
