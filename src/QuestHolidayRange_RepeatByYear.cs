/*
 * Yearly day rule for holiday quests: an inclusive month-day range that may wrap past the year
 * end. It is parsed from two "M-D" strings and checked against a date's month and day only.
 */
using System;

class QuestHolidayRange_RepeatByYear : QuestHolidayRange
{
    private QuestHolidayRange_RepeatByYear(SByte beginMonth, SByte beginDay,
            SByte endMonth, SByte endDay, TimeRange timeRange)
        : base(timeRange)
    {
        this.BeginMonth = beginMonth;
        this.BeginDay = beginDay;
        this.EndMonth = endMonth;
        this.EndDay = endDay;
    }

    readonly SByte BeginDay;
    readonly SByte BeginMonth;
    readonly SByte EndDay;
    readonly SByte EndMonth;

    public static QuestHolidayRange Create(string begin, string end, TimeRange timeRange)
    {
        SByte beginMonth, beginDay;
        if (!Helper.GetMonthAndDayFromString(begin, out beginMonth, out beginDay))
        {
            return null;
        }
        SByte endMonth, endDay;
        if (!Helper.GetMonthAndDayFromString(end, out endMonth, out endDay))
        {
            return null;
        }
        // A range may cross the new year only if the begin month is at least 9 months after the
        // end month. For example, 12-20 to 01-05 (difference 11) is kept, while 10-01 to 02-01
        // (difference 8) returns null. Within one month, the begin day may not exceed the end day.
        if (beginMonth > endMonth)
        {
            if (beginMonth - endMonth < 9)
                return null;
        }
        else if (beginMonth == endMonth && beginDay > endDay)
        {
            return null;
        }
        return new QuestHolidayRange_RepeatByYear(beginMonth, beginDay, endMonth, endDay, timeRange);
    }

    public override bool IsDayInRange(DateTime dt)
    {
        SByte month = (SByte)dt.Month;
        SByte day = (SByte)dt.Day;
        // For a range that does not wrap, a date is inside when it is on or after the begin date
        // and on or before the end date.
        if (BeginMonth <= EndMonth)
        {
            int r = Helper.CompareMonthDay(month, day, BeginMonth, BeginDay);
            if (r < 0)
                return false;
            if (r == 0)
                return true;
            return Helper.CompareMonthDay(month, day, EndMonth, EndDay) <= 0;
        }
        else
        {
            // For a wrapping range, a date is inside when it is on or before the end date or on or
            // after the begin date. For example, 12-20 to 01-05 accepts 01-03 and 12-25 but not
            // 06-01.
            if (Helper.CompareMonthDay(month, day, EndMonth, EndDay) <= 0)
                return true;
            return Helper.CompareMonthDay(month, day, BeginMonth, BeginDay) >= 0;
        }
    }

    public override string DateToString()
    {
        // Same-month ranges use the localized single-day or multi-day templates; other ranges
        // print as MM-DD ~ MM-DD.
        if (BeginMonth == EndMonth)
        {
            if (BeginDay == EndDay)
            {
                return string.Format(ErrorCodes.GetText(ErrorCodes.Week_day), BeginMonth, BeginDay);
            }
            return string.Format(ErrorCodes.GetText(ErrorCodes.Week_days), BeginMonth, BeginDay, EndDay);
        }
        return string.Format("{0:D2}-{1:D2} ~ {2:D2}-{3:D2}",
                             this.BeginMonth, this.BeginDay, this.EndMonth, this.EndDay);
    }
}
