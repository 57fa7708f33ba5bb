/*
 * Gives Veterans Day as November 11. It starts in 1938, or in 1918 when nBase is nonzero. Years
 * that isYearValid rejects return DateTime.MinValue.
 */
using System;

namespace GalreNix
{
    /// <summary>
    /// Veterans Day
    /// </summary>
    public class VeteransDay : HolidayBase
    {
        public override int getFirstYear(int nBase)
        {
            return (nBase != 0) ? 1918 : 1938;
        }

        public override string getName()
        {
            return "Veterans Day";
        }

        public override DateTime when(int year, bool shift, int nBase)
        {
            if (!this.isYearValid(year, nBase))
            {
                return DateTime.MinValue;
            }

            // Passes false whatever the shift argument is, so a weekend date is never moved here.
            return this.shiftSatToFriSunToMon(new DateTime(year, 11, 11), false);
        }
    }
}
