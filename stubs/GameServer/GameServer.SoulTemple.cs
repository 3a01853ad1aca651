// Stands in for the game server: the soul temple's draws (ACTIVITY SoulTempleExtract, index the
// temple button, plus 10 for ten draws), with the buttons of the misc row soul_temple that the
// client reads. A button's first FreeCount single draws of the day (UTC) are free, any other costs
// CostAmount of the role's amount, ten draws cost TenEvenPumpCost. Each draw gives one of the
// souls the button shows (ShowSoulID), the next in turn. The answer is what
// MainPlayer.OnHandleSoulTemple reads: the items into the bag (ITEM_MAIN AddItem), the amount
// (SYNC_AMOUNT) when paid, then SoulTemple (index, the items drawn); a draw the bag has no room for
// gets SoulTemple with no items. A draw made counts to the button's draws of the day: MISC
// EnterCount {type 2, id the button, count}; they go out at entering too, in ExtData enter_count. A draw the amount cannot pay is logged and dropped (the client checks it
// first).
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        /// <summary>The day (UTC, days since 1970) of SoulTempleDraws.</summary>
        public int SoulTempleDay { get; set; }
        /// <summary>Temple button to its draws that day.</summary>
        public Dictionary<int, int> SoulTempleDraws { get; set; } = new Dictionary<int, int>();
        /// <summary>Temple button to the draws ever made, which picks the next soul shown.</summary>
        public Dictionary<int, int> SoulTempleTurn { get; set; } = new Dictionary<int, int>();
    }

    public partial class GameServer
    {
        const int SoulTempleEnterType = 2;
        const int SoulTempleTenDraws = 10;

        SoulTempleConfig soulTemple_;

        void SoulTempleExtract(Session session, int sn, int request)
        {
            if (soulTemple_ == null)
                soulTemple_ = ConfigRows.Misc<SoulTempleConfig>("soul_temple") ?? new SoulTempleConfig { Btn = new SoulTempleBtnConfig[0] };
            bool ten = request >= SoulTempleTenDraws;
            int index = ten ? request - SoulTempleTenDraws : request;
            if (index < 0 || index >= soulTemple_.Btn.Length || soulTemple_.Btn[index].ShowSoulID == null || soulTemple_.Btn[index].ShowSoulID.Length == 0)
            {
                Log("dropped soul temple draw " + request + " of " + sn + ": no such temple");
                return;
            }
            SoulTempleBtnConfig btn = soulTemple_.Btn[index];
            int today = Today();
            string refused = null;
            int? amountLeft = null;
            int draws = 0;
            List<int> drawn = new List<int>();
            List<ItemRecord> added = new List<ItemRecord>();
            bool answered = state_.ChangeRole(sn, role =>
            {
                if (role.SoulTempleDay != today)
                {
                    role.SoulTempleDay = today;
                    role.SoulTempleDraws.Clear();
                }
                int done, turn;
                role.SoulTempleDraws.TryGetValue(index, out done);
                role.SoulTempleTurn.TryGetValue(index, out turn);
                int amount = role.Amount ?? StarterAmount;
                int cost = ten ? btn.TenEvenPumpCost : done < btn.FreeCount ? 0 : btn.CostAmount;
                if (cost > amount)
                {
                    refused = "costs " + cost + ", has " + amount;
                    return false;
                }
                SortedDictionary<int, int> counts = new SortedDictionary<int, int>();
                for (int i = 0; i < (ten ? SoulTempleTenDraws : 1); i++)
                {
                    int item = btn.ShowSoulID[(turn + i) % btn.ShowSoulID.Length];
                    drawn.Add(item);
                    counts[item] = (counts.ContainsKey(item) ? counts[item] : 0) + 1;
                }
                List<ItemRecord> put = GiveItemsLocked(role, new List<KeyValuePair<int, int>>(counts));
                if (put == null)
                {
                    drawn.Clear();
                    refused = "no room in the bag";
                    return true;
                }
                added.AddRange(put);
                role.SoulTempleDraws[index] = draws = done + 1;
                role.SoulTempleTurn[index] = turn + drawn.Count;
                if (cost > 0)
                {
                    role.Amount = amount - cost;
                    amountLeft = role.Amount;
                }
                return true;
            });
            if (!answered)
            {
                Log("dropped soul temple draw " + request + " of " + sn + ": " + (refused ?? "no such role"));
                return;
            }
            SendAddedItems(session, added);
            if (amountLeft != null)
                SendStore(session, Proto.Store.Action.SYNC_AMOUNT, m => Proto.Store.Amount.set_amount(Proto.Store.get_sync_amount(m), amountLeft.Value));
            SendInGame(session, Proto.PROTOCAL_TYPE.ACTIVITY, Proto.C2SActivity.Create, Proto.C2SActivity.Free, Proto.C2SActivity.Serialize, m =>
            {
                Proto.C2SActivity.set_subid(m, (int)Proto.C2SActivity.Action.SoulTemple);
                IntPtr info = Proto.C2SActivity.SoulTemple.get_new_obatin_resp(Proto.C2SActivity.get_soul_temple(m));
                Proto.C2SActivity.SoulTemple.NewObtainInfo.set_index(info, index);
                if (drawn.Count == 0)
                    return;
                IntPtr items = Proto.C2SActivity.SoulTemple.NewObtainInfo.get_items_id(info);
                foreach (int item in drawn)
                    Proto.IntArray.add_value(items, item);
            });
            if (draws > 0)
                SendEnterCount(session, SoulTempleEnterType, index, draws);
            Log("soul temple " + index + " of " + sn + (refused == null ? " drew " + string.Join(",", drawn) : ": " + refused));
        }

        /// <summary>Today's draws of each temple button, in the enter-game ExtData enter_count (type 2).</summary>
        static void FillSoulTemple(IntPtr ext, RoleRecord role)
        {
            if (role.SoulTempleDay != Today())
                return;
            foreach (KeyValuePair<int, int> one in role.SoulTempleDraws)
            {
                IntPtr count = Proto.ExtData.add_enter_count(ext);
                Proto.EnterCount.set_type(count, SoulTempleEnterType);
                Proto.EnterCount.set_id(count, one.Key);
                Proto.EnterCount.set_count(count, one.Value);
            }
        }
    }
}
