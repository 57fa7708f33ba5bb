using System;
using System.Collections.Generic;

namespace GalreNix
{
    /// <summary>
    /// Reads and writes the r360stats rows of the program database, one a login.
    /// </summary>
    public class DBR360Stats
    {
        public DBR360Stats()
        {
        }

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
    }
}
