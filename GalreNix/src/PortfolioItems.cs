/*
 * Holds one link between a portfolio and a product as a GenericItem, storing PortfolioId and
 * ProductId together with Identifier, Updated in text and tick form, and the deleted and edited
 * flags. Named values pass through the typed Set*Value overrides into properties and then on to
 * the base, and the Get*Value overrides read them back or defer to the base. ConvertDates and
 * UpdatedCalc convert between Updated and lUpdated.
 */
using System;

namespace GalreNix 
{
    public class PortfolioItems : GenericItem
    {
        public PortfolioItems()
        {
            m_sTableName = "PortfolioItems";
            m_sAPITableName = "PortfolioItems";
            m_sHumanReadableName = "PortfolioItem";
            m_sHumanReadablePluralName = "PortfolioItems";

            // PortfolioId and ProductId get no default here, so they read as null until they are
            // set.
            Identifier = "";
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0; 
            Editted = 0; 

            // Six names are registered, including the two link ids. The int and long tags match
            // the overrides that handle IsDeleted, Editted and lUpdated.
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("PortfolioId", "string");
            AddField("ProductId", "string");
            AddField("IsDeleted", "int");
            AddField("Editted", "int");
        }

        /// <summary>
        /// This class has no double field, so this method and GetDoubleValue pass every name to the
        /// base.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
            
            base.SetDoubleValue(sName, dbValue);
        }

        public override void SetInt32Value(string sName, int nValue)
        {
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

        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }

            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// Each name is tested without else, and the base setter runs on every call. Setting
        /// Updated leaves lUpdated as it was.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("Identifier") == 0)
            {
                Identifier = sValue;
            }
            if (sName.CompareTo("PortfolioId") == 0)
            {
                PortfolioId = sValue;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                Updated = sValue;
            }
            if (sName.CompareTo("ProductId") == 0)
            {
                ProductId = sValue;
            }
            
            base.SetStringValue(sName, sValue);
        }

        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("Identifier") == 0)
            {
                return Identifier;
            }
            if (sName.CompareTo("PortfolioId") == 0)
            {
                return PortfolioId;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                return Updated;
            }
            if (sName.CompareTo("ProductId") == 0)
            {
                return ProductId;
            }
            return base.GetStringValue(sName);
        }

        public override double GetDoubleValue(String sName)
        {
            return base.GetDoubleValue(sName);
        }

        public override Int32 GetInt32Value(string sName)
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


        public string PortfolioId { get; set; }
        public string ProductId { get; set; }

        public string Identifier { get; set; } 
        public long lUpdated { get; set; } 
        public string Updated { get; set; }
        public int IsDeleted { get; set; } 
        public int Editted { get; set; }

        /// <summary>
        /// Overwrites lUpdated from the current Updated text.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }
    }
}
