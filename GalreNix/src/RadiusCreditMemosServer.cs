/*
 * Models a credit memo in two shapes: CreditMemo, a GenericItem whose fields can be read and
 * written by name, and CreditMemoServer, a plain record of properties. CreditMemo's constructor
 * names its tables, gives each property an empty or zero start value and registers every field
 * with a type tag. Its typed Set overloads store a matching field and always pass the call to the
 * base, its Get overloads return the first match or defer to the base, and ConvertDates derives
 * three tick fields from their text dates. CreditMemoServer has no base class or name lookup, and
 * it adds an Id.
 */
using System;

namespace GalreNix
{
    public class CreditMemo : GenericItem
    {
        public CreditMemo() : base()
        {
            m_sTableName = "CreditMemo";
            m_sAPITableName = "CreditMemo";
            m_sHumanReadableName = "Credit Memo";
            m_sHumanReadablePluralName = "Credit Memos";
            // The sync table name is the plural CreditMemos, unlike the singular local and API
            // names.
            m_sRadiusSyncTableName = "CreditMemos";

            CustomerId = "";
            RadiusMemoNumber = "";
            ClientMemoNumber = "";
            PONumber = "";
            Status = 0;
            TotalAmount = 0.00;
            ShipDate = "";
            lShipDate = 0;
            ShipMethodId = "";
            TxnDate = "";
            lTxnDate = 0;
            Identifier = "";
            Editted = 0;
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;
            TermsId = "";
            SalesRepId = "";

            // Eighteen fields are registered, each with the tag of the overload that handles it. A
            // new field needs its property, start value, registration and both overloads kept in
            // step.
            this.AddField("CustomerId", "string");
            this.AddField("RadiusMemoNumber", "string");
            this.AddField("ClientMemoNumber", "string");
            this.AddField("PONumber", "string");
            this.AddField("Status", "int");
            this.AddField("ShipDate", "string");
            this.AddField("TotalAmount", "double");
            this.AddField("lShipDate", "long");
            this.AddField("ShipMethodId", "string");
            this.AddField("TxnDate", "string");
            this.AddField("lTxnDate", "long");
            this.AddField("Identifier", "string");
            this.AddField("Editted", "int");
            this.AddField("Updated", "string");
            this.AddField("lUpdated", "long");
            this.AddField("IsDeleted", "int");
            this.AddField("TermsId", "string");
            this.AddField("SalesRepId", "string");
        }

        /// <summary>
        /// TotalAmount is the only double field. It is stored as given and is not summed from any
        /// line items in this class.
        /// </summary>
        public override void SetDoubleValue(String sName, Double dbValue)
        {
            if (sName.CompareTo("TotalAmount") == 0)
            {
                TotalAmount = dbValue;
            }

            base.SetDoubleValue(sName, dbValue);
        }

        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("Status") == 0)
            {
                Status = nValue;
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
        /// Three tick fields are handled here, and each is overwritten by ConvertDates from its
        /// text date.
        /// </summary>
        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lShipDate") == 0)
            {
                lShipDate = lValue;
            }

            if (sName.CompareTo("lTxnDate") == 0)
            {
                lTxnDate = lValue;
            }

            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }

            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// Covers all eleven registered string fields. Values are stored as given, null included,
        /// before the call goes on to the base.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("CustomerId") == 0)
            {
                CustomerId = sValue;
            }
            if (sName.CompareTo("RadiusMemoNumber") == 0)
            {
                RadiusMemoNumber = sValue;
            }
            if (sName.CompareTo("PONumber") == 0)
            {
                PONumber = sValue;
            }
            if (sName.CompareTo("ClientMemoNumber") == 0)
            {
                ClientMemoNumber = sValue;
            }
            if (sName.CompareTo("ShipDate") == 0)
            {
                ShipDate = sValue;
            }
            if (sName.CompareTo("ShipMethodId") == 0)
            {
                ShipMethodId = sValue;
            }
            if (sName.CompareTo("TxnDate") == 0)
            {
                TxnDate = sValue;
            }
            if (sName.CompareTo("Identifier") == 0)
            {
                Identifier = sValue;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                Updated = sValue;
            }
            if (sName.CompareTo("SalesRepId") == 0)
            {
                SalesRepId = sValue;
            }
            if (sName.CompareTo("TermsId") == 0)
            {
                TermsId = sValue;
            }

