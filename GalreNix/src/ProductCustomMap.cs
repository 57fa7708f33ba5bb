/*
 * Models one synced ProductCustomMap row that ties a product, by ProductId and ProductIdentifier,
 * to fifteen numbered ProductCustomNInfoId slots. It also carries Editted, IsDeleted and an
 * Updated date kept both as text and as ticks. The constructor names the table for GenericItem and
 * registers twenty-one fields by name and type. Values move in and out by field name: each
 * Set*Value override copies a matching value into its property and then always hands it to the
 * base class, and each Get*Value override returns the property or falls back to the base.
 */
using System;
using System.Runtime.Serialization.Json;

namespace GalreNix
{
    public class ProductCustomMap : GenericItem
    {
        public ProductCustomMap()
        {
            // The table, API and sync names all use the same string; the two human-readable names
            // are the singular and plural labels.
            m_sTableName = "ProductCustomMap";
            m_sAPITableName = "ProductCustomMap";
            m_sHumanReadableName = "Product Custom Map";
            m_sHumanReadablePluralName = "Product Custom Maps";
            m_sRadiusSyncTableName = m_sTableName;
            // Every string field starts empty rather than null, so GetStringValue returns an empty
            // string for any slot that was never set.
            ProductId = string.Empty;
            ProductIdentifier = string.Empty;
            ProductCustom1InfoId = string.Empty;
            ProductCustom2InfoId = string.Empty;
            ProductCustom3InfoId = string.Empty;
            ProductCustom4InfoId = string.Empty;
            ProductCustom5InfoId = string.Empty;
            ProductCustom6InfoId = string.Empty;
            ProductCustom7InfoId = string.Empty;
            ProductCustom8InfoId = string.Empty;
            ProductCustom9InfoId = string.Empty;
            ProductCustom10InfoId = string.Empty;
            ProductCustom11InfoId = string.Empty;
            ProductCustom12InfoId = string.Empty;
            ProductCustom13InfoId = string.Empty;
            ProductCustom14InfoId = string.Empty;
            ProductCustom15InfoId = string.Empty;
            // Editted, IsDeleted and lUpdated start at 0 and stay there until a value is set or
            // ConvertDates runs.
            Editted = 0;
            IsDeleted = 0;
            Updated = string.Empty;
            lUpdated = 0;
            // Each name must equal the literal its typed accessor compares, and the type string
            // picks that accessor. The seventeen id fields and Updated are "string", Editted and
            // IsDeleted are "int", and lUpdated is "long".
            AddField("ProductId", "string");
            AddField("ProductIdentifier", "string");
            AddField("ProductCustom1InfoId", "string");
            AddField("ProductCustom2InfoId", "string");
            AddField("ProductCustom3InfoId", "string");
            AddField("ProductCustom4InfoId", "string");
            AddField("ProductCustom5InfoId", "string");
            AddField("ProductCustom6InfoId", "string");
            AddField("ProductCustom7InfoId", "string");
            AddField("ProductCustom8InfoId", "string");
            AddField("ProductCustom9InfoId", "string");
            AddField("ProductCustom10InfoId", "string");
            AddField("ProductCustom11InfoId", "string");
            AddField("ProductCustom12InfoId", "string");
            AddField("ProductCustom13InfoId", "string");
            AddField("ProductCustom14InfoId", "string");
            AddField("ProductCustom15InfoId", "string");
            AddField("Editted", "int");
            AddField("IsDeleted", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
        }

        /// <summary>
        /// Both checks run on every call with no else between them; the names differ, so at most
        /// one assignment happens.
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
            // Runs for every name, so a name this class does not handle as an int, such as
            // "ProductId", still reaches the base while no property here changes.
            base.SetInt32Value(sName, nValue);
        }

