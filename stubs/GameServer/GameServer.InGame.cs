// Stands in for the game server: the in-game requests. HandleInGame is given every type that the
// login part (GameServer.cs) does not know, and hands each in-game request of a role in the game to
// its part:
//   CHAT      [Proto.Chat]      GameServer.Chat.cs
//   QUEST     [Proto.C2SQuest]  GameServer.Quest.cs
//   ITEM_MAIN [Proto.C2SItem]   GameServer.Items.cs
//   TEAM_DUNGEON [Proto.TeamDungeon] GameServer.Team.cs
//   GROUP     [Proto.Group]     GameServer.Group.cs
//   PAY       [Proto.Pay]       GameServer.Pay.cs
//   RELATE    [Proto.Relation]  GameServer.Relation.cs
//   PVP       [Proto.PVP]       GameServer.Pvp.cs
// Each answer is computed from the request and the role's state (ServerState.InGame.cs); a change of
// the role's money, level, experience, skill points or HP bottles is told at once as a property sync
// (SendChangedProperties), and entering the game tells the amount (STORE_2 SYNC_AMOUNT). Any other
// type, and a request before the connection's role is in the game, is left unhandled (logged and
// dropped by Handle).
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public partial class GameServer
    {
        // The connections whose role has entered the game (a connection back at the role list has
        // InGameSn 0 until it enters again).
        readonly List<Session> inGame_ = new List<Session>();
        readonly ItemReferenceManager items_ = ConfigRows.Table<ItemReferenceManager, ItemReference>();

        partial void HandleInGame(Session session, Proto.PROTOCAL_TYPE type, byte[] payload, ref bool handled)
        {
            if (session.InGameSn == 0)
                return;
            switch (type)
            {
            case Proto.PROTOCAL_TYPE.CHAT:
                Read(payload, Proto.Chat.Create, Proto.Chat.Free, Proto.Chat.Parse, msg => OnChat(session, msg));
                handled = true;
                break;
            case Proto.PROTOCAL_TYPE.QUEST:
                Read(payload, Proto.C2SQuest.Create, Proto.C2SQuest.Free, Proto.C2SQuest.Parse, msg => OnQuest(session, msg));
                handled = true;
                break;
            case Proto.PROTOCAL_TYPE.ITEM_MAIN:
                Read(payload, Proto.C2SItem.Create, Proto.C2SItem.Free, Proto.C2SItem.Parse, msg => OnItemMain(session, msg));
                handled = true;
                break;
            case Proto.PROTOCAL_TYPE.TEAM_DUNGEON:
                Read(payload, Proto.TeamDungeon.Create, Proto.TeamDungeon.Free, Proto.TeamDungeon.Parse, msg => OnTeamDungeon(session, msg));
                handled = true;
                break;
            case Proto.PROTOCAL_TYPE.GROUP:
                Read(payload, Proto.Group.Create, Proto.Group.Free, Proto.Group.Parse, msg => OnGroup(session, msg));
                handled = true;
                break;
            case Proto.PROTOCAL_TYPE.MAIL:
                Read(payload, Proto.Mail.Create, Proto.Mail.Free, Proto.Mail.Parse, msg => OnMail(session, msg));
                handled = true;
                break;
            case Proto.PROTOCAL_TYPE.STORE_2:
                Read(payload, Proto.Store.Create, Proto.Store.Free, Proto.Store.Parse, msg => OnStore(session, msg));
                handled = true;
                break;
            case Proto.PROTOCAL_TYPE.PRODUCT: Read(payload, Proto.Product.Create, Proto.Product.Free, Proto.Product.Parse, msg => OnProduct(session, msg)); handled = true; break;
            case Proto.PROTOCAL_TYPE.RELATE: Read(payload, Proto.Relation.Create, Proto.Relation.Free, Proto.Relation.Parse, msg => OnRelation(session, msg)); handled = true; break;
            case Proto.PROTOCAL_TYPE.SKILL: Read(payload, Proto.C2SSkill.Create, Proto.C2SSkill.Free, Proto.C2SSkill.Parse, msg => OnSkill(session, msg)); handled = true; break;
            case Proto.PROTOCAL_TYPE.QUERY_PLAYER: Read(payload, Proto.PlayerInfo.Create, Proto.PlayerInfo.Free, Proto.PlayerInfo.Parse, msg => OnQueryPlayer(session, msg)); handled = true; break;
            case Proto.PROTOCAL_TYPE.PAY: Read(payload, Proto.Pay.Create, Proto.Pay.Free, Proto.Pay.Parse, msg => OnPay(session, msg)); handled = true; break;
            case Proto.PROTOCAL_TYPE.STORE: Read(payload, Proto.StoreHouse.Create, Proto.StoreHouse.Free, Proto.StoreHouse.Parse, msg => OnStorehouse(session, msg)); handled = true; break;
            case Proto.PROTOCAL_TYPE.MISC:
                Read(payload, Proto.Misc.Create, Proto.Misc.Free, Proto.Misc.Parse, msg => OnMisc(session, msg));
                handled = true;
                break;
            case Proto.PROTOCAL_TYPE.ACTIVITY:
                Read(payload, Proto.C2SActivity.Create, Proto.C2SActivity.Free, Proto.C2SActivity.Parse, msg => OnActivity(session, msg));
                handled = true;
                break;
            case Proto.PROTOCAL_TYPE.DUNGEON:
                Read(payload, Proto.C2SDungeon.Create, Proto.C2SDungeon.Free, Proto.C2SDungeon.Parse, msg => OnDungeon(session, msg));
                handled = true;
                break;
            case Proto.PROTOCAL_TYPE.COUNTRY:
                Read(payload, Proto.C2SCountry.Create, Proto.C2SCountry.Free, Proto.C2SCountry.Parse, msg => OnCountry(session, msg));
                handled = true;
                break;
            case Proto.PROTOCAL_TYPE.HORSE:
                Read(payload, Proto.C2SHorse.Create, Proto.C2SHorse.Free, Proto.C2SHorse.Parse, msg => OnHorse(session, msg));
                handled = true;
                break;
            case Proto.PROTOCAL_TYPE.EQUIP:
                Read(payload, Proto.Equip.Create, Proto.Equip.Free, Proto.Equip.Parse, msg => OnEquip(session, msg));
                handled = true;
                break;
            case Proto.PROTOCAL_TYPE.PVP: Read(payload, Proto.PVP.Create, Proto.PVP.Free, Proto.PVP.Parse, msg => OnPvp(session, msg)); handled = true; break;
            case Proto.PROTOCAL_TYPE.FARM: Read(payload, Proto.Farm.Create, Proto.Farm.Free, Proto.Farm.Parse, msg => OnFarm(session, msg)); handled = true; break;
            case Proto.PROTOCAL_TYPE.ERANK: Read(payload, Proto.GodWeapon.Create, Proto.GodWeapon.Free, Proto.GodWeapon.Parse, msg => OnGodWeapon(session, msg)); handled = true; break;
            case Proto.PROTOCAL_TYPE.SKYBOOK: Read(payload, Proto.SkyBook.Create, Proto.SkyBook.Free, Proto.SkyBook.Parse, msg => OnSkyBook(session, msg)); handled = true; break;
            case Proto.PROTOCAL_TYPE.STARS: Read(payload, Proto.C2SStars.Create, Proto.C2SStars.Free, Proto.C2SStars.Parse, msg => OnStars(session, msg)); handled = true; break;
            }
        }

        partial void EnteredGame(Session session, RoleRecord role)
        {
            lock (inGame_)
            {
                if (!inGame_.Contains(session))
                    inGame_.Add(session);
            }
            SendBag(session, role.Sn);
            SendAmount(session, role.Sn);
            EnteredWelfare(session, role);
            SendSkills(session, role.Sn);
            SendMailbox(session, role.Sn, Proto.Mail.Action.HasUnread);
            NoticeIfKing(Proto.GameMessage.SubType.king_login, role);
            TellFriendsOnline(role, true);
            TellTeamOnline(role, true);
        }

        partial void LeftGame(Session session, RoleRecord role)
        {
            lock (inGame_)
                inGame_.Remove(session);
            TellFriendsOnline(role, false);
            TellTeamOnline(role, false);
            NoticeIfKing(Proto.GameMessage.SubType.king_logout, role);
        }

        // The role's values that the client shows from property syncs (SYNC_EVENT Property), each
        // told at once to the role's connection when a change of the state (ServerState.RoleChanged)
        // makes it differ.
        static readonly Dictionary<int, Func<RoleRecord, int>> syncedProperties_ = new Dictionary<int, Func<RoleRecord, int>>
        {
            { PropertyType.MONEY, r => r.Money }, { PropertyType.LEVEL, r => r.Level }, { PropertyType.EXP, r => r.Exp },
            { PropertyType.SKILLPOINT, SkillPoints }, { PropertyType.HP_BOTTLE, r => r.HpBottles },
        };

        void SendChangedProperties(RoleRecord before, RoleRecord after)
        {
            foreach (KeyValuePair<int, Func<RoleRecord, int>> p in syncedProperties_)
                if (p.Value(before) != p.Value(after))
                    foreach (KeyValuePair<Session, RoleRecord> one in InGame(r => r.Sn == after.Sn))
                        SendProperty(one.Key, after.Sn, p.Key, p.Value(after));
        }

        readonly RoleReferenceManager roleRefs_ = ConfigRows.Table<RoleReferenceManager, RoleReference>();

        /// <summary>
        /// Gives the role experience, under the state's lock: it rises a level each time it holds
        /// what its level needs (nextlevelexp of its row of the role table, by occupation and
        /// level), but only into a level that has its row (as the client's ClientRole.RoleRef
        /// reads it): at its occupation's last row it rises no more.
        /// </summary>
        void AddExpLocked(RoleRecord role, int exp)
        {
            role.Exp += exp;
            for (int need = NextLevelExp(role); need > 0 && role.Exp >= need; need = NextLevelExp(role))
            {
                role.Exp -= need;
                role.Level++;
            }
        }

        int NextLevelExp(RoleRecord role)
        {
            int need = 0;
            bool next = false;
            roleRefs_.ForEach(r =>
            {
                if (r.Occupation == role.Occupation + 1 && r.Level == role.Level)
                    need = r.nextlevelexp;
                next |= r.Occupation == role.Occupation + 1 && r.Level == role.Level + 1;
            });
            return next ? need : 0;
        }

        /// <summary>The connections in the game now, with their roles, that match (null: all).</summary>
        List<KeyValuePair<Session, RoleRecord>> InGame(Predicate<RoleRecord> match)
        {
            List<Session> sessions;
            lock (inGame_)
                sessions = new List<Session>(inGame_);
            List<KeyValuePair<Session, RoleRecord>> found = new List<KeyValuePair<Session, RoleRecord>>();
            foreach (Session s in sessions)
            {
                int sn = s.InGameSn;
                RoleRecord role = sn == 0 ? null : state_.FindRole(sn);
                if (role != null && (match == null || match(role)))
                    found.Add(new KeyValuePair<Session, RoleRecord>(s, role));
            }
            return found;
        }

        /// <summary>Sends to a connection; a connection that is gone leaves the game.</summary>
        void SendInGame(Session session, Proto.PROTOCAL_TYPE type, Func<IntPtr> create, Action<IntPtr> free, BufferFunc serialize, Action<IntPtr> fill)
        {
            try
            {
                Send(session, type, create, free, serialize, fill);
            }
            catch (Exception e)
            {
                Log("cannot send " + type + " to " + (session.Account ?? "(no account)") + ": " + e.Message);
                lock (inGame_)
                    inGame_.Remove(session);
            }
        }
    }
}
