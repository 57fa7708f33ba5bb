/*
 * Gives Utah Pioneer Day as July 24, passed with the shift flag through shiftSatToFriSunToMon.
 * First year is 1847. Years that isYearValid rejects return DateTime.MinValue.
 */
using System;

namespace GalreNix
{
    /// <summary>
    /// Implementation of Pioneer day in Utah.
    /// Only shifts on weekend.
    /// </summary>
    public class UtahPioneerDay : HolidayBase
    {
        public override int getFirstYear(int nBase)
        {
            return 1847;
        }

    public override string getName()
        {
            return "Utah Pioneer Day";
        }

        public override DateTime when(int year, bool shift, int nBase)
        {
            if (!this.isYearValid(year, nBase))
            {
                return DateTime.MinValue;
            }

            return this.shiftSatToFriSunToMon(new DateTime(year, 7, 24), shift);
        }
    }
}
