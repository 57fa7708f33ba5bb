using System;

namespace GalreNix
{
    /// <summary>
    /// Victoria Day (Queen's Birthday)
    /// Last Monday on or preceding May 24
    /// </summary>
    public class VictoriaDay : HolidayBase
    {
        public override int getFirstYear(int nBase)
        {
            // The first valid year depends on nBase: 1837 when non-zero, 1845 when zero.
            return (nBase != 0) ? 1837 : 1845;
        }

        public override string getName()
        {
            return "Victoria Day";
        }

        public override DateTime when(int year, bool shift, int nBase)
        {
            if (!this.isYearValid(year, nBase))
            {
                return DateTime.MinValue;
            }

            DateTime dt;

            // Since 1952, it is the last Monday on or preceeding the
            //  24th of May.
            if (year >= 1952)
            {
                // Starting from May 25 and stepping back gives the last Monday strictly before the
                // 25th, which is the Monday on or before the 24th.
                dt = new DateTime(year, 5, 25);
                switch (dt.DayOfWeek)
                {
                    // If the 25th is itself a Monday, go back a full week; e.g. May 25 Monday
                    // gives May 18.
                    case DayOfWeek.Monday:
                        dt = dt.AddDays(-7);
                        break;
                    case DayOfWeek.Tuesday:
                        // For Tuesday through Sunday, step back 1 to 6 days to reach the previous
                        // Monday.
                        dt = dt.AddDays(-1);
                        break;
                    case DayOfWeek.Wednesday:
                        dt = dt.AddDays(-2);
                        break;
                    case DayOfWeek.Thursday:
                        dt = dt.AddDays(-3);
                        break;
                    case DayOfWeek.Friday:
                        dt = dt.AddDays(-4);
                        break;
                    case DayOfWeek.Saturday:
                        dt = dt.AddDays(-5);
                        break;
                    case DayOfWeek.Sunday:
                        dt = dt.AddDays(-6);
                        break;
                    default:
                        break;
                }

                // The shift flag has no effect on this rule, since the result is always a Monday.
                return dt;
            }

            // Before 1952, it is the 24th, or the 25th when the 24th is a Sunday.
            dt = new DateTime(year, 5, 24);
            // Before 1952, a Sunday 24th moves to Monday the 25th.
            if (dt.DayOfWeek == DayOfWeek.Sunday)
            {
                dt = dt.AddDays(1);
            }

            return dt;
        }
    }
}
