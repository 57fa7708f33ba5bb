/*
 * Maps one customer record onto typed properties and exposes them by field name through the
 * GenericItem accessor overrides, while CustomerServer is a plain property bag with its own Id and
 * no name-based access. The constructor sets the table, API, display and sync names, gives every
 * property an empty or zero default, and registers each field with AddField under a type tag of
 * "string", "int" or "long". Callers then move values in and out by name: each Set…Value override
 * assigns the matching property and then passes the same pair to the base class, and each
 * Get…Value override returns the matching property or falls back to the base. Within this class,
 * lUpdated follows the Updated text only when ConvertDates is called.
 */
using System;

namespace GalreNix
{
    public class Customer : GenericItem
    {
        /// <summary>
        /// Names are set first, then defaults, then the AddField registrations. Because every
        /// property starts as "" or zero, a getter returns an empty string rather than null before
        /// any value arrives.
        /// </summary>
        public Customer()
        {
            m_sTableName = "Customer";
            m_sAPITableName = "Customers";
            m_sHumanReadableName = "Customer";
            m_sHumanReadablePluralName = "Customers";
            // Copies the value m_sAPITableName holds at this point, so the sync name is also
            // "Customers". Changing the API name on the line above changes this one as well.
            m_sRadiusSyncTableName = m_sAPITableName;

            this.Name = "";
            this.Contact = "";
            this.Phone = "";
            this.Fax = "";
            this.Email = "";
            this.ShipToAddressee = "";
            this.ShipToAddressId = "";
            this.BillToCustomerId = "";
            this.BillToAddressee = "";
            this.BillToAddressId = "";
            this.DeliveryDays = "";
            this.Status = "";
            this.Notes = "";
            this.ShipToAttention = "";
            this.BillToAttention = "";
            this.AccountNumber = "";
            this.Identifier = "";
            this.ExportStatus = 0;
            this.TaxCodeId = "";
            this.TermsId = "";
            this.Editted = 0;
            this.Updated = "";
            this.lUpdated = 0;
            this.PriceListId = "";
            this.LiqLicense = "";
            this.CollectionTypeId = "";
            this.InventorySiteId = "";
            this.IsDeleted = 0;

            // The type tag passed to AddField matches the accessor pair that handles the field.
            // The "int" fields go through SetInt32Value/GetInt32Value, "long" lUpdated goes
            // through the Int64 pair, and everything else goes through the string pair. A new
            // field needs a property, a constructor default, an AddField entry and a branch in
            // both matching accessors, or name-based reads and writes of it reach only the base.
            AddField("Name", "string");
            AddField("Contact", "string");
            AddField("Phone", "string");
            AddField("Fax", "string");
            AddField("Email", "string");
            AddField("ShipToAddressee", "string");
            AddField("ShipToAddressId", "string");
            AddField("BillToCustomerId", "string");
            AddField("BillToAddressee", "string");
            AddField("BillToAddressId", "string");
            AddField("DeliveryDays", "string");
            AddField("Status", "string");
            AddField("Notes", "string");
            AddField("ShipToAttention", "string");
            AddField("BillToAttention", "string");
            AddField("AccountNumber", "string");
            AddField("Identifier", "string");
            AddField("ExportStatus", "int");
            AddField("TaxCodeId", "string");
            AddField("TermsId", "string");
            AddField("Editted", "int");
            AddField("Updated", "string");
            // Updated (text) and lUpdated (ticks) are registered as two separate fields, so both
            // are stored and either can be set independently of the other.
            AddField("lUpdated", "long");
            AddField("PriceListId", "string");
            AddField("LiqLicense", "string");
            AddField("CollectionTypeId", "string");
            AddField("InventorySiteId", "string");
            AddField("IsDeleted", "int");
        }

        public string Name { get; set; }
        public string Contact { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string ShipToAddressee { get; set; }
        public string ShipToAddressId { get; set; }
        public string BillToCustomerId { get; set; }
        public string BillToAddressee { get; set; }
        public string BillToAddressId { get; set; }
        public string DeliveryDays { get; set; }
        public string Status { get; set; }
        public string Notes { get; set; }
        public string ShipToAttention { get; set; }
        public string BillToAttention { get; set; }
        public string Identifier { get; set; }
        public string AccountNumber { get; set; }
        public int ExportStatus { get; set; }
        public string TaxCodeId { get; set; }
        public string TermsId { get; set; }
        public int Editted { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }
        public string PriceListId { get; set; }
        public string LiqLicense { get; set; }
        public string CollectionTypeId { get; set; }
        public string InventorySiteId { get; set; }
        public int IsDeleted { get; set; }



        /// <summary>
        /// Customer declares no double fields, so this override assigns nothing and every name goes
        /// straight to the base.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {

            base.SetDoubleValue(sName, dbValue);
        }

