/*
 * Defines the route record handled through GenericItem, plus RouteServer, a plain shape of the
 * same columns without the tick fields. Route's constructor names its tables, gives every property
 * an empty or zero default and registers twelve fields by name and type. Its Set and Get overrides
 * map those names to properties, with int, long and string each handled by their own pair. Dates
 * are kept twice: as text in StartTime, EndTime and Updated, and as Int64 ticks in lStartTime,
 * lEndTime and lUpdated. ConvertDates fills the ticks from the text, and the Calc methods turn
 * ticks back into text.
 */
using System;

namespace GalreNix
{
    public class Route : GenericItem
    {
        public Route() : base()
        {
            // Table, API, display and sync table names all reuse "Route"; only the plural name
            // differs.
            m_sTableName             = "Route";
            m_sAPITableName          = m_sTableName;
            m_sHumanReadableName     = m_sTableName;
            m_sHumanReadablePluralName = "Routes";
            m_sRadiusSyncTableName   = m_sTableName;

            TerritoryId                      ="";
            UserId                     ="";
            StartTime                        ="";
            lStartTime                       =0;
            EndTime                          ="";
            lEndTime                         =0;
            Status                           =0;
            Identifier                       ="";
            Editted                          =0;
            Updated                          ="";
            lUpdated                         =0;
            IsDeleted                        =0;

            // Each name registered here has a branch in the override matching its declared type.
            // String names are in the string pair, long names in the Int64 pair and int names in
            // the Int32 pair.
            AddField("TerritoryId", "string");
            AddField("UserId", "string");
            AddField("StartTime", "string");
            AddField("lStartTime", "long");
            AddField("EndTime", "string");
            AddField("lEndTime", "long");
            AddField("Status", "int");
            AddField("Identifier", "string");
            AddField("Editted", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");

        }

        public override void SetDoubleValue(string sName, double dbValue)
        {
            base.SetDoubleValue(sName, dbValue);
        }
        public override void SetInt32Value(string sName, Int32 nValue)
        {
            // Separate if tests mean each name sets at most one property, and the base setter then
            // runs for every name.
            if (sName.CompareTo("Status") == 0) this.Status = nValue;
            if (sName.CompareTo("Editted") == 0) this.Editted = nValue;
            if (sName.CompareTo("IsDeleted") == 0) this.IsDeleted = nValue;
            base.SetInt32Value(sName, nValue);
        }
        /// <summary>
        /// Tick values can also be set directly through this setter, without going through
        /// ConvertDates. Every call still reaches the base.
        /// </summary>
        public override void SetInt64Value(string sName, Int64 lValue)
        {
            if (sName.CompareTo("lStartTime") == 0) this.lStartTime = lValue;
            if (sName.CompareTo("lEndTime") == 0) this.lEndTime = lValue;
            if (sName.CompareTo("lUpdated") == 0) this.lUpdated = lValue;
            base.SetInt64Value(sName, lValue);
        }
        /// <summary>
        /// Identifier is registered as a field and is handled by name here and in
        /// GetStringValue, like the other string fields.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("TerritoryId") == 0) this.TerritoryId = sValue;
            if (sName.CompareTo("UserId") == 0) this.UserId = sValue;
            if (sName.CompareTo("StartTime") == 0) this.StartTime = sValue;
            if (sName.CompareTo("EndTime") == 0) this.EndTime = sValue;
            if (sName.CompareTo("Updated") == 0) this.Updated = sValue;
            if (sName.CompareTo("Identifier") == 0) this.Identifier = sValue;
            base.SetStringValue(sName, sValue);
        }

        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("TerritoryId") == 0) return TerritoryId;
            if (sName.CompareTo("UserId") == 0) return UserId;
            if (sName.CompareTo("StartTime") == 0) return StartTime;
            if (sName.CompareTo("EndTime") == 0) return EndTime;
            if (sName.CompareTo("Updated") == 0) return Updated;
            if (sName.CompareTo("Identifier") == 0) return Identifier;
            return base.GetStringValue(sName);
        }
        public override double GetDoubleValue(string sName)
        {
            return base.GetDoubleValue(sName);
        }

        public override Int32 GetInt32Value(string sName)
        {
            // Status, Editted and IsDeleted are the only int names handled here, and other names
            // go to the base.
            if (sName.CompareTo("Status") == 0) return Status;
            if (sName.CompareTo("Editted") == 0) return Editted;
            if (sName.CompareTo("IsDeleted") == 0) return IsDeleted;
            return base.GetInt32Value(sName);
        }
        public override Int64 GetInt64Value(string sName)
        {
            if (sName.CompareTo("lStartTime") == 0) return lStartTime;
            if (sName.CompareTo("lEndTime") == 0) return lEndTime;
            if (sName.CompareTo("lUpdated") == 0) return lUpdated;
            return base.GetInt64Value(sName);
        }
        /// <summary>
        /// Recomputes all three tick fields from their text copies, overwriting any values set
        /// through SetInt64Value. For example, after StartTime changes, lStartTime keeps its old
        /// value until this runs again.
        /// </summary>
        public override void ConvertDates()
        {
            lStartTime = LQDate.GetInt64TicksFromDateTime(StartTime);
            lEndTime = LQDate.GetInt64TicksFromDateTime(EndTime);
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }
        /// <summary>
        /// Reads only lStartTime, so it reflects the ticks as last set or converted, not the
        /// current StartTime text.
        /// </summary>
        public string StartTimeCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lStartTime);
        }
        /// <summary>
        /// Same rule as StartTimeCalc, for lEndTime.
        /// </summary>
        public string EndTimeCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lEndTime);
        }
        /// <summary>
        /// Same rule, for lUpdated.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }

        public string TerritoryId     { set; get; }
        public string UserId    { set; get; }
        public string StartTime       { set; get; }
        public Int64 lStartTime      { set; get; }
        public string EndTime         { set; get; }
        public Int64 lEndTime        { set; get; }
        public Int32 Status          { set; get; }
        public string Identifier      { set; get; }
        public Int32 Editted         { set; get; }
        public string Updated         { set; get; }
        public Int64 lUpdated        { set; get; }
        public Int32 IsDeleted       { set; get; }

    }

    // this is so Json does not die
    public class RouteServer 
    {
        /// <summary>
        /// It has Id but no tick fields, no Editted and no table names. All strings start empty and
        /// all ints start at zero.
        /// </summary>
        public RouteServer()
        {
            Id            =  "";           
            TerritoryId           =  "";        
            UserId          =  "";       
            StartTime             =  "";          
            EndTime               =  "";            
            Status                =  0;             
            Identifier            =  "";            
            Updated               =  "";            
            IsDeleted             =  0;        
        }

        public string Id                    { set; get; }                
        public string TerritoryId           { set; get; }          
        public string UserId          { set; get; }       
        public string StartTime             { set; get; }          
        public string EndTime               { set; get; }          
        public Int32 Status                { set; get; }              
        public string Identifier            { set; get; }          
        public string Updated               { set; get; }          
        public Int32 IsDeleted             { set; get; }     
    }
}
