/*
 * Checks LQDate's conversions between date text and tick counts, including what they return for
 * bad or empty input, and the days that two holiday rules return for a year.
 */
using Xunit;

namespace GalreNix.Tests
{
    public class DateTests
    {
        [Fact]
        public void DateTicksRoundTripAndEmptyStaysEmpty()
        {
            long lTicks = LQDate.GetInt64TicksFromDateTime("2026-03-05T14:30:00");

            // Converting to ticks and back gives the same text.
            Assert.Equal("2026-03-05T14:30:00", LQDate.GetStringFromInt64DateTicks(lTicks));
            Assert.True(lTicks > LQDate.GetInt64TicksFromDateTime("2026-03-04T23:59:59"));
            // Text that is not a date gives 0 ticks, and 0 ticks gives an empty string.
            Assert.Equal(0, LQDate.GetInt64TicksFromDateTime("not a date"));
            Assert.Equal("", LQDate.GetStringFromInt64DateTicks(0));
        }

        [Fact]
        public void HolidaysFallOnTheirRuleDays()
        {
            // 2026-02-14 is a Saturday: shifted, it moves to Friday the 13th.
            Assert.Equal(new System.DateTime(2026, 2, 13), new ValentinesDay().when(2026, true, 0));
            // The third Monday of February 2026.
            Assert.Equal(new System.DateTime(2026, 2, 16), new WashingtonsBirthday().when(2026, false, 1));
            // For this year the rule returns DateTime.MinValue instead of a date.
            Assert.Equal(System.DateTime.MinValue, new WashingtonsBirthday().when(1700, false, 1));
        }
    }
}
