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
//   OnlineGift (index)           the next gift of online_gift's info (1-based), once its wait is
//                                over: its amount (STORE_2 SYNC_AMOUNT) and award items, then
//                                OnlineGiftAwarded (index), MISC EnterCount {type 1, id
//                                Activity_OnlineGift, the gifts taken} (the open window's answer)
//                                and the wait of the next one (MISC SetCD, activity kind
//                                ACT_ONLINE_GIFT, in ms). The first gift
//                                waits nothing, each later one OnlineGiftWait after the last taken
//                                (the table names no wait). A refused one gets OnlineGiftCount.
//                                At entering: OnlineGiftCount and the wait, as the cd of ExtData.
//   QuickGetVipCard (card_type)  the card of vip_cards_config's cards: its amount is taken (refused
//                                when the role has less) and its item_id given (STORE_2
//                                SYNC_AMOUNT, ITEM_MAIN AddItem).
//   ShakeMoneyTree (count)       while the shakes of the day stay within money_tree's Times, each
//                                costs its CostGold (by the shakes done; the last repeats) in
//                                amount and gives Money (by the role's level; the last repeats) in
//                                money: STORE_2 SYNC_AMOUNT, MISC EnterCount (activity type,
//                                LEAT_MONEYTREE, the shakes of the day) and to every role in the
//                                game the GameMessage money_tree with the role's name. The shakes
//                                of the day go out at entering, in ExtData enter_count; the money
//                                in PlayerBase.
//   OfflineExpExchange (double_rate)
//                                the hours the role was away (from one entering to the next; the
//                                stand-in keeps no time of leaving) are exchanged at the rate of
//                                offlineExp_config's consume row of that DoubleRate, for its
//                                Consumes in amount: STORE_2 SYNC_AMOUNT, then MISC
//                                OfflineExpExchanged (success, offline_data with the hours left);
//                                refused (success false) without hours, such a row or the amount.
//                                The experience given is levelList's ExpPerHour of the role's level
//                                times the hours times the DoubleRate (ten-thousandths), as the
//                                client's offline window shows it. The hours go out at entering,
//                                in ExtData offline_data.
//   (a store buy, GameServer.Store.cs) the amount spent counts to the role's spend total and to
//                                today's USE_CHARGE_MONEY activity option (up to its activeGetMax
//                                in active's activeOption): SYNC_EVENT Property ACCUMULATE_COST
//                                with the total, MISC ActiveDataUpdate with the count.
//                                (An equipment enhance paid, GameServer.Equip.cs, counts one to
//                                EQUIP_ENCHANCE the same way.)
//   ActiveRequest                the lowest tier of active's activeReward above the points used
//                                and within the points earned today (each option's activeValueGet
//                                per count, or once at activeGetMax when rewardActiveUtilMax, as
//                                MainPlayer counts them) gives the rewards of that tier (money,
//                                experience, items): MISC ActiveValueUpdate with the
//                                points used (unchanged when refused). At entering: ExtData
//                                active_data.
//   ConsumeAward (index)         the tier of cost_amount's config that the spend total reaches,
//                                once: its award items, then CostAmount (subid 3) with its flag.
//                                The spend total goes out at entering in PlayerBase
//                                accumulate_cost, the flags in ExtData cost_amount_data.
//   LevelFundBuy (type)          the fund of levelfund_config's Funds of that type, once, for its
//                                amount: STORE_2 SYNC_AMOUNT, SYNC_EVENT Property LEVEL_FUND (the
//                                type); the fund bought goes out at entering in PlayerBase
//                                level_fund_type.
//   LevelFundAward               every step of the bought fund that the role's level reaches and
//                                not yet taken pays its value in amount: SYNC_AMOUNT, then
//                                LevelFundFlag (bit n-1 for step n; unchanged when refused). The
//                                flags also go out after entering.
//   FightValAward, SoulLevelUpAward, EquipValAward
//                                every tier of tl_common_config's fightval (the role's fight value
//                                at least value[0]), soullevelup (the role's souls, highest level
//                                first, each at least its value[i]) or equipval (the qualities of
//                                the pieces worn and of the bag's equipment, as soul levels) reached
//                                and not yet taken gives its items: FightValFlag, SoulLevelupFlag or
//                                EquipValFlag (bit n-1 for tier n; unchanged when refused). The
//                                flags also go out after entering.
//   (entering)                   ExtData open_server_gift: the day of the opening event (1 on the
//                                day the stand-in started; it keeps no opening date), with no day's
//                                gift taken (no request of the client takes one).
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace GameServerStandIn
{
    public partial class GameServer
    {
        /// <summary>Seconds online between two online gifts.</summary>
        const int OnlineGiftWait = 600;

        readonly MiscTable misc_ = MiscTable.Load();
        /// <summary>The day (UTC, days since 1970) the server opened: the stand-in's start.</summary>
        readonly int openDay_ = Today();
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

        void ActivityOnlineGift(Session session, int sn, int index)
        {
            List<JsonElement> gifts = MiscTable.Array(misc_.Json("online_gift"), "info");
            string refused = null;
            int amount = 0, taken = 0, wait = 0;
            List<ItemRecord> added = null;
            state_.ChangeRole(sn, role =>
            {
                uint now = ServerState.Now();
                if (index != role.OnlineGifts + 1 || index > gifts.Count)
                    refused = "gift " + index + " is not the next one (" + role.OnlineGifts + " of " + gifts.Count + " taken)";
                else if (role.OnlineGiftReady > now)
                    refused = "gift " + index + " waits " + (role.OnlineGiftReady - now) + "s more";
                else if ((added = GiveItemsLocked(role, AwardItems(gifts[index - 1], "award"))) == null)
                    refused = "no room in the bag";
                else
                {
                    role.OnlineGifts = index;
                    role.OnlineGiftReady = now + OnlineGiftWait;
                    role.Amount = (amount = (role.Amount ?? StarterAmount) + MiscTable.Int(gifts[index - 1], "amount"));
                }
                taken = role.OnlineGifts;
                wait = OnlineGiftRemainMs(role);
                return true;
            });
            if (refused != null)
            {
                SendActivity(session, Proto.C2SActivity.Action.OnlineGiftCount, m => Proto.C2SActivity.set_count(m, taken));
                Log("online gift " + index + " of " + sn + " refused: " + refused);
                return;
            }
            SendAddedItems(session, added);
            SendStore(session, Proto.Store.Action.SYNC_AMOUNT, m => Proto.Store.Amount.set_amount(Proto.Store.get_sync_amount(m), amount));
            SendActivity(session, Proto.C2SActivity.Action.OnlineGiftAwarded, m => Proto.C2SActivity.set_index(m, index));
            SendEnterCount(session, ActivityEnterType, ActivityDefine.Activity_OnlineGift, taken);
            SendOnlineGiftWait(session, wait);
            Log("online gift " + index + " of " + sn + " taken; amount now " + amount);
        }

        /// <summary>The items of an award member (id, count) of a config element.</summary>
        static List<KeyValuePair<int, int>> AwardItems(JsonElement e, string member)
        {
            List<KeyValuePair<int, int>> items = new List<KeyValuePair<int, int>>();
            foreach (JsonElement item in MiscTable.Array(e, member))
                items.Add(new KeyValuePair<int, int>(MiscTable.Int(item, "id"), MiscTable.Int(item, "count")));
            return items;
        }

        static int OnlineGiftRemainMs(RoleRecord role)
        {
            uint now = ServerState.Now();
            return role.OnlineGiftReady > now ? (int)(role.OnlineGiftReady - now) * 1000 : 0;
        }

        void SendOnlineGiftWait(Session session, int remainMs)
        {
            SendMisc(session, Proto.Misc.Action.SetCD, m =>
            {
                IntPtr cd = Proto.Misc.get_set_cd(m);
                Proto.Misc.SetCD.set_type(cd, (int)Proto.C2SMisc.ClearCD.CDType.CDTYPE_ACTIVITY);
                Proto.Misc.SetCD.set_kind(cd, (int)Proto.C2SMisc.ClearCD.CDKind.ACT_ONLINE_GIFT);
                Proto.Misc.SetCD.set_cd(cd, remainMs);
            });
        }

        void SendActivity(Session session, Proto.C2SActivity.Action action, Action<IntPtr> fill)
        {
            SendInGame(session, Proto.PROTOCAL_TYPE.ACTIVITY, Proto.C2SActivity.Create, Proto.C2SActivity.Free, Proto.C2SActivity.Serialize, m =>
            {
                Proto.C2SActivity.set_subid(m, (int)action);
                fill(m);
            });
        }

        /// <summary>What a role was given (or why not): the items put into the bag, the amount and money it has now (-1: unchanged).</summary>
        class Award
        {
            public string Refused;
            public List<ItemRecord> Added = new List<ItemRecord>();
            public int Amount = -1;
        }

        /// <summary>Gives the role the items, the amount and the money under the state's lock; refused (and nothing given) without room.</summary>
        Award GiveLocked(RoleRecord role, List<KeyValuePair<int, int>> items, int amount, int money = 0)
        {
            Award award = new Award { Added = GiveItemsLocked(role, items) };
            if (award.Added == null)
                return new Award { Refused = "no room in the bag" };
            if (amount != 0)
                role.Amount = award.Amount = (role.Amount ?? StarterAmount) + amount;
            if (money != 0)
                role.Money += money;
            return award;
        }

        /// <summary>Refused without giving anything.</summary>
        static Award Refuse(string why)
        {
            return new Award { Refused = why };
        }

        /// <summary>The items (ITEM_MAIN AddItem) and the amount (STORE_2 SYNC_AMOUNT) given; the money is told as each change of it is (ServerState.RoleChanged).</summary>
        void SendAward(Session session, Award award)
        {
            if (award == null || award.Refused != null)
                return;
            SendAddedItems(session, award.Added);
            if (award.Amount >= 0)
                SendStore(session, Proto.Store.Action.SYNC_AMOUNT, m => Proto.Store.Amount.set_amount(Proto.Store.get_sync_amount(m), award.Amount));
        }

        void MiscVipCard(Session session, int sn, int cardType)
        {
            List<JsonElement> cards = MiscTable.Array(misc_.Json("vip_cards_config"), "cards");
            Award award = state_.ChangeRole(sn, role =>
            {
                if (cardType < 0 || cardType >= cards.Count)
                    return Refuse("no VIP card of type " + cardType);
                int price = MiscTable.Int(cards[cardType], "amount");
                if ((role.Amount ?? StarterAmount) < price)
                    return Refuse("the card costs " + price + ", the role has " + (role.Amount ?? StarterAmount));
                return GiveLocked(role, new List<KeyValuePair<int, int>> { new KeyValuePair<int, int>(MiscTable.Int(cards[cardType], "item_id"), 1) }, -price);
            });
            SendAward(session, award);
            Log("VIP card " + cardType + " of " + sn + (award == null || award.Refused != null ? " refused: " + (award == null ? "no role" : award.Refused) : " bought"));
        }

        /// <summary>The money tree's activity id (the client's LevelEActivityType.LEAT_MONEYTREE) and its EnterCount type.</summary>
        const int MoneyTreeActivity = 13, ActivityEnterType = 1;

        /// <summary>Today's entries of an activity, under the state's lock (a new day starts at 0).</summary>
        static int ActivityEntersLocked(RoleRecord role, int activity)
        {
            if (role.ActivityDay != Today())
            {
                role.ActivityEnters.Clear();
                role.ActivityDay = Today();
            }
            int n;
            return role.ActivityEnters.TryGetValue(activity, out n) ? n : 0;
        }

        /// <summary>The n-th element of an int array member (the last one past its end; 0 when empty).</summary>
        static int Clamped(JsonElement e, string member, int n)
        {
            List<JsonElement> list = MiscTable.Array(e, member);
            return list.Count == 0 ? 0 : list[Math.Clamp(n, 0, list.Count - 1)].GetInt32();
        }

        void MiscShakeTree(Session session, int sn, int count)
        {
            JsonElement tree = misc_.Json("money_tree");
            int used = 0, amount = 0, money = 0;
            string name = null;
            string refused = state_.ChangeRole(sn, role =>
            {
                used = ActivityEntersLocked(role, MoneyTreeActivity);
                if (count <= 0 || used + count > MiscTable.Int(tree, "Times"))
                    return count + " shakes with " + used + " of " + MiscTable.Int(tree, "Times") + " done";
                int cost = 0;
                for (int i = 0; i < count; i++)
                    cost += Clamped(tree, "CostGold", used + i);
                amount = role.Amount ?? StarterAmount;
                if (amount < cost)
                    return "the shakes cost " + cost + ", the role has " + amount;
                role.Amount = amount -= cost;
                money = Clamped(tree, "Money", role.Level - 1) * count;
                role.Money += money;
                role.ActivityEnters[MoneyTreeActivity] = used += count;
                name = role.Name;
                return null;
            });
            if (refused != null)
            {
                Log("money tree of " + sn + " refused: " + refused);
                return;
            }
            SendStore(session, Proto.Store.Action.SYNC_AMOUNT, m => Proto.Store.Amount.set_amount(Proto.Store.get_sync_amount(m), amount));
            SendEnterCount(session, ActivityEnterType, MoneyTreeActivity, used);
            foreach (KeyValuePair<Session, RoleRecord> one in InGame(null))
            {
                SendInGame(one.Key, Proto.PROTOCAL_TYPE.GAME_MESSAGE, Proto.GameMessage.Create, Proto.GameMessage.Free, Proto.GameMessage.Serialize, m =>
                {
                    Proto.GameMessage.set_type(m, Proto.GameMessage.Type.Frequence);
                    Proto.GameMessage.set_sub_type(m, Proto.GameMessage.SubType.money_tree);
                    Proto.GameMessage.Details.set_player_a(Proto.GameMessage.get_details(m), name);
                });
            }
            Log("money tree of " + sn + ": " + count + " shakes (" + used + " today), money +" + money + ", amount now " + amount);
        }

        void MiscOfflineExp(Session session, int sn, int doubleRate)
        {
            JsonElement rate = MiscTable.Array(misc_.Json("offlineExp_config"), "consume").Find(c => MiscTable.Int(c, "DoubleRate") == doubleRate);
            int hours = 0, amount = -1;
            string refused = state_.ChangeRole(sn, role =>
            {
                hours = role.OfflineHours;
                int cost = MiscTable.Int(rate, "Consumes"), has = role.Amount ?? StarterAmount;
                if (hours <= 0)
                    return "no hours away";
                if (rate.ValueKind == JsonValueKind.Undefined)
                    return "no rate " + doubleRate;
                if (has < cost)
                    return "the rate costs " + cost + ", the role has " + has;
                role.Amount = amount = has - cost;
                List<JsonElement> levels = MiscTable.Array(misc_.Json("offlineExp_config"), "levelList");
                if (role.Level <= levels.Count)
                    AddExpLocked(role, MiscTable.Int(levels[role.Level - 1], "ExpPerHour") * hours * doubleRate / 10000);
                role.OfflineHours = hours = 0;
                return null;
            });
            if (amount >= 0)
                SendStore(session, Proto.Store.Action.SYNC_AMOUNT, m => Proto.Store.Amount.set_amount(Proto.Store.get_sync_amount(m), amount));
            SendMisc(session, Proto.Misc.Action.OfflineExpExchanged, m =>
            {
                Proto.Misc.set_success(m, refused == null);
                Proto.OfflineData.set_avail_hours(Proto.Misc.get_offline_data(m), hours);
            });
            Log("offline experience of " + sn + " at " + doubleRate + (refused == null ? " exchanged" : " refused: " + refused));
        }

        /// <summary>The activity option of spending amount (the client's ActiveOptionType.USE_CHARGE_MONEY).</summary>
        const int SpendOption = 0;

        /// <summary>Today's activity state of the role, under the state's lock (a new day starts it again).</summary>
        static void ActiveDayLocked(RoleRecord role)
        {
            if (role.ActiveDay == Today())
                return;
            role.ActiveDay = Today();
            role.ActiveCounts.Clear();
            role.ActiveUsed = 0;
        }

        /// <summary>The amount a store buy took: to the spend total and today's spending option.</summary>
        void Spent(Session session, int sn, int cost)
        {
            int spent = state_.ChangeRole(sn, role => role.Spent += cost);
            SendProperty(session, sn, PropertyType.ACCUMULATE_COST, spent);
            CountActive(session, sn, SpendOption, cost);
        }

        /// <summary>Adds to today's count of an activity option (up to its activeGetMax): MISC ActiveDataUpdate with it.</summary>
        void CountActive(Session session, int sn, int type, int add)
        {
            JsonElement option = MiscTable.Array(misc_.Json("active"), "activeOption").Find(o => MiscTable.Int(o, "id") == type);
            int count = state_.ChangeRole(sn, role =>
            {
                ActiveDayLocked(role);
                int n;
                role.ActiveCounts.TryGetValue(type, out n);
                return role.ActiveCounts[type] = Math.Min(n + add, MiscTable.Int(option, "activeGetMax"));
            });
            SendMisc(session, Proto.Misc.Action.ActiveDataUpdate, m =>
            {
                IntPtr one = Proto.Misc.ActiveDataUpdate.add_active_options(Proto.Misc.get_active_data_update(m));
                Proto.Misc.ActiveOption.set_type_id(one, type);
                Proto.Misc.ActiveOption.set_value(one, count);
            });
        }

        /// <summary>The points earned today, as MainPlayer.calculateHasActiveValue counts them.</summary>
        int ActivePointsLocked(RoleRecord role)
        {
            int points = 0;
            foreach (JsonElement option in MiscTable.Array(misc_.Json("active"), "activeOption"))
            {
                int n, max = MiscTable.Int(option, "activeGetMax");
                role.ActiveCounts.TryGetValue(MiscTable.Int(option, "id"), out n);
                n = Math.Min(n, max);
                JsonElement once;
                if (option.TryGetProperty("rewardActiveUtilMax", out once) && once.GetBoolean())
                    points += n == max ? MiscTable.Int(option, "activeValueGet") : 0;
                else
                    points += n * MiscTable.Int(option, "activeValueGet");
            }
            return points;
        }

        void ActivityActiveReward(Session session, int sn)
        {
            List<JsonElement> rewards = MiscTable.Array(misc_.Json("active"), "activeReward");
            int used = 0;
            Award award = state_.ChangeRole(sn, role =>
            {
                ActiveDayLocked(role);
                used = role.ActiveUsed;
                int points = ActivePointsLocked(role), tier = int.MaxValue;
                foreach (JsonElement r in rewards)
                {
                    int need = MiscTable.Int(r, "needActiveValue");
                    if (need > role.ActiveUsed && need < tier)
                        tier = need;
                }
                if (tier == int.MaxValue || tier > points)
                    return Refuse(tier == int.MaxValue ? "every tier is taken" : "tier " + tier + " is above the " + points + " points earned");
                List<KeyValuePair<int, int>> items = new List<KeyValuePair<int, int>>();
                int money = 0, exp = 0;
                foreach (JsonElement r in rewards.FindAll(one => MiscTable.Int(one, "needActiveValue") == tier))
                {
                    items.Add(new KeyValuePair<int, int>(MiscTable.Int(r, "rewardItemID"), MiscTable.Int(r, "rewardItemCount")));
                    money += MiscTable.Int(r, "rewardMoney");
                    exp += MiscTable.Int(r, "rewardExp");
                }
                Award given = GiveLocked(role, items, 0);
                if (given.Refused == null)
                {
                    role.Money += money;
                    AddExpLocked(role, exp);
                    role.ActiveUsed = used = tier;
                }
                return given;
            });
            SendAward(session, award);
            SendMisc(session, Proto.Misc.Action.ActiveValueUpdate, m => Proto.Misc.ActiveValueUpdate.set_active_used(Proto.Misc.get_active_value_update(m), used));
            Log("activity reward of " + sn + (award == null || award.Refused != null ? " refused: " + (award == null ? "no role" : award.Refused) : ": points used now " + used));
        }

        void ActivityConsumeAward(Session session, int sn, int index)
        {
            List<JsonElement> tiers = MiscTable.Array(misc_.Json("cost_amount"), "config");
            Award award = state_.ChangeRole(sn, role =>
            {
                if (index < 0 || index >= tiers.Count)
                    return Refuse("no tier " + index);
                if (role.ConsumeAwards.Contains(index))
                    return Refuse("tier " + index + " was taken");
                if (role.Spent < MiscTable.Int(tiers[index], "value"))
                    return Refuse("spent " + role.Spent + " of " + MiscTable.Int(tiers[index], "value"));
                Award given = GiveLocked(role, AwardItems(tiers[index], "award"), 0);
                if (given.Refused == null)
                    role.ConsumeAwards.Add(index);
                return given;
            });
            if (award == null || award.Refused != null)
            {
                Log("consume award " + index + " of " + sn + " refused: " + (award == null ? "no role" : award.Refused));
                return;
            }
            SendAward(session, award);
            SendActivity(session, Proto.C2SActivity.Action.CostAmount, m =>
            {
                IntPtr cost = Proto.C2SActivity.get_cost_amount(m);
                Proto.C2SActivity.CostAmount.set_subid(cost, 3);
                FillFlags(Proto.C2SActivity.CostAmount.get_flag_info(cost), new List<int> { index });
            });
            Log("consume award " + index + " of " + sn + " taken");
        }

        /// <summary>The fund of that type in levelfund_config (undefined when none).</summary>
        JsonElement LevelFundRow(int type)
        {
            return MiscTable.Array(misc_.Json("levelfund_config"), "Funds").Find(f => MiscTable.Int(f, "type") == type);
        }

        void ActivityLevelFund(Session session, int sn, bool award, int type)
        {
            int flags = 0;
            Award given = state_.ChangeRole(sn, role =>
            {
                flags = role.LevelFundFlags;
                int has = role.Amount ?? StarterAmount;
                if (!award)
                {
                    JsonElement fund = LevelFundRow(type);
                    if (role.LevelFund > 0)
                        return Refuse("fund " + role.LevelFund + " was bought");
                    if (fund.ValueKind == JsonValueKind.Undefined)
                        return Refuse("no fund of type " + type);
                    if (has < MiscTable.Int(fund, "amount"))
                        return Refuse("the fund costs " + MiscTable.Int(fund, "amount") + ", the role has " + has);
                    role.LevelFund = type;
                    return GiveLocked(role, new List<KeyValuePair<int, int>>(), -MiscTable.Int(fund, "amount"));
                }
                List<JsonElement> steps = MiscTable.Array(LevelFundRow(role.LevelFund), "levelFundItemInfo");
                int pay = 0;
                for (int i = 0; i < steps.Count; i++)
                {
                    if (role.Level >= MiscTable.Int(steps[i], "level") && (role.LevelFundFlags & (1 << i)) == 0)
                    {
                        pay += MiscTable.Int(steps[i], "value");
                        role.LevelFundFlags |= 1 << i;
                    }
                }
                flags = role.LevelFundFlags;
                return pay > 0 ? GiveLocked(role, new List<KeyValuePair<int, int>>(), pay) : Refuse("no step of fund " + role.LevelFund + " to take");
            });
            SendAward(session, given);
            if (!award && given != null && given.Refused == null)
                SendProperty(session, sn, PropertyType.LEVEL_FUND, type);
            if (award)
                SendActivity(session, Proto.C2SActivity.Action.LevelFundFlag, m => Proto.C2SActivity.set_flags(m, flags));
            Log("level fund " + (award ? "award" : "buy " + type) + " of " + sn + (given == null || given.Refused != null ? " refused: " + (given == null ? "no role" : given.Refused) : " done"));
        }

        /// <summary>The role reaches the tier of tl_common_config's fightval, soullevelup or equipval (kind).</summary>
        bool HotTierReached(RoleRecord role, JsonElement tier, string kind)
        {
            List<JsonElement> values = MiscTable.Array(tier, "value");
            if (kind == "fightval")
                return values.Count > 0 && FightValue(role) >= values[0].GetInt32();
            // The souls' levels, or the qualities of the pieces worn and the bag's equipment (IK1 0), highest first.
            List<int> levels = kind == "soullevelup" ? role.Souls.ConvertAll(soul => soul.Level) : new List<int>();
            if (kind == "equipval")
            {
                List<ItemRecord> pieces = new List<ItemRecord>(role.Worn);
                if (role.Bag != null)
                    pieces.AddRange(role.Bag);
                foreach (ItemRecord item in pieces)
                {
                    ItemReference row = item == null ? null : items_.GetReference(item.RefId);
                    if (row != null && (role.Worn.Contains(item) || row.IK1 == 0))
                        levels.Add(role.EquipStates.TryGetValue(item.Sn, out EquipStateRecord st) ? st.Quality : row.Quality);
                }
            }
            levels.Sort((a, b) => b.CompareTo(a));
            for (int i = 0; i < values.Count; i++)
            {
                if (i >= levels.Count || levels[i] < values[i].GetInt32())
                    return false;
            }
            return true;
        }

        void ActivityHotAward(Session session, int sn, string kind)
        {
            List<JsonElement> tiers = MiscTable.Array(misc_.Json("tl_common_config"), kind);
            int flags = 0;
            Award given = state_.ChangeRole(sn, role =>
            {
                int taken = HotFlags(role, kind);
                List<KeyValuePair<int, int>> items = new List<KeyValuePair<int, int>>();
                for (int i = 0; i < tiers.Count; i++)
                {
                    if ((taken & (1 << i)) == 0 && HotTierReached(role, tiers[i], kind))
                    {
                        items.AddRange(AwardItems(tiers[i], "item"));
                        taken |= 1 << i;
                    }
                }
                Award award = items.Count > 0 ? GiveLocked(role, items, 0) : Refuse("no tier reached and not taken");
                if (award.Refused == null)
                    role.HotFlags[kind] = taken;
                flags = HotFlags(role, kind);
                return award;
            });
            SendAward(session, given);
            SendActivity(session, HotFlagAction(kind), m => Proto.C2SActivity.set_flags(m, flags));
            Log(kind + " award of " + sn + (given == null || given.Refused != null ? " refused: " + (given == null ? "no role" : given.Refused) : ": flags " + flags));
        }

        static int HotFlags(RoleRecord role, string kind)
        {
            return role.HotFlags.TryGetValue(kind, out int flags) ? flags : 0;
        }

        static Proto.C2SActivity.Action HotFlagAction(string kind)
        {
            return kind == "fightval" ? Proto.C2SActivity.Action.FightValFlag : kind == "soullevelup" ? Proto.C2SActivity.Action.SoulLevelupFlag : Proto.C2SActivity.Action.EquipValFlag;
        }

        /// <summary>The role's totals in the enter-game PlayerBase: the amount spent and paid, the level fund bought.</summary>
        static void FillWelfareBase(IntPtr playerBase, RoleRecord role)
        {
            Proto.PlayerBase.set_accumulate_cost(playerBase, role.Spent);
            Proto.PlayerBase.set_level_fund_type(playerBase, role.LevelFund);
            FillPayEntering(playerBase, IntPtr.Zero, role);
        }

        /// <summary>The VIP level award of tl_vip_lvup's row of that value (GameServer.Activity.cs), under the state's lock.</summary>
        Award VipAwardLocked(RoleRecord role, int level)
        {
            JsonElement row = MiscTable.Array(misc_.Json("tl_vip_lvup"), "config").Find(c => MiscTable.Int(c, "value") == level);
            if (row.ValueKind == JsonValueKind.Undefined)
                return Refuse("no award of VIP level " + level);
            if (role.VipAwards.Contains(level))
                return Refuse("the award of VIP level " + level + " was taken");
            if (role.VipLevel < level)
                return Refuse("VIP level " + role.VipLevel + " is below " + level);
            return GiveLocked(role, AwardItems(row, "award"), MiscTable.Int(row, "amount"));
        }

        /// <summary>The role's welfare state in the enter-game ExtData: the level gifts taken, the opening day, today's activity, the consume tiers taken, the hours away, today's activity entries, the online gift's wait, the mystery goods bought.</summary>
        void FillWelfareExtData(IntPtr ext, RoleRecord role)
        {
            FillPayEntering(IntPtr.Zero, ext, role);
            Proto.OpenServerGift.set_pass_day(Proto.ExtData.get_open_server_gift(ext), Today() - openDay_ + 1);
            if (role.LevelGifts.Count > 0)
                FillLevelGifts(Proto.ExtData.get_level_gift_bag(ext), role.LevelGifts);
            IntPtr active = Proto.ExtData.get_active_data(ext);
            if (role.ActiveDay == Today())
            {
                Proto.ActiveData.set_used_active_value(active, role.ActiveUsed);
                int types = 0;
                foreach (int type in role.ActiveCounts.Keys)
                    types = Math.Max(types, type + 1);
                for (int type = 0; type < types; type++)
                    Proto.ActiveData.add_active_options(active, role.ActiveCounts.TryGetValue(type, out int n) ? n : 0);
            }
            if (role.ConsumeAwards.Count > 0)
                FillFlags(Proto.TLCostAmountData.get_cost_amount_data(Proto.ExtData.get_cost_amount_data(ext)), role.ConsumeAwards.ConvertAll(i => i + 1));
            if (role.OfflineHours > 0)
                Proto.OfflineData.set_avail_hours(Proto.ExtData.get_offline_data(ext), role.OfflineHours);
            if (role.ActivityDay == Today())
            {
                foreach (KeyValuePair<int, int> one in role.ActivityEnters)
                {
                    IntPtr count = Proto.ExtData.add_enter_count(ext);
                    Proto.EnterCount.set_type(count, ActivityEnterType);
                    Proto.EnterCount.set_id(count, one.Key);
                    Proto.EnterCount.set_count(count, one.Value);
                }
            }
            IntPtr cd = Proto.ExtData.add_cd(ext);
            Proto.Cooldown.set_type(cd, (int)Proto.C2SMisc.ClearCD.CDType.CDTYPE_ACTIVITY);
            Proto.Cooldown.set_kind(cd, (int)Proto.C2SMisc.ClearCD.CDKind.ACT_ONLINE_GIFT);
            Proto.Cooldown.set_remain(cd, OnlineGiftRemainMs(role));
            FillStoreExtData(ext, role);
        }

        /// <summary>After entering: the online gifts taken, the level fund's steps, the hot tiers, the ingot tiers taken and the shops open.</summary>
        void EnteredWelfare(Session session, RoleRecord role)
        {
            SendActivity(session, Proto.C2SActivity.Action.OnlineGiftCount, m => Proto.C2SActivity.set_count(m, role.OnlineGifts));
            SendActivity(session, Proto.C2SActivity.Action.LevelFundFlag, m => Proto.C2SActivity.set_flags(m, role.LevelFundFlags));
            foreach (string kind in new[] { "fightval", "soullevelup", "equipval" })
                SendActivity(session, HotFlagAction(kind), m => Proto.C2SActivity.set_flags(m, HotFlags(role, kind)));
            SendActivity(session, Proto.C2SActivity.Action.ConsumeIngotFlag, m => Proto.C2SActivity.set_flags(m, role.ConsumeIngotFlags));
            SendShopsOpen(session);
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
    }
}
