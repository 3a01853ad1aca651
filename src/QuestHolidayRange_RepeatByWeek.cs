/*
 * Weekly day rule for holiday quests: a range of weekday numbers from 0 (Sunday) to 6 that may
 * wrap past Saturday. The range is expanded into a seven-slot table at construction, so
 * IsDayInRange is a single lookup indexed by DayOfWeek.
 */
using System;

class QuestHolidayRange_RepeatByWeek : QuestHolidayRange
{
    private QuestHolidayRange_RepeatByWeek(SByte beginOfWeek, SByte endOfWeek, TimeRange timeRange)
        : base(timeRange)
    {
        beginOfWeek_ = beginOfWeek;
        endOfWeek_ = endOfWeek;
        // Walks from begin to end, wrapping from 6 to 0. For example, begin 5 and end 1 marks 5,
        // 6, 0 and 1, while equal ends mark a single day.
        int i = beginOfWeek;
		while(true)
		{
            validDayOfWeek[ i ] = true;
            if(i==endOfWeek)
                break;
            i++;
            if (i > 6)
                i -= 7; // 这么写, 也要注意(0~6)

		}
    }

    readonly SByte beginOfWeek_;
    readonly SByte endOfWeek_;
    /// <summary>
    /// Indexed by the same 0 to 6 day number, Sunday first, matching the DayOfWeek values.
    /// </summary>
    private static readonly string WeekName = "日一二三四五六";
    private readonly bool[] validDayOfWeek = new bool[7];

    private static bool StrToDayOfWeek(string s, out SByte dayOfWeek)
    {
        if (SByte.TryParse(s, out dayOfWeek))
        {
            if (dayOfWeek >= 0 && dayOfWeek <= 6)
                return true;
        }
        return false;
    }

    public static QuestHolidayRange Create(string begin, string end, TimeRange timeRange)
    {
        SByte b, e;
        if (!(StrToDayOfWeek(begin, out b) && StrToDayOfWeek(end, out e)))
        {
            return null;
        }
        return new QuestHolidayRange_RepeatByWeek(b, e, timeRange);
    }

    public override bool IsDayInRange(DateTime dt)
    {
        return validDayOfWeek[(int)dt.DayOfWeek];
    }

    public override string DateToString()
    {
        if (beginOfWeek_ == endOfWeek_)
        {
            return string.Format(ErrorCodes.GetText(ErrorCodes.Every_Week) + "{0}", WeekName[beginOfWeek_]);
        }
        // A range starting on Sunday is listed day by day from Monday up to the end day, with
        // Sunday (ErrorCodes.Day) last.
        if (beginOfWeek_ == 0)
        {
            if (endOfWeek_ == 6)
                return ErrorCodes.GetText(ErrorCodes.Every_day);
            string s = ErrorCodes.GetText(ErrorCodes.Every_Week);
            for (int i = 1; i <= endOfWeek_; i++)
            {
                s += WeekName[i];
            }
            return s + ErrorCodes.GetText(ErrorCodes.Day);
        }
        // Ranges that wrap also print as begin~end, e.g. 5 to 1 shows the Friday character, then
        // ~, then the Monday character.
        return string.Format(ErrorCodes.GetText(ErrorCodes.Every_Week) + "{0}~{1}", WeekName[beginOfWeek_], WeekName[endOfWeek_]);
    }
}
