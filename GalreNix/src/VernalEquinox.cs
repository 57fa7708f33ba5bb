/*
 * Computes the March equinox as a Julian Ephemeris Day from a polynomial in the year and converts
 * it to a DateTime, then applies the weekend shift. Only years 1000 to 3000 are computed. Any
 * other year gives DateTime.MinValue even if isYearValid accepts it.
 */
using System;

namespace GalreNix
{
    /// <summary>
    /// Vernal Equinox.
    /// Can shift to avoid weekends.
    /// </summary>
    public class VernalEquinox : HolidayBase
    {
        public override int getFirstYear(int nBase)
        {
            return -10000;
        }

        public override string getName()
        {
            return "Vernal Equinox";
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

            // x counts millennia from 2000. For 2000, x is 0 and JDE0 is 2451623.80984, which
            // works out to March 20, 2000, at about 07:26.
            double x = ((double)year - 2000) / 1000;
            double JDE0 = 2451623.80984 + 365242.37404 * x + 0.05169 * x * x - 0.00411 * x * x * x - 0.00057 * x * x * x * x;

            // Convert the Julian Date to a Gregorian date (works everywhere in those
            // centuries.
            double timet = JDE0 + .5 - 2440588.0;
            // Subtracting 2440587.5 (the Julian Day of midnight, 1970-01-01) gives fractional days
            // since that midnight, and the time of day is kept.
            var dateTime = new DateTime(1970, 1, 1);
            dateTime = dateTime.AddDays(timet);
            return this.shiftSatToFriSunToMon(dateTime, shift);
        }
    }
}
