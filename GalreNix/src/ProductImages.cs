/*
 * Models one synced product image row as a GenericItem, with identifier, description, file name,
 * folder id, a Base64Data string, edit and delete flags, and an Updated date kept as text and as
 * ticks. The constructor names the table and registers nine fields. The typed Set*Value overrides
 * store matching names and then forward to the base, and the Get*Value overrides return the
 * property or defer to it. ProductImageServer is a separate plain class holding an Id and most of
 * the same fields, without the GenericItem accessors.
 */
using System;
using System.Runtime.Serialization.Json;

namespace GalreNix
{
    public class ProductImages : GenericItem
    {
        public ProductImages()
        {
			m_sTableName = "ProductImages";
			m_sAPITableName = "ProductImages";
			m_sHumanReadableName = "Product Image";
			m_sHumanReadablePluralName = "Product Images";
			// The sync table name copies m_sTableName, so it follows any change to that line.
			m_sRadiusSyncTableName = m_sTableName;
			Identifier = "";
            Description = "";
            FileName = "";
            FolderMainId = "";
            Base64Data = "";
            Editted = 0;
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;
            AddField("Identifier", "string");
            AddField("Description", "string");
            AddField("FileName", "string");
            AddField("FolderMainId", "string");
            AddField("Base64Data", "string");
            AddField("Editted", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
        }

        /// <summary>
        /// No field here is registered as a double, so this override only forwards to the base;
        /// GetDoubleValue below does the same.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
            base.SetDoubleValue(sName, dbValue);
        }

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

        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }
            base.SetInt64Value(sName, lValue);
        }
        /// <summary>
        /// Checks all six names without else, so each call compares every literal before forwarding
        /// the value to the base class.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("Identifier") == 0)
            {
                Identifier = sValue;
            }
            if (sName.CompareTo("Description") == 0)
            {
                Description = sValue;
            }
            if (sName.CompareTo("FileName") == 0)
            {
                FileName = sValue;
            }
            if (sName.CompareTo("FolderMainId") == 0)
            {
                FolderMainId = sValue;
            }
            if (sName.CompareTo("Base64Data") == 0)
            {
                Base64Data = sValue;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                Updated = sValue;
            }
            base.SetStringValue(sName, sValue);
        }

        /// <summary>
        /// Returns at the first matching name. "Editted", "IsDeleted" and "lUpdated" are served by
        /// the Int32 and Int64 getters, not here; other names fall back to the base.
        /// </summary>
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("Identifier") == 0)
            {
                return Identifier;
            }
            if (sName.CompareTo("Description") == 0)
            {
                return Description;
            }
            if (sName.CompareTo("FileName") == 0)
            {
                return FileName;
            }
            if (sName.CompareTo("FolderMainId") == 0)
            {
                return FolderMainId;
            }
            if (sName.CompareTo("Base64Data") == 0)
            {
                return Base64Data;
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
            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }
            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Sets lUpdated from the Updated text; run it after Updated is loaded so the tick value
        /// matches.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        public String UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }

        public string Identifier { get; set; }

        public string Description { get; set; }

        public string FileName { get; set; }

        public string FolderMainId { get; set; }

        public string Base64Data { get; set; }
        public int Editted { get; set; }

        public string Updated { get; set; }
        public long lUpdated { get; set; }

        public int IsDeleted { get; set; }
    }
    /// <summary>
    /// Unlike ProductImages, this class does not derive from GenericItem and registers no fields.
    /// It adds Id and has no Editted or lUpdated. Its empty constructor leaves every string null
    /// and IsDeleted at 0.
    /// </summary>
    public class ProductImageServer
    {
        public ProductImageServer()
        {
            
        }    
     
        public string Id { get; set; }

        public string Identifier { get; set; }

        public string Description { get; set; }

        public string FileName { get; set; }

        public string FolderMainId { get; set; }

        public string Base64Data { get; set; }
     
        /// <summary>
        /// Updated is carried only as text here; this class has no tick field and no ConvertDates.
        /// </summary>
        public string Updated { get; set; }
    
        public int IsDeleted { get; set; }

    }
}
