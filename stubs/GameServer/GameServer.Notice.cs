// Stands in for the game server: the game messages (GAME_MESSAGE, Proto.GameMessage: type,
// sub_type and the Details that the client's processors read), sent to every role in the game for
// the events that the stand-in keeps:
//   Event king_login        a camp's king (its first official, GameServer.Country.cs) enters the
//                           game: player_a its name, player_a_sn, player_a_camp.
//   Event king_logout       a camp's king leaves the game (the role list, a new login or its
//                           connection closed): the same details.
//   Event country_vote_end  a vote makes another role its camp's king: player_a, player_a_sn,
//                           player_a_camp of the new king.
//   Frequence item_obtained a role gets an item of NoticeQuality or better from the store, a mail
//                           or its group's prayer: param the source (Proto.Log.ItemLog.Type
//                           IBStore, Mail or GroupPray), player_b the role's name, item_id.
//   System add_group_contribution  to the role alone, when its contribution to its group
//                           (GameServer.Guild.cs) adds to its own: param the contribution added.
// The king's gift bag and published quest, a declared war, an arena rank and the money tree are
// sent where they happen (GameServer.CountryHub.cs, CountryWar.cs, Arena.cs, Welfare.cs). No other
// sub-type has an event here and none is sent: the quest award gives money alone, no sub-type
// tells of a team, groups keep no territories, and the bosses, titles and the rest are not kept.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public partial class GameServer
    {
        /// <summary>The least quality of an item whose getting is told to all (the game's purple).</summary>
        const int NoticeQuality = ItemQuality.PURPLE;

        void Notice(Proto.GameMessage.Type type, Proto.GameMessage.SubType subType, Action<IntPtr> fill)
        {
            foreach (KeyValuePair<Session, RoleRecord> one in InGame(null))
                SendInGame(one.Key, Proto.PROTOCAL_TYPE.GAME_MESSAGE, Proto.GameMessage.Create, Proto.GameMessage.Free, Proto.GameMessage.Serialize, m =>
                {
                    Proto.GameMessage.set_type(m, type);
                    Proto.GameMessage.set_sub_type(m, subType);
                    fill(Proto.GameMessage.get_details(m));
                });
            Log("notice " + type + " " + subType);
        }

        void NoticeGroupContribution(Session session, int added)
        {
            if (added <= 0)
                return;
            SendInGame(session, Proto.PROTOCAL_TYPE.GAME_MESSAGE, Proto.GameMessage.Create, Proto.GameMessage.Free, Proto.GameMessage.Serialize, m =>
            {
                Proto.GameMessage.set_type(m, Proto.GameMessage.Type.System);
                Proto.GameMessage.set_sub_type(m, Proto.GameMessage.SubType.add_group_contribution);
                Proto.GameMessage.Details.set_param(Proto.GameMessage.get_details(m), added);
            });
        }

        void NoticeKing(Proto.GameMessage.SubType subType, RoleRecord king)
        {
            Notice(Proto.GameMessage.Type.Event, subType, d =>
            {
                Proto.GameMessage.Details.set_player_a(d, king.Name);
                Proto.GameMessage.Details.set_player_a_sn(d, king.Sn);
                Proto.GameMessage.Details.set_player_a_camp(d, king.Camp);
            });
        }

        /// <summary>The camp's king with these votes, or null when no one holds a vote.</summary>
        RoleRecord KingOf(int camp, Dictionary<int, int> scores)
        {
            List<RoleRecord> officials = Officials(camp, scores);
            return officials.Count > 0 ? officials[0] : null;
        }

        /// <summary>A role entering (king_login) or leaving (king_logout) the game: told when it is its camp's king.</summary>
        void NoticeIfKing(Proto.GameMessage.SubType subType, RoleRecord role)
        {
            RoleRecord king = KingOf(role.Camp, Scores());
            if (king != null && king.Sn == role.Sn)
                NoticeKing(subType, role);
        }

        /// <summary>After a vote for sn was counted: told when that vote made sn the king.</summary>
        void NoticeKingElected(int camp, int sn)
        {
            Dictionary<int, int> scores = Scores();
            RoleRecord king = KingOf(camp, scores);
            if (king == null || king.Sn != sn)
                return;
            Dictionary<int, int> before = new Dictionary<int, int>(scores);
            before[sn]--;
            RoleRecord was = KingOf(camp, before);
            if (was == null || was.Sn != sn)
                NoticeKing(Proto.GameMessage.SubType.country_vote_end, king);
        }

        void NoticeItemsObtained(int sn, List<ItemRecord> items, Proto.Log.ItemLog.Type from)
        {
            RoleRecord role = state_.FindRole(sn);
            if (role == null || items == null)
                return;
            HashSet<int> told = new HashSet<int>();
            foreach (ItemRecord item in items)
            {
                ItemReference row = items_.GetReference(item.RefId);
                if (row == null || row.Quality < NoticeQuality || !told.Add(item.RefId))
                    continue;
                Notice(Proto.GameMessage.Type.Frequence, Proto.GameMessage.SubType.item_obtained, d =>
                {
                    Proto.GameMessage.Details.set_param(d, (int)from);
                    Proto.GameMessage.Details.set_player_b(d, role.Name);
                    Proto.GameMessage.Details.set_item_id(d, item.RefId);
                });
            }
        }
    }
}
