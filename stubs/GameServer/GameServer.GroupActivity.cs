// Stands in for the game server: a group's activities (GROUP, Proto.Group.Request), over the groups
// GameServer.Group.cs keeps, from the misc rows group_fete and group_pray. A role's offerings,
// blessings and prayers are counted a day; a member pays in its contribution to the group
// (GameServer.Guild.cs) or in the store's amount. Answers, as the client reads them:
//   GodFeteOpen       ACTIVITY GroupFete (ActivityData.SetGroupFete): the idol's level and exp and
//                     the latest offerings (minutes ago, by whom, which action).
//   GodFeteBegin      (param the action) while the role's offerings today are below the action's
//                     FreeCount at the idol's level and it can pay the action's Cost: the idol gets
//                     its IkonExp (rising a level at NextLvExp, up to the last level of Ikon):
//                     GroupFete, and GroupFeteReset with the role's offering and blessing counts.
//   GodFeteBlessing   the first of a day costs WishCost's Contribution, later ones its Amount:
//                     GroupFeteReset with the counts.
//   Pray              below PrayCount today, in a group of GroupLevel at least, for PraySpent
//                     contribution: a prize of Items drawn by rate waits for the role: ACTIVITY
//                     GroupPray (today's prayers, the prize's index).
//   PrayInfo          the prize waiting goes into the bag: ITEM_MAIN AddItem, GroupPray (index -1);
//                     a prize of the notices' quality is told to all (GameServer.Notice.cs).
//   TreeWater         once a day a role waters its group's city tree: GROUP_CITY_TREE_INFO (level,
//                     exp) to the members; the tree rises a level each TreeLevelExp waterings.
// A contribution paid goes to the members as GROUP_SYNC member_event UpdateInfo. The tree's
// harvests are dropped: no table of the game's holds their awards.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    /// <summary>One offering to a group's idol.</summary>
    public class FeteRecord
    {
        public uint Time;
        public string Name;
        public int Act;
    }

    public partial class RoleRecord
    {
        public int FeteCount { get; set; }
        public int WishCount { get; set; }
        public int PrayCount { get; set; }
        /// <summary>The prayer's prize waiting (an index of group_pray's Items); null when none.</summary>
        public int? PrayPrize { get; set; }
        public bool TreeWatered { get; set; }
    }

    public partial class GameServer
    {
        /// <summary>The offerings a GroupFete lists at most.</summary>
        const int FeteHistoryMax = 10;
        /// <summary>Waterings a level of the city tree (no table of the game's holds one).</summary>
        const int TreeLevelExp = 10;

        readonly GroupFeteConfig groupFete_ = (ConfigRows.Misc<GroupFeteConfig>("group_fete") ?? new GroupFeteConfig());
        readonly GroupPrayConfig groupPray_ = (ConfigRows.Misc<GroupPrayConfig>("group_pray") ?? new GroupPrayConfig());
        readonly Random prayDraw_ = new Random();

        /// <summary>
        /// Takes cost contribution of the role's membership and amount of the role, when it has
        /// them both; the member's contribution left (-1: refused).
        /// </summary>
        int PayGroupCost(RoleRecord role, GroupMemberRecord member, int contribution, int amount)
        {
            int has = role.Amount ?? StarterAmount;
            if (member.Contribution < contribution || has < amount)
                return -1;
            member.Contribution -= contribution;
            role.Amount = has - amount;
            return member.Contribution;
        }

        void GroupFete(Session session, int sn, Proto.Group.Request request, int param)
        {
            List<int> members = null;
            string refused = null;
            int contribution = -1;
            bool paid = false;
            RoleRecord after;
            lock (groupLock_)
            after = state_.ChangeRole(sn, role =>
            {
                NewGroupDay(role);
                GroupRecord group = GroupOfLocked(sn);
                GroupIkonConfig ikon = group == null || groupFete_.Ikon == null ? null : groupFete_.Ikon[Math.Min(group.IkonLevel, groupFete_.Ikon.Length) - 1];
                if (ikon == null)
                    refused = "in no group, or no group_fete row";
                else if (request == Proto.Group.Request.GodFeteBegin)
                {
                    GroupFeteAction act = param >= 0 && param < ikon.Action.Length ? ikon.Action[param] : null;
                    if (act == null || role.FeteCount >= act.FreeCount)
                        refused = "no offering " + param + " left today";
                    else if ((contribution = PayGroupCost(role, group.Member(sn), act.Cost[0].Contribution, act.Cost[0].Amount)) < 0)
                        refused = "cannot pay the offering";
                    else
                    {
                        paid = true;
                        role.FeteCount++;
                        group.IkonExp += act.IkonExp;
                        while (group.IkonLevel < groupFete_.Ikon.Length && group.IkonExp >= groupFete_.Ikon[group.IkonLevel - 1].NextLvExp)
                            group.IkonExp -= groupFete_.Ikon[group.IkonLevel++ - 1].NextLvExp;
                        group.Fetes.Insert(0, new FeteRecord { Time = ServerState.Now(), Name = role.Name, Act = param });
                        if (group.Fetes.Count > FeteHistoryMax)
                            group.Fetes.RemoveAt(FeteHistoryMax);
                    }
                }
                else if (request == Proto.Group.Request.GodFeteBlessing)
                {
                    GroupFeteCost cost = ikon.WishCost[0];
                    if ((contribution = PayGroupCost(role, group.Member(sn), role.WishCount == 0 ? cost.Contribution : 0, role.WishCount == 0 ? 0 : cost.Amount)) < 0)
                        refused = "cannot pay the blessing";
                    else
                    {
                        paid = true;
                        role.WishCount++;
                    }
                }
                if (group != null)
                    members = group.Members.ConvertAll(m => m.Sn);
                return role.Copy();
            });
            if (after == null || refused != null)
            {
                Log("dropped group " + request + " of " + sn + ": " + (refused ?? "no such role"));
                return;
            }
            Log("group " + request + " " + param + " of " + sn);
            if (paid)
                SendGroupCostPaid(session, sn, members, contribution);
            if (request != Proto.Group.Request.GodFeteBlessing)
                SendFete(session, sn);
            if (request != Proto.Group.Request.GodFeteOpen)
                SendActivityData(session, Proto.C2SActivity.Action.GroupFeteReset, m =>
                {
                    Proto.C2SActivity.set_count(m, after.FeteCount);
                    Proto.C2SActivity.set_wish_count(m, after.WishCount);
                });
        }

        void SendFete(Session session, int sn)
        {
            SendActivityData(session, Proto.C2SActivity.Action.GroupFete, m =>
            {
                uint now = ServerState.Now();
                lock (groupLock_)
                {
                    GroupRecord group = GroupOfLocked(sn);
                    if (group == null)
                        return;
                    Proto.C2SActivity.set_ikon_level(m, group.IkonLevel);
                    Proto.C2SActivity.set_ikon_exp(m, group.IkonExp);
                    foreach (FeteRecord f in group.Fetes)
                    {
                        IntPtr h = Proto.C2SActivity.add_fete_history(m);
                        Proto.C2SActivity.FeteHistory.set_time(h, (int)(now - f.Time) / 60);
                        Proto.C2SActivity.FeteHistory.set_name(h, f.Name);
                        Proto.C2SActivity.FeteHistory.set_act_index(h, f.Act);
                    }
                }
            });
        }

        void GroupPray(Session session, int sn, bool pray)
        {
            string refused = null;
            int contribution = -1;
            List<int> members = null;
            List<ItemRecord> prize = null;
            RoleRecord after;
            lock (groupLock_)
            after = state_.ChangeRole(sn, role =>
            {
                NewGroupDay(role);
                GroupRecord group = GroupOfLocked(sn);
                Model.ItemsConfig[] items = groupPray_.Items ?? new Model.ItemsConfig[0];
                if (group == null)
                    refused = "in no group";
                else if (!pray)
                {
                    if (role.PrayPrize == null || role.PrayPrize >= items.Length)
                        refused = "no prize waiting";
                    else if ((prize = PutInBag(role, items[role.PrayPrize.Value].id, items[role.PrayPrize.Value].count)) == null)
                        refused = "no room in the bag";
                    else
                        role.PrayPrize = null;
                }
                else if (role.PrayPrize != null || role.PrayCount >= groupPray_.PrayCount || group.Level < groupPray_.GroupLevel || items.Length == 0)
                    refused = "a prize waits, no prayer left today, or the group's level is below " + groupPray_.GroupLevel;
                else if ((contribution = PayGroupCost(role, group.Member(sn), groupPray_.PraySpent, 0)) < 0)
                    refused = "not enough contribution";
                else
                {
                    int total = 0, draw;
                    foreach (Model.ItemsConfig item in items)
                        total += item.rate;
                    draw = prayDraw_.Next(Math.Max(total, 1));
                    int index = 0;
                    while (index < items.Length - 1 && (draw -= items[index].rate) >= 0)
                        index++;
                    role.PrayPrize = index;
                    role.PrayCount++;
                    members = group.Members.ConvertAll(m => m.Sn);
                }
                return role.Copy();
            });
            if (after == null || refused != null)
            {
                Log("dropped group " + (pray ? "Pray" : "PrayInfo") + " of " + sn + ": " + (refused ?? "no such role"));
                return;
            }
            Log("group " + (pray ? "prayer" : "prize") + " of " + sn + ": item index " + (pray ? after.PrayPrize : -1));
            if (pray)
                SendGroupCostPaid(session, sn, members, contribution);
            else
                SendAddedItems(session, prize);
            NoticeItemsObtained(sn, prize, Proto.Log.ItemLog.Type.GroupPray);
            SendActivityData(session, Proto.C2SActivity.Action.GroupPray, m =>
            {
                Proto.C2SActivity.set_count(m, after.PrayCount);
                Proto.C2SActivity.set_index(m, after.PrayPrize ?? -1);
            });
        }

        void GroupTreeWater(int sn)
        {
            bool watered = state_.ChangeRole(sn, role =>
            {
                NewGroupDay(role);
                bool before = role.TreeWatered;
                role.TreeWatered = true;
                return !before;
            });
            int exp;
            List<int> members;
            lock (groupLock_)
            {
                GroupRecord group = GroupOfLocked(sn);
                if (group == null || !watered)
                {
                    Log("dropped group tree water of " + sn + ": in no group, or watered today");
                    return;
                }
                exp = ++group.TreeExp;
                members = group.Members.ConvertAll(m => m.Sn);
            }
            Log("group tree of " + sn + " watered: " + exp);
            foreach (KeyValuePair<Session, RoleRecord> one in InGame(r => members.Contains(r.Sn)))
                SendGroup(one.Key, SubID_Group.GROUP_CITY_TREE_INFO, m =>
                {
                    IntPtr tree = Proto.Group.get_group_tree_info(m);
                    Proto.GroupTree.set_level(tree, 1 + exp / TreeLevelExp);
                    Proto.GroupTree.set_exp(tree, exp % TreeLevelExp);
                });
        }

        /// <summary>The role's amount, and its contribution left (when it paid some) to the members.</summary>
        void SendGroupCostPaid(Session session, int sn, List<int> members, int contribution)
        {
            SendAmount(session, sn);
            SendGroupSync(members, m =>
            {
                IntPtr up = Proto.GroupSync.add_member_event(m);
                Proto.GroupSync.MemberEvent.set_event_type(up, Proto.GroupSync.MemberEventType.UpdateInfo);
                Proto.GroupSync.MemberEvent.set_member_sn(up, sn);
                Proto.GroupSync.MemberEvent.set_member_contribution(up, contribution);
            });
        }

        void SendActivityData(Session session, Proto.C2SActivity.Action action, Action<IntPtr> fill)
        {
            SendInGame(session, Proto.PROTOCAL_TYPE.ACTIVITY, Proto.C2SActivity.Create, Proto.C2SActivity.Free, Proto.C2SActivity.Serialize, m =>
            {
                Proto.C2SActivity.set_subid(m, (int)action);
                fill(m);
            });
        }
    }
}
