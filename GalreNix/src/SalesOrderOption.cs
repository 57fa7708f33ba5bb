/*
 * Defines a named integer option record whose SQLite table key is the Name column. The constructor
 * names the tables, sets the primary key, fills defaults and registers seven columns. The typed
 * accessors map field names to properties and pass every other name to NonIdItem. The text Updated
 * date becomes ticks through ConvertDates and turns back into text through UpdatedCalc.
 */
using System;
using SQLite;

namespace GalreNix
{
    /// <summary>
    /// Derives from NonIdItem rather than GenericItem, and names its own key field in the
    /// constructor.
    /// </summary>
    public class SalesOrderOption : NonIdItem
    {
        public SalesOrderOption()
        {
            m_sTableName = "SalesOrderOption";
            m_sAPITableName = "SalesOrderOptions";
            m_sHumanReadableName = "Sales Order Option";
            m_sHumanReadablePluralName = "Sales Order Options";

            // The key is declared twice: here for the item layer, and by the [PrimaryKey]
            // attribute on Name for SQLite. Changing the key means changing both. Because Name is
            // the key, two options with the same Name cannot be stored as separate rows.
            m_sPrimaryKeyFieldName = "Name";
            m_sPrimaryKeyFieldType = "string";

            Identifier = "";
            Name = "";
            Value = 0;
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;
            Editted = 0;
            

            AddField("Identifier", "string");
            AddField("Name", "string");
            AddField("Value", "int");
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
        /// Value, IsDeleted and Editted are the only int columns. Every call, matched or not, also
        /// reaches the base setter.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("Value") == 0)
            {
                Value = nValue;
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
        /// lUpdated is the only long column; setting it does not change the Updated text.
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
        /// Setting Name changes this object's primary key value.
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
        /// Identifier, Name and Updated are answered here; every other name goes to the base.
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
        /// Value comes back exactly as stored, with no range applied.
        /// </summary>
        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("Value") == 0)
            {
                return Value;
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



        
        

        





        public override Int64 GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }
            

            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Overwrites lUpdated from the Updated text, which is the only date this class has.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// Reads lUpdated only, so it reflects Updated after ConvertDates.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }

        /// <summary>
        /// The SQLite PrimaryKey attribute marks Name as the table key, matching
        /// m_sPrimaryKeyFieldName.
        /// </summary>
        [PrimaryKey]
        public string Name { get; set; }
        public string Identifier { get; set; }
        public int Value { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }
        public int IsDeleted { get; set; }
        public int Editted { get; set; }


    }
}
