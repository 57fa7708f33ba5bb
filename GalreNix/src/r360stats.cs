using System;

namespace GalreNix
{
    /// <summary>
    /// Per-user statistics table of the program database (selector 3), opened through
    /// MainLib.r360statsDB: one row a login, with the Id that the user has in the master database
    /// and when it was set. DBR360Stats reads and writes these rows.
    /// </summary>
    public class r360stats : GenericItem
    {
        public r360stats() : base()
        {
            m_sTableName =              "r360stats";
            m_sAPITableName =           "r360stats";
            m_sHumanReadableName =      "Radius360 Statistic";
            m_sHumanReadablePluralName ="Radius360 Statistics";

            loginusername =             "";
            userguid =                  "";
            Updated =                   "";
        }

        public string loginusername { set; get; }
        public string userguid { set; get; }
        public string Updated { set; get; }
    }
}