        /// <summary>
        /// Only "lUpdated" is stored here; setting the ticks directly does not touch the Updated
        /// text.
        /// </summary>
        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }
            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// Returns the first matching property. IsDeleted is tested before Editted, which changes
        /// nothing because the names are distinct. Any other name is answered by the base class.
        /// </summary>
        public override int GetInt32Value(string sName)
        {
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
            return base.GetInt64Value(sName);
        }
        /// <summary>
        /// Walks all eighteen comparisons on every call, since none is followed by an else or a
        /// return. For example, SetStringValue("ProductCustom7InfoId", "x") assigns
        /// ProductCustom7InfoId at the ninth check, then still compares the remaining names before
        /// forwarding to the base.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("ProductId") == 0)
            {
                ProductId = sValue;
            }
            if (sName.CompareTo("ProductIdentifier") == 0)
            {
                ProductIdentifier = sValue;
            }
            if (sName.CompareTo("ProductCustom1InfoId") == 0)
            {
                ProductCustom1InfoId = sValue;
            }
            if (sName.CompareTo("ProductCustom2InfoId") == 0)
            {
                ProductCustom2InfoId = sValue;
            }
            if (sName.CompareTo("ProductCustom3InfoId") == 0)
            {
                ProductCustom3InfoId = sValue;
            }
            if (sName.CompareTo("ProductCustom4InfoId") == 0)
            {
                ProductCustom4InfoId = sValue;
            }
            if (sName.CompareTo("ProductCustom5InfoId") == 0)
            {
                ProductCustom5InfoId = sValue;
            }
            if (sName.CompareTo("ProductCustom6InfoId") == 0)
            {
                ProductCustom6InfoId = sValue;
            }
            if (sName.CompareTo("ProductCustom7InfoId") == 0)
            {
                ProductCustom7InfoId = sValue;
            }
            if (sName.CompareTo("ProductCustom8InfoId") == 0)
            {
                ProductCustom8InfoId = sValue;
            }
            if (sName.CompareTo("ProductCustom9InfoId") == 0)
            {
                ProductCustom9InfoId = sValue;
            }
            if (sName.CompareTo("ProductCustom10InfoId") == 0)
            {
                ProductCustom10InfoId = sValue;
            }
            if (sName.CompareTo("ProductCustom11InfoId") == 0)
            {
                ProductCustom11InfoId = sValue;
            }
            if (sName.CompareTo("ProductCustom12InfoId") == 0)
            {
                ProductCustom12InfoId = sValue;
            }
            if (sName.CompareTo("ProductCustom13InfoId") == 0)
            {
                ProductCustom13InfoId = sValue;
            }
            if (sName.CompareTo("ProductCustom14InfoId") == 0)
            {
                ProductCustom14InfoId = sValue;
            }
            if (sName.CompareTo("ProductCustom15InfoId") == 0)
            {
                ProductCustom15InfoId = sValue;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                Updated = sValue;
            }
            // Forwarded for every name, including ones just stored, so the base class is also
            // given the value.
            base.SetStringValue(sName, sValue);
        }

        /// <summary>
        /// Returns at the first equal name, so no later branch runs once one matches. A name
        /// outside these eighteen, including "Editted" or "lUpdated", goes to the base class.
        /// </summary>
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("ProductId") == 0)
            {
                return ProductId;

            }
            if (sName.CompareTo("ProductIdentifier") == 0)
            {
                return ProductIdentifier;
            }
            if (sName.CompareTo("ProductCustom1InfoId") == 0)
            {
                return ProductCustom1InfoId;
            }
            if (sName.CompareTo("ProductCustom2InfoId") == 0)
            {
                return ProductCustom2InfoId;
            }
            if (sName.CompareTo("ProductCustom3InfoId") == 0)
            {
                return ProductCustom3InfoId;
            }
            if (sName.CompareTo("ProductCustom4InfoId") == 0)
            {
                return ProductCustom4InfoId;
            }
            if (sName.CompareTo("ProductCustom5InfoId") == 0)
            {
                return ProductCustom5InfoId;
            }
            if (sName.CompareTo("ProductCustom6InfoId") == 0)
            {
                return ProductCustom6InfoId;
            }
            if (sName.CompareTo("ProductCustom7InfoId") == 0)
            {
                return ProductCustom7InfoId;
            }
            if (sName.CompareTo("ProductCustom8InfoId") == 0)
            {
                return ProductCustom8InfoId;
            }
            if (sName.CompareTo("ProductCustom9InfoId") == 0)
            {
                return ProductCustom9InfoId;
            }
            if (sName.CompareTo("ProductCustom10InfoId") == 0)
            {
                return ProductCustom10InfoId;
            }
            if (sName.CompareTo("ProductCustom11InfoId") == 0)
            {
                return ProductCustom11InfoId;
            }
            if (sName.CompareTo("ProductCustom12InfoId") == 0)
            {
                return ProductCustom12InfoId;
            }
            if (sName.CompareTo("ProductCustom13InfoId") == 0)
            {
                return ProductCustom13InfoId;
            }
            if (sName.CompareTo("ProductCustom14InfoId") == 0)
            {
                return ProductCustom14InfoId;
            }
            if (sName.CompareTo("ProductCustom15InfoId") == 0)
            {
                return ProductCustom15InfoId;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                return Updated;
            }
            return base.GetStringValue(sName);
        }
        /// <summary>
        /// Recomputes lUpdated from the Updated text through LQDate, overwriting any ticks set
        /// earlier through SetInt64Value.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// Formats lUpdated back to text without changing Updated, so the result may differ from
        /// Updated when the ticks were set separately.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }
        public string ProductId { get; set; }
        public string ProductIdentifier { get; set; }
        /// <summary>
        /// The fifteen slots are independent strings; the code fills and reads each one only
        /// through its own name.
        /// </summary>
        public string ProductCustom1InfoId { get; set; }

        public string ProductCustom2InfoId { get; set; }

        public string ProductCustom3InfoId { get; set; }

        public string ProductCustom4InfoId { get; set; }

        public string ProductCustom5InfoId { get; set; }

        public string ProductCustom6InfoId { get; set; }

        public string ProductCustom7InfoId { get; set; }

        public string ProductCustom8InfoId { get; set; }

        public string ProductCustom9InfoId { get; set; }

        public string ProductCustom10InfoId { get; set; }

        public string ProductCustom11InfoId { get; set; }

        public string ProductCustom12InfoId { get; set; }

        public string ProductCustom13InfoId { get; set; }

        public string ProductCustom14InfoId { get; set; }

        public string ProductCustom15InfoId { get; set; }

        public string Updated { get; set; }
        public int Editted { get; set; }

        public int IsDeleted { get; set; }

        /// <summary>
        /// Tick form of Updated, filled by ConvertDates or by SetInt64Value("lUpdated", ...).
        /// </summary>
        public long lUpdated { get; set; }
    }
}
