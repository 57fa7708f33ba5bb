/*
 * Gives World AIDS Day as December 1, passed with the shift flag through shiftSatToFriSunToMon.
 * First year is 1988. Years that isYearValid rejects return DateTime.MinValue.
 */
using System;

namespace GalreNix
{
    /// <summary>
    /// World AIDS Day
    /// December 1.
    /// </summary>
    public class WorldAIDSDay : HolidayBase
    {
        public override int getFirstYear(int nBase)
        {
            return 1988;
        }

    public override string getName()
        {
            return "World AIDS Day";
        }

        public override DateTime when(int year, bool shift, int nBase)
        {
            if (!this.isYearValid(year, nBase))
            {
                return DateTime.MinValue;
            }

            return this.shiftSatToFriSunToMon(new DateTime(year, 12, 1), shift);
        }
    }
}