        /// <summary>
        /// The checks are separate ifs rather than else-ifs, so every comparison runs even after a
        /// match. Since the names differ, at most one property is assigned, and the base call runs
        /// for every name, matched or not.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            // String.CompareTo is a culture-sensitive, case-sensitive comparison, so
            // "exportstatus" matches nothing here and only reaches the base. A null sName throws
            // NullReferenceException at this first call.
            if (sName.CompareTo("ExportStatus") == 0)
            {
                ExportStatus = nValue;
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
        /// Writing lUpdated here does not touch the Updated text; the two meet only through
        /// ConvertDates and UpdatedCalc.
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
        /// Example: SetStringValue("Phone", "A1") runs all 24 comparisons, sets Phone on the third,
        /// leaves every other property as it was, then passes ("Phone", "A1") to the base as well.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("Name") == 0)
            {
                Name = sValue;
            }

            if (sName.CompareTo("Contact") == 0)
            {
                Contact = sValue;
            }

            if (sName.CompareTo("Phone") == 0)
            {
                Phone = sValue;
            }
            if (sName.CompareTo("Fax") == 0)
            {
                Fax = sValue;
            }
            if (sName.CompareTo("Email") == 0)
            {
                Email = sValue;
            }
            if (sName.CompareTo("ShipToAddressee") == 0)
            {
                ShipToAddressee = sValue;
            }
            if (sName.CompareTo("ShipToAddressId") == 0)
            {
                ShipToAddressId = sValue;
            }
            if (sName.CompareTo("BillToCustomerId") == 0)
            {
                BillToCustomerId = sValue;
            }
            if (sName.CompareTo("BillToAddressee") == 0)
            {
                BillToAddressee = sValue;
            }
            if (sName.CompareTo("BillToAddressId") == 0)
            {
                BillToAddressId = sValue;
            }
            if (sName.CompareTo("DeliveryDays") == 0)
            {
                DeliveryDays = sValue;
            }
            if (sName.CompareTo("Status") == 0)
            {
                Status = sValue;
            }
            if (sName.CompareTo("Notes") == 0)
            {
                Notes = sValue;
            }
            if (sName.CompareTo("ShipToAttention") == 0)
            {
                ShipToAttention = sValue;
            }
            if (sName.CompareTo("BillToAttention") == 0)
            {
                BillToAttention = sValue;
            }
            if (sName.CompareTo("AccountNumber") == 0)
            {
                AccountNumber = sValue;
            }
            if (sName.CompareTo("Identifier") == 0)
            {
                Identifier = sValue;
            }
            if (sName.CompareTo("TaxCodeId") == 0)
            {
                TaxCodeId = sValue;
            }
            if (sName.CompareTo("TermsId") == 0)
            {
                TermsId = sValue;
            }
            // Storing Updated here leaves lUpdated at its previous value until ConvertDates is
            // called.
            if (sName.CompareTo("Updated") == 0)
            {
                Updated = sValue;
            }
            if (sName.CompareTo("PriceListId") == 0)
            {
                PriceListId = sValue;
            }
            if (sName.CompareTo("LiqLicense") == 0)
            {
                LiqLicense = sValue;
            }
            if (sName.CompareTo("CollectionTypeId") == 0)
            {
                CollectionTypeId = sValue;
            }
            if (sName.CompareTo("InventorySiteId") == 0)
            {
                InventorySiteId = sValue;
            }

            base.SetStringValue(sName, sValue);
        }

        /// <summary>
        /// Unlike the setters, the getters return at the first match. Names not found here fall
        /// through to base.GetStringValue, including the int and long field names such as
        /// "ExportStatus" and "lUpdated".
        /// </summary>
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("Name") == 0)
            {
                return Name;
            }

            if (sName.CompareTo("Contact") == 0)
            {
                return Contact;
            }

            if (sName.CompareTo("Phone") == 0)
            {
                return Phone;
            }

            if (sName.CompareTo("Fax") == 0)
            {
                return Fax;
            }

            if (sName.CompareTo("Email") == 0)
            {
                return Email;
            }

            if (sName.CompareTo("ShipToAddressee") == 0)
            {
                return ShipToAddressee;
            }

            if (sName.CompareTo("ShipToAddressId") == 0)
            {
                return ShipToAddressId;
            }

            if (sName.CompareTo("BillToCustomerId") == 0)
            {
                return BillToCustomerId;
            }

            if (sName.CompareTo("BillToAddressee") == 0)
            {
                return BillToAddressee;
            }

