// Stands in for the game server: groups (guilds). Requests come as GROUP (Proto.Group, subid a
// Proto.Group.Request); the server keeps each group (sn, name, notice, level, members with their
// post and contribution, the requests to join, its money and open activities) in memory and answers as the client's
// MainPlayer.OnGroup / OnGroupSync read it (GROUP subid a SubID_Group; GROUP_SYNC Proto.GroupSync):
//   QueryGroupList (page_index, only_can_join)
//                      GROUP_LIST_JOIN: that page (10 a page) of the groups, only those not full
//                      when only_can_join, with page_total.
//   CreateGroup (req_name, req_notice)
//                      when the role has no group and the name is free: a new group of level 1, the
//                      role its leader; GROUP_INFO then GROUP_JOIN_RESULT to the role.
//   Join (req_group_sn)
//                      the role's request is kept; the group's leader and vice leaders in the game
//                      get GROUP_SYNC_JOIN (join_flag, the count of requests, the role's name).
//   RequestList        to a leader or vice leader: GROUP_REQUEST_INFO, the requests kept.
//   RequestProcess (player_sn, flag)
//                      by a leader or vice leader: the request goes; when flag is set and the group
//                      is not full (30 members, the stand-in's choice: no table holds a count) the
//                      player joins: GROUP_INFO and GROUP_JOIN_RESULT to it,
//                      GROUP_SYNC add_member to the others.
//   Exit / KickMember (player_sn, leader or vice leader; not the leader)
//                      GROUP_SYNC member_event Exit / Kicked to the members and the one gone,
//                      then GROUP_INFO with no group (sn -1) to the one gone; a leaving leader
//                      hands the group to the first member (UpdateInfo, post); an empty group is
//                      gone.
//   ChangeNotice (req_notice, leader or vice leader)
//                      GROUP_SYNC group_notice to the members.
// Members whose role is not in the game are listed as offline. Levelup, Weal, Appointment, the
// invitations, OpenAct and Contribution are answered in GameServer.Guild.cs; the god fete, prayer
// and the city tree in GameServer.GroupActivity.cs. The other requests are dropped.
// Group chat lines go to the sender's group (GameServer.Chat.cs).
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public partial class GameServer
    {
        class GroupMemberRecord
        {
            public int Sn;
            public int Post;
            public int Contribution;
            public int TotalContribution;
        }

        class GroupRecord
        {
            public int Sn;
            public string Name;
            public string Notice;
            public int Level = 1;
            public int Money;
            /// <summary>The group activities opened (Proto.GroupActType ids).</summary>
            public readonly List<int> Acts = new List<int>();
            /// <summary>The idol of the god fete and its latest offerings (GameServer.GroupActivity.cs).</summary>
            public int IkonLevel = 1;
            public int IkonExp;
            public readonly List<FeteRecord> Fetes = new List<FeteRecord>();
            /// <summary>The city tree: watered that many times.</summary>
            public int TreeExp;
            public readonly List<GroupMemberRecord> Members = new List<GroupMemberRecord>();
            /// <summary>Requests to join: the role's sn and when (unix seconds).</summary>
            public readonly List<KeyValuePair<int, uint>> Requests = new List<KeyValuePair<int, uint>>();

            public GroupMemberRecord Member(int sn)
            {
                return Members.Find(m => m.Sn == sn);
            }

            public bool Competent(int sn)
            {
                GroupMemberRecord m = Member(sn);
                return m != null && (m.Post == GroupMemberType.LEADER || m.Post == GroupMemberType.VICE_LEADER);
            }
        }

        const int GroupMax = 30;
        const int GroupsPerPage = 10;

        readonly object groupLock_ = new object();
        readonly List<GroupRecord> groups_ = new List<GroupRecord>();
        int nextGroupSn_ = 1;

        GroupRecord GroupOfLocked(int sn)
        {
            return groups_.Find(g => g.Member(sn) != null);
        }

        /// <summary>The sns of the role's group (the role's own included); empty when it has none.</summary>
        List<int> GroupMatesOf(int sn)
        {
            lock (groupLock_)
            {
                GroupRecord group = GroupOfLocked(sn);
                return group == null ? new List<int>() : group.Members.ConvertAll(m => m.Sn);
            }
        }

        void OnGroup(Session session, IntPtr msg)
        {
            Proto.Group.Request request = (Proto.Group.Request)Proto.Group.get_subid(msg);
            int sn = session.InGameSn;
            switch (request)
            {
            case Proto.Group.Request.QueryGroupList:
                GroupList(session, Proto.Group.get_page_index(msg), Proto.Group.get_only_can_join(msg));
                break;
            case Proto.Group.Request.CreateGroup:
                GroupCreate(sn, Proto.Group.get_req_name(msg), Proto.Group.get_req_notice(msg));
                break;
            case Proto.Group.Request.Join:
                GroupJoinRequest(sn, Proto.Group.get_req_group_sn(msg));
                break;
            case Proto.Group.Request.RequestList:
                GroupRequestList(session, sn);
                break;
            case Proto.Group.Request.RequestProcess:
                GroupRequestProcess(session, sn, Proto.Group.get_player_sn(msg), Proto.Group.get_flag(msg));
                break;
            case Proto.Group.Request.Exit:
                GroupLeave(sn, Proto.GroupSync.MemberEventType.Exit);
                break;
            case Proto.Group.Request.KickMember:
                GroupKick(sn, Proto.Group.get_player_sn(msg));
                break;
            case Proto.Group.Request.ChangeNotice:
                GroupChangeNotice(sn, Proto.Group.get_req_notice(msg));
                break;
            case Proto.Group.Request.Levelup: GroupLevelup(sn); break;
            case Proto.Group.Request.Weal: GroupWeal(session, sn); break;
            case Proto.Group.Request.Appointment: GroupAppoint(sn, Proto.Group.get_player_sn(msg), Proto.Group.get_appoint_type(msg)); break;
            case Proto.Group.Request.Invite: GroupInvite(sn, Proto.Group.get_target_sn(msg)); break;
            case Proto.Group.Request.InviteAgree: GroupInviteAnswer(sn, Proto.Group.get_req_group_sn(msg), true); break;
            case Proto.Group.Request.InviteRefuse: GroupInviteAnswer(sn, 0, false); break;
            case Proto.Group.Request.OpenAct: GroupOpenAct(sn, Proto.Group.get_act_id(msg)); break;
            case Proto.Group.Request.GodFeteOpen: case Proto.Group.Request.GodFeteBegin: case Proto.Group.Request.GodFeteBlessing: GroupFete(session, sn, request, Proto.Group.get_param(msg)); break;
            case Proto.Group.Request.Pray: case Proto.Group.Request.PrayInfo: GroupPray(session, sn, request == Proto.Group.Request.Pray); break;
            case Proto.Group.Request.TreeWater: GroupTreeWater(sn); break;
            case Proto.Group.Request.Contribution: GroupContribute(session, sn, (Proto.Group.GroupContribution.Type)Proto.Group.get_contribution_type(msg), Proto.Group.get_money(msg)); break;
            default:
                Log("dropped group " + request + " of " + sn + ": not kept here");
                break;
            }
        }

        void GroupList(Session session, int page, bool onlyCanJoin)
        {
            List<GroupRecord> listed;
            lock (groupLock_)
                listed = groups_.FindAll(g => !onlyCanJoin || g.Members.Count < GroupMax);
            int total = (listed.Count + GroupsPerPage - 1) / GroupsPerPage;
            page = Math.Max(0, Math.Min(page, Math.Max(total - 1, 0)));
            List<GroupRecord> shown = listed.GetRange(page * GroupsPerPage, Math.Min(GroupsPerPage, listed.Count - page * GroupsPerPage));
            SendInGame(session, Proto.PROTOCAL_TYPE.GROUP, Proto.Group.Create, Proto.Group.Free, Proto.Group.Serialize, m =>
            {
                Proto.Group.set_subid(m, (int)SubID_Group.GROUP_LIST_JOIN);
                IntPtr list = Proto.Group.get_list_join(m);
                Proto.Group.GroupListJoin.set_page_index(list, page);
                Proto.Group.GroupListJoin.set_page_total(list, total);
                lock (groupLock_)
                {
                    foreach (GroupRecord g in shown)
                    {
                        IntPtr one = Proto.Group.GroupListJoin.add_list(list);
                        RoleRecord leader = state_.FindRole(g.Members.Find(x => x.Post == GroupMemberType.LEADER).Sn);
                        Proto.GroupToJoin.set_sn(one, g.Sn);
                        Proto.GroupToJoin.set_name(one, g.Name);
                        Proto.GroupToJoin.set_level(one, g.Level);
                        Proto.GroupToJoin.set_leader(one, leader == null ? string.Empty : leader.Name);
                        Proto.GroupToJoin.set_member_count(one, g.Members.Count);
                        Proto.GroupToJoin.set_fight_value(one, GroupFightValue(g));
                    }
                }
            });
            Log("group list page " + page + " of " + total + " to " + session.InGameSn + ": " + shown.Count + " groups");
        }

        int GroupFightValue(GroupRecord g)
        {
            int sum = 0;
            foreach (GroupMemberRecord m in g.Members)
            {
                RoleRecord r = state_.FindRole(m.Sn);
                if (r != null)
                    sum += FightValue(r);
            }
            return sum;
        }

        void GroupCreate(int sn, string name, string notice)
        {
            name = name == null ? string.Empty : name.Trim();
            GroupRecord group;
            lock (groupLock_)
            {
                if (GroupOfLocked(sn) != null || !ServerState.ValidName(name)
                    || groups_.Exists(g => string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase)))
                {
                    Log("refused group '" + name + "' of " + sn + ": already in a group, bad or taken name");
                    return;
                }
                group = new GroupRecord { Sn = nextGroupSn_++, Name = name, Notice = notice ?? string.Empty };
                group.Members.Add(new GroupMemberRecord { Sn = sn, Post = GroupMemberType.LEADER });
                groups_.Add(group);
                foreach (GroupRecord g in groups_)
                    g.Requests.RemoveAll(r => r.Key == sn);
            }
            Log("group " + group.Sn + " '" + name + "' created by " + sn);
            SendGroupEntered(group.Sn, sn);
        }

        void GroupJoinRequest(int sn, int groupSn)
        {
            int count;
            List<int> competent;
            RoleRecord role = state_.FindRole(sn);
            lock (groupLock_)
            {
                GroupRecord group = groups_.Find(g => g.Sn == groupSn);
                if (role == null || group == null || GroupOfLocked(sn) != null)
                {
                    Log("dropped group join of " + sn + " to " + groupSn + ": no such group, or in a group");
                    return;
                }
                if (!group.Requests.Exists(r => r.Key == sn))
                    group.Requests.Add(new KeyValuePair<int, uint>(sn, ServerState.Now()));
                count = group.Requests.Count;
                competent = group.Members.FindAll(m => group.Competent(m.Sn)).ConvertAll(m => m.Sn);
            }
            Log(sn + " asks to join group " + groupSn);
            foreach (KeyValuePair<Session, RoleRecord> one in InGame(r => competent.Contains(r.Sn)))
            {
                SendInGame(one.Key, Proto.PROTOCAL_TYPE.GROUP, Proto.Group.Create, Proto.Group.Free, Proto.Group.Serialize, m =>
                {
                    Proto.Group.set_subid(m, (int)SubID_Group.GROUP_SYNC_JOIN);
                    IntPtr info = Proto.Group.get_requestsync_info(m);
                    Proto.Group.GroupSyncRequestInfo.set_join_flag(info, true);
                    Proto.Group.GroupSyncRequestInfo.set_join_count(info, count);
                    Proto.Group.GroupSyncRequestInfo.set_join_name(info, role.Name);
                });
            }
        }

        void GroupRequestList(Session session, int sn)
        {
            List<KeyValuePair<int, uint>> requests;
            lock (groupLock_)
            {
                GroupRecord group = GroupOfLocked(sn);
                if (group == null || !group.Competent(sn))
                {
                    Log("dropped group request list of " + sn + ": not a leader");
                    return;
                }
                requests = new List<KeyValuePair<int, uint>>(group.Requests);
            }
            SendInGame(session, Proto.PROTOCAL_TYPE.GROUP, Proto.Group.Create, Proto.Group.Free, Proto.Group.Serialize, m =>
            {
                Proto.Group.set_subid(m, (int)SubID_Group.GROUP_REQUEST_INFO);
                IntPtr list = Proto.Group.get_request_list(m);
                foreach (KeyValuePair<int, uint> request in requests)
                {
                    RoleRecord r = state_.FindRole(request.Key);
                    if (r == null)
                        continue;
                    IntPtr one = Proto.Group.GroupRequestInfoList.add_request_info(list);
                    Proto.GroupRequestInfo.set_sn(one, r.Sn);
                    Proto.GroupRequestInfo.set_name(one, r.Name);
                    Proto.GroupRequestInfo.set_level(one, r.Level);
                    Proto.GroupRequestInfo.set_occapution(one, r.Occupation);
                    Proto.GroupRequestInfo.set_fight_value(one, FightValue(r));
                    Proto.GroupRequestInfo.set_request_time(one, request.Value);
                }
            });
        }

        void GroupRequestProcess(Session session, int sn, int player, bool accept)
        {
            GroupRecord group;
            List<int> others;
            bool joined = false;
            lock (groupLock_)
            {
                group = GroupOfLocked(sn);
                if (group == null || !group.Competent(sn) || group.Requests.RemoveAll(r => r.Key == player) == 0)
                {
                    Log("dropped group request process of " + player + " by " + sn + ": not a leader or no request");
                    return;
                }
                others = group.Members.ConvertAll(m => m.Sn);
                if (accept && GroupOfLocked(player) == null && group.Members.Count < GroupMax && state_.FindRole(player) != null)
                {
                    group.Members.Add(new GroupMemberRecord { Sn = player, Post = GroupMemberType.MEMBER });
                    foreach (GroupRecord g in groups_)
                        g.Requests.RemoveAll(r => r.Key == player);
                    joined = true;
                }
            }
            Log("request of " + player + " to group " + group.Sn + (joined ? " accepted" : " refused") + " by " + sn);
            if (!joined)
                return;
            SendGroupEntered(group.Sn, player);
            RoleRecord role = state_.FindRole(player);
            SendGroupSync(others, m => FillGroupMember(Proto.GroupSync.add_add_member(m), role, GroupMemberType.MEMBER, 0));
        }

        void GroupKick(int sn, int target)
        {
            lock (groupLock_)
            {
                GroupRecord group = GroupOfLocked(sn);
                GroupMemberRecord member = group == null ? null : group.Member(target);
                if (member == null || !group.Competent(sn) || member.Post == GroupMemberType.LEADER || target == sn)
                {
                    Log("dropped group kick of " + target + " by " + sn + ": not allowed");
                    return;
                }
            }
            GroupLeave(target, Proto.GroupSync.MemberEventType.Kicked);
        }

        /// <summary>gone leaves its group (Exit or Kicked); the members and gone are told.</summary>
        void GroupLeave(int gone, Proto.GroupSync.MemberEventType how)
        {
            List<int> told;
            int newLeader = 0;
            lock (groupLock_)
            {
                GroupRecord group = GroupOfLocked(gone);
                if (group == null)
                {
                    Log("dropped group leave of " + gone + ": in no group");
                    return;
                }
                told = group.Members.ConvertAll(m => m.Sn);
                GroupMemberRecord member = group.Member(gone);
                group.Members.Remove(member);
                if (group.Members.Count == 0)
                    groups_.Remove(group);
                else if (member.Post == GroupMemberType.LEADER)
                {
                    group.Members[0].Post = GroupMemberType.LEADER;
                    newLeader = group.Members[0].Sn;
                }
            }
            Log(gone + " leaves its group (" + how + ")");
            SendGroupSync(told, m =>
            {
                IntPtr ev = Proto.GroupSync.add_member_event(m);
                Proto.GroupSync.MemberEvent.set_event_type(ev, how);
                Proto.GroupSync.MemberEvent.set_member_sn(ev, gone);
                if (newLeader != 0)
                {
                    IntPtr up = Proto.GroupSync.add_member_event(m);
                    Proto.GroupSync.MemberEvent.set_event_type(up, Proto.GroupSync.MemberEventType.UpdateInfo);
                    Proto.GroupSync.MemberEvent.set_member_sn(up, newLeader);
                    Proto.GroupSync.MemberEvent.set_member_type(up, GroupMemberType.LEADER);
                }
            });
            foreach (KeyValuePair<Session, RoleRecord> one in InGame(r => r.Sn == gone))
                SendInGame(one.Key, Proto.PROTOCAL_TYPE.GROUP, Proto.Group.Create, Proto.Group.Free, Proto.Group.Serialize, m =>
                {
                    Proto.Group.set_subid(m, (int)SubID_Group.GROUP_INFO);
                    Proto.GroupInfo.set_sn(Proto.Group.get_group_info(m), -1);
                });
        }

        void GroupChangeNotice(int sn, string notice)
        {
            List<int> members;
            lock (groupLock_)
            {
                GroupRecord group = GroupOfLocked(sn);
                if (group == null || !group.Competent(sn))
                {
                    Log("dropped group notice of " + sn + ": not a leader");
                    return;
                }
                group.Notice = notice ?? string.Empty;
                members = group.Members.ConvertAll(m => m.Sn);
            }
            SendGroupSync(members, m => Proto.GroupSync.set_group_notice(m, notice ?? string.Empty));
        }

        void SendGroupSync(List<int> to, Action<IntPtr> fill)
        {
            foreach (KeyValuePair<Session, RoleRecord> one in InGame(r => to.Contains(r.Sn)))
                SendInGame(one.Key, Proto.PROTOCAL_TYPE.GROUP_SYNC, Proto.GroupSync.Create, Proto.GroupSync.Free, Proto.GroupSync.Serialize, fill);
        }

        static void FillGroupMember(IntPtr m, RoleRecord role, int post, int contribution)
        {
            Proto.GroupMember.set_sn(m, role.Sn);
            Proto.GroupMember.set_name(m, role.Name);
            Proto.GroupMember.set_level(m, role.Level);
            Proto.GroupMember.set_occupation(m, role.Occupation);
            Proto.GroupMember.set_type(m, post);
            Proto.GroupMember.set_contribution(m, contribution);
            Proto.GroupMember.set_contribution_total(m, contribution);
            Proto.GroupMember.set_fight_value(m, FightValue(role));
        }

        /// <summary>GROUP_INFO (the whole group) then GROUP_JOIN_RESULT to the role, when it is in the game.</summary>
        void SendGroupEntered(int groupSn, int to)
        {
            foreach (KeyValuePair<Session, RoleRecord> one in InGame(r => r.Sn == to))
            {
                SendInGame(one.Key, Proto.PROTOCAL_TYPE.GROUP, Proto.Group.Create, Proto.Group.Free, Proto.Group.Serialize, m =>
                {
                    Proto.Group.set_subid(m, (int)SubID_Group.GROUP_INFO);
                    IntPtr info = Proto.Group.get_group_info(m);
                    lock (groupLock_)
                    {
                        GroupRecord g = groups_.Find(x => x.Sn == groupSn);
                        if (g == null)
                            return;
                        List<int> online = InGame(r => g.Member(r.Sn) != null).ConvertAll(p => p.Value.Sn);
                        Proto.GroupInfo.set_sn(info, g.Sn);
                        Proto.GroupInfo.set_name(info, g.Name);
                        Proto.GroupInfo.set_level(info, g.Level);
                        Proto.GroupInfo.set_notice(info, g.Notice);
                        Proto.GroupInfo.set_money(info, g.Money);
                        FillFlags(Proto.GroupInfo.get_act_flag(info), g.Acts);
                        Proto.GroupInfo.set_fight_value(info, GroupFightValue(g));
                        foreach (GroupMemberRecord member in g.Members)
                        {
                            RoleRecord r = state_.FindRole(member.Sn);
                            if (r == null)
                                continue;
                            IntPtr row = online.Contains(member.Sn) ? Proto.GroupInfo.add_online_member(info) : Proto.GroupInfo.add_offline_member(info);
                            FillGroupMember(row, r, member.Post, member.Contribution);
                        }
                    }
                });
                SendInGame(one.Key, Proto.PROTOCAL_TYPE.GROUP, Proto.Group.Create, Proto.Group.Free, Proto.Group.Serialize,
                    m => Proto.Group.set_subid(m, (int)SubID_Group.GROUP_JOIN_RESULT));
            }
        }
    }
}
