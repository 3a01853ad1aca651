// Stands in for the game server: the welfare requests, answered from the role's state
// (ServerState.Welfare.cs) and the misc table rows the client reads too (GameConfig members and
// misc_conf rows):
//   SignIn (GameServer.Misc.cs)  the first sign-in of a day also gives the items of sign_manager's
//                                sign_setting for the days signed (its highest level), as
//                                ITEM_MAIN AddItem.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace GameServerStandIn
{
    public partial class GameServer
    {
        readonly MiscTable misc_ = MiscTable.Load();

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
