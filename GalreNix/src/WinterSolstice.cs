/*
 * Computes the December solstice as a Julian Ephemeris Day from a polynomial in the year and
 * converts it to a DateTime, then applies the weekend shift. Only years 1000 to 3000 are computed.
 * Any other year gives DateTime.MinValue.
 */
using System;

namespace GalreNix
{
    /// <summary>
    /// Winter Solstice
    /// </summary>
    public class WinterSolstice : HolidayBase
    {
        public override int getFirstYear(int nBase)
        {
            return -10000;
        }

        public override string getName()
        {
            return "Winter Solstice";
        }

        public override DateTime when(int year, bool shift, int nBase)
        {
            if (!this.isYearValid(year, nBase))
            {
                return DateTime.MinValue;
            }

            if (year < 1000 || year > 3000)
            {
                return DateTime.MinValue;
            }

            // For 2000, x is 0 and JDE0 is 2451900.05952, which works out to December 21, 2000, at
            // about 13:26.
            double x = ((double)year - 2000) / 1000;
            double JDE0 = 2451900.05952 + 365242.74049 * x - 0.06223 * x * x - 0.00823 * x * x * x + 0.00032 * x * x * x * x;

            // Convert the Julian Date to a Gregorian date (works everywhere in those
            // centuries.
            double timet = JDE0 + .5 - 2440588.0;
            // Subtracting 2440587.5, the Julian Day of midnight on 1970-01-01, gives fractional
            // days since that midnight.
            var dateTime = new DateTime(1970, 1, 1);
            dateTime = dateTime.AddDays(timet);
            return this.shiftSatToFriSunToMon(dateTime, shift);
        }
    }
}
