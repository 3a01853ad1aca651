// Stands in for the game server: the activity requests (ACTIVITY, Proto.C2SActivity, subid a
// Proto.C2SActivity.Request), kept per role with the role's record. Its answers are the ACTIVITY
// messages the client's MainPlayer.OnActivity reads (subid a Proto.C2SActivity.Action):
//   VipTLAward (level)   the VIP level award (the tl_vip_lvup config row of that value) is taken
//                        once, when the role's VIP level is at least level: its amount and items
//                        (GameServer.Welfare.cs), then TLVipLvUpAward with the flags of every
//                        award taken (a refused one gets the flags as they are). The flags also
//                        go out at entering, in ExtData tl_vip_lvup_falg.
// The role's VIP value grows by the gold of a paid order (GameServer.Pay.cs) and by a VIP card's
// growth (its item row's ItemFunParam Vip p1, GameServer.Items.cs); its VIP level is the highest
// p1 of misc row 6 (MiscConfType.VIP) whose p2 the value reaches: SYNC_EVENT Property VIP_VALUE
// and VIP_LEVEL at once, and at entering PlayerInfo vip_level and PlayerBase vip_value.
//   SoulTempleExtract (index)   a draw at the soul temple: GameServer.SoulTemple.cs.
//   Compensate (compensate_id)  the role's compensation of that id, not past its expire_time (0:
//                        none), is taken once: its items, amount and money, then Compensate with
//                        its id. The role's compensations go out at entering in ExtData
//                        compensate_data. The operator's compensations are not rebuilt: a role
//                        has none unless a test gives one (AddCompensation).
// The gift card, the online gift, the activity reward, the consume awards, the level fund and the
// fight value, soul level and equipment value awards are GameServer.Welfare.cs's; first pay, the
// charge and the ingot awards GameServer.Pay.cs's. The soul temple's counts reach the client after
// a draw and at entering (ExtData), so SoulTempleInfo, whose answer nothing reads, is logged and
// dropped, as are the other activity requests. The quiz (QuestionRequest, QuestionAnswer, QuestionAnswerByAmount) is answered in
// GameServer.Quiz.cs, borrowing arrows in GameServer.BorrowArrow.cs.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        /// <summary>The VIP levels whose award the role has taken.</summary>
        public List<int> VipAwards { get; set; } = new List<int>();
        /// <summary>The role's VIP level, from VipValue.</summary>
        public int VipLevel { get; set; }
        /// <summary>The compensations the role has not taken yet.</summary>
        public List<CompensateRecord> Compensations { get; set; } = new List<CompensateRecord>();
        /// <summary>The role's VIP growth value.</summary>
        public int VipValue { get; set; }
    }

    /// <summary>A compensation (Proto.Compensate): items by parallel ref and count lists, amount and money.</summary>
    public class CompensateRecord
    {
        public string Id { get; set; }
        public string Comment { get; set; }
        public long ExpireTime { get; set; }
        public int Money { get; set; }
        public int Amount { get; set; }
        public List<int> ItemRefs { get; set; } = new List<int>();
        public List<int> ItemCounts { get; set; } = new List<int>();
    }

    public partial class GameServer
    {
        void OnActivity(Session session, IntPtr msg)
        {
            Proto.C2SActivity.Request request = (Proto.C2SActivity.Request)Proto.C2SActivity.get_subid(msg);
            int sn = session.InGameSn;
            switch (request)
            {
            case Proto.C2SActivity.Request.VipTLAward:
                ActivityVipAward(session, sn, Proto.C2SActivity.get_level(msg));
                break;
            case Proto.C2SActivity.Request.FirstPay: ActivityFirstPay(session, sn); break;
            case Proto.C2SActivity.Request.ChargeAward: ActivityChargeAward(session, sn, Proto.C2SActivity.get_amount(msg)); break;
            case Proto.C2SActivity.Request.LevelFundBuy: ActivityLevelFund(session, sn, false, Proto.C2SActivity.get_type(msg)); break;
            case Proto.C2SActivity.Request.LevelFundAward: ActivityLevelFund(session, sn, true, 0); break;
            case Proto.C2SActivity.Request.FightValAward: ActivityHotAward(session, sn, "fightval"); break;
            case Proto.C2SActivity.Request.SoulLevelUpAward: ActivityHotAward(session, sn, "soullevelup"); break;
            case Proto.C2SActivity.Request.EquipValAward: ActivityHotAward(session, sn, "equipval"); break;
            case Proto.C2SActivity.Request.ConsumeIngotAward: ActivityConsumeIngot(session, sn, Proto.C2SActivity.get_index(msg)); break;
            case Proto.C2SActivity.Request.ActiveRequest: ActivityActiveReward(session, sn); break;
            case Proto.C2SActivity.Request.ConsumeAward: ActivityConsumeAward(session, sn, Proto.C2SActivity.get_index(msg)); break;
            case Proto.C2SActivity.Request.OnlineGift: ActivityOnlineGift(session, sn, Proto.C2SActivity.get_index(msg)); break;
            case Proto.C2SActivity.Request.CardChangeGift: ActivityCard(session, sn, Proto.C2SActivity.get_code(msg)); break;
            case Proto.C2SActivity.Request.SoulTempleExtract: SoulTempleExtract(session, sn, Proto.C2SActivity.get_index(msg)); break;
            case Proto.C2SActivity.Request.Compensate: ActivityCompensate(session, sn, Proto.C2SActivity.get_compensate_id(msg)); break;
            case Proto.C2SActivity.Request.QuestionRequest: case Proto.C2SActivity.Request.QuestionAnswer: case Proto.C2SActivity.Request.QuestionAnswerByAmount: OnQuiz(session, request, msg); break;
            default:
                if (!BorrowArrow(session, sn, request, msg))
                    Log("dropped activity " + request + " of " + sn + ": not kept here");
                break;
            }
        }

        void ActivityVipAward(Session session, int sn, int level)
        {
            string refused = null;
            Award award = null;
            List<int> taken = state_.ChangeRole(sn, role =>
            {
                if ((award = VipAwardLocked(role, level)).Refused == null)
                    role.VipAwards.Add(level);
                refused = award.Refused;
                return new List<int>(role.VipAwards);
            });
            if (taken == null)
                return;
            SendAward(session, award);
            SendInGame(session, Proto.PROTOCAL_TYPE.ACTIVITY, Proto.C2SActivity.Create, Proto.C2SActivity.Free, Proto.C2SActivity.Serialize, m =>
            {
                Proto.C2SActivity.set_subid(m, (int)Proto.C2SActivity.Action.TLVipLvUpAward);
                FillFlags(Proto.C2SActivity.TLVipLvUpAward.get_flag_info(Proto.C2SActivity.get_tl_vip_lv_up_award(m)), taken);
            });
            Log("VIP award " + level + " of " + sn + (refused == null ? " taken" : " refused: " + refused));
        }

        /// <summary>Adds growth to the role's VIP value and raises its level to the rows of misc row 6 it reaches, under the state's lock.</summary>
        static void AddVipValueLocked(RoleRecord role, int growth)
        {
            role.VipValue += growth;
            foreach (MiscConfig row in ConfigRows.MiscConf(MiscConfType.VIP))
                if (row.p2 <= role.VipValue && row.p1 > role.VipLevel)
                    role.VipLevel = row.p1;
        }

        void SendVip(Session session, RoleRecord role)
        {
            SendProperty(session, role.Sn, PropertyType.VIP_VALUE, role.VipValue);
            SendProperty(session, role.Sn, PropertyType.VIP_LEVEL, role.VipLevel);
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

        /// <summary>Gives the role a compensation to take, read at its next entering (the operator's are not rebuilt; only a test calls this).</summary>
        public void AddCompensation(int sn, CompensateRecord compensation)
        {
            state_.ChangeRole(sn, role => { role.Compensations.Add(compensation); return true; });
        }

        static void FillCompensateExtData(IntPtr ext, RoleRecord role)
        {
            IntPtr list = Proto.ExtData.get_compensate_data(ext);
            foreach (CompensateRecord c in role.Compensations)
            {
                IntPtr one = Proto.CompensateList.add_compensates(list);
                Proto.Compensate.set_id(one, c.Id);
                Proto.Compensate.set_comment(one, c.Comment ?? string.Empty);
                Proto.Compensate.set_expire_time(one, c.ExpireTime);
                Proto.Compensate.set_money(one, c.Money);
                Proto.Compensate.set_amount(one, c.Amount);
                for (int i = 0; i < c.ItemRefs.Count && i < c.ItemCounts.Count; i++)
                {
                    Proto.Compensate.add_item_ref(one, c.ItemRefs[i]);
                    Proto.Compensate.add_item_cnt(one, c.ItemCounts[i]);
                }
            }
        }

        void ActivityCompensate(Session session, int sn, string id)
        {
            Award award = state_.ChangeRole(sn, role =>
            {
                CompensateRecord c = role.Compensations.Find(x => x.Id == id);
                if (c == null || (c.ExpireTime > 0 && c.ExpireTime < ServerState.Now()))
                    return Refuse("no compensation " + id + " to take");
                List<KeyValuePair<int, int>> items = new List<KeyValuePair<int, int>>();
                for (int i = 0; i < c.ItemRefs.Count && i < c.ItemCounts.Count; i++)
                    items.Add(new KeyValuePair<int, int>(c.ItemRefs[i], c.ItemCounts[i]));
                Award given = GiveLocked(role, items, c.Amount, c.Money);
                if (given.Refused == null)
                    role.Compensations.Remove(c);
                return given;
            });
            SendAward(session, award);
            if (award != null && award.Refused == null)
                SendActivity(session, Proto.C2SActivity.Action.Compensate, m => Proto.Compensate.set_id(Proto.C2SActivity.get_compensate(m), id));
            Log("compensation " + id + " of " + sn + (award == null || award.Refused != null ? " refused: " + (award == null ? "no role" : award.Refused) : " taken"));
        }
    }
}
