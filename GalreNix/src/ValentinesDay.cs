/*
 * Gives Valentine's Day as February 14, passed with the shift flag through shiftSatToFriSunToMon.
 * First year is 200. Years that isYearValid rejects return DateTime.MinValue.
 */
using System;

namespace GalreNix
{
    /// <summary>
    /// Valentine's Day.
    /// Can shift to avoid weekends.
    /// </summary>
    public class ValentinesDay : HolidayBase
    {
        public override int getFirstYear(int nBase)
        {
            return 200;
        }

    public override string getName()
        {
            return "Valentine's Day";
        }

        public override DateTime when(int year, bool shift, int nBase)
        {
            if (!this.isYearValid(year, nBase))
            {
                return DateTime.MinValue;
            }

            return this.shiftSatToFriSunToMon(new DateTime(year, 2, 14), shift);
        }
    }
}
