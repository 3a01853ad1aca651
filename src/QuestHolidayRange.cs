/*
 * Describes when a holiday quest is available: a daily clock window (TimeRange) combined with a
 * day rule supplied by a weekly or yearly subclass. Create parses three config strings and returns
 * null if the period or either date fails to parse. IsTimeInRange checks the clock window first
 * and only then asks the subclass about the day. Helper holds the parsing and month-day comparison
 * shared by TimeRange and the subclasses.
 */
using System;

public abstract class QuestHolidayRange
{
    protected QuestHolidayRange(TimeRange tr)
    {
        timeRange = tr;
    }

    public readonly TimeRange timeRange;

    public abstract bool IsDayInRange(DateTime dt);

    public abstract string DateToString();

    public bool IsTimeInRange(DateTime dt)
    {
        // The clock window is tested first, so IsDayInRange is consulted only for times inside it.
        if (!timeRange.IsTimeInRange((sbyte)dt.Hour, (sbyte)dt.Minute))
            return false;

        return IsDayInRange(dt);
    }

    public static QuestHolidayRange Create(string begin, string end, string period)
    {
        TimeRange tr = TimeRange.Create(period);
        if (!tr.IsValid)
            return null;

        // A one-character begin is read as a weekday digit from 0 to 6, and anything else as a
        // month-day pair such as 12-25.
        if (begin.Length == 1)
        {
            return QuestHolidayRange_RepeatByWeek.Create(begin, end, tr);
        }
        return QuestHolidayRange_RepeatByYear.Create(begin, end, tr);
    }

    public struct TimeRange
    {
        /// <summary>
        /// A negative hour marks this value, and IsValid checks only BeginHour.
        /// </summary>
        public static readonly TimeRange Invalid = new TimeRange(-1, -1, -1, -1);

        public readonly SByte BeginHour;
        public readonly SByte BeginMinute;
        public readonly SByte EndHour;
        public readonly SByte EndMinute;

        private TimeRange(SByte beginHour, SByte beginMinute, SByte endHour, SByte endMinute)
        {
            BeginHour = beginHour;
            BeginMinute = beginMinute;
            EndHour = endHour;
            EndMinute = endMinute;
        }

        public bool IsValid
        {
            get { return BeginHour >= 0; }
        }

        /// <summary>
        /// Parses "HH:MM-HH:MM"; parts after a second '-' are ignored. Begin must be strictly
        /// earlier than end within the same day, so 22:00-02:00 and 10:00-10:00 are both invalid.
        /// </summary>
        public static TimeRange Create(string s)
        {
            string[] p = s.Split('-');
            if (p.Length < 2)
                return Invalid;
            SByte beginHour, beginMinute;
            if (!Helper.GetHourAndMinuteFromString(p[0], out beginHour, out beginMinute))
                return Invalid;

            SByte endHour, endMinute;
            if (!Helper.GetHourAndMinuteFromString(p[1], out endHour, out endMinute))
                return Invalid;
            if (beginHour > endHour)
                return Invalid;
            if (beginHour == endHour && beginMinute >= endMinute)
                return Invalid;

            return new TimeRange(beginHour, beginMinute, endHour, endMinute);
        }

        public bool IsTimeInRange(SByte hour, SByte minute)
        {
            return Compare(hour, minute, this) == 0;
        }

        public bool IsTimeInRange(DateTime dt)
        {
            return IsTimeInRange((SByte)dt.Hour, (SByte)dt.Minute);
        }

        /// <summary>
        /// Both ends are inclusive. For 09:30-11:15, the time 09:29 gives -1, 09:30 and 11:15 give
        /// 0, and 11:16 gives 1.
        /// </summary>
        public static int Compare(SByte hour, SByte minute, TimeRange tr)
        {
            if (hour < tr.BeginHour)
                return -1;
            if (hour > tr.EndHour)
                return 1;

            if (hour == tr.BeginHour)
            {
                if (minute < tr.BeginMinute)
                    return -1;
            }

            if (hour == tr.EndHour)
            {
                if (minute > tr.EndMinute)
                    return 1;
            }

            return 0;
        }

        public static int Compare(DateTime now, TimeRange tr)
        {
            return Compare((SByte)now.Hour, (SByte)now.Minute, tr);
        }

        /// <summary>
        /// When the hours are equal the result is the minute difference rather than -1, 0 or 1, so
        /// only its sign is meaningful.
        /// </summary>
        public static int CompareWithEnd(TimeRange tr1, TimeRange tr2)
        {
            if (tr1.EndHour < tr2.EndHour)
                return -1;
            if (tr1.EndHour > tr2.EndHour)
                return 1;
            return tr1.EndMinute - tr2.EndMinute;
        }

        public static int CompareWithBegin(TimeRange tr1, TimeRange tr2)
        {
            if (tr1.BeginHour < tr2.BeginHour)
                return -1;
            if (tr1.BeginHour > tr2.BeginHour)
                return 1;
            return tr1.BeginMinute - tr2.BeginMinute;
        }

        public override string ToString()
        {
            return string.Format("{0:D2}:{1:D2} ~ {2:D2}:{3:D2}", this.BeginHour, this.BeginMinute,
                                 this.EndHour, this.EndMinute);
        }

        /// <summary>
        /// Inside the window, the Now_Time text is formatted with the end hour and minute; outside
        /// it, the full range string is returned.
        /// </summary>
        public string ToString(DateTime time, out bool inRange)
        {
            inRange = IsTimeInRange((SByte)time.Hour, (SByte)time.Minute);
            if(inRange)
            {
                return string.Format(ErrorCodes.GetText(ErrorCodes.Now_Time), this.EndHour, this.EndMinute);
            }
            return this.ToString();
        }
    }

    protected static class Helper
    {
        /// <summary>
        /// February allows 29 so a leap-day date always parses; the year is never considered.
        /// </summary>
        static readonly SByte[] MONTH_VALID_DAY = new SByte[] { 31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

        /// <summary>
        /// Requires exactly two parts, each trimmed and parsed as a signed byte. On failure both
        /// outputs are set to 0.
        /// </summary>
        static bool GetValueFromString(string s, char separate, out SByte v1, out SByte v2)
        {
            string[] p = s.Split(separate);
            if (p.Length == 2)
            {
                if (SByte.TryParse(p[0].Trim(), out v1)
                        && SByte.TryParse(p[1].Trim(), out v2))
                    return true;
            }
            v1 = v2 = 0;
            return false;
        }

        public static bool GetMonthAndDayFromString(string s, out SByte month, out SByte day)
        {
            if (GetValueFromString(s, '-', out month, out day))
            {
                if (month > 0 && month < 13)
                {
                    if (day > 0 && day <= MONTH_VALID_DAY[month - 1])
                        return true;
                }
            }
            return false;
        }

        public static bool GetHourAndMinuteFromString(string s, out SByte hour, out SByte minute)
        {
            if (GetValueFromString(s, ':', out hour, out minute))
            {
                if (hour >= 0 && hour < 24 && minute >= 0 && minute < 60)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Orders by month, then by day, returning -1, 0 or 1.
        /// </summary>
        public static int CompareMonthDay(SByte m1, SByte d1, SByte m2, SByte d2)
        {
            if (m1 < m2)
                return -1;
            if (m1 > m2)
                return 1;

            if (d1 < d2)
                return -1;
            if (d1 > d2)
                return 1;

            return 0;
        }
    }
}
