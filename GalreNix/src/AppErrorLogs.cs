/*
 * Holds an error entry as a GenericItem: exception text, stack trace, method and view names,
 * territory, user and two timestamps. Only Editted and IsDeleted are registered with AddField and
 * handled by the Int32 accessors. The string properties have no by-name routing here and start
 * null. ConvertDates turns Inserted and Updated into tick values, and UpdatedCalc formats lUpdated
 * back to text.
 */
using System;

namespace GalreNix
{
    public class AppErrorLogs : GenericItem
    {
        public AppErrorLogs()
        {
            m_sTableName = "AppErrorLogs";
            // The table and API names differ here: "AppErrorLogs" for the table and "AppErrorLog"
            // for the API.
            m_sAPITableName = "AppErrorLog";
            m_sHumanReadableName = "AppErrorLogs";
            m_sHumanReadablePluralName = "AppErrorLogs";
            AddField("Editted", "int");
            AddField("IsDeleted", "int");
        }

        /// <summary>
        /// Every name reaches the base setter, whether it matched here or not.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("Editted") == 0)
            {
                Editted = nValue;
            }
            if (sName.CompareTo("IsDeleted") == 0)
            {
                IsDeleted = nValue;
            }
            base.SetInt32Value(sName, nValue);
        }

        /// <summary>
        /// This handles only the two int flags; any other name is answered by the base.
        /// </summary>
        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("Editted") == 0)
            {
                return Editted;
            }
            if (sName.CompareTo("IsDeleted") == 0)
            {
                return IsDeleted;
            }
            return base.GetInt32Value(sName);
        }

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
        public int Editted
        {
            get;
            set;
        }

        public Int64 lInserted
        {
            get;
            set;
        }
        public Int64 lUpdated
        {
            get;
            set;
        }

        public int IsDeleted
        {
            get;
            set;
        }
        /// <summary>
        /// Both tick values are overwritten from the current strings, so set Inserted and Updated
        /// first.
        /// </summary>
        public override void ConvertDates()
        {
            lInserted = LQDate.GetInt64TicksFromDateTime(Inserted);
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// Returns the text form of lUpdated.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }
    }
}
