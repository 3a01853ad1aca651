/*
 * Keeps the client in step with server time by storing the difference between the Unix seconds the
 * server sends and the client's UTC clock. It also formats Unix seconds as local dates or
 * countdown strings. OnServerNotifyTime sets the difference, server time and server day, then
 * raises the event; until it runs, the difference and ServerDay are zero. CalcServerDaySpan counts
 * days between a yyyymmdd number and that server day.
 */
using UnityEngine;
using System;
using ICSharpCode.SharpZipLib.GZip;
public static class XYTime
{
    private static readonly DateTime DATETIME_1970 = new DateTime(1970, 1, 1, 0, 0, 0);
    private static readonly long BEGIN_OF_1970;
    
    private static long deltaOfServerAndClient_ = 0;        //本地与服务器时间差 （正数只在前面+上去就可以了）
    private static uint serverTick_ = 0;
    private static int serverday_; //服务器日期
	private static DateTime serverTime_ = DateTime.Now;                     //服务器时间

    public static event System.Action<uint> OnEventServerNotifyTime;

    static XYTime()
    { 
        DateTime old = new DateTime(1, 1, 1, 0, 0, 0, 0);
        long ticksOfSeconds = DATETIME_1970.Ticks - old.Ticks;
        // Ticks are 100 ns, so dividing by 10,000,000 turns the span from year 1 to 1970 into
        // seconds, which ClientUtcSeconds subtracts to get Unix seconds.
        BEGIN_OF_1970 = ticksOfSeconds / 10000000L;

        // Row 0 holds common-year month lengths and row 1 leap-year ones, indexed by a 0 or 1 leap
        // flag.
        mon_lengths = new int[2, 12] { { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 }, { 31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 } }; 
    }

    public static string StandardDateString( DateTime dt )
    {
        return dt.ToString("yyyy-MM-dd");
    }

    public static string StandardHourString(DateTime dt)
    {
        return dt.ToString("yyyy-MM-dd(HH:mm)");
    }
       
    public static string StandardTimeString(DateTime dt, string typestr)
    {
        return dt.ToString(typestr);
    }

    public static string StandardFullString( DateTime dt )
    {
        return dt.ToString("yyyy-MM-dd HH:mm:ss");
    }
	
	public static string StandardMouthString( DateTime dt )
    {
        return dt.ToString("M月d日 HH:mm");
    }
	
    public static long DeltaOfServerAndClient
    {
        get
        {
            return deltaOfServerAndClient_;
        }
    }

    public static uint ServerTick
    {
        get
        {
			return serverTick_;
        }
    }

    public static DateTime ServerTime { get { 
            return serverTime_; 
        }
    }


      
    /// <summary>
    /// 返回真正的客户端时间utc
    /// </summary>
    public static long ClientUtcSeconds 
    {
        get { return DateTime.UtcNow.Ticks / 10000000L - BEGIN_OF_1970; }
    }

    /// <summary>
    /// 返回与服务器同步的utc时间
    /// </summary>
    public static uint UtcSeconds
    {
        get
        {
            long seconds = ClientUtcSeconds + deltaOfServerAndClient_;

            // A result at or below zero gives 0, and one beyond the uint range gives uint.MaxValue
            // rather than wrapping.
            if (seconds <= 0) return 0;
            if (seconds >= uint.MaxValue) return uint.MaxValue;

            return (uint)seconds;

        }
    }

    /// <summary>
    /// 返回与服务器同步的现在时间
    /// </summary>
    public static DateTime Now
    {
        get
        {
			return DateTime.Now.AddSeconds(Convert.ToDouble(deltaOfServerAndClient_));
        }
    }

