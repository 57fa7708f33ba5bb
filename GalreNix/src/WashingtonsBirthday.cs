/*
 * Gives Washington's Birthday as the third Monday of February through ordinalOfnthXXXDay, from
 * 1796. Years that isYearValid rejects return DateTime.MinValue.
 */
using System;

namespace GalreNix
{
    /// <summary>
    /// Washington's Birthday, the third Monday of the month of February.
    /// </summary>
    public class WashingtonsBirthday : HolidayBase
    {
        public override int getFirstYear(int nBase)
        {
            return 1796;
        }

        public override string getName()
        {
            return "Washington's Birthday";
        }

        public override DateTime when(int year, bool shift, int nBase)
        {
            if (!this.isYearValid(year, nBase))
            {
                return DateTime.MinValue;
            }

            // With nBase zero, 1970 is the last year returned. Any nonzero nBase keeps returning
            // the Monday date.
            if (nBase == 0 && year >= 1971)
            {
                return DateTime.MinValue;
            }

            return this.ordinalOfnthXXXDay(3, DayOfWeek.Monday, year, 2);
        }
    }
}
