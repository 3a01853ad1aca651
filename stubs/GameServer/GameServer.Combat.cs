// Stands in for the game server: HP bottles (MISC) and reviving (DUNGEON), kept per role with the
// role's record. The stand-in keeps no fights: a role is never hurt nor killed here, so its HP is
// always full (a bottle drunk or a revival leaves it so).
//   BuyHpBottle (index)   index is the count of one offer of the misc table's hp_bottle row (as the
//                         client's bloodBottle sends it): that offer's price is taken from the role's
//                         amount (the store's currency, GameServer.Store.cs) and its count of bottles
//                         added: SYNC_AMOUNT. The bottles come with ExtData (hp_bottle) at entering,
//                         and as a property sync (HP_BOTTLE) when they change.
//   UseHpBottle           one bottle less (refused without one), and the bottle's cooldown: MISC
//                         SetCD (CDTYPE_RECHARGE, kind 0, HpBottleCD ms: no table holds it, the
//                         stand-in's choice; the client counts it down and drinks no bottle in it).
//   Relive (item_index)   -1: in town, free: the role is back at the start of the main city; any
//                         other: on the spot, for the ReliveCost of the role's map (the map table's,
//                         as the client's ReliveDialog reads it) from the role's amount: SYNC_AMOUNT.
//   EchoOtherReliveInvite no rescue is ever offered here, so there is none to accept or refuse.
// A request the role cannot pay is logged and dropped (the client checks the amount first).
using System;

namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        public int HpBottles { get; set; }
    }

    public partial class GameServer
    {
        readonly HpBottleConfig hpBottle_ = ConfigRows.Misc<HpBottleConfig>("hp_bottle") ?? new HpBottleConfig();
        readonly MapReferenceManager mapRefs_ = ConfigRows.Table<MapReferenceManager, MapReference>();

        void MiscBuyHpBottle(Session session, int sn, int count)
        {
            HpBottleSuit suit = hpBottle_.suits == null ? null : Array.Find(hpBottle_.suits, s => s.count == count);
            if (suit == null)
            {
                Log("dropped hp bottle buy of " + sn + ": no offer of " + count);
                return;
            }
            PayAmount(session, sn, suit.price, role => role.HpBottles += suit.count, "bought " + suit.count + " hp bottles");
        }

        /// <summary>The cooldown after a bottle drunk, in ms (the stand-in's choice).</summary>
        const int HpBottleCD = 10000;

        void MiscUseHpBottle(Session session, int sn)
        {
            int left = state_.ChangeRole(sn, role => role.HpBottles > 0 ? --role.HpBottles : -1);
            Log(left < 0 ? "dropped hp bottle use of " + sn + ": no bottle" : sn + " drank an hp bottle: " + left + " left");
            if (left >= 0)
                SendMisc(session, Proto.Misc.Action.SetCD, m =>
                {
                    IntPtr cd = Proto.Misc.get_set_cd(m);
                    Proto.Misc.SetCD.set_type(cd, (int)Proto.C2SMisc.ClearCD.CDType.CDTYPE_RECHARGE);
                    Proto.Misc.SetCD.set_kind(cd, 0);
                    Proto.Misc.SetCD.set_cd(cd, HpBottleCD);
                });
        }

        void DungeonRelive(Session session, int sn, int itemIndex)
        {
            if (itemIndex == -1)
            {
                state_.ChangeRole(sn, role =>
                {
                    role.MapId = ServerState.StartMap;
                    role.X = ServerState.StartX;
                    role.Y = ServerState.StartY;
                    return true;
                });
                Log(sn + " revived in town");
                return;
            }
            RoleRecord now = state_.FindRole(sn);
            MapReference map = now == null ? null : mapRefs_.GetReference(now.MapId);
            PayAmount(session, sn, map == null ? 0 : map.ReliveCost, role => { }, "revived on the spot");
        }

        /// <summary>Takes cost from the role's amount and does what it buys, then tells the client the amount left; dropped when it is short.</summary>
        void PayAmount(Session session, int sn, int cost, Action<RoleRecord> buy, string what)
        {
            string refused = null;
            int left = state_.ChangeRole(sn, role =>
            {
                int amount = role.Amount ?? StarterAmount;
                if (cost > amount)
                {
                    refused = "costs " + cost + ", has " + amount;
                    return amount;
                }
                role.Amount = amount - cost;
                buy(role);
                return role.Amount.Value;
            });
            if (refused != null)
            {
                Log("dropped a request of " + sn + " (" + what + "): " + refused);
                return;
            }
            SendStore(session, Proto.Store.Action.SYNC_AMOUNT, m => Proto.Store.Amount.set_amount(Proto.Store.get_sync_amount(m), left));
            Log(sn + " " + what + " for " + cost + ": amount now " + left);
        }
    }
}
