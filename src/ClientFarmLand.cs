/*
 * Holds one farm plot's crop id and maturity tick, read from a native proto pointer, and derives
 * from them whether the plot is planted, whether the crop is ripe, the ticks left, and a speed-up
 * price. A crop_id of -1 marks an empty plot.
 */
using System;

public class ClientFarmLand {
  public int crop_id;
  public uint mture_time;

  public ClientFarmLand() {
    crop_id = -1;
    mture_time = 0;
  }

  public void ReadFromProto(IntPtr ptr) {
    crop_id    = Proto.FarmData.FramLand.get_crop_id(ptr);
    mture_time = Proto.FarmData.FramLand.get_mture_time(ptr);
  }

  public bool IsPlanted() {
    return crop_id != -1 ;
  }

  public bool IsMture() {
    return ((Global.TimeTick >= mture_time)) ;
  }

  public uint GetMtureTime() {
    return IsMture() ? 0u : mture_time - Global.TimeTick;
  }

  public int GetSpeedMtureMoney() {
    if(IsMture()) {
      return 0;
    }

    // This line is reached only when the crop is not ripe, so mture_time is above the tick and the
    // uint subtraction cannot wrap.
    uint time = mture_time - Global.TimeTick;
    uint time_minite = time / 60;
    if(crop_id >= Global.config.farm_config.crops_config.Length) {
      return 0;
    }
    CropsConfig config = Global.config.farm_config.crops_config[crop_id];

    // The price scales with the remaining share of the full growth time, using truncated division
    // by 60: sppeed_amount 100, time_minite 30 and mature_time/60 of 60 give 100*30/60 = 50.
    int money = config.sppeed_amount * (int)time_minite / (int)(config.mature_time / 60);

    return money;
  }

  public void Reset() {
    crop_id = -1;
    mture_time = 0;
  }
}