    public static void OnServerNotifyTime(uint serverTick)
    {
        serverTick_ = serverTick;
		// The uint is widened to long, so the difference is negative when the client runs ahead:
		// server 1000 and client 1010 give -10.
		deltaOfServerAndClient_ = serverTick - ClientUtcSeconds;
		serverTime_ = SecondsToDateTime(serverTick);
        // Packs the local server date as year*10000 + month*100 + day, the form CalcServerDaySpan
        // takes apart.
        serverday_ = serverTime_.Year * 10000 + serverTime_.Month * 100 + serverTime_.Day;
        if (OnEventServerNotifyTime != null)
        {
            OnEventServerNotifyTime(serverTick);
        }
    }

    public static string SecondsToDateString(uint seconds)
    {
        return StandardDateString(SecondsToDateTime(seconds));
    }

    public static string SecondsToHourString(uint seconds)
    {
        return StandardHourString(SecondsToDateTime(seconds));
    }

    public static string SecondsToFullString(uint seconds)
    {
        return StandardFullString(SecondsToDateTime(seconds));
    }

    public static string SecondsToTimeString(uint seconds, string typestr)
    {
        return StandardTimeString(SecondsToDateTime(seconds),typestr);
    }
	
	 public static string SecondsToMouthString(uint seconds)
    {
        return StandardMouthString(SecondsToDateTime(seconds));
    }

    public static DateTime SecondsToDateTime(uint seconds)
    {
        // AddSeconds yields an unspecified kind, which ToLocalTime treats as UTC, so the result is
        // device local time.
        return DATETIME_1970.AddSeconds(seconds).ToLocalTime();
    }
      /// <summary>
    /// 得到能够用于描述连续倒计时的时间
    /// <example> 1:00:15:01 = 一天零15分钟零1秒</example>
    /// </summary>
    public static string GetCountDownDayStr(uint seconds)
    {
        // Under one whole day the hour format is used, and under one hour the minute format; 90061
        // seconds gives "01:01:01:01" and 3725 gives "01:02:05".
        TimeSpan spcTime = DATETIME_1970.AddSeconds(seconds).Subtract(DATETIME_1970);
        if ((int)spcTime.TotalDays == 0)
        {
            return GetCountDownHourStr(seconds);
        }
        return string.Format("{0}:{1}:{2}:{3}", GetStandardTimeString(spcTime.TotalDays), GetStandardTimeString(spcTime.Hours),
            GetStandardTimeString(spcTime.Minutes), GetStandardTimeString(spcTime.Seconds));
    }


    /// <summary>
    /// 得到能够用于描述连续倒计时的时间
    /// <example> 1:00:15:01 = 一天零15分钟零1秒</example>
    /// </summary>
    public static string GetCountDownHourStr(uint seconds)
    {
        TimeSpan spcTime = DATETIME_1970.AddSeconds(seconds).Subtract(DATETIME_1970);
        if ((int)spcTime.TotalHours == 0)
        {
            return GetCountDownMinuteStr(seconds);
        }
        return string.Format("{0}:{1}:{2}", GetStandardTimeString(spcTime.TotalHours),
            GetStandardTimeString(spcTime.Minutes), GetStandardTimeString(spcTime.Seconds));
    }
    
    /// <summary>
    /// 得到能够用于描述连续倒计时的时间
    /// <example> 01:01 = 一分钟零1秒</example>
    /// </summary>
    public static string GetCountDownMinuteStr(uint seconds)
    {
        TimeSpan spcTime = DATETIME_1970.AddSeconds(seconds).Subtract(DATETIME_1970);
        // Minutes come from TotalMinutes and are not wrapped at 60, so 3725 seconds give "62:05".
        return string.Format("{0}:{1}", GetStandardTimeString(spcTime.TotalMinutes), GetStandardTimeString(spcTime.Seconds));
    }

    public static string GetMinuteStr(uint seconds)
    {
        TimeSpan spcTime = DATETIME_1970.AddSeconds(seconds).Subtract(DATETIME_1970);
        // The format string from ErrorCodes receives the padded minutes and seconds as arguments 0
        // and 1.
        return  string.Format(ErrorCodes.GetText(ErrorCodes.DUNGEON_PASS_USETIMT), GetStandardTimeString(spcTime.TotalMinutes), GetStandardTimeString(spcTime.Seconds));
    }


