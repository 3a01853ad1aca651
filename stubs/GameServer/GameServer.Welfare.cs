// Stands in for the game server: the welfare requests, answered from the role's state
// (ServerState.Welfare.cs) and the misc table rows the client reads too (GameConfig members and
// misc_conf rows):
//   SignIn (GameServer.Misc.cs)  the first sign-in of a day also gives the items of sign_manager's
//                                sign_setting for the days signed (its highest level), as
//                                ITEM_MAIN AddItem.
//   ReceiveLevelGift (level)     a gift of misc row LevelGiftRow (p1 the level, then item and
//                                count pairs) that the role's level reaches and that it has not
//                                taken: its items (ITEM_MAIN AddItem); then, taken or refused,
//                                LevelGiftBag with a flag per gift row. The flags also go out at
//                                entering, in ExtData level_gift_bag.
//   CardChangeGift (code)        a gift card code, once a role: the card of card_mgr whose
//                                ItemFlag the code starts with (any case) gives its ItemId item
//                                (ITEM_MAIN AddItem). A code of no card, or used, is refused.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace GameServerStandIn
{
    public partial class GameServer
    {
        readonly MiscTable misc_ = MiscTable.Load();
        /// <summary>The misc row of the level gifts (the client's MainPlayer.LEVEL_GIFT_MISC_INDEX).</summary>
        const int LevelGiftRow = 9;

        /// <summary>The item and count pairs of a misc_conf row from p{first} on (an empty or text cell ends them).</summary>
        static List<KeyValuePair<int, int>> ConfItems(Dictionary<string, int> row, int first)
        {
            List<KeyValuePair<int, int>> items = new List<KeyValuePair<int, int>>();
            int id, count;
            for (int p = first; row.TryGetValue("p" + p, out id) && row.TryGetValue("p" + (p + 1), out count); p += 2)
                items.Add(new KeyValuePair<int, int>(id, count));
            return items;
        }

        void MiscLevelGift(Session session, int sn, int level)
        {
            List<Dictionary<string, int>> gifts = misc_.Conf(LevelGiftRow);
            int index = gifts.FindIndex(g => g.ContainsKey("p1") && g["p1"] == level);
            string refused = null;
            List<ItemRecord> added = null;
            List<int> taken = state_.ChangeRole(sn, role =>
            {
                if (index < 0)
                    refused = "no gift of level " + level;
                else if (role.LevelGifts.Contains(level))
                    refused = "the gift of level " + level + " was taken";
                else if (role.Level < level)
                    refused = "level " + role.Level + " is below " + level;
                else if ((added = GiveItemsLocked(role, ConfItems(gifts[index], 2))) == null)
                    refused = "no room in the bag";
                else
                    role.LevelGifts.Add(level);
                return new List<int>(role.LevelGifts);
            });
            if (taken == null)
                return;
            if (added != null)
                SendAddedItems(session, added);
            SendMisc(session, Proto.Misc.Action.LevelGiftBag, m => FillLevelGifts(Proto.Misc.get_level_gift_bag(m), taken));
            Log("level gift " + level + " of " + sn + (refused == null ? " taken" : " refused: " + refused));
        }

        /// <summary>A flag per level gift row: set when the role has taken the gift of its level.</summary>
        void FillLevelGifts(IntPtr bag, List<int> taken)
        {
            foreach (Dictionary<string, int> gift in misc_.Conf(LevelGiftRow))
                Proto.LevelGiftBag.add_flag(bag, gift.ContainsKey("p1") && taken.Contains(gift["p1"]));
        }

        void ActivityCard(Session session, int sn, string code)
        {
            code = code ?? string.Empty;
            int itemId = 0;
            foreach (JsonElement card in MiscTable.Array(misc_.Json("card_mgr"), "cards"))
            {
                JsonElement flag;
                if (card.TryGetProperty("ItemFlag", out flag) && flag.GetString().Length > 0
                    && code.StartsWith(flag.GetString(), StringComparison.OrdinalIgnoreCase))
                {
                    itemId = MiscTable.Int(card, "ItemId");
                    break;
                }
            }
            string refused = null;
            List<ItemRecord> added = state_.ChangeRole(sn, role =>
            {
                if (itemId <= 0)
                    refused = "no card of code '" + code + "'";
                else if (role.UsedCards.Contains(code.ToUpperInvariant()))
                    refused = "code '" + code + "' was used";
                if (refused != null)
                    return null;
                List<ItemRecord> made = GiveItemsLocked(role, new List<KeyValuePair<int, int>> { new KeyValuePair<int, int>(itemId, 1) });
                if (made == null)
                    refused = "no room in the bag";
                else
                    role.UsedCards.Add(code.ToUpperInvariant());
                return made;
            });
            if (added != null)
                SendAddedItems(session, added);
            Log("gift card '" + code + "' of " + sn + (refused == null ? ": item " + itemId : " refused: " + refused));
        }

        /// <summary>The role's welfare state in the enter-game ExtData: the level gifts taken.</summary>
        void FillWelfareExtData(IntPtr ext, RoleRecord role)
        {
            if (role.LevelGifts.Count > 0)
                FillLevelGifts(Proto.ExtData.get_level_gift_bag(ext), role.LevelGifts);
        }

        /// <summary>The items of sign_manager's setting for count days, into the bag.</summary>
        void SignInAward(Session session, int sn, int count)
        {
            JsonElement award = default(JsonElement);
            foreach (JsonElement setting in MiscTable.Array(misc_.Json("sign_manager"), "sign_setting"))
            {
                if (MiscTable.Int(setting, "sign_count") == count
                    && (award.ValueKind == JsonValueKind.Undefined || MiscTable.Int(setting, "level") > MiscTable.Int(award, "level")))
                    award = setting;
            }
            List<KeyValuePair<int, int>> items = new List<KeyValuePair<int, int>>();
            foreach (JsonElement item in MiscTable.Array(award, "items"))
                items.Add(new KeyValuePair<int, int>(MiscTable.Int(item, "id"), MiscTable.Int(item, "count")));
            GiveItems(session, sn, items, "sign-in of day " + count);
        }

        /// <summary>
        /// Puts the items (id, count) into the role's bag and sends them; false (and nothing put)
        /// when the bag has no room for them.
        /// </summary>
        bool GiveItems(Session session, int sn, List<KeyValuePair<int, int>> items, string what)
        {
            List<ItemRecord> added = state_.ChangeRole(sn, role => GiveItemsLocked(role, items));
            if (added == null)
            {
                Log(what + " of " + sn + ": no room in the bag");
                return false;
            }
            SendAddedItems(session, added);
            Log(what + " of " + sn + ": " + added.Count + " bag slots filled");
            return true;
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
    }
}
