using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GalreNix
{
    /// <summary>
    /// A user's stats: the r360stats row of the program database, one a login, and the invoice
    /// numbers (InvoiceData.SetInvoiceNumberFromDBR): those of the user's driver row, its invoice
    /// prefix and the serial number of the last invoice made. A change of the serial number is
    /// stored for the next update.
    /// </summary>
    public class DBR360Stats
    {
        Driver m_driver;

        /// <summary>
        /// Makes sUserGUID the user Id of sLoginName's row, set at sUpdated (the row is added when
        /// the login has none).
        /// </summary>
        public void Set1UserNow(string sLoginName, string sUserGUID, string sUpdated)
        {
            List<r360stats> vStats = MainLib.r360statsDB.GetItemsFromIdOfField("loginusername", sLoginName);
            r360stats stats = (vStats != null && vStats.Count > 0) ? vStats[0] : new r360stats { loginusername = sLoginName };
            stats.userguid = sUserGUID;
            stats.Updated = sUpdated;
            MainLib.r360statsDB.SaveItem(stats);
        }

        public void FillInUserData(string sUserName)
        {
            m_driver = MainDefinitions.DriverDB.GetItemsFromIdOfField("Identifier", sUserName).FirstOrDefault() ?? Radius360XGlobal.GetDriver();
        }

        public string GetNextInvoiceNumber()
        {
            return m_driver.InvoicePrefix + (m_driver.InvoiceSerialNumber + 1).ToString(CultureInfo.InvariantCulture);
        }

        public void IncrementInvoiceNumber(string sUserName, string sUpdated)
        {
            SaveInvoiceSerialNumber(1, sUpdated);
        }

        public void DecrementInvoiceNumber(string sUserName, string sUpdated)
        {
            SaveInvoiceSerialNumber(-1, sUpdated);
        }

        void SaveInvoiceSerialNumber(int nStep, string sUpdated)
        {
            m_driver.InvoiceSerialNumber += nStep;
            m_driver.Editted = 1;
            m_driver.Updated = sUpdated;
            m_driver.ConvertDates();
            MainDefinitions.DriverDB.SaveItem(m_driver);
        }
    }
}
