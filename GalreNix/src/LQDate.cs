using System;
using System.Globalization;

namespace GalreNix
{
    /// <summary>
    /// Dates are kept as strings in the entities and as DateTime ticks in their l* columns, so
    /// that SQL can sort and compare them. An empty or unreadable date is 0 ticks, and 0 ticks
    /// is an empty string.
    /// </summary>
    public static class LQDate
    {
        public const string DATE_FORMAT      = "yyyy-MM-ddTHH:mm:ss";
        public const string HTTP_DATE_FORMAT = "ddd, dd MMM yyyy HH:mm:ss zzzz";

        public static long GetInt64TicksFromDateTime(string sDate)
        {
            if (String.IsNullOrEmpty(sDate))
                return 0;
            DateTime dtDate = ParseDateTime(sDate);
            return dtDate == DateTime.MinValue ? 0 : dtDate.Ticks;
        }

        public static string GetStringFromInt64DateTicks(long lTicks)
        {
            if (lTicks <= 0 || lTicks > DateTime.MaxValue.Ticks)
                return "";
            return new DateTime(lTicks).ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads the date as written, without moving it to another time zone; DateTime.MinValue
        /// when it can't be read.
        /// </summary>
        public static DateTime ParseDateTime(string sDate)
        {
            DateTime dtDate;
            if (!String.IsNullOrEmpty(sDate)
            &&  (DateTime.TryParse(sDate, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out dtDate)
              || DateTime.TryParse(sDate, CultureInfo.CurrentCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out dtDate)))
                return dtDate;
            return DateTime.MinValue;
        }

        /// <summary>
        /// Gives a stored date in the If-Modified-Since form; a date that can't be read becomes
        /// the epoch, so the server sends everything.
        /// </summary>
        public static string ChangeAltDateFormatUsingEpoch(string sDate)
        {
            DateTime dtDate = ParseDateTime(sDate);
            if (dtDate == DateTime.MinValue)
                dtDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return dtDate.ToString(HTTP_DATE_FORMAT, CultureInfo.InvariantCulture);
        }
    }
}
