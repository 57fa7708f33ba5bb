/*
 * Plain data holder for an error entry with a string Id. It mirrors the text fields and IsDeleted
 * of AppErrorLogs, without tick values or Editted. Its constructor starts every string empty and
 * IsDeleted at zero, whereas the strings in AppErrorLogs start null.
 */
namespace GalreNix
{
    public class AppErrorLogsServer
    {
        public AppErrorLogsServer()
        {
            StackTrack = "";
            ExceptionMessage = "";
            MethordName = "";
            ViewName = "";
            TerritoryId = "";
            UserId = "";
            Id = "";            
            Inserted = "";
            Updated = "";
            IsDeleted = 0;
        }

        #region Properties
        public string StackTrack
        {
            get;
            set;
        }
        public string ExceptionMessage
        {
            get;
            set;
        }
        public string MethordName
        {
            get;
            set;
        }
        public string ViewName
        {
            get;
            set;
        }
        public string TerritoryId
        {
            get;
            set;
        }
        public string UserId
        {
            get;
            set;
        }
        public string Id
        {
            get;
            set;
        }
        /// <summary>
        /// The timestamps are kept only as text here.
        /// </summary>
        public string Inserted
        {
            get;
            set;
        }
        public string Updated
        {
            get;
            set;
        }
        public int IsDeleted
        {
            get;
            set;
        }
        #endregion

    }
}
