using System;
using System.Threading.Tasks;

namespace GalreNix
{
    /// <summary>
    /// Piece of Radius360XGlobal: the dates of the cash sale's stop, and the tables that the
    /// payment and cash sale screens fetch for themselves.
    /// </summary>
    public partial class Radius360XGlobal
    {
        /// <summary>
        /// Now, moved on by the given years, months, days, hours, minutes and seconds, in the
        /// form of FormulateDate.
        /// </summary>
        public static string FormulateAddToDate(int nYears, int nMonths, int nDays, int nHours, int nMinutes, int nSeconds)
        {
            return FormulateDateGivenDate(DateTime.UtcNow.AddYears(nYears).AddMonths(nMonths).AddDays(nDays).AddHours(nHours).AddMinutes(nMinutes).AddSeconds(nSeconds));
        }

        /// <summary>
        /// Stores the server's rows of the tables (GetAllItems), which the full load and the update
        /// do not bring: the collection types of the payment page, the tax codes of the cash sale.
        /// Without a connection the device's rows stay.
        /// </summary>
        public static async Task RefreshTables(params GenericItem[] tables)
        {
            foreach (GenericItem table in tables)
            {
                string result = await HttpClientController.GetSResponseString(table.m_sAPITableName);
                if (!string.IsNullOrEmpty(result))
                {
                    HttpClientController.ModifiedDate_Reset(table.m_sTableName, result, "Refresh Count: ");
                }
            }
        }
    }
}
