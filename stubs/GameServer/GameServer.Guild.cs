// Stands in for the game server: the rest of a group's life (GROUP, Proto.Group.Request), over the
// groups GameServer.Group.cs keeps; a contribution follows the misc row groupConfig. Answers, as
// the client's MainPlayer.OnGroup / OnGroupSync read them:
//   Levelup       by the leader, for groupConfig's LevelUpMoney of the group's level (as the
//                 client's GroupView reads it; none past the last), of the group's money:
//                 GROUP_SYNC group_level and group_money to the members.
//   Weal          a member takes the day's welfare once: GROUP_WEAL is_weal.
//                 (The day's welfare and contribution count also go out at entering, in ExtData
//                 group_extdata, with the activities' counts of GameServer.GroupActivity.cs.)
//   Appointment   (player_sn, appoint_type) by the leader, to another member, any post but the
//                 leader's: GROUP_SYNC member_event UpdateInfo with the post to the members.
//   Invite        (target_sn) by a leader or vice leader, to a role in the game in no group:
//                 GROUP_REPLY_INVITE_RESULT Request (group sn and name, the inviter's name).
//   InviteAgree   (req_group_sn) an invited role joins the group, as an accepted request does.
//   InviteRefuse  the role's invitations go; each inviter in the game gets
//                 GROUP_REPLY_INVITE_RESULT Refuse with the role's name.
//   OpenAct       (act_id, below GroupActMax) by a leader or vice leader: the activity's flag is
//                 set: GROUP_SYNC flag_event to the members, and GROUP_INFO act_flag from then.
//   Contribution  (contribution_type, money) up to GroupContributionCount a day: Normal gives the
//                 group that much of the role's money, Amount that much amount times
//                 AmountGroupMoneyRate; the member's contribution grows by the group money given
//                 times MoneyContributionRate/10000: GROUP_CONTRIBUTION (today's count) to the
//                 role, its money (property sync) or amount, the GAME_MESSAGE of the contribution
//                 added (GameServer.Notice.cs), GROUP_SYNC group_money and the member's
//                 contribution to the members.
// A role that leads a group cannot be removed at the role list (GameServer.cs: CREATE_RESULT 5).
// Refused requests are logged and dropped.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        /// <summary>The day (unix days) of the group welfare, contributions and activities counted.</summary>
        public int GroupDay { get; set; }
        public bool GroupWealTaken { get; set; }
        public int GroupContributions { get; set; }
    }

    public partial class GameServer
    {
        /// <summary>The create result the role selection reads as "a group leader cannot be removed".</summary>
        const int RemoveGroupLeader = 5;

        readonly GroupConfig groupConfig_ = (ConfigRows.Misc<GroupConfig>("groupConfig") ?? new GroupConfig());
        /// <summary>An invited role's sn to the group sn and the inviter's sn of each invitation.</summary>
        readonly Dictionary<int, List<KeyValuePair<int, int>>> groupInvites_ = new Dictionary<int, List<KeyValuePair<int, int>>>();

        static void NewGroupDay(RoleRecord role)
        {
            if (role.GroupDay == Today())
                return;
            role.GroupDay = Today();
            role.GroupWealTaken = false;
            role.GroupContributions = 0;
            role.FeteCount = 0;
            role.WishCount = 0;
            role.PrayCount = 0;
            role.TreeWatered = false;
        }

        /// <summary>
        /// Today's welfare, contributions, offerings, blessings, prayers (and the prize waiting)
        /// and watering of the role, in the enter-game ExtData.
        /// </summary>
        static void FillGroupExtData(IntPtr ext, RoleRecord role)
        {
            if (role.GroupDay != Today())
                NewGroupDay(role);
            IntPtr data = Proto.ExtData.get_group_extdata(ext);
            Proto.GroupExtData.set_group_is_weal(data, role.GroupWealTaken);
            Proto.GroupExtData.set_group_contribution_count(data, role.GroupContributions);
            IntPtr fete = Proto.ExtData.get_group_fete_data(ext);
            Proto.GroupFeteData.set_gfd_fete_count(fete, role.FeteCount);
            Proto.GroupFeteData.set_gfd_wish_count(fete, role.WishCount);
            IntPtr pray = Proto.ExtData.get_group_pray(ext);
            Proto.GroupPrayData.set_enter_count(pray, role.PrayCount);
            Proto.GroupPrayData.set_pray_index(pray, role.PrayPrize ?? -1);
            Proto.GroupTreeData.set_water_times(Proto.ExtData.get_group_tree_data(ext), role.TreeWatered ? 1 : 0);
        }

        bool LeadsGroup(int sn)
        {
            lock (groupLock_)
            {
                GroupRecord group = GroupOfLocked(sn);
                return group != null && group.Member(sn).Post == GroupMemberType.LEADER;
            }
        }

        void GroupLevelup(int sn)
        {
            List<int> members;
            int level, money;
            lock (groupLock_)
            {
                GroupRecord group = GroupOfLocked(sn);
                int[] costs = groupConfig_.LevelUpMoney ?? new int[0];
                if (group == null || group.Member(sn).Post != GroupMemberType.LEADER || group.Level > costs.Length || group.Money < costs[group.Level - 1])
                {
                    Log("dropped group levelup of " + sn + ": not a leader, the top level, or the group's money is short");
                    return;
                }
                group.Money -= costs[group.Level - 1];
                level = ++group.Level;
                money = group.Money;
                members = group.Members.ConvertAll(m => m.Sn);
            }
            Log("group of " + sn + " rises to level " + level);
            SendGroupSync(members, m =>
            {
                Proto.GroupSync.set_group_level(m, level);
                Proto.GroupSync.set_group_money(m, money);
            });
        }

        void GroupWeal(Session session, int sn)
        {
            if (GroupMatesOf(sn).Count == 0)
            {
                Log("dropped group weal of " + sn + ": in no group");
                return;
            }
            bool taken = state_.ChangeRole(sn, role =>
            {
                NewGroupDay(role);
                bool before = role.GroupWealTaken;
                role.GroupWealTaken = true;
                return before;
            });
            Log("group weal of " + sn + (taken ? " was taken today" : " taken"));
            SendGroup(session, SubID_Group.GROUP_WEAL, m => Proto.Group.GroupWeal.set_is_weal(Proto.Group.get_group_weal(m), true));
        }

        void GroupAppoint(int sn, int target, int post)
        {
            List<int> members;
            lock (groupLock_)
            {
                GroupRecord group = GroupOfLocked(sn);
                GroupMemberRecord member = group == null ? null : group.Member(target);
                if (member == null || group.Member(sn).Post != GroupMemberType.LEADER || target == sn
                    || post == GroupMemberType.LEADER || post < GroupMemberType.MEMBER || post > GroupMemberType.ELITE)
                {
                    Log("dropped group appointment of " + target + " by " + sn + ": not allowed");
                    return;
                }
                member.Post = post;
                members = group.Members.ConvertAll(m => m.Sn);
            }
            Log(target + " appointed " + post + " by " + sn);
            SendGroupSync(members, m =>
            {
                IntPtr up = Proto.GroupSync.add_member_event(m);
                Proto.GroupSync.MemberEvent.set_event_type(up, Proto.GroupSync.MemberEventType.UpdateInfo);
                Proto.GroupSync.MemberEvent.set_member_sn(up, target);
                Proto.GroupSync.MemberEvent.set_member_type(up, post);
            });
        }

        void GroupInvite(int sn, int target)
        {
            int groupSn;
            string groupName;
            RoleRecord inviter = state_.FindRole(sn);
            List<KeyValuePair<Session, RoleRecord>> to = InGame(r => r.Sn == target);
            lock (groupLock_)
            {
                GroupRecord group = GroupOfLocked(sn);
                if (group == null || !group.Competent(sn) || to.Count == 0 || GroupOfLocked(target) != null)
                {
                    Log("dropped group invite of " + target + " by " + sn + ": not a leader, or the role is away or in a group");
                    return;
                }
                groupSn = group.Sn;
                groupName = group.Name;
                List<KeyValuePair<int, int>> invites;
                if (!groupInvites_.TryGetValue(target, out invites))
                    groupInvites_[target] = invites = new List<KeyValuePair<int, int>>();
                invites.RemoveAll(i => i.Key == groupSn);
                invites.Add(new KeyValuePair<int, int>(groupSn, sn));
            }
            Log(sn + " invites " + target + " to group " + groupSn);
            SendGroup(to[0].Key, SubID_Group.GROUP_REPLY_INVITE_RESULT, m =>
            {
                IntPtr invite = Proto.Group.get_invite_join_info(m);
                Proto.Group.InviteJoin.set_action(invite, Proto.Group.InviteJoin.Type.Request);
                Proto.Group.InviteJoin.set_group_sn(invite, groupSn);
                Proto.Group.InviteJoin.set_group_name(invite, groupName);
                Proto.Group.InviteJoin.set_player_name(invite, inviter.Name);
            });
        }

        void GroupInviteAnswer(int sn, int groupSn, bool agree)
        {
            List<KeyValuePair<int, int>> invites;
            List<int> others = null;
            lock (groupLock_)
            {
                if (!groupInvites_.TryGetValue(sn, out invites) || (agree && !invites.Exists(i => i.Key == groupSn)))
                {
                    Log("dropped group invite answer of " + sn + ": not invited");
                    return;
                }
                groupInvites_.Remove(sn);
                GroupRecord group = groups_.Find(g => g.Sn == groupSn);
                if (agree && (group == null || GroupOfLocked(sn) != null || group.Members.Count >= GroupMax))
                {
                    Log("dropped group invite agree of " + sn + ": the group is gone or full, or the role is in one");
                    return;
                }
                if (agree)
                {
                    others = group.Members.ConvertAll(m => m.Sn);
                    group.Members.Add(new GroupMemberRecord { Sn = sn, Post = GroupMemberType.MEMBER });
                    foreach (GroupRecord g in groups_)
                        g.Requests.RemoveAll(r => r.Key == sn);
                }
            }
            RoleRecord role = state_.FindRole(sn);
            Log(sn + (agree ? " joins group " + groupSn + " invited" : " refuses " + invites.Count + " invitations"));
            if (agree)
            {
                SendGroupEntered(groupSn, sn);
                SendGroupSync(others, m => FillGroupMember(Proto.GroupSync.add_add_member(m), role, GroupMemberType.MEMBER, 0));
                return;
            }
            List<int> inviters = invites.ConvertAll(i => i.Value);
            foreach (KeyValuePair<Session, RoleRecord> one in InGame(r => inviters.Contains(r.Sn)))
                SendGroup(one.Key, SubID_Group.GROUP_REPLY_INVITE_RESULT, m =>
                {
                    IntPtr invite = Proto.Group.get_invite_join_info(m);
                    Proto.Group.InviteJoin.set_action(invite, Proto.Group.InviteJoin.Type.Refuse);
                    Proto.Group.InviteJoin.set_your_name(invite, role.Name);
                });
        }

        void GroupOpenAct(int sn, int act)
        {
            List<int> members;
            lock (groupLock_)
            {
                GroupRecord group = GroupOfLocked(sn);
                if (group == null || !group.Competent(sn) || act < 0 || act >= (int)Proto.GroupActType.GroupActMax)
                {
                    Log("dropped group activity " + act + " of " + sn + ": not a leader or no such activity");
                    return;
                }
                if (!group.Acts.Contains(act))
                    group.Acts.Add(act);
                members = group.Members.ConvertAll(m => m.Sn);
            }
            Log("group activity " + act + " opened by " + sn);
            SendGroupSync(members, m =>
            {
                IntPtr flag = Proto.GroupSync.add_flag_event(m);
                Proto.GroupSync.ActFlagEvent.set_act_id(flag, act);
                Proto.GroupSync.ActFlagEvent.set_flag(flag, true);
            });
        }

        void GroupContribute(Session session, int sn, Proto.Group.GroupContribution.Type type, int count)
        {
            if (GroupMatesOf(sn).Count == 0 || count <= 0)
            {
                Log("dropped group contribution of " + sn + ": in no group, or nothing given");
                return;
            }
            int groupMoney = type == Proto.Group.GroupContribution.Type.Amount ? count * groupConfig_.AmountGroupMoneyRate : count;
            string refused = null;
            RoleRecord after = state_.ChangeRole(sn, role =>
            {
                NewGroupDay(role);
                int amount = role.Amount ?? StarterAmount;
                if (role.GroupContributions >= groupConfig_.GroupContributionCount)
                    refused = "no contribution left today";
                else if (type == Proto.Group.GroupContribution.Type.Amount ? amount < count : role.Money < count)
                    refused = "not enough to give";
                if (refused != null)
                    return null;
                if (type == Proto.Group.GroupContribution.Type.Amount)
                    role.Amount = amount - count;
                else
                    role.Money -= count;
                role.GroupContributions++;
                return role.Copy();
            });
            if (after == null)
            {
                Log("dropped group contribution of " + sn + ": " + (refused ?? "no such role"));
                return;
            }
            int money, contribution, total;
            List<int> members;
            lock (groupLock_)
            {
                GroupRecord group = GroupOfLocked(sn);
                GroupMemberRecord member = group.Member(sn);
                group.Money += groupMoney;
                member.Contribution += groupMoney * groupConfig_.MoneyContributionRate / 10000;
                member.TotalContribution += groupMoney * groupConfig_.MoneyContributionRate / 10000;
                money = group.Money;
                contribution = member.Contribution;
                total = member.TotalContribution;
                members = group.Members.ConvertAll(m => m.Sn);
            }
            Log("group contribution of " + sn + ": " + groupMoney + " group money, contribution " + contribution);
            if (type == Proto.Group.GroupContribution.Type.Amount)
                SendAmount(session, sn);
            SendGroup(session, SubID_Group.GROUP_CONTRIBUTION, m => Proto.Group.GroupContribution.set_count(Proto.Group.get_contribution_value(m), after.GroupContributions));
            NoticeGroupContribution(session, groupMoney * groupConfig_.MoneyContributionRate / 10000);
            SendGroupSync(members, m =>
            {
                Proto.GroupSync.set_group_money(m, money);
                IntPtr up = Proto.GroupSync.add_member_event(m);
                Proto.GroupSync.MemberEvent.set_event_type(up, Proto.GroupSync.MemberEventType.UpdateInfo);
                Proto.GroupSync.MemberEvent.set_member_sn(up, sn);
                Proto.GroupSync.MemberEvent.set_member_contribution(up, contribution);
                Proto.GroupSync.MemberEvent.set_member_contribution_total(up, total);
            });
        }

        void SendGroup(Session session, SubID_Group subId, Action<IntPtr> fill)
        {
            SendInGame(session, Proto.PROTOCAL_TYPE.GROUP, Proto.Group.Create, Proto.Group.Free, Proto.Group.Serialize, m =>
            {
                Proto.Group.set_subid(m, (int)subId);
                fill(m);
            });
        }
    }
}
