using System;

namespace GalreNix
{
    /// <summary>
    /// One line of the sync-status list (Radius360XQuery.TableSyncDates): a table, its newest
    /// row's Updated (read by the query), the status row's LastModified, LastRun and Info, and the
    /// count of rows still waiting to be sent.
    /// </summary>
    public class TableSyncDate
    {
        public TableSyncDate()
        {
            TableName = "";
            LastModified = "";
            LastRun = "";
            Info = "";
            Updated = "";
            SyncIsVisible = false;
            Pendings = 0;
        }

        public string TableName { get; set; }
        public string LastModified { get; set; }
        public string LastRun { get; set; }
        public string Info { get; set; }
        public string Updated { get; set; }
        public bool SyncIsVisible { get; set; }
        public int Pendings { get; set; }
    }
}
