/*
 * Defines a shipping method record with a name and an integer ship code, using the named-field
 * pattern shared with the other GenericItem classes. The constructor names the tables, defaults
 * the properties and registers seven columns. The typed setters and getters map names to
 * properties and hand every other name to the base. Updated is held both as text and as ticks, and
 * ConvertDates and UpdatedCalc convert between the two.
 */
using System;

namespace GalreNix
{
    public class ShipMethods : GenericItem
    {
        public ShipMethods()
        {
            m_sTableName = "ShipMethods";
            m_sAPITableName = "ShipMethods";
            m_sHumanReadableName = "Ship Method";
            m_sHumanReadablePluralName = "Ship Methods";

            // The sync table name follows the table name, which is also the API name.
            m_sRadiusSyncTableName = m_sTableName;

            Name = "";
            Identifier = "";
            // ShipCode starts at 0, and any int is later accepted without a range check.
            ShipCode = 0;
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;
            Editted = 0;
            

            AddField("Identifier", "string");
            AddField("Name", "string");
            AddField("ShipCode", "int");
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
        /// Uses separate if checks for ShipCode, IsDeleted and Editted, then always calls the base
        /// setter.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("ShipCode") == 0)
            {
                ShipCode = nValue;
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
        /// Stores the string as given for Identifier, Name and Updated, then passes it to the base.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("Identifier") == 0)
            {
                Identifier = sValue;
            }

            if (sName.CompareTo("Name") == 0)
            {
                Name = sValue;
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
            if (sName.CompareTo("Identifier") == 0)
            {
                return Identifier;
            }

            if (sName.CompareTo("Name") == 0)
            {
                return Name;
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
        /// ShipCode and the flag values come back exactly as stored.
        /// </summary>
        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("ShipCode") == 0)
            {
                return ShipCode;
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
        /// Overwrites lUpdated from the Updated text; Updated itself is not changed.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// Reads only lUpdated, so it matches Updated after ConvertDates.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }




        /// <summary>
        /// These names must match the AddField strings and the CompareTo checks exactly, since all
        /// named access is by string.
        /// </summary>
        public string Identifier { get; set; }
        public string Name { get; set; }
        public int ShipCode { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }
        public int IsDeleted { get; set; }
        public int Editted { get; set; }


    }
}
