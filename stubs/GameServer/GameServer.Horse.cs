// Stands in for the game server: the horse (HORSE, Proto.C2SHorse, subid a Proto.C2SHorse.Request),
// kept per role with the role's record. Its costs and limits are the misc rows the client reads:
// horse_cost, horse_avatar and horse_train_max (MiscReference.txt). Its answers are the HORSE
// messages the client's MainPlayer.OnHorse reads (subid a SubID_Horse):
//   Train (count, use_amount)   count trainings, each counted in the day's (UTC) trainings, at most
//                               horse_train_times. Without use_amount each is one of the day's
//                               horse_free_train_times[level] and takes horse_train_cost_itemcount
//                               items horse_train_cost_itemid from the bag; with it each costs
//                               horse_train_amount of the role's amount (many_horse_train_amount
//                               when several are asked at once; then the store's SYNC_AMOUNT). Each
//                               adds TrainStep to the stats, up to horse_train_max:
//                               TrainInfoUpdate (the stats, today's trainings and free ones).
//   Advance                     at step s, costs horse_advance_itemcount[s] items
//                               horse_advance_itemid[s] from the bag (sent as the bag's item
//                               counts); each try adds horse_advance_base_per[s] luck, and at
//                               horse_advance_add_lucky_value_max[s] the horse rises a step (luck
//                               back to 0), while horse_avatar has a horse for the next step:
//                               AdvanceInfoUpdate (success, step, luck).
//   EquipEnchance (equip_pos)   the piece (0..3, slot 0 in the highest byte) at level l rises a
//                               level for horse_equip_itemcount[l] items horse_equip_itemid[l] and
//                               horse_equip_money[l] money: EquipInfoUpdate (success, packed
//                               levels, levels gained).
//   Ride (ride)                 riding shows the horse_avatar of the horse's step, dismounting
//                               none: a SYNC_EVENT Property HORSE_APPRID for the role (the client's
//                               IsHorseRiding reads it).
// A request the role cannot pay is answered with success false (nothing taken) where the client
// reads one. At entering: the horse in PlayerInfo's horse, today's trainings in ExtData
// horse_train_times and free_horse_train_times.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public class HorseRecord
    {
        public int AdvanceLevel { get; set; } = 1;
        public int Lucky { get; set; }
        /// <summary>Four one-byte levels, slot 0 in the highest byte (as the client's ClientHorse).</summary>
        public uint EquipLevel { get; set; } = 0x01010101;
        /// <summary>The thirteen trained stats, in the order of Proto.DBHorse.HorseTrain.</summary>
        public int[] Train { get; set; } = new int[13];
        /// <summary>The day (UTC, days since 1970) the counts below are of.</summary>
        public int TrainDay { get; set; }
        public int TrainTimes { get; set; }
        public int FreeTrainTimes { get; set; }
    }

    public partial class RoleRecord
    {
        public HorseRecord Horse { get; set; } = new HorseRecord();
    }

    public partial class GameServer
    {
        /// <summary>What one training adds to each stat (max_hp, atk, def, hit, dodge, crit, crit_avoid, then the elements); no table gives it.</summary>
        static readonly int[] TrainStep = { 20, 4, 4, 2, 2, 2, 2, 1, 1, 1, 1, 1, 1 };

        readonly HorseCostConfig horseCost_ = ConfigRows.Misc<HorseCostConfig>("horse_cost");
        readonly HorseAvatarsConfig horseAvatars_ = ConfigRows.Misc<HorseAvatarsConfig>("horse_avatar");
        readonly HorseTrainMaxProperty horseTrainMax_ = ConfigRows.Misc<HorseTrainMaxProperty>("horse_train_max");

        void OnHorse(Session session, IntPtr msg)
        {
            Proto.C2SHorse.Request request = (Proto.C2SHorse.Request)Proto.C2SHorse.get_subid(msg);
            int sn = session.InGameSn;
            if (horseCost_ == null || horseAvatars_ == null || horseTrainMax_ == null)
            {
                Log("dropped horse " + request + " of " + sn + ": no horse_cost, horse_avatar or horse_train_max row");
                return;
            }
            switch (request)
            {
            case Proto.C2SHorse.Request.Ride:
                HorseRide(session, sn, Proto.C2SHorse.get_ride(msg));
                break;
            case Proto.C2SHorse.Request.Train:
                HorseTrain(session, sn, Proto.C2SHorse.get_count(msg), Proto.C2SHorse.get_use_amount(msg));
                break;
            case Proto.C2SHorse.Request.Advance:
                HorseAdvance(session, sn);
                break;
            case Proto.C2SHorse.Request.EquipEnchance:
                HorseEquip(session, sn, Proto.C2SHorse.get_equip_pos(msg));
                break;
            default:
                Log("dropped horse " + request + " of " + sn + ": not kept here");
                break;
            }
        }

        void SendHorse(Session session, SubID_Horse subid, Action<IntPtr> fill)
        {
            SendInGame(session, Proto.PROTOCAL_TYPE.HORSE, Proto.C2SHorse.Create, Proto.C2SHorse.Free, Proto.C2SHorse.Serialize, m =>
            {
                Proto.C2SHorse.set_subid(m, (int)subid);
                fill(m);
            });
        }

        void HorseTrain(Session session, int sn, int count, bool useAmount)
        {
            HorseCostConfig cost = horseCost_;
            int today = Today();
            int done = 0;
            int price = count > 1 ? cost.many_horse_train_amount : cost.horse_train_amount;
            int[] max = { horseTrainMax_.max_hp, horseTrainMax_.atk, horseTrainMax_.def, horseTrainMax_.hit, horseTrainMax_.dodge, horseTrainMax_.crit, horseTrainMax_.crit_avoid,
                horseTrainMax_.wind_atk, horseTrainMax_.thunder_atk, horseTrainMax_.fire_atk, horseTrainMax_.wind_def, horseTrainMax_.thunder_def, horseTrainMax_.fire_def };
            SortedDictionary<int, int> changed = new SortedDictionary<int, int>();
            int amount = -1;
            HorseRecord horse = state_.ChangeRole(sn, role =>
            {
                HorseRecord h = role.Horse;
                if (h.TrainDay != today)
                {
                    h.TrainDay = today;
                    h.TrainTimes = 0;
                    h.FreeTrainTimes = 0;
                }
                int free = cost.horse_free_train_times[Math.Min(role.Level, cost.horse_free_train_times.Length - 1)];
                for (int i = 0; i < count && h.TrainTimes < cost.horse_train_times; i++)
                {
                    if (useAmount)
                    {
                        int have = role.Amount ?? StarterAmount;
                        if (have < price)
                            break;
                        role.Amount = amount = have - price;
                    }
                    else
                    {
                        if (h.FreeTrainTimes >= free || !TakeItems(role, cost.horse_train_cost_itemid, cost.horse_train_cost_itemcount, changed))
                            break;
                        h.FreeTrainTimes++;
                    }
                    h.TrainTimes++;
                    for (int s = 0; s < h.Train.Length; s++)
                        h.Train[s] = Math.Min(h.Train[s] + TrainStep[s], max[s]);
                    done++;
                }
                return new HorseRecord { Train = (int[])h.Train.Clone(), TrainTimes = h.TrainTimes, FreeTrainTimes = h.FreeTrainTimes };
            });
            foreach (KeyValuePair<int, int> one in changed)
                SendItemCount(session, one.Key, one.Value);
            if (amount >= 0)
                SendStore(session, Proto.Store.Action.SYNC_AMOUNT, m => Proto.Store.Amount.set_amount(Proto.Store.get_sync_amount(m), amount));
            if (horse == null)
                return;
            SendHorse(session, SubID_Horse.TrainInfoUpdate, m =>
            {
                IntPtr update = Proto.C2SHorse.get_train_info_update(m);
                FillHorseTrain(Proto.C2SHorse.TrainInfoUpdate.get_horse_train(update), horse.Train);
                Proto.C2SHorse.TrainInfoUpdate.set_train_times(update, horse.TrainTimes);
                Proto.C2SHorse.TrainInfoUpdate.set_free_train_times(update, horse.FreeTrainTimes);
            });
            Log("horse of " + sn + " trained " + done + " of " + count + (useAmount ? " (paid)" : " (free)"));
        }

        /// <summary>The thirteen trained stats into a Proto.DBHorse.HorseTrain.</summary>
        static void FillHorseTrain(IntPtr t, int[] v)
        {
            Proto.DBHorse.HorseTrain.set_max_hp(t, v[0]);
            Proto.DBHorse.HorseTrain.set_atk(t, v[1]);
            Proto.DBHorse.HorseTrain.set_def(t, v[2]);
            Proto.DBHorse.HorseTrain.set_hit(t, v[3]);
            Proto.DBHorse.HorseTrain.set_dodge(t, v[4]);
            Proto.DBHorse.HorseTrain.set_crit(t, v[5]);
            Proto.DBHorse.HorseTrain.set_crit_avoid(t, v[6]);
            Proto.DBHorse.HorseTrain.set_wind_atk(t, v[7]);
            Proto.DBHorse.HorseTrain.set_thunder_atk(t, v[8]);
            Proto.DBHorse.HorseTrain.set_fire_atk(t, v[9]);
            Proto.DBHorse.HorseTrain.set_wind_def(t, v[10]);
            Proto.DBHorse.HorseTrain.set_thunder_def(t, v[11]);
            Proto.DBHorse.HorseTrain.set_fire_def(t, v[12]);
        }

        /// <summary>The horse at entering: PlayerInfo's horse (step, equipment levels, luck, trained stats).</summary>
        static void FillHorse(IntPtr info, RoleRecord role)
        {
            IntPtr horse = Proto.PlayerInfo.get_horse(info);
            Proto.DBHorse.set_advance_level(horse, role.Horse.AdvanceLevel);
            Proto.DBHorse.set_equip_level(horse, role.Horse.EquipLevel);
            Proto.DBHorse.set_horse_train_lucky(horse, role.Horse.Lucky);
            FillHorseTrain(Proto.DBHorse.get_horse_train(horse), role.Horse.Train);
        }

        /// <summary>The day's trainings at entering: ExtData horse_train_times and free_horse_train_times (none on another day).</summary>
        static void FillHorseExtData(IntPtr ext, RoleRecord role)
        {
            if (role.Horse.TrainDay != Today())
                return;
            Proto.ExtData.set_horse_train_times(ext, role.Horse.TrainTimes);
            Proto.ExtData.set_free_horse_train_times(ext, role.Horse.FreeTrainTimes);
        }

        /// <summary>Takes count items refId from the bag, fullest slot last; false (nothing taken) when there are fewer.</summary>
        static bool TakeItems(RoleRecord role, int refId, int count, SortedDictionary<int, int> changed)
        {
            if (role.Bag == null)
                return count <= 0;
            List<ItemRecord> found = role.Bag.FindAll(i => i.RefId == refId);
            int have = 0;
            foreach (ItemRecord item in found)
                have += item.Count;
            if (have < count)
                return false;
            found.Sort((a, b) => a.Count != b.Count ? a.Count.CompareTo(b.Count) : a.Index.CompareTo(b.Index));
            foreach (ItemRecord item in found)
            {
                if (count <= 0)
                    break;
                int taken = Math.Min(count, item.Count);
                item.Count -= taken;
                count -= taken;
                changed[item.Index] = item.Count;
                if (item.Count <= 0)
                    role.Bag.Remove(item);
            }
            return true;
        }

        void HorseAdvance(Session session, int sn)
        {
            SortedDictionary<int, int> changed = new SortedDictionary<int, int>();
            bool success = false;
            HorseRecord horse = state_.ChangeRole(sn, role =>
            {
                HorseRecord h = role.Horse;
                HorseCostConfig cost = horseCost_;
                int step = h.AdvanceLevel;
                if (step < cost.horse_advance_itemid.Length && step < cost.horse_advance_itemcount.Length && step + 1 < horseAvatars_.horses.Length
                    && TakeItems(role, cost.horse_advance_itemid[step], cost.horse_advance_itemcount[step], changed))
                {
                    h.Lucky += cost.horse_advance_base_per[step];
                    if (h.Lucky >= cost.horse_advance_add_lucky_value_max[step])
                    {
                        h.AdvanceLevel++;
                        h.Lucky = 0;
                        success = true;
                    }
                }
                return new HorseRecord { AdvanceLevel = h.AdvanceLevel, Lucky = h.Lucky };
            });
            if (horse == null)
                return;
            foreach (KeyValuePair<int, int> one in changed)
                SendItemCount(session, one.Key, one.Value);
            SendHorse(session, SubID_Horse.AdvanceInfoUpdate, m =>
            {
                IntPtr update = Proto.C2SHorse.get_advance_info_update(m);
                Proto.C2SHorse.AdvanceInfoUpdate.set_success(update, success);
                Proto.C2SHorse.AdvanceInfoUpdate.set_advance_level(update, horse.AdvanceLevel);
                Proto.C2SHorse.AdvanceInfoUpdate.set_lucky(update, horse.Lucky);
            });
            Log("horse of " + sn + " advance " + (success ? "made" : changed.Count > 0 ? "tried" : "not paid") + ": step " + horse.AdvanceLevel + ", luck " + horse.Lucky);
        }

        void HorseEquip(Session session, int sn, int pos)
        {
            if (pos < 0 || pos > 3)
            {
                Log("dropped horse equipment " + pos + " of " + sn + ": no such piece");
                return;
            }
            int shift = (3 - pos) * 8;
            SortedDictionary<int, int> changed = new SortedDictionary<int, int>();
            bool success = false;
            uint levels = state_.ChangeRole(sn, role =>
            {
                HorseRecord h = role.Horse;
                int level = (int)(h.EquipLevel >> shift) & 0xff;
                HorseCostConfig cost = horseCost_;
                int money = level < cost.horse_equip_money.Length ? cost.horse_equip_money[level] : 0;
                if (level < cost.horse_equip_itemid.Length && level < cost.horse_equip_itemcount.Length && level < cost.horse_equip_money.Length
                    && role.Money >= money && TakeItems(role, cost.horse_equip_itemid[level], cost.horse_equip_itemcount[level], changed))
                {
                    role.Money -= money;
                    h.EquipLevel = (h.EquipLevel & ~(0xffu << shift)) | ((uint)(level + 1) << shift);
                    success = true;
                }
                return h.EquipLevel;
            });
            foreach (KeyValuePair<int, int> one in changed)
                SendItemCount(session, one.Key, one.Value);
            SendHorse(session, SubID_Horse.EquipInfoUpdate, m =>
            {
                IntPtr update = Proto.C2SHorse.get_equip_info_update(m);
                Proto.C2SHorse.EquipInfoUpdate.set_success(update, success);
                Proto.C2SHorse.EquipInfoUpdate.set_equip_level(update, levels);
                Proto.C2SHorse.EquipInfoUpdate.set_offset(update, success ? 1 : 0);
            });
            Log("horse equipment " + pos + " of " + sn + (success ? " enhanced" : " not enhanced") + ": levels " + levels.ToString("x8"));
        }

        void HorseRide(Session session, int sn, bool ride)
        {
            RoleRecord role = state_.FindRole(sn);
            if (role == null)
                return;
            int step = role.Horse.AdvanceLevel;
            int apprid = ride && step >= 0 && step < horseAvatars_.horses.Length ? horseAvatars_.horses[step].horse_avatar : 0;
            SendInGame(session, Proto.PROTOCAL_TYPE.SYNC_EVENT, Proto.SyncEvent.Create, Proto.SyncEvent.Free, Proto.SyncEvent.Serialize, m =>
            {
                Proto.SyncEvent.set_subid(m, (int)Proto.SyncEvent.Action.Property);
                Proto.SyncEvent.set_sn(m, sn);
                IntPtr property = Proto.SyncEvent.get_property(m);
                Proto.Property.add_type(property, PropertyType.HORSE_APPRID);
                Proto.Property.add_value(property, apprid);
            });
            Log("horse of " + sn + (ride ? " ridden: avatar " + apprid : " dismounted"));
        }
    }
}
