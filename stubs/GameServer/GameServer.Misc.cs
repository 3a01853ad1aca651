// Stands in for the game server: the miscellaneous requests (MISC, Proto.Misc, subid a
// Proto.Misc.Request), kept per role with the role's record. Its answers are the MISC messages the
// client's MainPlayer.OnMisc reads (subid a Proto.Misc.Action):
//   SetShortcut (index, type, id)   the slot (0 .. Proto.PropertyType.SK_COUNT-1, the client's shortcuts) is kept: Shortcut with it.
//   SetGuideFlag (gat, reset)       the flag is kept (reset: taken away, nothing answered, as the
//                                   client only sets flags from the server): GuideSet with gat.
//   SignIn                          today (UTC) is signed, once a day; the days signed this month
//                                   are counted: Sign (count, is_today); the first of a day gives
//                                   its award (GameServer.Welfare.cs).
//   QueryRankInfo (rank_type)       Group: the groups (GameServer.Group.cs) by level, members and
//                                   fight value; the roles of every account by the type's own value
//                                   (the stand-in's choice, as the client names no type but Group:
//                                   2 level, 3 fight value, 4 money), then level, then fight value:
//                                   QueryRankInfoResult, the first RankSize (50). Other types are
//                                   logged and dropped.
//   QueryRankDigest (rank_type, rank_count)
//                                   the first rank_count names of that ranking: RankDigestList.
// SetCD is sent for the online gift's wait (GameServer.Welfare.cs), TurnSoul, a drunk HP bottle
// (GameServer.Combat.cs) and when the palace treasure starts (GameServer.Palace.cs); no request of the client asks for a cooldown to be
// cleared, so ClearCD is not sent. The soul and deploy requests are GameServer.Soul.cs's,
// SpiritDeploy GameServer.SoulDeploy.cs's, the level gift, VIP card, money tree and offline
// experience GameServer.Welfare.cs's, the hp bottles GameServer.Combat.cs's, choosing a camp
// GameServer.CountryHub.cs's. The trap requests are logged and dropped.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public class ShortcutRecord
    {
        public int Index { get; set; }
        public int Type { get; set; }
        public int Id { get; set; }
    }

    public partial class RoleRecord
    {
        public List<ShortcutRecord> Shortcuts { get; set; } = new List<ShortcutRecord>();
        public List<int> GuideFlags { get; set; } = new List<int>();
        /// <summary>The days (UTC, days since 1970) signed in, of the month of the last one.</summary>
        public List<int> SignDays { get; set; } = new List<int>();
    }

    public partial class ServerState
    {
        /// <summary>Copies of the roles of every account that match (null: all), in the order they were made.</summary>
        public List<RoleRecord> AllRoles(Predicate<RoleRecord> match)
        {
            lock (lock_)
            {
                List<RoleRecord> roles = new List<RoleRecord>();
                foreach (AccountRecord account in state_.Accounts)
                    foreach (RoleRecord role in account.Roles)
                        if (match == null || match(role))
                            roles.Add(role.Copy());
                return roles;
            }
        }
    }

    public partial class GameServer
    {
        const int RankSize = 50;
        const Proto.RankInfo.Type LevelRank = (Proto.RankInfo.Type)2, FightRank = (Proto.RankInfo.Type)3, MoneyRank = (Proto.RankInfo.Type)4;
        /// <summary>The bytes of guide flags the client keeps (its Global.GuideFlagCount).</summary>
        const int GuideFlagBytes = 64;

        void OnMisc(Session session, IntPtr msg)
        {
            Proto.Misc.Request request = (Proto.Misc.Request)Proto.Misc.get_subid(msg);
            int sn = session.InGameSn;
            switch (request)
            {
            case Proto.Misc.Request.SetShortcut:
                MiscShortcut(session, sn, Proto.Misc.get_index(msg), Proto.Misc.get_type(msg), Proto.Misc.get_id(msg));
                break;
            case Proto.Misc.Request.SetGuideFlag:
                MiscGuideFlag(session, sn, Proto.Misc.get_gat(msg), Proto.Misc.get_reset(msg));
                break;
            case Proto.Misc.Request.SignIn:
                MiscSignIn(session, sn);
                break;
            case Proto.Misc.Request.QueryRankInfo:
                MiscRankInfo(session, Proto.Misc.get_rank_type(msg));
                break;
            case Proto.Misc.Request.QueryRankDigest:
                MiscRankDigest(session, Proto.Misc.get_rank_type(msg), Proto.Misc.get_rank_count(msg));
                break;
            case Proto.Misc.Request.ReceiveLevelGift: MiscLevelGift(session, sn, Proto.Misc.get_level(msg)); break;
            case Proto.Misc.Request.QuickGetVipCard: MiscVipCard(session, sn, Proto.Misc.get_card_type(msg)); break;
            case Proto.Misc.Request.ShakeMoneyTree: MiscShakeTree(session, sn, Proto.Misc.get_count(msg)); break;
            case Proto.Misc.Request.OfflineExpExchange: MiscOfflineExp(session, sn, Proto.Misc.get_double_rate(msg)); break;
            case Proto.Misc.Request.ObtainSoul:
            case Proto.Misc.Request.SealSoul:
            case Proto.Misc.Request.UpgradeSoul:
            case Proto.Misc.Request.DeploySoul:
            case Proto.Misc.Request.RiseSoul:
                MiscSoul(session, sn, request, msg);
                break;
            case Proto.Misc.Request.BuyHpBottle: MiscBuyHpBottle(session, sn, Proto.Misc.get_index(msg)); break;
            case Proto.Misc.Request.UseHpBottle: MiscUseHpBottle(session, sn); break;
            case Proto.Misc.Request.SpiritDeploy: MiscSpiritDeploy(session, sn, msg); break;
            case Proto.Misc.Request.TurnSoul: MiscTurnSoul(session, sn); break;
            case Proto.Misc.Request.ChooseCamp: ChooseCamp(session, sn, Proto.Misc.get_camp(msg)); break;
            default:
                Log("dropped misc " + request + " of " + sn + ": not kept here");
                break;
            }
        }

        void SendMisc(Session session, Proto.Misc.Action action, Action<IntPtr> fill)
        {
            SendInGame(session, Proto.PROTOCAL_TYPE.MISC, Proto.Misc.Create, Proto.Misc.Free, Proto.Misc.Serialize, m =>
            {
                Proto.Misc.set_subid(m, (int)action);
                fill(m);
            });
        }

        /// <summary>MISC EnterCount: today's count of an entry of that type (0 dungeon, 1 activity, 2 temple, 4 country) and id.</summary>
        void SendEnterCount(Session session, int type, int id, int count)
        {
            SendMisc(session, Proto.Misc.Action.EnterCount, m =>
            {
                IntPtr ec = Proto.Misc.get_enter_count(m);
                Proto.EnterCount.set_type(ec, type);
                Proto.EnterCount.set_id(ec, id);
                Proto.EnterCount.set_count(ec, count);
            });
        }

        void MiscShortcut(Session session, int sn, int index, int type, int id)
        {
            if (index < 0 || index >= Proto.PropertyType.SK_COUNT)
            {
                Log("dropped shortcut " + index + " of " + sn + ": no such slot");
                return;
            }
            state_.ChangeRole(sn, role =>
            {
                role.Shortcuts.RemoveAll(s => s.Index == index);
                role.Shortcuts.Add(new ShortcutRecord { Index = index, Type = type, Id = id });
                return true;
            });
            SendMisc(session, Proto.Misc.Action.Shortcut, m =>
            {
                IntPtr shortcut = Proto.Misc.get_shortcut(m);
                Proto.Misc.Shortcut.set_index(shortcut, index);
                Proto.Misc.Shortcut.set_type(shortcut, type);
                Proto.Misc.Shortcut.set_id(shortcut, id);
            });
            Log("shortcut " + index + " of " + sn + ": " + type + "/" + id);
        }

        void MiscGuideFlag(Session session, int sn, int gat, bool reset)
        {
            if (gat < 0 || gat >= GuideFlagBytes * 8)
            {
                Log("dropped guide flag " + gat + " of " + sn + ": no such flag");
                return;
            }
            state_.ChangeRole(sn, role =>
            {
                role.GuideFlags.Remove(gat);
                if (!reset)
                    role.GuideFlags.Add(gat);
                return true;
            });
            if (!reset)
                SendMisc(session, Proto.Misc.Action.GuideSet, m => Proto.Misc.GuideSet.set_gat(Proto.Misc.get_guide_set(m), gat));
            Log("guide flag " + gat + " of " + sn + (reset ? " reset" : " set"));
        }

        void MiscSignIn(Session session, int sn)
        {
            int today = Today();
            DateTime now = DateTime.UnixEpoch.AddDays(today);
            int monthStart = today - (now.Day - 1);
            bool signedBefore = false;
            int count = state_.ChangeRole(sn, role =>
            {
                role.SignDays.RemoveAll(d => d < monthStart);
                signedBefore = role.SignDays.Contains(today);
                if (!signedBefore)
                    role.SignDays.Add(today);
                return role.SignDays.Count;
            });
            SendMisc(session, Proto.Misc.Action.Sign, m =>
            {
                IntPtr sign = Proto.Misc.get_sign(m);
                Proto.Misc.Sign.set_count(sign, count);
                Proto.Misc.Sign.set_is_today(sign, true);
            });
            Log("sign-in of " + sn + (signedBefore ? " (already today)" : "") + ": " + count + " days this month");
            if (!signedBefore) SignInAward(session, sn, count);
        }

        /// <summary>
        /// The role's shortcuts, guide flags and sign-in, in the enter-game ExtData as MainPlayer's
        /// readers take them: a shortcut per slot up to the last one set (its id in the low 16 bits,
        /// its type above), the guide flags a byte each, and the days signed this month as that many
        /// bits of sign_count, bit 0 set when today is one of them, sign_time the last one (seconds).
        /// </summary>
        void FillMiscExtData(IntPtr ext, RoleRecord role)
        {
            int slots = 0;
            foreach (ShortcutRecord s in role.Shortcuts)
                slots = Math.Max(slots, s.Index + 1);
            for (int i = 0; i < slots; i++)
            {
                ShortcutRecord s = role.Shortcuts.Find(one => one.Index == i);
                Proto.ExtData.add_shortcut(ext, s == null ? 0 : (s.Type << 16) | (s.Id & 0xFFFF));
            }
            byte[] flags = new byte[GuideFlagBytes];
            foreach (int gat in role.GuideFlags)
                flags[gat >> 3] |= (byte)(1 << (gat & 7));
            foreach (byte b in flags)
                Proto.ExtData.add_guide_flag(ext, b);
            int today = Today();
            DateTime now = DateTime.UnixEpoch.AddDays(today);
            List<int> days = role.SignDays.FindAll(d => d >= today - (now.Day - 1));
            if (days.Count == 0)
                return;
            int mask = (int)((1L << Math.Min(days.Count, 31)) - 1);
            Proto.ExtData.set_sign_count(ext, days.Contains(today) ? mask : mask << 1);
            Proto.ExtData.set_sign_time(ext, (long)days[days.Count - 1] * 86400);
        }

        /// <summary>The value a player ranking of type ranks by.</summary>
        static long RankValue(RoleRecord role, Proto.RankInfo.Type type)
        {
            return type == FightRank ? FightValue(role) : type == MoneyRank ? role.Money : role.Level;
        }

        /// <summary>The ranking of the roles: the type's value, then level, then fight value, then the older role first.</summary>
        List<RoleRecord> RankedRoles(Proto.RankInfo.Type type = LevelRank)
        {
            List<RoleRecord> roles = state_.AllRoles(null);
            roles.Sort((a, b) => RankValue(a, type) != RankValue(b, type) ? RankValue(b, type).CompareTo(RankValue(a, type))
                : a.Level != b.Level ? b.Level.CompareTo(a.Level)
                : FightValue(a) != FightValue(b) ? FightValue(b).CompareTo(FightValue(a))
                : a.Sn.CompareTo(b.Sn));
            return roles;
        }

        class GroupRank
        {
            public int Sn;
            public string Name;
            public int Level;
            public string LeaderName;
            public int MemberCount;
            public int FightValue;
            public int Camp;
        }

        /// <summary>The ranking of the groups: level, then members, then fight value (the members' sum).</summary>
        List<GroupRank> RankedGroups()
        {
            List<GroupRank> ranks = new List<GroupRank>();
            lock (groupLock_)
            {
                foreach (GroupRecord g in groups_)
                {
                    GroupRank r = new GroupRank { Sn = g.Sn, Name = g.Name, Level = g.Level, MemberCount = g.Members.Count, LeaderName = string.Empty };
                    foreach (GroupMemberRecord member in g.Members)
                    {
                        RoleRecord role = state_.FindRole(member.Sn);
                        if (role == null)
                            continue;
                        r.FightValue += FightValue(role);
                        if (member.Post == GroupMemberType.LEADER)
                        {
                            r.LeaderName = role.Name;
                            r.Camp = role.Camp;
                        }
                    }
                    ranks.Add(r);
                }
            }
            ranks.Sort((a, b) => a.Level != b.Level ? b.Level.CompareTo(a.Level)
                : a.MemberCount != b.MemberCount ? b.MemberCount.CompareTo(a.MemberCount)
                : a.FightValue != b.FightValue ? b.FightValue.CompareTo(a.FightValue)
                : a.Sn.CompareTo(b.Sn));
            return ranks;
        }

        string GroupNameOf(int sn)
        {
            lock (groupLock_)
            {
                GroupRecord group = GroupOfLocked(sn);
                return group == null ? string.Empty : group.Name;
            }
        }

        void MiscRankInfo(Session session, Proto.RankInfo.Type type)
        {
            if (!RankKept(type))
                return;
            int count;
            if (type == Proto.RankInfo.Type.Group)
            {
                List<GroupRank> groups = RankedGroups();
                count = Math.Min(RankSize, groups.Count);
                SendMisc(session, Proto.Misc.Action.QueryRankInfoResult, m =>
                {
                    IntPtr result = Proto.Misc.get_query_rank_info_result(m);
                    Proto.Misc.QueryRankInfoResult.set_type(result, type);
                    for (int i = 0; i < count; i++)
                    {
                        IntPtr one = Proto.Misc.QueryRankInfoResult.add_group_rank(result);
                        Proto.GroupRankInfo.set_sn(one, groups[i].Sn);
                        Proto.GroupRankInfo.set_name(one, groups[i].Name);
                        Proto.GroupRankInfo.set_level(one, groups[i].Level);
                        Proto.GroupRankInfo.set_leader_name(one, groups[i].LeaderName);
                        Proto.GroupRankInfo.set_member_count(one, groups[i].MemberCount);
                        Proto.GroupRankInfo.set_fightvalue(one, groups[i].FightValue);
                        Proto.GroupRankInfo.set_camp(one, groups[i].Camp);
                    }
                });
            }
            else
            {
                List<RoleRecord> roles = RankedRoles(type);
                count = Math.Min(RankSize, roles.Count);
                SendMisc(session, Proto.Misc.Action.QueryRankInfoResult, m =>
                {
                    IntPtr result = Proto.Misc.get_query_rank_info_result(m);
                    Proto.Misc.QueryRankInfoResult.set_type(result, type);
                    for (int i = 0; i < count; i++)
                    {
                        IntPtr one = Proto.Misc.QueryRankInfoResult.add_rank_info(result);
                        Proto.PlayerRankInfo.set_sn(one, roles[i].Sn);
                        Proto.PlayerRankInfo.set_name(one, roles[i].Name);
                        Proto.PlayerRankInfo.set_occupation(one, roles[i].Occupation);
                        Proto.PlayerRankInfo.set_camp(one, roles[i].Camp);
                        Proto.PlayerRankInfo.set_groupname(one, GroupNameOf(roles[i].Sn));
                        Proto.PlayerRankInfo.set_level(one, roles[i].Level);
                        Proto.PlayerRankInfo.set_money(one, roles[i].Money);
                        Proto.PlayerRankInfo.set_fightvalue(one, FightValue(roles[i]));
                    }
                });
            }
            Log("ranking " + (int)type + ": " + count + " rows");
        }

        /// <summary>Group or a player ranking of a value kept here; else logged.</summary>
        bool RankKept(Proto.RankInfo.Type type)
        {
            if (type == Proto.RankInfo.Type.Group || (type >= LevelRank && type <= MoneyRank))
                return true;
            Log("dropped ranking " + (int)type + ": no such ranking");
            return false;
        }

        void MiscRankDigest(Session session, Proto.RankInfo.Type type, int wanted)
        {
            if (!RankKept(type))
                return;
            List<KeyValuePair<int, string>> rows = new List<KeyValuePair<int, string>>();
            if (type == Proto.RankInfo.Type.Group)
                foreach (GroupRank g in RankedGroups())
                    rows.Add(new KeyValuePair<int, string>(g.Sn, g.Name));
            else
                foreach (RoleRecord role in RankedRoles(type))
                    rows.Add(new KeyValuePair<int, string>(role.Sn, role.Name));
            int count = Math.Max(0, Math.Min(wanted, rows.Count));
            SendMisc(session, Proto.Misc.Action.RankDigestList, m =>
            {
                IntPtr list = Proto.Misc.get_rank_digest_list(m);
                Proto.Misc.RankDigestList.set_type(list, type);
                for (int i = 0; i < count; i++)
                {
                    IntPtr one = Proto.Misc.RankDigestList.add_rank_list(list);
                    Proto.Misc.RankDigestList.RankDigest.set_sn(one, rows[i].Key);
                    Proto.Misc.RankDigestList.RankDigest.set_name(one, rows[i].Value);
                }
            });
            Log("ranking digest " + (int)type + ": " + count + " of " + wanted);
        }
    }
}
