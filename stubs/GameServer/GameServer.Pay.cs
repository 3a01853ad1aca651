// Stands in for the game server: payment (PAY, Proto.Pay) and the rewards of what was paid
// (ACTIVITY FirstPay and ChargeAward), from the misc table's pay row. Billing stays unpaid: an
// order gets an order id and nothing more; only MarkOrderPaid (a test's own call, standing in for
// the billing's callback) marks one paid.
//   Order (amount, tokens)   a new order of that amount (fen) for the role: PAY StartOrder with
//                            its order_id, the amount and the tokens asked with. The amount of
//                            one of pay's charges (RMB x 100) is taken, a charge of onlyone only
//                            while the role has not paid it, and the 0 of no fixed amount that
//                            RechargeView.OpenRechargeView sends (the top-up button); any other
//                            is logged and dropped: no StartOrder, which is all the client reads.
//   Verify (receipt)         no receipt is checked here: logged and dropped (unpaid).
//   FirstPay                 once, when the role has paid anything: pay's first_pay_award items,
//                            then MISC EnterCount (activity type, ActiveType_FirstPayAward, 1).
//   ChargeAward (amount)     the tier of pay's award of that amount, once, when the paid total
//                            reaches it: its items.
//   ConsumeIngotAward (index)
//                            the tier of tl_pay_amount's config that the paid total of the
//                            time-limited activity reaches (the stand-in keeps no activity
//                            time: all that was paid counts), once: its items, then
//                            ConsumeIngotFlag (bit n-1 for tier n; unchanged when refused).
// A paid order adds its gold (amount / 100 * pay's RMB_amount) to the role's amount, paid total and
// VIP value (GameServer.Activity.cs); when the role is in the game: STORE_2 SYNC_AMOUNT, SYNC_EVENT
// Property ACCUMULATE_PAY, TL_ACCUMULATE_PAY, VIP_VALUE and VIP_LEVEL, and for a charge of onlyone
// LIMITED_PAY (its amount). At entering: the paid total in PlayerBase accumulate_pay and
// tl_accumulate_pay, the VIP value in vip_value, the first pay in ExtData first_pay_gift, the tiers
// taken in pay_amount_data and the onlyone charges paid (their amounts) in limited_pay_one; after
// entering ConsumeIngotFlag.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace GameServerStandIn
{
    public class OrderRecord
    {
        public long Id { get; set; }
        public int Amount { get; set; }
        public bool Paid { get; set; }
    }

    public partial class RoleRecord
    {
        public List<OrderRecord> Orders { get; set; } = new List<OrderRecord>();
        /// <summary>The gold of the orders paid.</summary>
        public int Paid { get; set; }
        public bool FirstPayTaken { get; set; }
        /// <summary>The amounts (fen) of the onlyone charges paid.</summary>
        public List<int> OnlyOnePaid { get; set; } = new List<int>();
        /// <summary>The amounts of pay's award tiers taken.</summary>
        public List<int> ChargeAwards { get; set; } = new List<int>();
        /// <summary>The tl_pay_amount tiers taken: bit n-1 for tier n.</summary>
        public int ConsumeIngotFlags { get; set; }
    }

    public partial class GameServer
    {
        /// <summary>The activity id of the first-pay award (the client's ActiveType.ActiveType_FirstPayAward).</summary>
        const int FirstPayActivity = 34;

        void OnPay(Session session, IntPtr msg)
        {
            int sn = session.InGameSn;
            if ((Proto.Pay.Request)Proto.Pay.get_subid(msg) != Proto.Pay.Request.Order)
            {
                Log("dropped pay " + (Proto.Pay.Request)Proto.Pay.get_subid(msg) + " of " + sn + ": billing answers unpaid");
                return;
            }
            int amount = Proto.Pay.get_amount(msg);
            List<string> tokens = new List<string>();
            for (int i = 0; i < Proto.Pay.tokens_size(msg); i++)
                tokens.Add(Proto.Pay.get_tokens(msg, i));
            JsonElement charge = Charge(amount);
            long id = state_.ChangeRole(sn, role =>
            {
                if ((amount != 0 && charge.ValueKind == JsonValueKind.Undefined) || (OnlyOne(charge) && role.OnlyOnePaid.Contains(amount)))
                    return 0L;
                OrderRecord order = new OrderRecord { Id = ((long)sn << 32) | (uint)(role.Orders.Count + 1), Amount = amount };
                role.Orders.Add(order);
                return order.Id;
            });
            if (id == 0)
            {
                Log("dropped an order of " + sn + ": " + amount + " is no charge of pay, or an onlyone charge paid");
                return;
            }
            SendInGame(session, Proto.PROTOCAL_TYPE.PAY, Proto.Pay.Create, Proto.Pay.Free, Proto.Pay.Serialize, m =>
            {
                Proto.Pay.set_subid(m, (int)Proto.Pay.Action.StartOrder);
                Proto.Pay.set_order_id(m, id);
                Proto.Pay.set_amount(m, amount);
                foreach (string token in tokens)
                    Proto.Pay.add_tokens(m, token);
            });
            Log("order " + id + " of " + sn + ": " + amount + " (unpaid)");
        }

        /// <summary>
        /// Marks an unpaid order paid (the billing's callback; only a test calls it): its gold goes
        /// to the role's amount and paid total. False when there is no such unpaid order.
        /// </summary>
        public bool MarkOrderPaid(long orderId)
        {
            int sn = (int)(orderId >> 32), amount = -1, onlyOne = 0;
            int gold = MiscTable.Int(misc_.Json("pay"), "RMB_amount");
            state_.ChangeRole(sn, role =>
            {
                OrderRecord order = role.Orders.Find(o => o.Id == orderId && !o.Paid);
                if (order == null)
                    return false;
                order.Paid = true;
                role.Paid += order.Amount / 100 * gold;
                role.Amount = amount = (role.Amount ?? StarterAmount) + order.Amount / 100 * gold;
                AddVipValueLocked(role, order.Amount / 100 * gold);
                if (OnlyOne(Charge(order.Amount)))
                    role.OnlyOnePaid.Add(onlyOne = order.Amount);
                return true;
            });
            if (amount < 0)
                return false;
            foreach (KeyValuePair<Session, RoleRecord> one in InGame(r => r.Sn == sn))
            {
                SendStore(one.Key, Proto.Store.Action.SYNC_AMOUNT, m => Proto.Store.Amount.set_amount(Proto.Store.get_sync_amount(m), amount));
                SendProperty(one.Key, sn, PropertyType.ACCUMULATE_PAY, one.Value.Paid);
                SendProperty(one.Key, sn, PropertyType.TL_ACCUMULATE_PAY, one.Value.Paid);
                SendVip(one.Key, one.Value);
                if (onlyOne > 0)
                    SendProperty(one.Key, sn, PropertyType.LIMITED_PAY, onlyOne);
            }
            Log("order " + orderId + " paid: amount now " + amount);
            return true;
        }

        /// <summary>The charge of pay whose RMB is that amount (fen); undefined when none.</summary>
        JsonElement Charge(int amount)
        {
            return MiscTable.Array(misc_.Json("pay"), "charges").Find(c => MiscTable.Int(c, "RMB") * 100 == amount);
        }

        /// <summary>Whether a charge of pay is one to be paid once (its onlyone).</summary>
        static bool OnlyOne(JsonElement charge)
        {
            return charge.ValueKind == JsonValueKind.Object && charge.TryGetProperty("onlyone", out JsonElement once) && once.GetBoolean();
        }

        void ActivityFirstPay(Session session, int sn)
        {
            Award award = state_.ChangeRole(sn, role =>
            {
                if (role.Paid <= 0)
                    return Refuse("nothing is paid");
                if (role.FirstPayTaken)
                    return Refuse("the first-pay award was taken");
                Award given = GiveLocked(role, AwardItems(misc_.Json("pay"), "first_pay_award"), 0);
                role.FirstPayTaken = given.Refused == null;
                return given;
            });
            if (award == null || award.Refused != null)
            {
                Log("first pay of " + sn + " refused: " + (award == null ? "no role" : award.Refused));
                return;
            }
            SendAward(session, award);
            SendEnterCount(session, ActivityEnterType, FirstPayActivity, 1);
            Log("first pay of " + sn + " taken");
        }

        void ActivityChargeAward(Session session, int sn, int amount)
        {
            JsonElement tier = MiscTable.Array(misc_.Json("pay"), "award").Find(a => MiscTable.Int(a, "amount") == amount);
            Award award = state_.ChangeRole(sn, role =>
            {
                if (tier.ValueKind == JsonValueKind.Undefined)
                    return Refuse("no tier of " + amount);
                if (role.ChargeAwards.Contains(amount))
                    return Refuse("the tier of " + amount + " was taken");
                if (role.Paid < amount)
                    return Refuse("paid " + role.Paid + " of " + amount);
                Award given = GiveLocked(role, AwardItems(tier, "items"), 0);
                if (given.Refused == null)
                    role.ChargeAwards.Add(amount);
                return given;
            });
            SendAward(session, award);
            Log("charge award " + amount + " of " + sn + (award == null || award.Refused != null ? " refused: " + (award == null ? "no role" : award.Refused) : " taken"));
        }

        void ActivityConsumeIngot(Session session, int sn, int index)
        {
            List<JsonElement> tiers = MiscTable.Array(misc_.Json("tl_pay_amount"), "config");
            int flags = 0;
            Award award = state_.ChangeRole(sn, role =>
            {
                flags = role.ConsumeIngotFlags;
                if (index < 0 || index >= tiers.Count)
                    return Refuse("no tier " + index);
                if ((role.ConsumeIngotFlags & (1 << index)) != 0)
                    return Refuse("tier " + index + " was taken");
                if (role.Paid < MiscTable.Int(tiers[index], "value"))
                    return Refuse("paid " + role.Paid + " of " + MiscTable.Int(tiers[index], "value"));
                Award given = GiveLocked(role, AwardItems(tiers[index], "award"), 0);
                if (given.Refused == null)
                    flags = role.ConsumeIngotFlags |= 1 << index;
                return given;
            });
            SendAward(session, award);
            SendActivity(session, Proto.C2SActivity.Action.ConsumeIngotFlag, m => Proto.C2SActivity.set_flags(m, flags));
            Log("ingot tier " + index + " of " + sn + (award == null || award.Refused != null ? " refused: " + (award == null ? "no role" : award.Refused) : " taken"));
        }

        /// <summary>What was paid and the VIP value, in the enter-game PlayerBase and ExtData.</summary>
        static void FillPayEntering(IntPtr playerBase, IntPtr ext, RoleRecord role)
        {
            if (playerBase != IntPtr.Zero)
            {
                Proto.PlayerBase.set_accumulate_pay(playerBase, role.Paid);
                Proto.PlayerBase.set_tl_accumulate_pay(playerBase, role.Paid);
                Proto.PlayerBase.set_vip_value(playerBase, role.VipValue);
            }
            if (ext == IntPtr.Zero)
                return;
            Proto.ExtData.set_first_pay_gift(ext, role.FirstPayTaken);
            foreach (int paid in role.OnlyOnePaid)
                Proto.IntArray.add_value(Proto.ExtData.get_limited_pay_one(ext), paid);
            if (role.ChargeAwards.Count > 0)
            {
                IntPtr taken = Proto.ExtData.get_pay_amount_data(ext);
                foreach (int amount in role.ChargeAwards)
                    Proto.IntArray.add_value(taken, amount);
            }
        }
    }
}
