/*
 * Defines a record tying a DriverId to a CustomerId with a route sequence number, using the same
 * named-field pattern as the other GenericItem classes. The constructor sets the table names and
 * defaults and registers eight columns. The setters update the matching property and always pass
 * on to the base, and the getters return the first match or defer to the base. ConvertDates and
 * UpdatedCalc convert Updated between text and ticks.
 */
using System;

namespace GalreNix
{
    public class ScheduledDriver : GenericItem
    {
        public ScheduledDriver()
        {
            m_sTableName = "ScheduledDriver";
            // The API table name is singular and equal to the table name, unlike the plural API
            // names of SalesOrderLocal and ShipMethods.
            m_sAPITableName = "ScheduledDriver";
            m_sHumanReadableName = "Scheduled Driver";
            m_sHumanReadablePluralName = "Scheduled Drivers";

            // The sync table name follows the table name.
            m_sRadiusSyncTableName = m_sTableName;

            DriverId = "";
            CustomerId = "";
            // RouteSequence starts at 0, and any int is accepted later.
            RouteSequence = 0;
            Identifier = "";
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;
            Editted = 0;
            

            AddField("DriverId", "string");
            AddField("CustomerId", "string");
            AddField("RouteSequence", "int");
            AddField("Identifier", "string");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
            AddField("Editted", "int");
        }

        public override void SetDoubleValue(string sName, double dbValue)
        {
            
            base.SetDoubleValue(sName, dbValue);
        }

        /// <summary>
        /// Uses separate if checks for the three int columns, then always calls the base setter.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("RouteSequence") == 0)
            {
                RouteSequence = nValue;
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
        /// Setting the ticks leaves Updated unchanged until ConvertDates recomputes them.
        /// </summary>
        public override void SetInt64Value(string sName, Int64 lValue)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }
            

            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// Stores the string as given for the four text columns, then passes it to the base.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("DriverId") == 0)
            {
                DriverId = sValue;
            }

            if (sName.CompareTo("CustomerId") == 0)
            {
                CustomerId = sValue;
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






        /// <summary>
        /// Returns at the first match; every other name goes to base.GetStringValue.
        /// </summary>
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("DriverId") == 0)
            {
                return DriverId;
            }

            if (sName.CompareTo("CustomerId") == 0)
            {
                return CustomerId;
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



        public override double GetDoubleValue(string sName)
        {
            

            return base.GetDoubleValue(sName);
        }



        /// <summary>
        /// Values come back exactly as stored.
        /// </summary>
        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("RouteSequence") == 0)
            {
                return RouteSequence;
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



        
        

        





        /// <summary>
        /// Returns lUpdated as stored, which is 0 on a new object until it is set or converted.
        /// </summary>
        public override Int64 GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }
            

            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Overwrites lUpdated from the Updated text, so it must run after Updated is loaded.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// Reads only lUpdated, not the Updated text.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }




        /// <summary>
        /// The properties are declared after the methods; their names must match the AddField
        /// strings and the CompareTo checks exactly.
        /// </summary>
        public string DriverId { get; set; }
        public string CustomerId { get; set; }
        public int RouteSequence { get; set; }
        public string Identifier { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }
        public int IsDeleted { get; set; }
        public int Editted { get; set; }


    }
}
