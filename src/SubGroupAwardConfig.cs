using System;


/// <summary>
/// 分组活动的中子活动的配置
/// </summary>
public class SubGroupAwardConfig
{
    /// <summary>
    /// 子组分的UI显示对象
    /// </summary>
    public HotSubGroupAwardTpl subGroupAwardTpl;
    /// <summary>
    /// 子组分的子组分索引
    /// </summary>
    public int groupIndex;

    /// <summary>
    /// 奖励物品配置
    /// </summary>
    public ItemsConfig[] itemsConfigs;

    /// <summary>
    /// 标题的国际化标签
    /// </summary>
    public int captionErrorCodes;

    /// <summary>
    /// 相对活动开始时间的结束秒数，通过此时间可获得结束时间
    /// </summary>
    public int time;

    /// <summary>
    /// 计算得到的结束时间字符串
    /// </summary>
    public string subEndTimeString;

    /// <summary>
    /// 子分组的描述文字
    /// </summary>
    public string subCaption;

    /// <summary>
    /// 显示给玩家的活动时间
    /// </summary>
    public string caption
    {
        get
        {
            return subEndTimeString;
        }
    }

    /// <summary>
    /// 活动过期时间
    /// </summary>
    DateTime _subEndDateTime;
    public DateTime subEndDateTime
    {
        get
        {
            return _subEndDateTime;
        }
    }

    /// <summary>
    /// 计算活动过期时间
    /// </summary>
    /// <param name="Ref"></param>
    public void CalSubEndDateTime(ActivityReference Ref)
    {
        // This temporary reference is only used to format TimeString for the tier's end.
        // BeginWeekDay -1 is set on it.
        ActivityReference ar = new ActivityReference();
        ar.BeginWeekDay = -1;
        ar.BeginMonth = Ref.BeginMonth;
        ar.BeginDay = Ref.BeginDay;
        ar.BeginHour = Ref.BeginHour;
        ar.BeginMinute = Ref.BeginMinute;

        // Built from the event's start in the current year plus time seconds. Example: a start of
        // Mar 1 10:00 with time 86400 ends Mar 2 10:00; month and year rollover come from
        // AddSeconds.
        DateTime tempDT = new DateTime(XYTime.Now.Year, Ref.BeginMonth, Ref.BeginDay, Ref.BeginHour, Ref.BeginMinute, 0);
        tempDT = tempDT.AddSeconds(time);

        ar.EndMonth = (short)tempDT.Month;
        ar.EndDay = (short)tempDT.Day;
        ar.EndHour = (short)tempDT.Hour;
        ar.EndMinute = (short)tempDT.Minute;
        subEndTimeString = ar.TimeString;
        _subEndDateTime = tempDT;
    }

    /// <summary>
    /// 释放内部引用
    /// </summary>
    public void Dispose()
    {
        // Drops the UI and item references so the config no longer keeps them alive.
        subGroupAwardTpl = null;
        itemsConfigs = null;
    }
}