    /// <summary>
    /// 得到倒计时以秒来表示
    /// </summary>
    public static string GetCountDownSecondStr(uint seconds)
    {
        TimeSpan spcTime= DATETIME_1970.AddSeconds(seconds).Subtract(DATETIME_1970);
        return GetStandardTimeString(spcTime.TotalSeconds);
    }
    
	/// <summary>
	/// 格式化时间
	/// </summary>
    public static string GetStandardTimeString(double time)
    {
        string timestr = string.Empty;
        // Floors through float, pads values below 10 to two digits (7.9 gives "07") and returns an
        // empty string for negatives.
        time = Mathf.FloorToInt((float)time);
        if (time >= 0 && time < 10)
        {
            timestr = string.Format("0{0}", time);
        }
        else if (time >= 10)
        {
            timestr = time.ToString();
        }
        return timestr;
    }
	
	
	/// <summary>
    /// 将dt转换为服务器时间值
    /// </summary>
    public static uint DateTimeToSeconds(DateTime dt)
    {
        // ToUniversalTime treats local and unspecified values as local time; the cast drops
        // fractional seconds.
        TimeSpan span = dt.ToUniversalTime() - DATETIME_1970;
        return (uint)span.TotalSeconds;
    }



    //获得服务器日期

    public static int ServerDay { get { return serverday_; } }

    //获取服务器日期计算 相差几天
    static int[,] mon_lengths;


    public static int CalcServerDaySpan(int day)
    {
        // yyyymmdd numbers order like dates, so a later day is rejected with -1.
        if (day > ServerDay)
        {
            return -1;
        }
        int year1 = day/10000;
        int mon1 = day%10000/100;
        int d1 = day % 100;
        int year2 = ServerDay / 10000;
        int mon2 = ServerDay % 10000 / 100;
        int d2 = ServerDay % 100;
        // Across years, the days from the start of year1 to the start of year2 are summed, then
        // day1's day-of-year is subtracted and day2's added: day 31 of month 12 in a common year
        // to day 1 of month 1 gives 365 - 365 + 1 = 1.
        if (year1 < year2)
        {
            int days = 0;
            for (int i = year1; i < year2; i++)
            { 
                 // Gregorian rule: divisible by 4 but not by 100, or divisible by 400.
                 if (( ( (i%4) == 0) &&((i%100) !=0) ) || ((i%400)==0 ))
				 {
					days+=366;
				 }				 
				 else
				 {
				   days+=365;
				 } 
			}
			int leap=0;			
			   if (( ( (year1%4) == 0) &&((year1%100) !=0) ) || ((year1%400)==0 ))
			   {
				 leap=1;
			   }   			
			for(int i=0;i<mon1 - 1;i++)
			{
			    days -= mon_lengths[leap, i];
			}
			days -= d1;
				    
            leap=0; 
			   if (( ( (year2%4) == 0) &&((year2%100) !=0) ) || ((year2%400)==0 ))
			   {
				 leap=1;
			   }
		    for(int i = 0; i < mon2 - 1; i++)
			{
			   days +=  mon_lengths[leap, i];
			}
		    days += d2;
		   return days;
		}
		
		{
		    // Same year, since a later year was rejected above: adds the lengths of months mon1
		    // through mon2-1, then d2 - d1, so day 10 of month 3 to day 5 of month 4 gives 31 + 5
		    // - 10 = 26.
		    int leap=0; 
			if (( ( (year1%4) == 0) &&((year1%100) !=0) ) || ((year1%400)==0 ))
			{
			   leap=1;
			}
		    int days=0;
			for(int i = mon1; i < mon2; i++)
			{
			   days +=  mon_lengths[leap, i -1];
			} 		   
		    days += d2 - d1;
		   return days;		
		}

    }   
}
