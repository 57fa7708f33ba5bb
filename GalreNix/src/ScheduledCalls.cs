/*
 * Defines a scheduled call record that links a SalesCallId to rotation week, rotation day and
 * route sequence numbers. The constructor names the tables, defaults every property and registers
 * each column. The typed accessors match exact field names and fall back to GenericItem for the
 * rest. Updated is kept both as text and as ticks, and ConvertDates and UpdatedCalc convert
 * between the two.
 */
using System;

namespace GalreNix
{
    public class ScheduledCalls : GenericItem
    {
        public ScheduledCalls()
        {
            m_sTableName = "ScheduledCalls";
            m_sAPITableName = "ScheduledCalls";
            m_sHumanReadableName = "Scheduled Call";
            m_sHumanReadablePluralName = "Scheduled Calls";

            // The sync table name is the table name, which here also equals the API name.
            m_sRadiusSyncTableName = m_sTableName;

            SalesCallId = "";
            // The rotation and sequence numbers start at 0. No range is enforced anywhere in this
            // class, so any int is accepted.
            RotationWeek = 0;
            RotationDay = 0;
            RouteSequence = 0;
            Identifier = "";
            Editted = 0;
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;
            

            AddField("SalesCallId", "string");
            AddField("RotationWeek", "int");
            AddField("RotationDay", "int");
            AddField("RouteSequence", "int");
            AddField("Identifier", "string");
            AddField("Editted", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
        }

        public string SalesCallId { get; set; }
        public int RotationWeek { get; set; }
        public int RotationDay { get; set; }
        public int RouteSequence { get; set; }
        public string Identifier { get; set; }
        public int Editted { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }
        public int IsDeleted { get; set; }


        public override void SetDoubleValue(string sName, double dbValue)
        {
 
            base.SetDoubleValue(sName, dbValue);
        }

        /// <summary>
        /// Uses separate if checks, so each name is tested against every int column, and every call
        /// then goes on to the base setter.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("RotationWeek") == 0)
            {
                RotationWeek = nValue;
            }

            if (sName.CompareTo("RotationDay") == 0)
            {
                RotationDay = nValue;
            }

            if (sName.CompareTo("RouteSequence") == 0)
            {
                RouteSequence = nValue;
            }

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
        /// Setting the ticks leaves Updated unchanged until ConvertDates recomputes lUpdated from
        /// it.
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
        /// Stores the string as given for the three text columns, then passes it to the base.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("SalesCallId") == 0)
            {
                SalesCallId = sValue;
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
            if (sName.CompareTo("SalesCallId") == 0)
            {
                return SalesCallId;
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
        /// RotationWeek, RotationDay and RouteSequence come back exactly as stored.
        /// </summary>
        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("RotationWeek") == 0)
            {
                return RotationWeek;
            }

            if (sName.CompareTo("RotationDay") == 0)
            {
                return RotationDay;
            }

            if (sName.CompareTo("RouteSequence") == 0)
            {
                return RouteSequence;
            }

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
        /// Overwrites lUpdated from the Updated text; Updated itself is not changed.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// Reads only lUpdated, so it matches Updated after ConvertDates has run.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }




    }
}
