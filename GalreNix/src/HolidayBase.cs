using System;

namespace GalreNix
{
    /// <summary>
    /// A holiday knows its name, the first year it was kept and its date in a given year. nBase
    /// picks the calendar the rules follow (0 for the federal one).
    /// </summary>
    public abstract class HolidayBase
    {
        public abstract int getFirstYear(int nBase);

        public abstract string getName();

        public abstract DateTime when(int year, bool shift, int nBase);

        public bool isYearValid(int year, int nBase)
        {
            return year >= getFirstYear(nBase) && year >= DateTime.MinValue.Year && year <= DateTime.MaxValue.Year;
        }

        /// <summary>
        /// With shift, a Saturday moves to the Friday before and a Sunday to the Monday after.
        /// </summary>
        public DateTime shiftSatToFriSunToMon(DateTime dtDate, bool shift)
        {
            if (shift)
            {
                if (dtDate.DayOfWeek == DayOfWeek.Saturday)
                    return dtDate.AddDays(-1);
                if (dtDate.DayOfWeek == DayOfWeek.Sunday)
                    return dtDate.AddDays(1);
            }
            return dtDate;
        }

        /// <summary>
        /// The nth given weekday of the month (n from 1).
        /// </summary>
        public DateTime ordinalOfnthXXXDay(int n, DayOfWeek dayOfWeek, int year, int month)
        {
            DateTime dtFirst = new DateTime(year, month, 1);
            int nAhead = ((int)dayOfWeek - (int)dtFirst.DayOfWeek + 7) % 7;
            return dtFirst.AddDays(nAhead + 7 * (n - 1));
        }
    }
}