            if (sName.CompareTo("BillToAddressId") == 0)
            {
                return BillToAddressId;
            }

            if (sName.CompareTo("DeliveryDays") == 0)
            {
                return DeliveryDays;
            }

            // Status is a string on Customer, so it is answered here and not by GetInt32Value.
            if (sName.CompareTo("Status") == 0)
            {
                return Status;
            }

            if (sName.CompareTo("Notes") == 0)
            {
                return Notes;
            }

            if (sName.CompareTo("ShipToAttention") == 0)
            {
                return ShipToAttention;
            }

            if (sName.CompareTo("BillToAttention") == 0)
            {
                return BillToAttention;
            }

            if (sName.CompareTo("AccountNumber") == 0)
            {
                return AccountNumber;
            }

            if (sName.CompareTo("Identifier") == 0)
            {
                return Identifier;
            }

            if (sName.CompareTo("TaxCodeId") == 0)
            {
                return TaxCodeId;
            }

            if (sName.CompareTo("TermsId") == 0)
            {
                return TermsId;
            }

            if (sName.CompareTo("Updated") == 0)
            {
                return Updated;
            }

            if (sName.CompareTo("PriceListId") == 0)
            {
                return PriceListId;
            }

            if (sName.CompareTo("LiqLicense") == 0)
            {
                return LiqLicense;
            }

            if (sName.CompareTo("CollectionTypeId") == 0)
            {
                return CollectionTypeId;
            }

            if (sName.CompareTo("InventorySiteId") == 0)
            {
                return InventorySiteId;
            }

            return base.GetStringValue(sName);
        }

        /// <summary>
        /// No double fields exist on Customer, so every name is answered by the base.
        /// </summary>
        public override double GetDoubleValue(string sName)
        {
            return base.GetDoubleValue(sName);
        }

        /// <summary>
        /// Only ExportStatus, Editted and IsDeleted are answered here; any other name, including
        /// string fields, goes to base.GetInt32Value.
        /// </summary>
        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("ExportStatus") == 0)
            {
                return ExportStatus;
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
        /// lUpdated is the only long field on Customer; every other name goes to the base.
        /// </summary>
        public override long GetInt64Value(string sName)
        {

            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }

            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Recomputes lUpdated from the Updated text through LQDate. Call it after Updated is
        /// loaded; until then lUpdated keeps whatever was last set, which is 0 straight from the
        /// constructor.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// Works in the opposite direction from ConvertDates: it renders lUpdated back to text and
        /// returns it without storing it, so Updated itself is unchanged.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }
    }

    /// <summary>
    /// A property-only form with its own Id and no field registration or name-based access. It has
    /// no lUpdated, Editted or PriceListId, and nothing here copies values between it and Customer.
    /// </summary>
    public class CustomerServer
    {
        /// <summary>
        /// Strings start empty and ints start at zero, so no string property of a fresh instance is
        /// null.
        /// </summary>
        public CustomerServer()
        {
            Id = "";
            this.Name = "";
            this.Contact = "";
            this.Phone = "";
            this.Fax = "";
            this.Email = "";
            this.ShipToAddressee = "";
            this.ShipToAddressId = "";
            this.BillToCustomerId = "";
            this.BillToAddressee = "";
            this.BillToAddressId = "";
            this.DeliveryDays = "";
            this.Status = "";
            this.Notes = "";
            this.ShipToAttention = "";
            this.BillToAttention = "";
            this.AccountNumber = "";
            this.Identifier = "";
            this.ExportStatus = 0;
            this.TaxCodeId = "";
            this.TermsId = "";
            this.LiqLicense = "";
            this.CollectionTypeId = "";
            Updated = "";
            this.CollectionTypeId = "";
            this.InventorySiteId = "";
            this.IsDeleted = 0;
        }


        public string Id { get; set; }
        public string Name { get; set; }
        public string Contact { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string ShipToAddressee { get; set; }
        public string ShipToAddressId { get; set; }
        public string BillToCustomerId { get; set; }
        public string BillToAddressee { get; set; }
        public string BillToAddressId { get; set; }
        public string DeliveryDays { get; set; }
        public string Status { get; set; }
        public string Notes { get; set; }
        public string ShipToAttention { get; set; }
        public string BillToAttention { get; set; }
        public string AccountNumber { get; set; }
        public string Identifier { get; set; }
        public int ExportStatus { get; set; }
        public string TaxCodeId { get; set; }
        public string TermsId { get; set; }
        public string Updated { get; set; }
        public string LiqLicense { get; set; }
        public string CollectionTypeId { get; set; }
        public string InventorySiteId { get; set; }
        public int IsDeleted { get; set; }
    }
}
