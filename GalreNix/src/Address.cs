/*
 * Holds an address record as a GenericItem, with location text, an identifier, a name and
 * sync-state fields. The constructor names its tables, starts every value at an empty string or
 * zero, and registers each field with AddField under the type it is read and written as. The
 * by-name setters and getters route a field name to the matching property and otherwise defer to
 * GenericItem. This lets generic code move values in and out without knowing the class.
 * ConvertDates turns the Updated text into lUpdated ticks, and UpdatedCalc turns those ticks back
 * into text.
 */
using System;

namespace GalreNix
{
    public class Address : GenericItem
    {
        /// <summary>
        /// The constructor sets the table names first, then the defaults, then the field list. The
        /// strings default to empty rather than null, so the getters below return "" for a fresh
        /// item until a caller stores something else.
        /// </summary>
        public Address()
        {
            m_sTableName = "Address";
            m_sAPITableName = "Addresses";
            m_sHumanReadableName = "Address";
            m_sHumanReadablePluralName = "Addresses";
            // This reuses the API table name, so it must stay after the line that sets
            // m_sAPITableName; here it becomes "Addresses". If it were moved earlier, it would
            // copy whatever m_sAPITableName held before.
            m_sRadiusSyncTableName = m_sAPITableName;

            City = "";
            County = "";
            State = "";
            PostalCode = "";
            Country = "";
            Latitude = "";
            Longitude = "";
            MainAddress = "";
            DeliveryPoint = "";
            Extension1 = "";
            Extension2 = "";
            Identifier = "";
            Name = "";
            Editted = 0;
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;

            // Each registered type matches the accessor pair that handles the field. "string"
            // names go through SetStringValue and GetStringValue, "int" names through the Int32
            // pair, and "long" names through the Int64 pair.
            AddField("City", "string");
            AddField("County", "string");
            AddField("State", "string");
            AddField("PostalCode", "string");
            AddField("Country", "string");
            AddField("Latitude", "string");
            AddField("Longitude", "string");
            AddField("MainAddress", "string");
            AddField("DeliveryPoint", "string");
            AddField("Extension1", "string");
            AddField("Extension2", "string");
            AddField("Identifier", "string");
            AddField("Name", "string");
            AddField("Editted", "int");
            // Updated holds the time as text and lUpdated holds the same moment as ticks. Both are
            // registered, and ConvertDates derives the second from the first.
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
        }

        #region Properties
        public string City
        {
            get;
            set;
        }


        public string County
        {
            get;
            set;
        }

        public string State
        {
            get;
            set;
        }

        public string PostalCode
        {
            get;
            set;
        }

        public string Country
        {
            get;
            set;
        }

        /// <summary>
        /// Coordinates are kept as strings, so this class does no numeric parsing or range check on
        /// them.
        /// </summary>
        public string Latitude
        {
            get;
            set;
        }

        public string Longitude
        {
            get;
            set;
        }

        public string MainAddress
        {
            get;
            set;
        }

        public string DeliveryPoint
        {
            get;
            set;
        }

        public string Extension1
        {
            get;
            set;
        }

        public string Extension2
        {
            get;
            set;
        }

        public string Identifier
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// This is an int flag registered as "int". The class only stores and returns it and never
        /// changes it on its own.
        /// </summary>
        public int Editted
        {
            get;
            set;
        }
        public string Updated
        {
            get;
            set;
        }
        /// <summary>
        /// This is the tick form of Updated. It is 0 until ConvertDates or SetInt64Value fills it.
        /// </summary>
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
        #endregion

        #region Set Functions
        /// <summary>
        /// No double fields are registered for Address, so every call goes straight to the base.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
            base.SetDoubleValue(sName, dbValue);
        }

        /// <summary>
        /// The checks are independent ifs, not else-if, and the base setter runs for every name,
        /// matched or not. A null sName throws at the first CompareTo.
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
        /// Only lUpdated is stored on the property, and the value is still passed to the base
        /// afterwards.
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
        /// String.CompareTo is culture-sensitive and case-sensitive, so "city" does not set City.
        /// Each property name is tested in turn, and the base always receives the value as well.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("City") == 0)
            {
                City = sValue;
            }
            if (sName.CompareTo("County") == 0)
            {
                County = sValue;
            }
            if (sName.CompareTo("State") == 0)
            {
                State = sValue;
            }
            if (sName.CompareTo("PostalCode") == 0)
            {
                PostalCode = sValue;
            }
            if (sName.CompareTo("Country") == 0)
            {
                Country = sValue;
            }
            if (sName.CompareTo("Latitude") == 0)
            {
                Latitude = sValue;
            }
            if (sName.CompareTo("Longitude") == 0)
            {
                Longitude = sValue;
            }
            if (sName.CompareTo("MainAddress") == 0)
            {
                MainAddress = sValue;
            }
            if (sName.CompareTo("DeliveryPoint") == 0)
            {
                DeliveryPoint = sValue;
            }
            if (sName.CompareTo("Extension1") == 0)
            {
                Extension1 = sValue;
            }
            if (sName.CompareTo("Extension2") == 0)
            {
                Extension2 = sValue;
            }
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
        #endregion

        #region Get Functions
        /// <summary>
        /// This returns on the first name that matches. A name none of these tests catches falls
        /// through to the base getter; for example, "Editted" is an int field and is answered by
        /// the base.
        /// </summary>
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("City") == 0)
            {
                return City;
            }
            if (sName.CompareTo("County") == 0)
            {
                return County;
            }
            if (sName.CompareTo("State") == 0)
            {
                return State;
            }
            if (sName.CompareTo("PostalCode") == 0)
            {
                return PostalCode;
            }
            if (sName.CompareTo("Country") == 0)
            {
                return Country;
            }
            if (sName.CompareTo("Latitude") == 0)
            {
                return Latitude;
            }
            if (sName.CompareTo("Longitude") == 0)
            {
                return Longitude;
            }
            if (sName.CompareTo("MainAddress") == 0)
            {
                return MainAddress;
            }
            if (sName.CompareTo("DeliveryPoint") == 0)
            {
                return DeliveryPoint;
            }
            if (sName.CompareTo("Extension1") == 0)
            {
                return Extension1;
            }
            if (sName.CompareTo("Extension2") == 0)
            {
                return Extension2;
            }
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
        /// lUpdated is the only Int64 field handled here.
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
        /// This covers the two int fields; any other name is answered by the base.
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
        #endregion

        /// <summary>
        /// This overwrites lUpdated from the current Updated text, so it has to run after Updated
        /// is set, for example after SetStringValue("Updated", ...). Otherwise lUpdated keeps its
        /// older value.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// This formats lUpdated back to text without touching Updated. The result reflects the
        /// last ConvertDates or SetInt64Value, not any later change to Updated.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }
    }
}
