// Stands in for the game server: the dungeon requests (DUNGEON, Proto.C2SDungeon, subid a
// Proto.C2SDungeon.Request) and the part of the enter-game ExtData they change. The entries
// counted go out at once (MISC EnterCount) and at the next entering, in ExtData (MainPlayer's
// enter_count and tl_vip_lvup_falg readers):
//   EnterDungeon (dungeon_id)              one entry of the dungeon today (UTC). No fight is run
//                                          here, so the dungeon ends at once: DUNGEON
//                                          DungeonFinished {type the result window, result 1 (won),
//                                          exp and money the map's ExpAward and MoneyAward, the
//                                          awards its DropItem gives}; the money and exp go to the role.
//                                          The result window is 1 for a dungeon of the config
//                                          elite_dungeon, 3 for the ares tower and 2 for riding
//                                          alone (GameServer.Ranks.cs), else 4 (the cards).
//   WipeDungeon (dungeon_id, wipe_count)   wipe_count entries (the tower's and riding alone's cost
//                                          the role's amount, GameServer.Ranks.cs: STORE_2
//                                          SYNC_AMOUNT; a story dungeon's cost military orders,
//                                          GameServer.StoryDungeon.cs: SYNC_EVENT Property)
//   AresTower* and RidingAlone* ranks      GameServer.Ranks.cs
//   ImperialContest*                       GameServer.Contest.cs
//   WorldBoss*                             GameServer.WorldBoss.cs
//   Warlords*                              GameServer.Warlords.cs
//   OfflineArena*, BattleField*            GameServer.Arena.cs
//   PalaceTreasureDungeon                  GameServer.Palace.cs
//   EnterGroupTerritory, GroupTerritory*   GameServer.Territory.cs
//   GroupDungeon                           a member of a group enters the guild dungeon; no fight is
//                                          run here, so its goals are met at once: ACTIVITY
//                                          GroupDungeon {gathered each GatItems count, count the
//                                          killcount of the config group_dungeon_config}.
//   DungeonTurnCard (is_vip)               once after a dungeon that ended with the cards (a VIP
//                                          card only for a role of VIP level above 0): one item
//                                          of the map's DropItem, drawn by their rates, goes into
//                                          the bag: DungeonCardResult {owner_sn, id, count, is_vip}.
// The dungeon must be a map of type dungeon (2) in the game's map table (MapReference.txt), and the
// role's level at least its NeedLevelMin there (as the client's DungeonItem checks it); its
// FreeEnterCount is the entries of a day (as the client counts them). A refused entry is logged
// and counts nothing: no message of the client's carries a refusal, so none is sent. Entries are
// kept per role and counted from 0 again on a new day: EnterCount {type 0, id the dungeon, count};
// the ares tower's (the map of the config mars_tower) as its activity's, which AresTowerUI reads:
// {type 1, id ACTIVE_DUNGEON.ARENS_TOWER, count}.
// Relive and EchoOtherReliveInvite are GameServer.Combat.cs's. ImmediateWipeDungeon ends a wipe's
// wait at once; here a wipe has no wait (no table holds one, no wipe CD is set), nothing in the
// client sends it (MainPlayer.ImmediateWipeDungeon has no caller) and the wipe CD it would clear
// has no reader (CDGetWipeDungeon has no caller), so it is logged and dropped, as are ExitDungeon
// and the other requests whose answer the client does not read.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        /// <summary>Dungeon id to the entries on EnterDay.</summary>
        public Dictionary<int, int> DungeonEnters { get; set; } = new Dictionary<int, int>();
        /// <summary>The day (UTC, days since 1970) of DungeonEnters.</summary>
        public int EnterDay { get; set; }
        /// <summary>The dungeon whose card the role may turn (0: none).</summary>
        public int CardDungeon { get; set; }
    }

    public partial class GameServer
    {
        /// <summary>The EnterCount type of a dungeon (MainPlayer reads 0 as a dungeon's).</summary>
        const int DungeonEnterType = 0;
        const int DungeonMapType = 2;

        /// <summary>The result windows of a dungeon's end (DungeonResultUIOpener's types).</summary>
        const int EliteResult = 1, CardResult = 4;
        const int DungeonWon = 1;

        readonly Random random_ = new Random();
        readonly GroupDungeonConfig groupDungeon_ = ConfigRows.Misc<GroupDungeonConfig>("group_dungeon_config");

        static int Today()
        {
            return (int)(ServerState.Now() / 86400);
        }

        void OnDungeon(Session session, IntPtr msg)
        {
            Proto.C2SDungeon.Request request = (Proto.C2SDungeon.Request)Proto.C2SDungeon.get_subid(msg);
            int sn = session.InGameSn;
            switch (request)
            {
            case Proto.C2SDungeon.Request.EnterDungeon:
                DungeonEnter(session, sn, Proto.C2SDungeon.get_dungeon_id(msg), 1, "entered");
                break;
            case Proto.C2SDungeon.Request.WipeDungeon:
                DungeonEnter(session, sn, Proto.C2SDungeon.get_dungeon_id(msg), Proto.C2SDungeon.get_wipe_count(msg), "wiped");
                break;
            case Proto.C2SDungeon.Request.DungeonTurnCard:
                DungeonTurnCard(session, sn, Proto.C2SDungeon.get_is_vip(msg));
                break;
            case Proto.C2SDungeon.Request.AresTowerSelfRank:
                SendSelfRank(session, sn, TowerMode);
                break;
            case Proto.C2SDungeon.Request.AresTowerRankList:
                SendRankList(session, TowerMode);
                break;
            case Proto.C2SDungeon.Request.RidingAloneSelfRank:
                SendSelfRank(session, sn, Proto.C2SDungeon.get_type(msg));
                break;
            case Proto.C2SDungeon.Request.RidingAloneRankList:
                SendRankList(session, Proto.C2SDungeon.get_type(msg));
                break;
            case Proto.C2SDungeon.Request.GroupDungeon: GroupDungeon(session, sn); break;
            case Proto.C2SDungeon.Request.Relive: DungeonRelive(session, sn, Proto.C2SDungeon.get_item_index(msg)); break;
            case Proto.C2SDungeon.Request.EchoOtherReliveInvite: Log("dropped rescue answer of " + sn + ": no rescue is offered here"); break;
            default:
                if (!Contest(session, sn, request) && !WorldBoss(session, sn, request) && !Warlord(session, sn, request, msg) && !Arena(session, sn, request, msg)
                    && !PalaceTreasure(session, sn, request, msg) && !Territory(session, sn, request, msg))
                    Log("dropped dungeon " + request + " of " + sn + ": not kept here");
                break;
            }
        }

        /// <summary>Is the map the ares tower's (the config mars_tower's), whose entries are its activity's?</summary>
        bool IsTower(int dungeonId)
        {
            return MiscTable.Int(misc_.Json("mars_tower"), "MapId") == dungeonId;
        }

        /// <summary>The role's entries of the dungeon today (counted from 0 again on a new day).</summary>
        int EntersToday(RoleRecord role, int dungeonId)
        {
            if (role.EnterDay != Today())
            {
                role.DungeonEnters.Clear();
                role.EnterDay = Today();
            }
            if (IsTower(dungeonId))
                return ActivityEntersLocked(role, (int)ACTIVE_DUNGEON.ARENS_TOWER);
            int n;
            role.DungeonEnters.TryGetValue(dungeonId, out n);
            return n;
        }

        /// <summary>Why the role may not enter the map times more today (below its NeedLevelMin, or past its FreeEnterCount); null when it may.</summary>
        string DungeonRefusal(RoleRecord role, MapReference map, int times)
        {
            int n = EntersToday(role, map.ID);
            return role.Level < map.NeedLevelMin ? "level " + role.Level + " is below " + map.NeedLevelMin
                : n + times > map.FreeEnterCount ? n + " of " + map.FreeEnterCount + " entries used" : null;
        }

        /// <summary>Counts the entries (times 1: entered, and the dungeon ends).</summary>
        void DungeonEnter(Session session, int sn, int dungeonId, int times, string what)
        {
            MapReference map = mapRefs_.GetReference(dungeonId);
            if (map == null || map.Type != DungeonMapType || times <= 0)
            {
                Log("dropped dungeon " + dungeonId + " x" + times + " of " + sn + ": not a dungeon of the map table");
                return;
            }
            bool tower = IsTower(dungeonId);
            string refused = null;
            bool paid = false;
            int ordersLeft = -1;
            int count = state_.ChangeRole(sn, role =>
            {
                int n = EntersToday(role, dungeonId);
                if ((refused = DungeonRefusal(role, map, times)) != null)
                    return n;
                int cost = what == "wiped" ? WipeCost(role, dungeonId) : 0;
                int orders = what == "wiped" ? StoryWipeCost(role, dungeonId) : 0;
                if (cost < 0 || cost * times > (role.Amount ?? StarterAmount) || orders * times > MilitaryOrdersOf(role))
                {
                    refused = cost < 0 ? "nothing cleared to wipe" : orders > 0 ? "a wipe costs " + orders + " military orders" : "a wipe costs " + cost;
                    return n;
                }
                if (cost > 0)
                {
                    role.Amount = (role.Amount ?? StarterAmount) - cost * times;
                    paid = true;
                }
                if (orders > 0)
                {
                    role.MilitaryOrders = MilitaryOrdersOf(role) - orders * times;
                    ordersLeft = role.MilitaryOrders.Value;
                }
                if (tower)
                    role.ActivityEnters[(int)ACTIVE_DUNGEON.ARENS_TOWER] = n + times;
                else
                    role.DungeonEnters[dungeonId] = n + times;
                return n + times;
            });
            Log("dungeon " + dungeonId + " " + what + " x" + times + " by " + sn + (refused == null ? "" : " refused: " + refused) + ": " + count + " entries today");
            if (paid)
                SendAmount(session, sn);
            if (ordersLeft >= 0)
                SendProperty(session, sn, PropertyType.MILITARY_ORDERS, ordersLeft);
            if (refused == null)
                SendEnterCount(session, tower ? ActivityEnterType : DungeonEnterType, tower ? (int)ACTIVE_DUNGEON.ARENS_TOWER : dungeonId, count);
            if (refused == null && what == "entered")
                DungeonFinish(session, sn, map);
        }

        /// <summary>The guild dungeon of a group's member: no fight is run here, so every goal of group_dungeon_config is met at once.</summary>
        void GroupDungeon(Session session, int sn)
        {
            GroupDungeonConfig config = groupDungeon_;
            if (config == null || GroupNameOf(sn).Length == 0)
            {
                Log("dropped group dungeon of " + sn + ": in no group");
                return;
            }
            SendActivity(session, Proto.C2SActivity.Action.GroupDungeon, m =>
            {
                foreach (GatherConfig goal in config.GatItems ?? new GatherConfig[0])
                    Proto.C2SActivity.add_gathered(m, goal.count);
                Proto.C2SActivity.set_count(m, config.killcount);
            });
            Log("group dungeon of " + sn + ": its goals met");
        }

        void DungeonFinish(Session session, int sn, MapReference map)
        {
            int type = RankedRunEnded(session, sn, map.ID);
            if (type == 0)
                type = CardResult;
            foreach (JsonElement elite in MiscTable.Array(misc_.Json("elite_dungeon"), "elite"))
                if (elite.TryGetProperty("dungeon", out JsonElement d) && d.GetInt32() == map.ID)
                    type = EliteResult;
            KingDefenceEnded(session, map.ID);
            state_.ChangeRole(sn, role =>
            {
                role.Money += map.MoneyAward;
                AddExpLocked(role, map.ExpAward);
                role.CardDungeon = type == CardResult ? map.ID : 0;
                return 0;
            });
            SendInGame(session, Proto.PROTOCAL_TYPE.DUNGEON, Proto.C2SDungeon.Create, Proto.C2SDungeon.Free, Proto.C2SDungeon.Serialize, m =>
            {
                Proto.C2SDungeon.set_subid(m, (int)Proto.C2SDungeon.Action.DungeonFinished);
                Proto.C2SDungeon.set_type(m, type);
                Proto.C2SDungeon.set_result(m, DungeonWon);
                Proto.C2SDungeon.set_exp(m, map.ExpAward);
                Proto.C2SDungeon.set_money(m, map.MoneyAward);
                foreach (DropTableConfig drop in map.DropItem ?? new DropTableConfig[0])
                {
                    Proto.C2SDungeon.add_award_id(m, drop.item_ref);
                    Proto.C2SDungeon.add_award_count(m, drop.count);
                }
            });
            Log("dungeon " + map.ID + " of " + sn + " ended: result window " + type);
        }

        void DungeonTurnCard(Session session, int sn, bool vip)
        {
            List<ItemRecord> put = null;
            DropTableConfig drawn = null;
            string refused = state_.ChangeRole(sn, role =>
            {
                MapReference map = mapRefs_.GetReference(role.CardDungeon);
                if (map == null || map.DropItem == null || map.DropItem.Length == 0)
                    return "no card to turn";
                if (vip && role.VipLevel == 0)
                    return "the VIP card needs a VIP level";
                int total = 0;
                foreach (DropTableConfig d in map.DropItem)
                    total += d.rate;
                int roll = random_.Next(Math.Max(total, 1));
                foreach (DropTableConfig d in map.DropItem)
                {
                    if (drawn == null && roll < d.rate)
                        drawn = d;
                    roll -= d.rate;
                }
                put = PutInBag(role, drawn.item_ref, drawn.count);
                if (put == null)
                    return "no room in the bag";
                role.CardDungeon = 0;
                return null;
            });
            if (refused != null)
            {
                Log("dropped a card turn of " + sn + ": " + refused);
                return;
            }
            SendAddedItems(session, put);
            SendInGame(session, Proto.PROTOCAL_TYPE.DUNGEON, Proto.C2SDungeon.Create, Proto.C2SDungeon.Free, Proto.C2SDungeon.Serialize, m =>
            {
                Proto.C2SDungeon.set_subid(m, (int)Proto.C2SDungeon.Action.DungeonCardResult);
                Proto.C2SDungeon.set_owner_sn(m, sn);
                Proto.C2SDungeon.set_id(m, drawn.item_ref);
                Proto.C2SDungeon.set_count(m, drawn.count);
                Proto.C2SDungeon.set_is_vip(m, vip);
            });
            Log(sn + " turned a card: " + drawn.count + " x item " + drawn.item_ref);
        }

        /// <summary>The role's entries of today, its VIP award flags, its misc state (GameServer.Misc.cs), its group day (GameServer.Guild.cs) and quiz (GameServer.Quiz.cs), its horse's trainings, magic weapon and compensations, in the enter-game ExtData.</summary>
        partial void FillExtData(IntPtr ext, int sn)
        {
            int today = Today();
            RoleRecord role = state_.FindRole(sn);
            if (role == null)
                return;
            if (role.EnterDay == today)
            {
                foreach (KeyValuePair<int, int> one in role.DungeonEnters)
                {
                    IntPtr count = Proto.ExtData.add_enter_count(ext);
                    Proto.EnterCount.set_type(count, DungeonEnterType);
                    Proto.EnterCount.set_id(count, one.Key);
                    Proto.EnterCount.set_count(count, one.Value);
                }
            }
            if (role.VipAwards.Count > 0)
                FillFlags(Proto.ExtData.get_tl_vip_lvup_falg(ext), role.VipAwards);
            FillMiscExtData(ext, role);
            FillWelfareExtData(ext, role);
            Proto.ExtData.set_hp_bottle(ext, role.HpBottles);
            FillHorseExtData(ext, role);
            FillGodWeapon(Proto.ExtData.get_god_weapon(ext), role.GodWeapon);
            FillCompensateExtData(ext, role);
            FillCompanionExtData(ext, role);
            FillTitleExtData(ext, role);
            FillGroupExtData(ext, role);
            FillQuizExtData(ext, role);
            FillCountryExtData(ext, role);
            FillActivityExtData(ext, role);
        }
    }
}