            base.SetStringValue(sName, sValue);
        }

        /// <summary>
        /// CreditMemo declares no bool fields, so this method and GetBoolValue only hand the call
        /// to the base.
        /// </summary>
        public override void SetBoolValue(string sName, bool bValue)
        {
            base.SetBoolValue(sName, bValue);
        }

        /// <summary>
        /// Returns at the first match and sends unknown names to base.GetStringValue. A null sName
        /// throws at the first CompareTo.
        /// </summary>
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("CustomerId") == 0)
            {
                return CustomerId;
            }
            if (sName.CompareTo("RadiusMemoNumber") == 0)
            {
                return RadiusMemoNumber;
            }
            if (sName.CompareTo("PONumber") == 0)
            {
                return PONumber;
            }
            if (sName.CompareTo("ClientMemoNumber") == 0)
            {
                return ClientMemoNumber;
            }
            if (sName.CompareTo("ShipDate") == 0)
            {
                return ShipDate;
            }
            if (sName.CompareTo("ShipMethodId") == 0)
            {
                return ShipMethodId;
            }
            if (sName.CompareTo("TxnDate") == 0)
            {
                return TxnDate;
            }
            if (sName.CompareTo("Identifier") == 0)
            {
                return Identifier;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                return Updated;
            }
            if (sName.CompareTo("TermsId") == 0)
            {
                return TermsId;
            }
            if (sName.CompareTo("SalesRepId") == 0)
            {
                return SalesRepId;
            }

            return (base.GetStringValue(sName));
        }

        public override Double GetDoubleValue(String sName)
        {
            if (sName.CompareTo("TotalAmount") == 0)
            {
                return TotalAmount;
            }

            return (base.GetDoubleValue(sName));
        }

        public override int GetInt32Value(string sName)
        {


            if (sName.CompareTo("Status") == 0)
            {
                return Status;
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

        public override bool GetBoolValue(string sName)
        {
            return (base.GetBoolValue(sName));
        }

        public override long GetInt64Value(string sName)
        {
            if (sName.CompareTo("lShipDate") == 0)
            {
                return lShipDate;
            }

            if (sName.CompareTo("lTxnDate") == 0)
            {
                return lTxnDate;
            }

            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }

            return (base.GetInt64Value(sName));
        }

        /// <summary>
        /// Converts ShipDate, TxnDate and Updated. Each result depends only on its own text field,
        /// so the order of the three lines does not change the values.
        /// </summary>
        public override void ConvertDates()
        {
            lShipDate = LQDate.GetInt64TicksFromDateTime(ShipDate);

            lTxnDate = LQDate.GetInt64TicksFromDateTime(TxnDate);

            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        public string CustomerId { get; set; }

        public string RadiusMemoNumber { get; set; }

        public string ClientMemoNumber { get; set; }

        public string PONumber { get; set; }

        public int Status { get; set; }

        public double TotalAmount { get; set; }

        public string ShipDate { get; set; }

        public long lShipDate { get; set; }

        public string TxnDate { get; set; }

        public long lTxnDate { get; set; }

        public string Identifier { get; set; }

        public int Editted { get; set; }

        public string Updated { get; set; }

        public long lUpdated { get; set; }

        public int IsDeleted { get; set; }

        public string ShipMethodId { get; set; }

        public string SalesRepId { get; set; }

        public string TermsId { get; set; }
    }


    /// <summary>
    /// A plain record that has an Id but none of CreditMemo's Identifier, Editted or tick fields.
    /// Its fourteen properties are declared before the constructor, which sets every one of them.
    /// </summary>
    public class CreditMemoServer
    {
        public string Id { get; set; }
        public string CustomerId { get; set; }
        public string RadiusMemoNumber { get; set; }
        public string ClientMemoNumber { get; set; }
        public string PONumber { get; set; }
        public int Status { get; set; }
        public double TotalAmount { get; set; }
        public string ShipDate { get; set; }
        public string TxnDate { get; set; }
        public string Updated { get; set; }
        public int IsDeleted { get; set; }
        public string SalesRepId { get; set; }
        public string TermsId { get; set; }
        public string ShipMethodId { get; set; }

        public CreditMemoServer()
        {
            // string.Empty gives the same start value as the "" used in the other classes, so no
            // string property starts as null.
            Id = string.Empty;
            CustomerId = string.Empty;
            RadiusMemoNumber = string.Empty;
            ClientMemoNumber = string.Empty;
            PONumber = string.Empty;
            Status = 0;
            TotalAmount = 0.0;
            ShipDate = string.Empty;
            TxnDate = string.Empty;
            IsDeleted = 0;
            ShipMethodId = string.Empty;
            Updated = string.Empty;
            SalesRepId = string.Empty;
            TermsId = string.Empty;
        }
    }
}
