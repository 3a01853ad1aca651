// Stands in for the game server: borrowing arrows (ACTIVITY BorrowArrowStart and
// BorrowArrowExchange; the game itself runs on the client). The starts of a day are counted
// against the activity's FreeEnterCount and PayEnterCount (ActivityReference.txt, activity 18); a
// start past the free ones costs the config boat_arrow's Amount of the role's amount (the store's
// currency, GameServer.Store.cs). The starts go out at entering in ExtData (EnterCount {type 1, id
// 18, count}).
//   BorrowArrowStart                  ACTIVITY BorrowArrowStart, which starts the client's game; a
//                                     paid one STORE SYNC_AMOUNT.
//   BorrowArrowExchange (score_type, integral)
//                                     once after a start: the score becomes money by the misc
//                                     table's BOAT_ARROW rows (misc_conf row 10, the money a point
//                                     at the role's level, as the client's MiscBorrowArrow.GetAward
//                                     shows it; amount: twice, for the config's DoubleMoney of the
//                                     role's amount, STORE SYNC_AMOUNT): SYNC_EVENT Property {sn,
//                                     MONEY, money}.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        /// <summary>Activity id to its starts on ActDay.</summary>
        public Dictionary<int, int> ActEnters { get; set; } = new Dictionary<int, int>();
        public int ActDay { get; set; }
        /// <summary>A borrow arrow game started and not yet exchanged.</summary>
        public bool ArrowStarted { get; set; }
    }

    public partial class GameServer
    {
        const int BorrowArrowActivity = 18;

        readonly ActivityManager activities_ = ConfigRows.Table<ActivityManager, ActivityReference>();

        /// <summary>The borrow arrow requests; false for other requests.</summary>
        bool BorrowArrow(Session session, int sn, Proto.C2SActivity.Request request, IntPtr msg)
        {
            if (request == Proto.C2SActivity.Request.BorrowArrowStart)
            {
                ActivityReference entries = activities_.GetReference(BorrowArrowActivity) ?? new ActivityReference();
                int cost = MiscTable.Int(misc_.Json("boat_arrow"), "Amount"), today = Today();
                bool paid = false;
                string refused = state_.ChangeRole(sn, r =>
                {
                    if (r.ActDay != today)
                    {
                        r.ActEnters.Clear();
                        r.ActDay = today;
                    }
                    r.ActEnters.TryGetValue(BorrowArrowActivity, out int n);
                    if (n >= entries.FreeEnterCount + entries.PayEnterCount)
                        return n + " starts today";
                    if (n >= entries.FreeEnterCount && (r.Amount ?? StarterAmount) < cost)
                        return "the amount is below " + cost;
                    if (paid = n >= entries.FreeEnterCount)
                        r.Amount = (r.Amount ?? StarterAmount) - cost;
                    r.ActEnters[BorrowArrowActivity] = n + 1;
                    r.ArrowStarted = true;
                    return null;
                });
                if (refused != null)
                {
                    Log("dropped a borrow arrow start of " + sn + ": " + refused);
                    return true;
                }
                if (paid)
                    SendAmount(session, sn);
                SendActivity(session, Proto.C2SActivity.Action.BorrowArrowStart, m => { });
                return true;
            }
            if (request != Proto.C2SActivity.Request.BorrowArrowExchange)
                return false;
            bool doubled = Proto.C2SActivity.get_score_type(msg) == (int)Proto.C2SActivity.BoatArrow.ScoreToMoney.Type.amount;
            int score = Proto.C2SActivity.get_integral(msg), price = MiscTable.Int(misc_.Json("boat_arrow"), "DoubleMoney");
            MiscConfig[] award = ConfigRows.MiscConf(MiscConfType.BOAT_ARROW);
            int money = -1;
            state_.ChangeRole(sn, r =>
            {
                if (!r.ArrowStarted || score < 0 || (doubled && (r.Amount ?? StarterAmount) < price))
                    return 0;
                if (doubled)
                    r.Amount = (r.Amount ?? StarterAmount) - price;
                r.ArrowStarted = false;
                r.Money += (doubled ? 2 : 1) * MiscBorrowArrow.Award(award, r.Level, score);
                return money = r.Money;
            });
            if (money < 0)
            {
                Log("dropped a borrow arrow exchange of " + sn + ": no game started, or the amount is short");
                return true;
            }
            if (doubled)
                SendAmount(session, sn);
            Log(sn + " exchanges " + score + " arrows: money " + money);
            return true;
        }

        /// <summary>The role's activity starts of today, in the enter-game ExtData.</summary>
        void FillActivityExtData(IntPtr ext, RoleRecord role)
        {
            if (role.ActDay != Today())
                return;
            foreach (KeyValuePair<int, int> one in role.ActEnters)
            {
                IntPtr count = Proto.ExtData.add_enter_count(ext);
                Proto.EnterCount.set_type(count, ActivityEnterType);
                Proto.EnterCount.set_id(count, one.Key);
                Proto.EnterCount.set_count(count, one.Value);
            }
        }
    }
}
