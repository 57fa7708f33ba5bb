using System;

namespace GalreNix
{
    /// <summary>
    /// Sync status of one table as the server reports it: when its data last changed
    /// (LastModified), when the sync last ran (LastRun) and a note (Info). The full download
    /// replaces the whole table; Radius360SyncStatusLocal holds the device's own copy.
    /// </summary>
    public class Radius360SyncStatus : GenericItem
    {
        public Radius360SyncStatus() : base()
        {
            m_sTableName = "Radius360SyncStatus";
            m_sAPITableName = "Radius360SyncStatus";
            m_sHumanReadableName = "Radius360 Sync Status";
            m_sHumanReadablePluralName = "Radius360 Sync Statuses";

            TableName = "";
            LastModified = "";
            LastRun = "";
            Info = "";
            Updated = "";
            lUpdated = 0;

            AddField("TableName", "string");
            AddField("LastModified", "string");
            AddField("LastRun", "string");
            AddField("Info", "string");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
        }

        public string TableName { get; set; }
        public string LastModified { get; set; }
        public string LastRun { get; set; }
        public string Info { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }

        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0) lUpdated = lValue;
            base.SetInt64Value(sName, lValue);
        }

        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("TableName") == 0) TableName = sValue;
            if (sName.CompareTo("LastModified") == 0) LastModified = sValue;
            if (sName.CompareTo("LastRun") == 0) LastRun = sValue;
            if (sName.CompareTo("Info") == 0) Info = sValue;
            if (sName.CompareTo("Updated") == 0) Updated = sValue;
            base.SetStringValue(sName, sValue);
        }

        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("TableName") == 0) return TableName;
            if (sName.CompareTo("LastModified") == 0) return LastModified;
            if (sName.CompareTo("LastRun") == 0) return LastRun;
            if (sName.CompareTo("Info") == 0) return Info;
            if (sName.CompareTo("Updated") == 0) return Updated;
            return base.GetStringValue(sName);
        }

        public override long GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0) return lUpdated;
            return base.GetInt64Value(sName);
        }

        //
        // ConvertDates
        //
        // Call after getting updates from the server to update the int64 with the appropriate datetime
        //
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }
    }
}
