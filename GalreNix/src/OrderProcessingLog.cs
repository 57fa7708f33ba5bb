/*
 * Holds one order processing log entry as a GenericItem record: a numeric Status, an event code,
 * notes, and two timestamps, EventTime and Updated, each kept as both text and ticks. The
 * constructor names the table, sets defaults and registers the field names with type tags. The
 * typed Set*Value overrides copy a named value into its property and always forward it to the
 * base, and the Get*Value overrides answer from the property or defer to the base. ConvertDates
 * fills both tick fields from their text, and the two *Calc methods format the ticks back into
 * text.
 */
using System;

namespace GalreNix
{
    public class OrderProcessingLog : GenericItem
    {
        /// <summary>
        /// The members take C#'s default values in order: Info is 0, Warning 1, Error 2 and Unknown
        /// 3. Nothing in this class converts between this enum and the int Status.
        /// </summary>
        public enum ProcessLogStatus
        {
            ProcessLogStatusInfo, ProcessLogStatusWarning, ProcessLogStatusError,
            ProcessLogStatusUnknown
        }


        public OrderProcessingLog()
        {
            m_sTableName = "OrderProcessingLog";
            m_sAPITableName = "OrderProcessingLog";
            m_sHumanReadableName = "Order Processing Log";
            m_sHumanReadablePluralName = "Order Processing Logs";

            // If Status is read as ProcessLogStatus, the default of 0 is ProcessLogStatusInfo.
            Status = 0;
            EventCode = "";
            EventTime = "";
            lEventTime = 0;
            Notes = "";
            Identifier = "";
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;
            Editted = 0;

            AddField("Status", "int");
            AddField("EventCode", "string");
            AddField("EventTime", "string");
            AddField("lEventTime", "long");
            AddField("Notes", "string");
            AddField("Identifier", "string");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
            AddField("Editted", "int");
        }

        /// <summary>
        /// This class has no double field, so every name goes straight to the base; GetDoubleValue
        /// below does the same.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {

            base.SetDoubleValue(sName, dbValue);
        }

        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("Status") == 0)
            {
                Status = nValue;
            }
            if (sName.CompareTo("IsDeleted") == 0)
            {
                IsDeleted = nValue;
            }
            if (sName.CompareTo("Editted") == 0)
            {
                Editted = nValue;
            }

            base.SetInt32Value(sName, nValue);
        }

        /// <summary>
        /// Both tick fields are set here directly and are not recomputed from EventTime or Updated.
        /// </summary>
        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }
            if (sName.CompareTo("lEventTime") == 0)
            {
                lEventTime = lValue;
            }

            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// Setting EventTime or Updated here leaves lEventTime and lUpdated unchanged until
        /// ConvertDates runs.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("EventCode") == 0)
            {
                EventCode = sValue;
            }
            if (sName.CompareTo("EventTime") == 0)
            {
                EventTime = sValue;
            }
            if (sName.CompareTo("Notes") == 0)
            {
                Notes = sValue;
            }
            if (sName.CompareTo("Identifier") == 0)
            {
                Identifier = sValue;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                Updated = sValue;
            }

            base.SetStringValue(sName, sValue);
        }

        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("EventCode") == 0)
            {
                return EventCode;
            }
            if (sName.CompareTo("EventTime") == 0)
            {
                return EventTime;
            }
            if (sName.CompareTo("Notes") == 0)
            {
                return Notes;
            }
            if (sName.CompareTo("Identifier") == 0)
            {
                return Identifier;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                return Updated;
            }
            return base.GetStringValue(sName);
        }

        public override double GetDoubleValue(String sName)
        {
            return base.GetDoubleValue(sName);
        }

        /// <summary>
        /// Only Status, IsDeleted and Editted are answered here; any other int name is left to the
        /// base.
        /// </summary>
        public override Int32 GetInt32Value(string sName)
        {
            if (sName.CompareTo("Status") == 0)
            {
                return Status;
            }
            if (sName.CompareTo("IsDeleted") == 0)
            {
                return IsDeleted;
            }
            if (sName.CompareTo("Editted") == 0)
            {
                return Editted;
            }
            return base.GetInt32Value(sName);
        }

        public override long GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }
            if (sName.CompareTo("lEventTime") == 0)
            {
                return lEventTime;
            }
            return base.GetInt64Value(sName);
        }


        public int Status { get; set; }
        public string EventCode { get; set; }
        public string EventTime { get; set; }
        public long lEventTime { get; set; }
        public string Notes { get; set; }
        public string Identifier { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }
        public int IsDeleted { get; set; }
        public int Editted { get; set; }

        /// <summary>
        /// Recomputes both tick fields from their text forms in one call. For example, after
        /// SetStringValue("EventTime", ...) followed by ConvertDates, GetInt64Value("lEventTime")
        /// returns the converted ticks.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
            lEventTime = LQDate.GetInt64TicksFromDateTime(EventTime);
        }

        /// <summary>
        /// Formats lEventTime as text without writing it back to EventTime.
        /// </summary>
        public string EventTimeCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lEventTime);
        }

        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }
    }
}
