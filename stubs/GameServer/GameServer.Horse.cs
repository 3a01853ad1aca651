// Stands in for the game server: the horse (HORSE, Proto.C2SHorse, subid a Proto.C2SHorse.Request),
// kept per role with the role's record. Its answers are the HORSE messages the client's
// MainPlayer.OnHorse reads (subid a SubID_Horse), with the server's own rules:
//   Train (count, use_amount)   count trainings; without use_amount each is one of the day's
//                               FreeTrains, with it each costs TrainMoney of the role's money; at most
//                               TrainsPerDay paid ones a day (UTC). Each adds TrainStep to the stats:
//                               TrainInfoUpdate (the stats, the paid and free trainings of today).
//   Advance                     costs AdvanceLevel items AdvanceItem from the bag (sent as the bag's
//                               item counts); each try adds AdvanceLuckyStep luck, and at
//                               AdvanceLuckyMax the horse rises a step (luck back to 0), up to
//                               MaxAdvance: AdvanceInfoUpdate (success, step, luck).
//   EquipEnchance (equip_pos)   the piece (0..3, slot 0 in the highest byte) rises a level, up to
//                               MaxEquipLevel, for level items AdvanceItem and level * EquipMoney
//                               money: EquipInfoUpdate (success, packed levels, levels gained).
// A request the role cannot pay is answered with success false (nothing taken) where the client
// reads one; riding (its answer is a property sync the server does not send) is logged and dropped.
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
        const int FreeTrains = 5;
        const int TrainsPerDay = 20;
        const int TrainMoney = 100;
        /// <summary>What one training adds to each stat (max_hp, atk, def, hit, dodge, crit, crit_avoid, then the elements).</summary>
        static readonly int[] TrainStep = { 20, 4, 4, 2, 2, 2, 2, 1, 1, 1, 1, 1, 1 };
        const int AdvanceItem = 1001;
        const int AdvanceLuckyStep = 50;
        const int AdvanceLuckyMax = 100;
        const int MaxAdvance = 10;
        const int MaxEquipLevel = 10;
        const int EquipMoney = 100;

        void OnHorse(Session session, IntPtr msg)
        {
            Proto.C2SHorse.Request request = (Proto.C2SHorse.Request)Proto.C2SHorse.get_subid(msg);
            int sn = session.InGameSn;
            switch (request)
            {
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
            int today = (int)(DateTime.UtcNow.Date - DateTime.UnixEpoch).TotalDays;
            int done = 0;
            HorseRecord horse = state_.ChangeRole(sn, role =>
            {
                HorseRecord h = role.Horse;
                if (h.TrainDay != today)
                {
                    h.TrainDay = today;
                    h.TrainTimes = 0;
                    h.FreeTrainTimes = 0;
                }
                for (int i = 0; i < count; i++)
                {
                    if (useAmount)
                    {
                        if (h.TrainTimes >= TrainsPerDay || role.Money < TrainMoney)
                            break;
                        role.Money -= TrainMoney;
                        h.TrainTimes++;
                    }
                    else
                    {
                        if (h.FreeTrainTimes >= FreeTrains)
                            break;
                        h.FreeTrainTimes++;
                    }
                    for (int s = 0; s < h.Train.Length; s++)
                        h.Train[s] += TrainStep[s];
                    done++;
                }
                return new HorseRecord { Train = (int[])h.Train.Clone(), TrainTimes = h.TrainTimes, FreeTrainTimes = h.FreeTrainTimes };
            });
            if (horse == null)
                return;
            SendHorse(session, SubID_Horse.TrainInfoUpdate, m =>
            {
                IntPtr update = Proto.C2SHorse.get_train_info_update(m);
                IntPtr t = Proto.C2SHorse.TrainInfoUpdate.get_horse_train(update);
                int[] v = horse.Train;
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
                Proto.C2SHorse.TrainInfoUpdate.set_train_times(update, horse.TrainTimes);
                Proto.C2SHorse.TrainInfoUpdate.set_free_train_times(update, horse.FreeTrainTimes);
            });
            Log("horse of " + sn + " trained " + done + " of " + count + (useAmount ? " (paid)" : " (free)"));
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
                if (h.AdvanceLevel < MaxAdvance && TakeItems(role, AdvanceItem, h.AdvanceLevel, changed))
                {
                    h.Lucky += AdvanceLuckyStep;
                    if (h.Lucky >= AdvanceLuckyMax)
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
                int money = level * EquipMoney;
                if (level < MaxEquipLevel && role.Money >= money && TakeItems(role, AdvanceItem, level, changed))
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
    }
}
