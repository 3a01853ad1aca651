using System;
using System.Collections.Generic;

/// <summary>
/// The parts of ActivityData that read the config tables or the main player: which riding alone
/// mode is open, the player's warlords rank, the online gift, the award flags, the level fund and
/// the ingot spending rebate.
/// </summary>
public partial class ActivityData
{
    /// <summary>A mode is open once every level of the mode before it is finished; the first always.</summary>
    public bool CanEnterDungeon(int mode)
    {
        if (mode <= 0)
            return true;
        int max = MiscRidingProxy.GetMaxLevel(mode - 1);
        return max > 0 && GetRidingAloneChallengeData(mode - 1).finish_level >= max;
    }

    public void SetWarlordRanks(List<WarlordRankData> ranks)
    {
        WarlordRanksData = ranks ?? new List<WarlordRankData>();
        WarlordRank = 0;
        foreach (WarlordRankData r in WarlordRanksData)
        {
            if (MainPlayer.Instance != null && r.Sn == MainPlayer.Instance.Sn)
                WarlordRank = r.Rank;
        }
        if (OnWarlordRankResponed != null)
            OnWarlordRankResponed();
    }

    #region online gift
    /// <summary>The gifts already taken (1-based).</summary>
    int onlineGiftAwarded_;

    /// <summary>How many online gifts there are.</summary>
    public int MAX_ONLINE_GIFT
    {
        get
        {
            OnlineGiftConfig cfg = Global.config == null ? null : Global.config.online_gift;
            return cfg == null || cfg.info == null ? 0 : cfg.info.Length;
        }
    }

    /// <summary>The gift to take next (1-based; past MAX_ONLINE_GIFT when all are taken).</summary>
    public int GetOnlineGiftIndex()
    {
        return onlineGiftAwarded_ + 1;
    }

    public bool IsEndOnlineGift()
    {
        return GetOnlineGiftIndex() > MAX_ONLINE_GIFT;
    }

    /// <summary>The gift index was taken.</summary>
    public void SetOnlineGiftAwarded(int index)
    {
        if (index > onlineGiftAwarded_)
            onlineGiftAwarded_ = index;
        if (OnEventOlineGiftCountChanged != null)
            OnEventOlineGiftCountChanged();
    }

    /// <summary>How many gifts the server says were taken.</summary>
    public void SetOnlineGiftCount(int count)
    {
        onlineGiftAwarded_ = count;
        if (OnEventOlineGiftCountChanged != null)
            OnEventOlineGiftCountChanged();
    }

    public void ReqOnlineGiftAward(int index)
    {
        SendOnlineGift(index);
    }
    #endregion

    #region award flags (level fund, time-limited awards, ingot rebate): bit n-1 for tier n
    int levelFundFlag_;
    int soulLevelupFlag_;
    int equipValFlag_;
    int fightValFlag_;
    int consumeIngotFlag_;

    static bool IsBit(int flags, int index)
    {
        return index >= 1 && index <= 31 && (flags & (1 << (index - 1))) != 0;
    }

    public bool IsLevelFundAward(int index) { return IsBit(levelFundFlag_, index); }
    public bool IsSoulLevelupAward(int index) { return IsBit(soulLevelupFlag_, index); }
    public bool IsEquipValAward(int index) { return IsBit(equipValFlag_, index); }
    public bool IsFightValAward(int index) { return IsBit(fightValFlag_, index); }
    public bool IsConsumeIngotAward(int index) { return IsBit(consumeIngotFlag_, index); }

    public void SetLevelFundFlag(int flags)
    {
        levelFundFlag_ = flags;
        if (OnEventLevelFundAward != null)
            OnEventLevelFundAward();
    }

    public void SetSoulLevelupFlag(int flags)
    {
        soulLevelupFlag_ = flags;
        if (OnEventSoulLevelupAward != null)
            OnEventSoulLevelupAward();
    }

    public void SetEquipValFlag(int flags)
    {
        equipValFlag_ = flags;
        if (OnEventEquipValAward != null)
            OnEventEquipValAward();
    }

    public void SetFightValFlag(int flags)
    {
        fightValFlag_ = flags;
        if (OnEventFightValAward != null)
            OnEventFightValAward();
    }

    public void SetConsumeIngotFlag(int flags)
    {
        consumeIngotFlag_ = flags;
        if (OnEventConsumeIngotAward != null)
            OnEventConsumeIngotAward();
    }

    /// <summary>Whether a tier of the bought fund is reached (player level) and not yet taken.</summary>
    public bool HasLevelFundAward()
    {
        LevelFundInfo info = MiscLevelFundProxy.currentLevelFundInfo;
        if (info == null || info.levelFundItemInfo == null || MainPlayer.Instance == null)
            return false;
        for (int i = 0; i < info.levelFundItemInfo.Length; ++i)
        {
            if (MainPlayer.Instance.Level >= info.levelFundItemInfo[i].level && !IsLevelFundAward(i + 1))
                return true;
        }
        return false;
    }

    public void ReqLevelFundAward()
    {
        SendLevelFund(0, true);
    }

    public void ReqBuyLevelFund(int type)
    {
        SendLevelFund(type, false);
    }

    /// <summary>Whether the ingot rebate's tiers are configured.</summary>
    public static bool CheckConsumeIngotConfig()
    {
        return Global.config != null && Global.config.tl_pay_amount != null
            && Global.config.tl_pay_amount.config != null && Global.config.tl_pay_amount.config.Length > 0;
    }

    /// <summary>A tier (0-based index) needing amount ingots spent in the activity.</summary>
    public ChargeAwardStatus GetConsumeIngotAwardStatus(int index, int amount)
    {
        if (IsConsumeIngotAward(index + 1))
            return ChargeAwardStatus.RECEIVED;
        if (MainPlayer.Instance == null || MainPlayer.Instance.TLAccumulatePay < amount)
            return ChargeAwardStatus.NOT_CHARGE_ENOUGH;
        return ChargeAwardStatus.CAN_RECEIVE;
    }

    /// <summary>Whether a tier is left to take (the icon shows).</summary>
    public bool HasConsumeIngot()
    {
        if (!CheckConsumeIngotConfig())
            return false;
        for (int i = 0; i < Global.config.tl_pay_amount.config.Length; ++i)
        {
            if (!IsConsumeIngotAward(i + 1))
                return true;
        }
        return false;
    }

    /// <summary>Whether a tier can be taken now (the icon's mark).</summary>
    public bool HasConsumeIngotAward()
    {
        if (!CheckConsumeIngotConfig())
            return false;
        TLPayAmountConfig[] configs = Global.config.tl_pay_amount.config;
        for (int i = 0; i < configs.Length; ++i)
        {
            if (GetConsumeIngotAwardStatus(i, configs[i].value) == ChargeAwardStatus.CAN_RECEIVE)
                return true;
        }
        return false;
    }

    public void ReqConsumeIngotAward(int index)
    {
        SendConsumeIngot(index);
    }
    #endregion
}
