// Stands in for the game server: the activity requests (ACTIVITY, Proto.C2SActivity, subid a
// Proto.C2SActivity.Request), kept per role with the role's record. Its answers are the ACTIVITY
// messages the client's MainPlayer.OnActivity reads (subid a Proto.C2SActivity.Action):
//   VipTLAward (level)   the VIP level award is taken once, when the role's VIP level is at least
//                        level (0 .. VipAwardLevels-1; no role here pays, so its VIP level is 0):
//                        TLVipLvUpAward with the flags of every award taken (a refused one gets
//                        the flags as they are). The flags also go out at entering, in ExtData
//                        tl_vip_lvup_falg.
// Borrowing arrows is answered in GameServer.BorrowArrow.cs. The consume awards, the soul temple,
// first pay, question and the other activity requests need tables (award amounts, temple draws)
// the server does not have: they are logged and dropped.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        /// <summary>The VIP levels whose award the role has taken.</summary>
        public List<int> VipAwards { get; set; } = new List<int>();
        /// <summary>The role's VIP level; 0, as nothing is paid here.</summary>
        public int VipLevel { get; set; }
    }

    public partial class GameServer
    {
        /// <summary>The VIP levels with an award flag (the client keeps 30: 0 to 29).</summary>
        const int VipAwardLevels = 30;

        void OnActivity(Session session, IntPtr msg)
        {
            Proto.C2SActivity.Request request = (Proto.C2SActivity.Request)Proto.C2SActivity.get_subid(msg);
            int sn = session.InGameSn;
            switch (request)
            {
            case Proto.C2SActivity.Request.VipTLAward:
                ActivityVipAward(session, sn, Proto.C2SActivity.get_level(msg));
                break;
            default:
                if (!BorrowArrow(session, sn, request, msg))
                    Log("dropped activity " + request + " of " + sn + ": not kept here");
                break;
            }
        }

        void ActivityVipAward(Session session, int sn, int level)
        {
            string refused = null;
            List<int> taken = state_.ChangeRole(sn, role =>
            {
                if (level < 0 || level >= VipAwardLevels)
                    refused = "no award of VIP level " + level;
                else if (role.VipAwards.Contains(level))
                    refused = "the award of VIP level " + level + " was taken";
                else if (role.VipLevel < level)
                    refused = "VIP level " + role.VipLevel + " is below " + level;
                else
                    role.VipAwards.Add(level);
                return new List<int>(role.VipAwards);
            });
            if (taken == null)
                return;
            SendInGame(session, Proto.PROTOCAL_TYPE.ACTIVITY, Proto.C2SActivity.Create, Proto.C2SActivity.Free, Proto.C2SActivity.Serialize, m =>
            {
                Proto.C2SActivity.set_subid(m, (int)Proto.C2SActivity.Action.TLVipLvUpAward);
                FillFlags(Proto.C2SActivity.TLVipLvUpAward.get_flag_info(Proto.C2SActivity.get_tl_vip_lv_up_award(m)), taken);
            });
            Log("VIP award " + level + " of " + sn + (refused == null ? " taken" : " refused: " + refused));
        }

        /// <summary>A flag list (as the client's BitMask reads it): each index given, set.</summary>
        static void FillFlags(IntPtr flagInfo, List<int> set)
        {
            foreach (int index in set)
            {
                Proto.C2SActivity.CostAmount.FlagInfo.add_index(flagInfo, index);
                Proto.C2SActivity.CostAmount.FlagInfo.add_flag(flagInfo, true);
            }
        }
    }
}
