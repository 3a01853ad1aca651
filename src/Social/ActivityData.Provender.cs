using System;

/// <summary>
/// Grain escort rewards, from the provender table (Global.config.provender): each cart quality
/// pays Money, Exp and Reputation per level of its owner; each interception takes InterceptPercent
/// of it from the owner and gives that share to the interceptor, less 10% for each level the
/// interceptor is above the owner.
/// </summary>
public partial class ActivityData
{
    /// <summary>The cart quality's row; null when the table lacks it.</summary>
    public ProvenderInfoConfig GetProvenderInfoConfig(int provenderId)
    {
        ProvenderConfig cfg = Global.config == null ? null : Global.config.provender;
        if (cfg == null || cfg.Info == null)
            return null;
        foreach (ProvenderInfoConfig info in cfg.Info)
        {
            if (info != null && info.Quality == provenderId)
                return info;
        }
        return null;
    }

    /// <summary>What the player's own cart pays on arriving after count interceptions.</summary>
    public void GetMyProvenderCompleteAward(int provenderId, int count, ref int gold, ref int exp, ref int reputation)
    {
        ProvenderInfoConfig info = GetProvenderInfoConfig(provenderId);
        if (info == null || MainPlayer.Instance == null)
            return;
        int level = MainPlayer.Instance.Level;
        int percent = Math.Max(0, 100 - count * Global.config.provender.InterceptPercent);
        gold = info.Money * level * percent / 100;
        exp = info.Exp * level * percent / 100;
        reputation = info.Reputation * percent / 100;
    }

    /// <summary>What intercepting a cart (its quality and owner's level) pays, deltaLevel the interceptor's level above the owner's.</summary>
    public void GetInterceptAwarded(int provenderId, int level, int deltaLevel, ref int gold, ref int exp, ref int reputation)
    {
        ProvenderInfoConfig info = GetProvenderInfoConfig(provenderId);
        if (info == null)
            return;
        int percent = Global.config.provender.InterceptPercent;
        if (deltaLevel > 0)
            percent = percent * Math.Max(0, 10 - deltaLevel) / 10;
        gold = info.Money * level * percent / 100;
        exp = info.Exp * level * percent / 100;
        reputation = info.Reputation * percent / 100;
    }
}
