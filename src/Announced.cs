/*
 * Holds one announcement's version, text and open/close time strings, and reports whether the
 * current local time falls inside that window.
 */
using System;

public class Announced
{
    public Announced()
    {
    }

    public String version { get; set; }//"140280000",

	public String Content { get; set; }//"a新年礼包上线啦～\nxxxxxxxxxx啦啦啦啦～",

	public String OpenTime { get; set; }//"2014-10-28 10:00:00",

	public String EndTime { get; set; }//"2014-10-28 19:00:00"

	public bool IsTimeEffective()
	{
		if(string.IsNullOrEmpty(OpenTime) || string.IsNullOrEmpty(EndTime))
			return false;
		
		// A missing or unparsable time gives false; both ends are inclusive, so a time equal to
		// EndTime still counts as effective.
		try {
			DateTime openTime = DateTime.Parse(OpenTime);
			DateTime endTime = DateTime.Parse(EndTime);
			DateTime nowTime = DateTime.Now;
			return nowTime>=openTime && nowTime<=endTime;
		} catch (System.Exception) {
			return false;
		}
	}
}
