using System;

namespace GalreNix
{
    /// <summary>
    /// The device's copy of Radius360SyncStatus, one row per table with the same columns. The
    /// screens' GETs send its LastModified as If-Modified-Since and then stamp LastModified,
    /// LastRun and Info; "Reset transmit times" copies the server rows over it again.
    /// </summary>
    public class Radius360SyncStatusLocal : Radius360SyncStatus
    {
        public Radius360SyncStatusLocal() : base()
        {
            m_sTableName = "Radius360SyncStatusLocal";
            m_sAPITableName = "Radius360SyncStatusLocal";
            m_sHumanReadableName = "Radius360 Sync Status Local";
            m_sHumanReadablePluralName = "Radius360 Sync Status Locals";
        }
    }
}
