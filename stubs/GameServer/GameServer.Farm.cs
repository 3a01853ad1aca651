// Stands in for the game server: the farm (FARM, Proto.Farm, subid a Proto.Farm.Request), kept per
// role, with the costs, times and crops of the misc row farm_config that the client reads. Its
// answers are the FARM messages MainPlayer.OnFarm reads (subid a SubID_Farm):
//   Plant (land_index, crop_id)  on an open land (the role's level reaches open_land) that is
//                                empty, the crop (crops_config[crop_id]) is paid with buy_money of
//                                the role's money and buy_amount of its amount, and grows for
//                                mature_time seconds: PLANT (land, crop, mature time), and the
//                                amount (SYNC_AMOUNT) when it paid.
//   Speed (land_index)           a growing crop is ripe now for sppeed_amount of the amount, times
//                                the share of its minutes left (as ClientFarmLand counts it):
//                                SPEED (land, mature time), then the amount (SYNC_AMOUNT).
//   Harvest (land_index)         a ripe crop gives out_put_item_count of out_put_item_id into the
//                                bag and the land is empty again: the items, then HARVEST (land).
// The lands go out at entering, in ExtData farm. A request the role cannot pay, on a closed or
// wrong land, or a harvest the bag has no room for is logged and dropped.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public class FarmLandRecord
    {
        public int CropId { get; set; } = -1;
        public uint MatureTime { get; set; }
    }

    public partial class RoleRecord
    {
        /// <summary>The lands (Proto.FarmData.LAND_COUNT_MAX); null until the role first plants.</summary>
        public List<FarmLandRecord> Farm { get; set; }
    }

    public partial class GameServer
    {
        FarmConfig farm_;

        FarmConfig FarmRows
        {
            get { return farm_ ?? (farm_ = ConfigRows.Misc<FarmConfig>("farm_config") ?? new FarmConfig { crops_config = new CropsConfig[0], open_land = new int[0] }); }
        }

        void OnFarm(Session session, IntPtr msg)
        {
            Proto.Farm.Request request = (Proto.Farm.Request)Proto.Farm.get_subid(msg);
            int sn = session.InGameSn;
            int index = Proto.Farm.get_land_index(msg);
            int crop = Proto.Farm.get_crop_id(msg);
            FarmConfig rows = FarmRows;
            uint now = ServerState.Now();
            string refused = null;
            int? amountLeft = null;
            List<ItemRecord> harvested = null;
            FarmLandRecord land = state_.ChangeRole(sn, role =>
            {
                if (index < 0 || index >= Proto.FarmData.LAND_COUNT_MAX || index >= rows.open_land.Length || role.Level < rows.open_land[index])
                {
                    refused = "land " + index + " is not open";
                    return null;
                }
                if (role.Farm == null)
                {
                    role.Farm = new List<FarmLandRecord>();
                    for (int i = 0; i < Proto.FarmData.LAND_COUNT_MAX; i++)
                        role.Farm.Add(new FarmLandRecord());
                }
                FarmLandRecord l = role.Farm[index];
                int amount = role.Amount ?? StarterAmount;
                switch (request)
                {
                case Proto.Farm.Request.Plant:
                    if (l.CropId != -1 || crop < 0 || crop >= rows.crops_config.Length)
                    {
                        refused = l.CropId != -1 ? "land " + index + " is planted" : "no crop " + crop;
                        return null;
                    }
                    CropsConfig seed = rows.crops_config[crop];
                    if (role.Money < seed.buy_money || amount < seed.buy_amount)
                    {
                        refused = "crop " + crop + " costs " + seed.buy_money + " money and " + seed.buy_amount + " amount";
                        return null;
                    }
                    role.Money -= seed.buy_money;
                    role.Amount = amount - seed.buy_amount;
                    if (seed.buy_amount > 0)
                        amountLeft = role.Amount;
                    l.CropId = crop;
                    l.MatureTime = now + (uint)seed.mature_time;
                    break;
                case Proto.Farm.Request.Speed:
                    {
                        if (l.CropId == -1 || l.MatureTime <= now)
                        {
                            refused = "nothing grows on land " + index;
                            return null;
                        }
                        CropsConfig grown = rows.crops_config[l.CropId];
                        int cost = grown.mature_time < 60 ? 0 : grown.sppeed_amount * (int)((l.MatureTime - now) / 60) / (grown.mature_time / 60);
                        if (amount < cost)
                        {
                            refused = "speeding costs " + cost + " amount";
                            return null;
                        }
                        role.Amount = amount - cost;
                        amountLeft = role.Amount;
                        l.MatureTime = now;
                        break;
                    }
                case Proto.Farm.Request.Harvest:
                    {
                        if (l.CropId == -1 || l.MatureTime > now)
                        {
                            refused = "nothing ripe on land " + index;
                            return null;
                        }
                        CropsConfig ripe = rows.crops_config[l.CropId];
                        harvested = PutInBag(role, ripe.out_put_item_id, ripe.out_put_item_count);
                        if (harvested == null)
                        {
                            refused = "no room in the bag";
                            return null;
                        }
                        l.CropId = -1;
                        l.MatureTime = 0;
                        break;
                    }
                }
                return new FarmLandRecord { CropId = l.CropId, MatureTime = l.MatureTime };
            });
            if (land == null)
            {
                Log("dropped farm " + request + " of " + sn + ": " + (refused ?? "no such role"));
                return;
            }
            if (harvested != null)
                SendAddedItems(session, harvested);
            SendInGame(session, Proto.PROTOCAL_TYPE.FARM, Proto.Farm.Create, Proto.Farm.Free, Proto.Farm.Serialize, m =>
            {
                switch (request)
                {
                case Proto.Farm.Request.Plant:
                    Proto.Farm.set_subid(m, (int)SubID_Farm.PLANT);
                    IntPtr plant = Proto.Farm.get_plant_result(m);
                    Proto.Farm.PlantVegetablesResult.set_farm_land_index(plant, index);
                    Proto.Farm.PlantVegetablesResult.set_crop_id(plant, land.CropId);
                    Proto.Farm.PlantVegetablesResult.set_mture_time(plant, land.MatureTime);
                    break;
                case Proto.Farm.Request.Speed:
                    Proto.Farm.set_subid(m, (int)SubID_Farm.SPEED);
                    IntPtr speed = Proto.Farm.get_speed_result(m);
                    Proto.Farm.SpeedGrowResult.set_farm_land_index(speed, index);
                    Proto.Farm.SpeedGrowResult.set_mture_time(speed, land.MatureTime);
                    break;
                default:
                    Proto.Farm.set_subid(m, (int)SubID_Farm.HARVEST);
                    IntPtr harvest = Proto.Farm.get_harvest_result(m);
                    Proto.Farm.HarvestVegetablesResult.set_farm_land_index(harvest, index);
                    Proto.Farm.HarvestVegetablesResult.set_mture_time(harvest, land.MatureTime);
                    break;
                }
            });
            if (amountLeft != null)
                SendStore(session, Proto.Store.Action.SYNC_AMOUNT, m => Proto.Store.Amount.set_amount(Proto.Store.get_sync_amount(m), amountLeft.Value));
            Log("farm " + request + " of " + sn + " on land " + index + ": crop " + land.CropId + ", ripe at " + land.MatureTime);
        }

        /// <summary>The role's lands, in the enter-game ExtData farm (as MainPlayer.ReadFarmData reads them).</summary>
        static void FillFarm(IntPtr ext, RoleRecord role)
        {
            if (role.Farm == null)
                return;
            IntPtr farm = Proto.ExtData.get_farm(ext);
            foreach (FarmLandRecord l in role.Farm)
            {
                IntPtr one = Proto.FarmData.add_farm_land(farm);
                Proto.FarmData.FramLand.set_crop_id(one, l.CropId);
                Proto.FarmData.FramLand.set_mture_time(one, l.MatureTime);
            }
        }
    }
}
