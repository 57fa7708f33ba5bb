/*
 * Asset is a GenericItem record whose fifteen registered fields are mirrored in typed properties,
 * so generic code can read and write them by name. The constructor sets the base table and display
 * names, gives every property an empty or zero default, and registers each field with its type
 * name through AddField. The Set*Value overrides copy a matching name into its property and then
 * always pass the call on to the base. The Get*Value overrides answer from the property and fall
 * back to the base only for unmatched names. ConvertDates fills the three long date fields from
 * their strings, and the *Calc methods turn those longs back into strings.
 */
using System;

namespace GalreNix
{
    public class Asset : GenericItem
    {
        /// <summary>
        /// Properties get their defaults before AddField runs, so each registered field already
        /// holds an empty string or zero rather than null. The type names passed to AddField
        /// ("string", "long", "int") match the typed Set and Get overrides that handle those fields
        /// below.
        /// </summary>
        public Asset()
        {
            m_sTableName = "Asset";
            m_sAPITableName = "Asset";
            m_sHumanReadableName = "Asset";
            m_sHumanReadablePluralName = "Assets";

            Identifier = "";
            ProductId = "";
            Name = "";
            LocationId = "";
            Placed = "";
            lPlaced = 0;
            Audited = "";
            lAudited = 0;
            ConditionId = "";
            DispositionId = "";
            DestinationId = "";
            Editted = 0;
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;

            AddField("Identifier", "string");
            AddField("ProductId", "string");
            AddField("Name", "string");
            AddField("LocationId", "string");
            AddField("Placed", "string");
            AddField("lPlaced", "long");
            AddField("Audited", "string");
            AddField("lAudited", "long");
            AddField("ConditionId", "string");
            AddField("DispositionId", "string");
            AddField("DestinationId", "string");
            AddField("Editted", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");

        }

        /// <summary>
        /// Asset has no double fields, so the call goes straight to the base, as GetDoubleValue
        /// does below.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
            base.SetDoubleValue(sName, dbValue);
        }
        public override void SetInt32Value(string sName, int nValue)
        {
            // A name matches only when CompareTo returns zero. The checks are separate ifs, but at
            // most one can match because the names differ. The base call below runs whether or not
            // a name matched, so the base receives every value as well.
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
        public override void SetInt64Value(string sName, long lValue)
        {
            // A value stored here for lPlaced, lAudited or lUpdated lasts only until ConvertDates
            // runs, because that method recomputes all three from their string counterparts.
            if (sName.CompareTo("lPlaced") == 0)
            {
                lPlaced = lValue;
            }

            if (sName.CompareTo("lAudited") == 0)
            {
                lAudited = lValue;
            }

            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }

            base.SetInt64Value(sName, lValue);
        }
        public override void SetStringValue(string sName, string sValue)
        {
            // Example: SetStringValue("Name", "Pump") sets Name to "Pump" and then forwards
            // ("Name", "Pump") to the base. A name such as "Notes" fails all ten checks and
            // reaches only the base.
            if (sName.CompareTo("Identifier") == 0)
            {
                Identifier = sValue;
            }

            if (sName.CompareTo("ProductId") == 0)
            {
                ProductId = sValue;
            }

            if (sName.CompareTo("Name") == 0)
            {
                Name = sValue;
            }

            if (sName.CompareTo("LocationId") == 0)
            {
                LocationId = sValue;
            }

            if (sName.CompareTo("Placed") == 0)
            {
                Placed = sValue;
            }

            if (sName.CompareTo("Audited") == 0)
            {
                Audited = sValue;
            }

            if (sName.CompareTo("ConditionId") == 0)
            {
                ConditionId = sValue;
            }

            if (sName.CompareTo("DispositionId") == 0)
            {
                DispositionId = sValue;
            }

            if (sName.CompareTo("DestinationId") == 0)
            {
                DestinationId = sValue;
            }

            if (sName.CompareTo("Updated") == 0)
            {
                Updated = sValue;
            }

            base.SetStringValue(sName, sValue);
        }

        public override string GetStringValue(string sName)
        {
            // Unlike the setters, each match returns at once, so the base is consulted only for
            // names not listed here.
            if (sName.CompareTo("Identifier") == 0)
            {
                return Identifier;
            }

            if (sName.CompareTo("ProductId") == 0)
            {
                return ProductId;
            }

            if (sName.CompareTo("Name") == 0)
            {
                return Name;
            }

            if (sName.CompareTo("LocationId") == 0)
            {
                return LocationId;
            }

            if (sName.CompareTo("Placed") == 0)
            {
                return Placed;
            }

            if (sName.CompareTo("Audited") == 0)
            {
                return Audited;
            }

            if (sName.CompareTo("ConditionId") == 0)
            {
                return ConditionId;
            }

            if (sName.CompareTo("DispositionId") == 0)
            {
                return DispositionId;
            }

            if (sName.CompareTo("DestinationId") == 0)
            {
                return DestinationId;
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

        public override long GetInt64Value(string sName)
        {
            if (sName.CompareTo("lPlaced") == 0)
            {
                return lPlaced;
            }

            if (sName.CompareTo("lAudited") == 0)
            {
                return lAudited;
            }

            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }

            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Rewrites lPlaced, lAudited and lUpdated from the current Placed, Audited and Updated
        /// strings, so it must run after those strings are set. Values stored directly in the long
        /// fields are overwritten.
        /// </summary>
        public override void ConvertDates()
        {
            lPlaced = LQDate.GetInt64TicksFromDateTime(Placed);
            lAudited = LQDate.GetInt64TicksFromDateTime(Audited);
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// Works in the opposite direction from ConvertDates, building text from lPlaced rather
        /// than returning the stored Placed string. The two can differ if only one side was
        /// changed.
        /// </summary>
        public string PlacedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lPlaced);
        }

        public string AuditedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lAudited);
        }

        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }

        public string Identifier { get; set; }
        public string ProductId { get; set; }
        public string Name { get; set; }
        public string LocationId { get; set; }
        /// <summary>
        /// Placed, Audited and Updated hold the string form of each date. lPlaced, lAudited and
        /// lUpdated hold the long form that ConvertDates computes from them.
        /// </summary>
        public string Placed { get; set; }
        public long lPlaced { get; set; }
        public string Audited { get; set; }
        public long lAudited { get; set; }
        public string ConditionId { get; set; }
        public string DispositionId { get; set; }
        public string DestinationId { get; set; }
        /// <summary>
        /// Editted and IsDeleted are plain ints registered as "int", and nothing here limits them
        /// to 0 or 1.
        /// </summary>
        public int Editted { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }
        public int IsDeleted { get; set; }
    }
}
