/*
 * Maps one renew-statistic record onto GenericItem's name-based field access. The constructor sets
 * the table and display names, gives each property an empty or zero default, and registers each
 * column with AddField by name and type. The Set overrides copy values for the registered string
 * and int names into the matching properties and then always call the base setter. The Get
 * overrides return the property for a known name and fall back to the base otherwise. Double and
 * long calls go straight to the base because no column of those types is registered.
 */
using System;

namespace GalreNix
{
    public class RMRenewStats : GenericItem
    {
        public RMRenewStats() : base ()
        {
            m_sTableName =              "RMRenewStats";     
            m_sAPITableName =           "RMRenewStats";     
            m_sHumanReadableName =      "Radius360 Renew Statistic";      
            m_sHumanReadablePluralName ="Radius360 Renew Statistics";

            progid =                    "";
            name =                      "";
            timestamp =                 "";
            status =                    0;
            percent =                   0;
            Updated =                   "";
            IsDeleted =                 0;
            Editted =                   0;

            // Each name registered here has a matching branch in the Set/Get override for its
            // declared type. A new field needs both the AddField call and those branches.
            AddField("progid", "string");
            AddField("name", "string");
            AddField("timestamp", "string");
            AddField("status", "int");
            AddField("percent", "int");
            AddField("Updated", "string");
            AddField("IsDeleted", "int");
            AddField("Editted", "int");
        }

        public string progid { set; get; }
        public string name { set; get; }
        public string timestamp { set; get; }
        public int status { set; get; }
        public int percent { set; get; }
        public string Updated { set; get; }
        public int IsDeleted { set; get; }
        public int Editted { set; get; }

        public override void SetDoubleValue(string sName, double dbValue)
        {
            base.SetDoubleValue(sName, dbValue);
        }
        public override void SetInt32Value(string sName, int nValue)
        {
            // Each test is a separate if rather than an else-if, and the base call runs for every
            // name, matched or not. For example, SetInt32Value("percent", 40) sets percent to 40
            // and then still calls the base.
            if (sName.CompareTo("status") == 0) this.status = nValue;
            if (sName.CompareTo("percent") == 0) this.percent = nValue;
            if (sName.CompareTo("IsDeleted") == 0) this.IsDeleted = nValue;
            if (sName.CompareTo("Editted") == 0) this.Editted = nValue;
            base.SetInt32Value(sName, nValue);
        }
        public override void SetInt64Value(string sName, long lValue)
        {
            base.SetInt64Value(sName, lValue);
        }
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("progid") == 0) this.progid = sValue;
            if (sName.CompareTo("name") == 0) this.name = sValue;
            if (sName.CompareTo("timestamp") == 0) this.timestamp = sValue;
            if (sName.CompareTo("Updated") == 0) this.Updated = sValue;
            base.SetStringValue(sName, sValue);
        }

        /// <summary>
        /// Known string names return their property, and any other name falls through to the base
        /// lookup.
        /// </summary>
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("progid") == 0) return progid;
            if (sName.CompareTo("name") == 0) return name;
            if (sName.CompareTo("timestamp") == 0) return timestamp;
            if (sName.CompareTo("Updated") == 0) return Updated;
            return base.GetStringValue(sName);
        }
        public override double GetDoubleValue(string sName)
        {
            return base.GetDoubleValue(sName);
        }
        public override long GetInt64Value(string sName)
        {
            return base.GetInt64Value(sName);
        }

        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("status") == 0) return status;
            if (sName.CompareTo("percent") == 0) return percent;
            if (sName.CompareTo("IsDeleted") == 0) return IsDeleted;
            if (sName.CompareTo("Editted") == 0) return Editted;
            return base.GetInt32Value(sName);
        }
    }
}
