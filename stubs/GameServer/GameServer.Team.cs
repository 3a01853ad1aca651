// Stands in for the game server: teams. The client forms its teams through the team-dungeon rooms
// (TEAM_DUNGEON, Proto.TeamDungeon, subid a ClientMessageType); the server keeps each room as a
// team (its id, dungeon, password, captain and members, in the order they came) and tells the
// members through TEAM (Proto.Team), as the client's MainPlayer.OnTeam reads it:
//   List    (dungeon_ref)              TEAM_DUNGEON RoomList of the rooms of that dungeon (index the
//                                      team id, its captain, its member count) to the sender.
//   Create  (not in a team)            a new team, the sender its captain: TEAM_INFO to the sender.
//           Create and Join need the role's level and an entry left for the room's dungeon, as an
//           entry does (GameServer.Dungeon.cs); else they are logged and dropped.
//   Join    (index = team id, or target_sn = its captain; both -1: the first room of dungeon_ref
//            that is not full and has no password; password as set at Create)
//                                      the sender joins when the team is not full (4): TEAM_INFO of
//                                      the whole team to the sender, TEAM_INFO naming only the
//                                      newcomer to the others (the client adds what it is given).
//   Exit                               LEAVE {sn, Leave} to every member and the leaver; when the
//                                      captain leaves, the first other member becomes captain
//                                      (CHANGE_CAPTAIN to the rest); an empty team is gone.
//   Kick    (captain only, target_sn)  LEAVE {sn, Kicked} to every member and the kicked one.
//   Start   (captain only)             every member in the game enters the room's dungeon
//                                      (GameServer.Dungeon.cs).
// After a create or a join every member in the game gets the room's TEAM_DUNGEON MemberList, and
// after a leave MemberExit {target_sn}. Members whose role is not in the game go in TEAM_INFO as
// offline members; a member entering or leaving the game is told to the others in the game
// (MEMBER_ONLINE with its sn, hp, level and place; MEMBER_OFFLINE {sn}). Invite and Ready are dropped: the client reads no answer to them. Team chat
// lines go to the sender's team (GameServer.Chat.cs).
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public partial class GameServer
    {
        /// <summary>A team: the captain is one of Members.</summary>
        class TeamRecord
        {
            public int Id;
            public int DungeonRef;
            public string Password;
            public int CaptainSn;
            public readonly List<int> Members = new List<int>();
        }

        /// <summary>Members of a team at most (the client counts 3 others as full).</summary>
        const int TeamMax = 4;

        readonly object teamLock_ = new object();
        readonly List<TeamRecord> teams_ = new List<TeamRecord>();
        int nextTeamId_ = 1;

        TeamRecord TeamOfLocked(int sn)
        {
            return teams_.Find(t => t.Members.Contains(sn));
        }

        /// <summary>The sns of the role's team (the role's own included); empty when it has none.</summary>
        List<int> TeamMatesOf(int sn)
        {
            lock (teamLock_)
            {
                TeamRecord team = TeamOfLocked(sn);
                return team == null ? new List<int>() : new List<int>(team.Members);
            }
        }

        void OnTeamDungeon(Session session, IntPtr msg)
        {
            Proto.TeamDungeon.ClientMessageType type = Proto.TeamDungeon.get_subid(msg);
            int sn = session.InGameSn;
            switch (type)
            {
            case Proto.TeamDungeon.ClientMessageType.Create:
                TeamCreate(session, sn, Proto.TeamDungeon.get_dungeon_ref(msg), Proto.TeamDungeon.get_password(msg));
                break;
            case Proto.TeamDungeon.ClientMessageType.Join:
                TeamJoin(sn, Proto.TeamDungeon.get_dungeon_ref(msg), Proto.TeamDungeon.get_index(msg), Proto.TeamDungeon.get_target_sn(msg), Proto.TeamDungeon.get_password(msg));
                break;
            case Proto.TeamDungeon.ClientMessageType.List:
                TeamRooms(session, Proto.TeamDungeon.get_dungeon_ref(msg));
                break;
            case Proto.TeamDungeon.ClientMessageType.Start:
                TeamStart(sn);
                break;
            case Proto.TeamDungeon.ClientMessageType.Exit:
                TeamLeave(sn, Proto.Team.LeaveType.Leave);
                break;
            case Proto.TeamDungeon.ClientMessageType.Kick:
                TeamKick(sn, Proto.TeamDungeon.get_target_sn(msg));
                break;
            default:
                Log("dropped team " + type + " of " + sn + ": the client reads no answer to it");
                break;
            }
        }

        void TeamCreate(Session session, int sn, int dungeonRef, string password)
        {
            if (!MayEnterRoom(sn, dungeonRef, "create"))
                return;
            TeamRecord team;
            lock (teamLock_)
            {
                if (TeamOfLocked(sn) != null)
                {
                    Log("dropped team create of " + sn + ": already in a team");
                    return;
                }
                team = new TeamRecord { Id = nextTeamId_++, DungeonRef = dungeonRef, Password = password ?? string.Empty, CaptainSn = sn };
                team.Members.Add(sn);
                teams_.Add(team);
            }
            Log("team " + team.Id + " created by " + sn + " (dungeon " + dungeonRef + ")");
            SendTeamInfo(team.Id, sn, null);
            SendRoomMembers(team.Id);
        }

        void TeamRooms(Session session, int dungeonRef)
        {
            List<int[]> rooms = new List<int[]>();
            lock (teamLock_)
            {
                foreach (TeamRecord t in teams_)
                    if (t.DungeonRef == dungeonRef)
                        rooms.Add(new[] { t.Id, t.CaptainSn, t.Members.Count });
            }
            SendInGame(session, Proto.PROTOCAL_TYPE.TEAM_DUNGEON, Proto.TeamDungeon.Create, Proto.TeamDungeon.Free, Proto.TeamDungeon.Serialize, m =>
            {
                Proto.TeamDungeon.set_subid(m, (Proto.TeamDungeon.ClientMessageType)Proto.TeamDungeon.ServerMessageType.RoomList);
                Proto.TeamDungeon.set_dungeon_ref(m, dungeonRef);
                foreach (int[] room in rooms)
                {
                    RoleRecord captain = state_.FindRole(room[1]);
                    IntPtr r = Proto.TeamDungeon.add_room(m);
                    Proto.TeamDungeon.Room.set_index(r, room[0]);
                    Proto.TeamDungeon.Room.set_leader_sn(r, room[1]);
                    Proto.TeamDungeon.Room.set_leader_name(r, captain == null ? string.Empty : captain.Name);
                    Proto.TeamDungeon.Room.set_leader_level(r, captain == null ? 0 : captain.Level);
                    Proto.TeamDungeon.Room.set_member_count(r, room[2]);
                }
            });
            Log("rooms of dungeon " + dungeonRef + " for " + session.InGameSn + ": " + rooms.Count);
        }

        /// <summary>The room's MemberList to each of its members in the game.</summary>
        void SendRoomMembers(int teamId)
        {
            int dungeonRef, captain;
            List<int> members;
            lock (teamLock_)
            {
                TeamRecord team = teams_.Find(t => t.Id == teamId);
                if (team == null)
                    return;
                dungeonRef = team.DungeonRef;
                captain = team.CaptainSn;
                members = new List<int>(team.Members);
            }
            foreach (KeyValuePair<Session, RoleRecord> one in InGame(r => members.Contains(r.Sn)))
            {
                SendInGame(one.Key, Proto.PROTOCAL_TYPE.TEAM_DUNGEON, Proto.TeamDungeon.Create, Proto.TeamDungeon.Free, Proto.TeamDungeon.Serialize, m =>
                {
                    Proto.TeamDungeon.set_subid(m, (Proto.TeamDungeon.ClientMessageType)Proto.TeamDungeon.ServerMessageType.MemberList);
                    Proto.TeamDungeon.set_dungeon_ref(m, dungeonRef);
                    foreach (int sn in members)
                    {
                        RoleRecord r = state_.FindRole(sn);
                        if (r == null)
                            continue;
                        IntPtr member = Proto.TeamDungeon.add_member(m);
                        Proto.TeamDungeon.Member.set_sn(member, r.Sn);
                        Proto.TeamDungeon.Member.set_name(member, r.Name);
                        Proto.TeamDungeon.Member.set_level(member, r.Level);
                        Proto.TeamDungeon.Member.set_occupation(member, r.Occupation);
                        Proto.TeamDungeon.Member.set_fight_value(member, FightValue(r));
                        Proto.TeamDungeon.Member.set_is_leader(member, r.Sn == captain);
                    }
                });
            }
        }

        void TeamStart(int sn)
        {
            int dungeonRef;
            List<int> members;
            lock (teamLock_)
            {
                TeamRecord team = TeamOfLocked(sn);
                if (team == null || team.CaptainSn != sn)
                {
                    Log("dropped team start of " + sn + ": not a captain");
                    return;
                }
                dungeonRef = team.DungeonRef;
                members = new List<int>(team.Members);
            }
            foreach (KeyValuePair<Session, RoleRecord> one in InGame(r => members.Contains(r.Sn)))
                DungeonEnter(one.Key, one.Value.Sn, dungeonRef, 1, "entered");
        }

        /// <summary>A room's dungeon (when the map table has it) lets the role in: its level and entries (GameServer.Dungeon.cs); else logged.</summary>
        bool MayEnterRoom(int sn, int dungeonRef, string what)
        {
            MapReference map = mapRefs_.GetReference(dungeonRef);
            string refused = map == null ? null : state_.ChangeRole(sn, role => DungeonRefusal(role, map, 1));
            if (refused != null)
                Log("refused team " + what + " of " + sn + " (dungeon " + dungeonRef + "): " + refused);
            return refused == null;
        }

        void TeamJoin(int sn, int dungeonRef, int teamId, int captainSn, string password)
        {
            TeamRecord team;
            List<int> others;
            lock (teamLock_)
            {
                if (TeamOfLocked(sn) != null)
                {
                    Log("dropped team join of " + sn + ": already in a team");
                    return;
                }
                team = teamId == -1 && captainSn == -1
                    ? teams_.Find(t => t.DungeonRef == dungeonRef && t.Members.Count < TeamMax && t.Password.Length == 0)
                    : teams_.Find(t => t.Id == teamId) ?? teams_.Find(t => t.CaptainSn == captainSn);
                if (team == null || team.Members.Count >= TeamMax || (team.Password.Length > 0 && team.Password != (password ?? string.Empty)))
                {
                    Log("refused team join of " + sn + " to team " + teamId + " (captain " + captainSn + "): none, full or wrong password");
                    return;
                }
                if (!MayEnterRoom(sn, team.DungeonRef, "join"))
                    return;
                others = new List<int>(team.Members);
                team.Members.Add(sn);
            }
            Log(sn + " joins team " + team.Id);
            SendTeamInfo(team.Id, sn, null);
            foreach (int other in others)
                SendTeamInfo(team.Id, other, sn);
            SendRoomMembers(team.Id);
        }

        void TeamKick(int sn, int target)
        {
            lock (teamLock_)
            {
                TeamRecord team = TeamOfLocked(sn);
                if (team == null || team.CaptainSn != sn || target == sn || !team.Members.Contains(target))
                {
                    Log("dropped team kick of " + target + " by " + sn + ": not its captain or not a member");
                    return;
                }
            }
            TeamLeave(target, Proto.Team.LeaveType.Kicked);
        }

        /// <summary>leaver leaves its team; everyone in it (leaver included) is told.</summary>
        void TeamLeave(int leaver, Proto.Team.LeaveType type)
        {
            List<int> told;
            int newCaptain = 0;
            lock (teamLock_)
            {
                TeamRecord team = TeamOfLocked(leaver);
                if (team == null)
                {
                    Log("dropped team leave of " + leaver + ": in no team");
                    return;
                }
                told = new List<int>(team.Members);
                team.Members.Remove(leaver);
                if (team.Members.Count == 0)
                    teams_.Remove(team);
                else if (team.CaptainSn == leaver)
                    newCaptain = team.CaptainSn = team.Members[0];
            }
            Log(leaver + " leaves its team (" + type + ")");
            foreach (KeyValuePair<Session, RoleRecord> one in InGame(r => told.Contains(r.Sn)))
            {
                SendInGame(one.Key, Proto.PROTOCAL_TYPE.TEAM, Proto.Team.Create, Proto.Team.Free, Proto.Team.Serialize, m =>
                {
                    Proto.Team.set_subid(m, (int)Proto.Team.Action.LEAVE);
                    IntPtr leave = Proto.Team.get_leave_result(m);
                    Proto.Team.Leave.set_sn(leave, leaver);
                    Proto.Team.Leave.set_type(leave, type);
                });
                SendInGame(one.Key, Proto.PROTOCAL_TYPE.TEAM_DUNGEON, Proto.TeamDungeon.Create, Proto.TeamDungeon.Free, Proto.TeamDungeon.Serialize, m =>
                {
                    Proto.TeamDungeon.set_subid(m, (Proto.TeamDungeon.ClientMessageType)Proto.TeamDungeon.ServerMessageType.MemberExit);
                    Proto.TeamDungeon.set_target_sn(m, leaver);
                });
                if (newCaptain != 0 && one.Value.Sn != leaver)
                {
                    SendInGame(one.Key, Proto.PROTOCAL_TYPE.TEAM, Proto.Team.Create, Proto.Team.Free, Proto.Team.Serialize, m =>
                    {
                        Proto.Team.set_subid(m, (int)Proto.Team.Action.CHANGE_CAPTAIN);
                        Proto.SN.set_sn(Proto.Team.get_change_captain(m), newCaptain);
                    });
                }
            }
        }

        /// <summary>The role's team mates in the game are told it entered (MEMBER_ONLINE) or left (MEMBER_OFFLINE) the game.</summary>
        void TellTeamOnline(RoleRecord role, bool online)
        {
            List<int> mates = TeamMatesOf(role.Sn);
            foreach (KeyValuePair<Session, RoleRecord> one in InGame(r => r.Sn != role.Sn && mates.Contains(r.Sn)))
                SendInGame(one.Key, Proto.PROTOCAL_TYPE.TEAM, Proto.Team.Create, Proto.Team.Free, Proto.Team.Serialize, m =>
                {
                    if (!online)
                    {
                        Proto.Team.set_subid(m, (int)Proto.Team.Action.MEMBER_OFFLINE);
                        Proto.SN.set_sn(Proto.Team.get_member_offline(m), role.Sn);
                        return;
                    }
                    Proto.Team.set_subid(m, (int)Proto.Team.Action.MEMBER_ONLINE);
                    IntPtr info = Proto.Team.get_member_online(m);
                    Proto.Team.MemberCurrentInfo.set_sn(info, role.Sn);
                    Proto.Team.MemberCurrentInfo.set_hp(info, MaxHp(role));
                    Proto.Team.MemberCurrentInfo.set_maxhp(info, MaxHp(role));
                    Proto.Team.MemberCurrentInfo.set_level(info, role.Level);
                    Proto.Team.MemberCurrentInfo.set_x(info, role.X);
                    Proto.Team.MemberCurrentInfo.set_y(info, role.Y);
                });
        }

        /// <summary>
        /// TEAM_INFO of team teamId to the role to: every member, or (only given) that one member.
        /// Nothing when the role is not in the game.
        /// </summary>
        void SendTeamInfo(int teamId, int to, int? only)
        {
            int captain;
            List<int> members;
            lock (teamLock_)
            {
                TeamRecord team = teams_.Find(t => t.Id == teamId);
                if (team == null)
                    return;
                captain = team.CaptainSn;
                members = only.HasValue ? new List<int> { only.Value } : new List<int>(team.Members);
            }
            List<KeyValuePair<Session, RoleRecord>> online = InGame(r => members.Contains(r.Sn));
            foreach (KeyValuePair<Session, RoleRecord> one in InGame(r => r.Sn == to))
            {
                SendInGame(one.Key, Proto.PROTOCAL_TYPE.TEAM, Proto.Team.Create, Proto.Team.Free, Proto.Team.Serialize, m =>
                {
                    Proto.Team.set_subid(m, (int)Proto.Team.Action.TEAM_INFO);
                    IntPtr info = Proto.Team.get_team_info(m);
                    Proto.Team.TeamInfo.set_teamid(info, teamId);
                    Proto.Team.TeamInfo.set_captain_sn(info, captain);
                    foreach (int sn in members)
                    {
                        KeyValuePair<Session, RoleRecord> on = online.Find(p => p.Value.Sn == sn);
                        if (on.Value != null)
                        {
                            RoleRecord r = on.Value;
                            IntPtr member = Proto.Team.TeamInfo.add_online_member(info);
                            Proto.Team.MemberInfo.set_sn(member, r.Sn);
                            Proto.Team.MemberInfo.set_name(member, r.Name);
                            Proto.Team.MemberInfo.set_occupation(member, r.Occupation);
                            Proto.Team.MemberInfo.set_camp(member, r.Camp);
                            Proto.Team.MemberInfo.set_level(member, r.Level);
                            Proto.Team.MemberInfo.set_hp(member, MaxHp(r));
                            Proto.Team.MemberInfo.set_maxhp(member, MaxHp(r));
                            Proto.Team.MemberInfo.set_x(member, r.X);
                            Proto.Team.MemberInfo.set_y(member, r.Y);
                        }
                        else
                        {
                            RoleRecord r = state_.FindRole(sn);
                            if (r == null)
                                continue;
                            IntPtr member = Proto.Team.TeamInfo.add_offline_member(info);
                            Proto.Team.OfflineMemberInfo.set_sn(member, r.Sn);
                            Proto.Team.OfflineMemberInfo.set_name(member, r.Name);
                            Proto.Team.OfflineMemberInfo.set_occupation(member, r.Occupation);
                        }
                    }
                });
            }
        }
    }
}
