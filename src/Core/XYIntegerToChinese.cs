/*
 * Converts an int to Chinese numerals by splitting its magnitude into groups of four digits (亿, 万
 * and the rest). Each nonzero group is written by Section and followed by its group unit, with 零
 * added where whole digits are skipped between groups. Digit maps 0 to 10 to localized text and
 * also supplies the tens unit.
 */
using System.Text;

namespace XYIntegerToChinese
{
    /// <summary>
    /// Writes an integer in Chinese numerals: 12 is "十二", 105 "一百零五", 20000 "二万",
    /// 100000000 "一亿", -3 "负三".
    /// </summary>
    public static class General
    {
        const string Hundred = "百";
        const string TenThousand = "万";

        public static string Execute(int value)
        {
            // Zero is the only input that returns a bare digit; every other value has at least one
            // nonzero group below.
            if (value == 0)
            {
                return Digit(0);
            }
            // Widened to long so that negating int.MinValue does not overflow.
            long v = value;
            StringBuilder sb = new StringBuilder();
            if (v < 0)
            {
                sb.Append(ErrorCodes.GetText(ErrorCodes.COMMON_MATH_MINUS));
                v = -v;
            }
            // For 123456789 the groups are yi 1, wan 2345 and rest 6789.
            long yi = v / 100000000;
            long wan = v / 10000 % 10000;
            long rest = v % 10000;
            bool zero = false;
            bool started = false;
            if (yi > 0)
            {
                sb.Append(Section((int)yi, false));
                sb.Append(ErrorCodes.GetText(ErrorCodes.COMMON_MATH_HUNDRED_MILLION));
                started = true;
            }
            if (wan > 0)
            {
                // A middle group under 1000 after 亿 starts with a gap, so 100050000 gives 一亿零五万.
                zero = started && wan < 1000;
                if (zero)
                {
                    sb.Append(Digit(0));
                }
                sb.Append(Section((int)wan, started));
                sb.Append(TenThousand);
                started = true;
            }
            else if (started && rest > 0)
            {
                // An empty 万 group between 亿 and a nonzero rest gets one 零, so 100000005 gives
                // 一亿零五.
                sb.Append(Digit(0));
                zero = true;
            }
            if (rest > 0)
            {
                // The zero flag stops a second 零 from being written; 10005 gives 一万零五.
                if (started && !zero && rest < 1000)
                {
                    sb.Append(Digit(0));
                }
                sb.Append(Section((int)rest, started));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 1 to 9999. A leading "一十" is written "十" when the section begins the number
        /// (inner false).
        /// </summary>
        static string Section(int n, bool inner)
        {
            int[] digits = { n / 1000, n / 100 % 10, n / 10 % 10, n % 10 };
            string[] units = { ErrorCodes.GetText(ErrorCodes.COMMON_MATH_UNIT_QIAN), Hundred, Digit(10), string.Empty };
            StringBuilder sb = new StringBuilder();
            bool pendingZero = false;
            bool any = false;
            for (int i = 0; i < 4; ++i)
            {
                int d = digits[i];
                if (d == 0)
                {
                    // Zeros before the first nonzero digit never write 零. Trailing zeros are
                    // dropped because no later digit flushes the flag. A run of zeros yields a
                    // single 零, so 1005 gives 一千零五.
                    pendingZero = any;
                    continue;
                }
                if (pendingZero)
                {
                    sb.Append(Digit(0));
                    pendingZero = false;
                }
                // Drops the 一 only for a leading tens digit in the first group: 12 gives 十二, while
                // 10012 keeps 一十二 after 万.
                if (!(i == 2 && d == 1 && !any && !inner))
                {
                    sb.Append(Digit(d));
                }
                sb.Append(units[i]);
                any = true;
            }
            return sb.ToString();
        }

        static string Digit(int d)
        {
            // Index 10 gives the tens unit used by Section; any d outside 0 to 10 throws
            // IndexOutOfRangeException.
            int[] codes = { ErrorCodes.ZH_NUMBER_0, ErrorCodes.ZH_NUMBER_1, ErrorCodes.ZH_NUMBER_2, ErrorCodes.ZH_NUMBER_3,
                ErrorCodes.ZH_NUMBER_4, ErrorCodes.ZH_NUMBER_5, ErrorCodes.ZH_NUMBER_6, ErrorCodes.ZH_NUMBER_7,
                ErrorCodes.ZH_NUMBER_8, ErrorCodes.ZH_NUMBER_9, ErrorCodes.ZH_NUMBER_10 };
            return ErrorCodes.GetText(codes[d]);
        }
    }
}
