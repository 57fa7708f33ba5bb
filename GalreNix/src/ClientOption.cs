/*
 * Holds one client option record, with an index, a name, a message, an enum text and several
 * status values, and maps it between named typed fields and properties. The Int32, Int64 and
 * string overrides copy a matching value into its property before forwarding to GenericItem, and
 * the matching getters return the property or defer to GenericItem. The double overrides only
 * forward, because no double field is registered. ConvertDates derives lUpdated from Updated, and
 * UpdatedCalc formats it back.
 */
using System;
using System.Data.Common;

namespace GalreNix
{
    public class ClientOption : GenericItem
    {
        public ClientOption()
        {
            m_sTableName = "ClientOption";
            m_sAPITableName = "ClientOption";
            m_sHumanReadableName = "Client Option";
            m_sHumanReadablePluralName = "ClientOption";

            // OptionIndex, Name, Message and OptionEnum are not assigned here. The int starts at
            // 0, and the three strings stay null until SetStringValue sets them, so GetStringValue
            // can return null for them.
            Status = 0;
            Identifier = "";
            Editted = 0;
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;
            AdditionalStatus = 0;
            RequiredStatus = 0;

            // OptionIndex is registered and handled by SetInt32Value and GetInt32Value.
            AddField("OptionIndex", "int");
            AddField("Name", "string");
            AddField("Message", "string");
            AddField("OptionEnum", "string");
            AddField("Status", "int");
            // Identifier is registered and handled by SetStringValue and GetStringValue.
            AddField("Identifier", "string");
            AddField("Editted", "int");
            AddField("IsDeleted", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            // AdditionalStatus and RequiredStatus are ints alongside OptionIndex and Status;
            // together with Editted and IsDeleted, that makes six names the Int32 pair must match.
            AddField("AdditionalStatus", "int");
            AddField("RequiredStatus", "int");
        }

        /// <summary>
        /// Only forwards: no "double" field is registered, so there is nothing to copy.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
            base.SetDoubleValue(sName, dbValue);
        }

        /// <summary>
        /// Checks the six int names in turn and sets the one that matches; the base call follows
        /// for every name, matched or not.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("Status") == 0)
            {
                this.Status = nValue;
            }
            if (sName.CompareTo("OptionIndex") == 0)
            {
                this.OptionIndex = nValue;
            }
            if (sName.CompareTo("Editted") == 0)
            {
                this.Editted = nValue;
            }
            if (sName.CompareTo("IsDeleted") == 0)
            {
                this.IsDeleted = nValue;
            }
            if (sName.CompareTo("AdditionalStatus") == 0)
            {
                this.AdditionalStatus = nValue;
            }
            if (sName.CompareTo("RequiredStatus") == 0)
            {
                this.RequiredStatus = nValue;
            }
            base.SetInt32Value(sName, nValue);
        }

        /// <summary>
        /// lUpdated is the only long field, and it is copied before the base call.
        /// </summary>
        public override void SetInt64Value(string sName, Int64 lValue)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                this.lUpdated = lValue;
            }
            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// Setting Updated here does not refresh lUpdated; call ConvertDates afterwards so the two
        /// agree.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
           if (sName.CompareTo("Name") == 0)
           {
               this.Name = sValue;
           }
            if (sName.CompareTo("Message") == 0)
            {
                Message = sValue;
            }
            if (sName.CompareTo("OptionEnum") == 0)
            {
                OptionEnum = sValue;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                this.Updated = sValue;
            }
            if (sName.CompareTo("Identifier") == 0)
            {
                this.Identifier = sValue;
            }
            base.SetStringValue(sName, sValue);
        }
        /// <summary>
        /// Five string names come from properties. Any other name, including one whose casing
        /// differs, is answered by the base.
        /// </summary>
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("Name") == 0)
            {
                return Name;
            }
            if (sName.CompareTo("Message") == 0)
            {
                return Message;
            }
            if (sName.CompareTo("OptionEnum") == 0)
            {
                return OptionEnum;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                return Updated;
            }
            if (sName.CompareTo("Identifier") == 0)
            {
                return Identifier;
            }
            return base.GetStringValue(sName);
        }

        public override double GetDoubleValue(string sName)
        {
            return base.GetDoubleValue(sName);
        }
        /// <summary>
        /// Mirrors SetInt32Value name for name, so a value set through it reads back from the
        /// property.
        /// </summary>
        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("Status") == 0)
            {
                return Status;
            }
            if (sName.CompareTo("OptionIndex") == 0)
            {
                return OptionIndex;
            }
            if (sName.CompareTo("Editted") == 0)
            {
                return Editted;
            }
            if (sName.CompareTo("IsDeleted") == 0)
            {
                return IsDeleted;
            }
            if (sName.CompareTo("AdditionalStatus") == 0)
            {
                return AdditionalStatus;
            }
            if (sName.CompareTo("RequiredStatus") == 0)
            {
                return RequiredStatus;
            }
            return base.GetInt32Value(sName);
        }
        public override Int64 GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }

            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Parses the Updated text through LQDate into lUpdated. UpdatedCalc reads lUpdated, so it
        /// shows the new value only after this runs.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }

        public int OptionIndex { get; set; }
        public string Name { get; set; }
        public string Message { get; set; }
        public string OptionEnum { get; set; }
        public string Identifier { get; set; }

        public int Status { get; set; }
        public int Editted { get; set; }
        public string Updated { get; set; }
        public Int64 lUpdated { get; set; }
        public int IsDeleted { get; set; }
        public int AdditionalStatus { get; set; }
        public int RequiredStatus { get; set; }
    }
}
