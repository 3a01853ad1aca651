// Stands in for the game server: the star souls (STARS, Proto.C2SStars, subid a
// Proto.C2SStars.Request), kept per role, with the stars of StarReference.txt and the costs of the
// misc row star_soul_cost that the client reads. A star (star_pos 0 .. 4, the star of row
// star_pos + 1) rises a level for the cost of its level (costMoney of the role's money and
// costItemCount of costItemId from the bag), while the role's level reaches its LevelLimit and its
// level is below the length of its StarSoul list (as MainPlayer.IsLevelUpStar checks them):
//   StarSoul (star_pos)          one level: the bag's item counts, then StarsSoulUpResult (subid 3).
//   OneClickStarSoul (star_pos)  levels while they can be paid: the same, OneClickStarsSoulUpResult
//                                (subid 5).
// The stars go out at entering, in ExtData stars. A star that cannot rise is logged and dropped.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        /// <summary>Each star's level, by star_pos.</summary>
        public Dictionary<int, int> Stars { get; set; } = new Dictionary<int, int>();
    }

    public partial class GameServer
    {
        const int StarSoulResult = 3, OneClickStarSoulResult = 5;

        StarReferenceManager starRows_;
        StarSoulCostConfig starCosts_;

        /// <summary>The cost of a star's level (star_pos + 1 picks the list, as MiscReference.GetStarSoulCost); null when there is none.</summary>
        StarSoulCost StarCost(int pos, int level)
        {
            StarSoulCost[][] lists = { starCosts_.tanlang, starCosts_.pojun, starCosts_.jidu, starCosts_.qisha, starCosts_.luohou };
            StarSoulCost[] list = pos >= 0 && pos < lists.Length ? lists[pos] : null;
            return list != null && level >= 0 && level < list.Length ? list[level] : null;
        }

        void OnStars(Session session, IntPtr msg)
        {
            if (starRows_ == null)
            {
                starRows_ = ConfigRows.Table<StarReferenceManager, StarReference>();
                starCosts_ = ConfigRows.Misc<StarSoulCostConfig>("star_soul_cost") ?? new StarSoulCostConfig();
            }
            bool oneClick = Proto.C2SStars.get_subid(msg) == (int)Proto.C2SStars.Request.OneClickStarSoul;
            int pos = Proto.C2SStars.get_star_pos(msg);
            int sn = session.InGameSn;
            StarReference star = starRows_.GetReference(pos + 1);
            SortedDictionary<int, int> taken = new SortedDictionary<int, int>();
            string refused = null;
            int level = state_.ChangeRole(sn, role =>
            {
                int l;
                role.Stars.TryGetValue(pos, out l);
                int from = l;
                while (star != null && role.Level >= star.LevelLimit && star.StarSoul != null && l < star.StarSoul.Length)
                {
                    StarSoulCost cost = StarCost(pos, l);
                    if (cost == null || role.Money < cost.costMoney || !TakeItems(role, cost.costItemId, cost.costItemCount, taken))
                        break;
                    role.Money -= cost.costMoney;
                    l++;
                    if (!oneClick)
                        break;
                }
                if (l == from)
                {
                    refused = star == null ? "no star " + pos : "star " + pos + " cannot rise from level " + l;
                    return -1;
                }
                role.Stars[pos] = l;
                return l;
            });
            if (level < 0)
            {
                Log("dropped star soul " + pos + " of " + sn + ": " + (refused ?? "no such role"));
                return;
            }
            foreach (KeyValuePair<int, int> one in taken)
                SendItemCount(session, one.Key, one.Value);
            SendInGame(session, Proto.PROTOCAL_TYPE.STARS, Proto.C2SStars.Create, Proto.C2SStars.Free, Proto.C2SStars.Serialize, m =>
            {
                if (oneClick)
                {
                    Proto.C2SStars.set_subid(m, OneClickStarSoulResult);
                    IntPtr result = Proto.C2SStars.get_one_click_soul_result(m);
                    Proto.C2SStars.OneClickStarsSoulUpResult.set_star_pos(result, pos);
                    Proto.C2SStars.OneClickStarsSoulUpResult.set_level(result, level);
                }
                else
                {
                    Proto.C2SStars.set_subid(m, StarSoulResult);
                    IntPtr result = Proto.C2SStars.get_soul_result(m);
                    Proto.C2SStars.StarsSoulUpResult.set_star_pos(result, pos);
                    Proto.C2SStars.StarsSoulUpResult.set_level(result, level);
                }
            });
            SendFightValue(session, sn);
            Log("star soul " + pos + " of " + sn + ": level " + level);
        }

        /// <summary>The role's stars, in the enter-game ExtData stars (as MainPlayer.StarsReadAll reads them).</summary>
        static void FillStars(IntPtr ext, RoleRecord role)
        {
            IntPtr stars = Proto.ExtData.get_stars(ext);
            foreach (KeyValuePair<int, int> one in role.Stars)
            {
                Proto.StarsArray.add_index(stars, one.Key);
                IntPtr star = Proto.StarsArray.add_stars(stars);
                Proto.Stars.set_type_id(star, one.Key + 1);
                Proto.Stars.set_level(star, one.Value);
            }
        }
    }
}
