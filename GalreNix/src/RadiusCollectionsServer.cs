/*
 * Defines three kinds of collection records. CollectionDistribution and CollectionTypes derive
 * from GenericItem and share one pattern: the constructor names their tables and registers each
 * field with a type tag, typed Set and Get overloads map a field name to a property and fall back
 * to the base class, and ConvertDates turns text dates into long ticks that the Calc methods turn
 * back into text. CollectionServer and CollectionDistributionServer are plain property bags with
 * no base class or name lookup, whose constructors only give each property an empty or zero start
 * value. CollectionTypes.CheckNoDuplicates sorts incoming types against the stored ones read from
 * MainDefinitions.CollectionDB.
 */
using System;
using System.Collections.Generic;

namespace GalreNix
{
    /// <summary>
    /// A standalone record with no base class and no AddField registration, so it cannot be read or
    /// written by field name. The constructor sets all eleven properties, so no string starts as
    /// null.
    /// </summary>
    public class CollectionServer
    {
        public CollectionServer()
        {
            Id = "";
            StopId = "";
            CollectionTypeId = "";
            Notation = "";
            Identifier = "";
            // Amount and AdjAmount are stored side by side; nothing in this class combines them.
            Amount = 0.00;
            AdjAmount = 0.00;
            AdjNote = "";
            Updated = "";
            TxnDate = "";
            IsDeleted = 0;
        }

        public string Id { get; set; }

        public string StopId { get; set; }

        public string CollectionTypeId { get; set; }

        public string Notation { get; set; }

        public string Identifier { get; set; }

        public double Amount { get; set; }

        public double AdjAmount { get; set; }

        public string AdjNote { get; set; }

        public string Updated { get; set; }

        public string TxnDate { get; set; }

        public int IsDeleted { get; set; }
    }

    public class CollectionDistribution : GenericItem
    {
        public CollectionDistribution() : base()
        {
            m_sTableName = "CollectionDistribution";
            m_sAPITableName = "CollectionDistribution";

            m_sHumanReadableName = "Collection Distribution";
            m_sHumanReadablePluralName = "Collection Distributions";
            // The sync table name copies m_sTableName, so both read CollectionDistribution. That
            // copy only sees the name because it comes after the m_sTableName assignment.
            m_sRadiusSyncTableName = m_sTableName;

            CollectionId = "";
            InvoiceId = "";
            Description = "";
            InvoiceNumber = "";
            Amount = 0.0;
            AmountPaid = 0.0;
            Notation = "";
            Identifier = "";
            InvoiceIdentifier = "";
            ReceivePaymentIdentifier = "";
            Editted = 0;
            Sequence = 0;
            Updated = "";
            TxnDate = "";
            lUpdated = 0;
            // lTxnDate is registered below but not set here; as a long auto-property it starts at
            // 0 anyway.
            IsDeleted = 0;

            // Seventeen fields are registered, each with the tag of the overload that handles it.
            // A new field needs its property, start value, registration and both overloads kept in
            // step.
            this.AddField("CollectionId", "string");
            this.AddField("InvoiceId", "string");
            this.AddField("Description", "string");
            this.AddField("InvoiceNumber", "string");
            this.AddField("Amount", "double");
            this.AddField("AmountPaid", "double");
            this.AddField("Notation", "string");
            this.AddField("Identifier", "string");
            this.AddField("InvoiceIdentifier", "string");
            this.AddField("ReceivePaymentIdentifier", "string");
            this.AddField("Editted", "int");
            this.AddField("Sequence", "int");
            this.AddField("Updated", "string");
            this.AddField("TxnDate", "string");
            this.AddField("lUpdated", "long");
            this.AddField("lTxnDate", "long");
            this.AddField("IsDeleted", "int");
        }

        /// <summary>
        /// Only Amount and AmountPaid are doubles here, and they are stored independently with no
        /// check between them. Every call, matched or not, also reaches base.SetDoubleValue.
        /// </summary>
        public override void SetDoubleValue(String sName, Double dbValue)
        {
            if (sName.CompareTo("Amount") == 0)
            {
                Amount = dbValue;
            }

            if (sName.CompareTo("AmountPaid") == 0)
            {
                AmountPaid = dbValue;
            }
            base.SetDoubleValue(sName, dbValue);
        }

        /// <summary>
        /// For example, SetInt32Value("Sequence", 3) sets Sequence to 3, leaves Editted and
        /// IsDeleted unchanged and forwards the pair to the base.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("Sequence") == 0)
            {
                Sequence = nValue;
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
        /// Stores ticks directly; a later ConvertDates replaces both from the text fields.
        /// </summary>
        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }

            if (sName.CompareTo("lTxnDate") == 0)
            {
                lTxnDate = lValue;
            }

            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// Handles the ten string fields. The value is kept as given, null included, and is then
        /// also passed to the base.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("CollectionId") == 0)
            {
                CollectionId = sValue;
            }
            if (sName.CompareTo("InvoiceId") == 0)
            {
                InvoiceId = sValue;
            }
            if (sName.CompareTo("Description") == 0)
            {
                Description = sValue;
            }
            if (sName.CompareTo("InvoiceNumber") == 0)
            {
                InvoiceNumber = sValue;
            }
            if (sName.CompareTo("Notation") == 0)
            {
                Notation = sValue;
            }
            if (sName.CompareTo("Identifier") == 0)
            {
                Identifier = sValue;
            }
            if (sName.CompareTo("InvoiceIdentifier") == 0)
            {
                InvoiceIdentifier = sValue;
            }
            if (sName.CompareTo("ReceivePaymentIdentifier") == 0)
            {
                ReceivePaymentIdentifier = sValue;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                Updated = sValue;
            }
            if (sName.CompareTo("TxnDate") == 0)
            {
                TxnDate = sValue;
            }

            base.SetStringValue(sName, sValue);
        }

        /// <summary>
        /// The lookup order differs from SetStringValue, but that cannot change the result, since
        /// each name matches only one branch.
        /// </summary>
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("CollectionId") == 0)
            {
                return CollectionId;
            }
            if (sName.CompareTo("InvoiceNumber") == 0)
            {
                return InvoiceNumber;
            }
            if (sName.CompareTo("InvoiceId") == 0)
            {
                return InvoiceId;
            }
            if (sName.CompareTo("Description") == 0)
            {
                return Description;
            }
            if (sName.CompareTo("Notation") == 0)
            {
                return Notation;
            }
            if (sName.CompareTo("Identifier") == 0)
            {
                return Identifier;
            }
            if (sName.CompareTo("InvoiceIdentifier") == 0)
            {
                return InvoiceIdentifier;
            }
            if (sName.CompareTo("ReceivePaymentIdentifier") == 0)
            {
                return ReceivePaymentIdentifier;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                return Updated;
            }
            if (sName.CompareTo("TxnDate") == 0)
            {
                return TxnDate;
            }

            return (base.GetStringValue(sName));
        }

        public override Double GetDoubleValue(String sName)
        {
            if (sName.CompareTo("Amount") == 0)
            {
                return Amount;
            }

            if (sName.CompareTo("AmountPaid") == 0)
            {
                return AmountPaid;
            }

            return (base.GetDoubleValue(sName));
        }

        public override int GetInt32Value(string sName)
        {

            if (sName.CompareTo("Sequence") == 0)
            {
                return Sequence;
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
        /// Only the two tick fields declared here are answered directly; every other name comes
        /// from base.GetInt64Value.
        /// </summary>
        public override long GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }

            if (sName.CompareTo("lTxnDate") == 0)
            {
                return lTxnDate;
            }

            return (base.GetInt64Value(sName));
        }

        /// <summary>
        /// Both tick fields are recomputed from the text dates on each call, so the text fields are
        /// the source and the ticks follow them.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);

            lTxnDate = LQDate.GetInt64TicksFromDateTime(TxnDate);
        }

        /// <summary>
        /// Reads only lUpdated, so it reflects Updated only after ConvertDates has run or lUpdated
        /// has been set through SetInt64Value.
        /// </summary>
        public string UpdatedCalc()
        {
            return (LQDate.GetStringFromInt64DateTicks(lUpdated));
        }

        /// <summary>
        /// Works like UpdatedCalc but for lTxnDate. While lTxnDate is still 0 from construction, it
        /// converts 0 ticks.
        /// </summary>
        public string TxnDateCalc()
        {
            return (LQDate.GetStringFromInt64DateTicks(lTxnDate));
        }

        public string CollectionId { get; set; }

        public string Description { get; set; }

        public string InvoiceNumber { get; set; }

        public double Amount { get; set; }

        public double AmountPaid { get; set; }

        public string Notation { get; set; }

        public string Identifier { get; set; }

        public string InvoiceIdentifier { get; set; }

        public string ReceivePaymentIdentifier { get; set; }

        public int Sequence { get; set; }

        public int Editted { get; set; }

        public string Updated { get; set; }

        public string TxnDate { get; set; }

        public long lTxnDate { get; set; }

        public long lUpdated { get; set; }

        public int IsDeleted { get; set; }
        /// <summary>
        /// InvoiceId is declared last but registered second in the constructor; lookup goes by
        /// name, so declaration order has no effect on it.
        /// </summary>
        public string InvoiceId { get; set; }
    }


    /// <summary>
    /// A plain record with no base class. Compared with CollectionDistribution it has an Id but
    /// lacks AmountPaid, Editted and the tick fields.
    /// </summary>
    public class CollectionDistributionServer
    {
        public CollectionDistributionServer()
        {
            Id = "";
            CollectionId = "";
            InvoiceNumber = "";
            Identifier = "";
            InvoiceIdentifier = "";
            ReceivePaymentIdentifier = "";
            Amount = 0.00;
            Sequence = 0;
            Updated = "";
            TxnDate = "";
            InvoiceId = "";
            Notation = "";
            Description = "";
            IsDeleted = 0;
        }

        public string Id { get; set; }

        public string CollectionId { get; set; }

        public string InvoiceNumber { get; set; }

        public string Identifier { get; set; }

        public string InvoiceIdentifier { get; set; }

        public string ReceivePaymentIdentifier { get; set; }

        public double Amount { get; set; }

        public int Sequence { get; set; }

        public string Updated { get; set; }

        public string TxnDate { get; set; }

        public string InvoiceId { get; set; }

        public int IsDeleted { get; set; }

        public string Description { get; set; }

        public string Notation { get; set; }
    }

    public class CollectionTypes : GenericItem
    {
        public CollectionTypes() : base()
        {
            m_sTableName = "CollectionTypes";
            m_sAPITableName = "CollectionTypes";
            m_sHumanReadableName = "Collection Types";
            m_sHumanReadablePluralName = "Collection Types";
            // The singular and plural human-readable names are both Collection Types. The sync
            // table name copies m_sTableName, so it must stay after that assignment.
            m_sRadiusSyncTableName = m_sTableName;

            Identifier = "";
            Name = "";
            DisplaySequence = 0;
            // CertifiedFunds and NotationRequired are stored as ints, not bools, and are handled
            // by the Int32 overloads.
            CertifiedFunds = 0;
            NotationRequired = 0;
            NotationName = "";
            NotationFormat = "";
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;
            Editted = 0;

            this.AddField("Identifier", "string");
            this.AddField("Name", "string");
            this.AddField("DisplaySequence", "int");
            this.AddField("CertifiedFunds", "int");
            this.AddField("NotationRequired", "int");
            this.AddField("NotationName", "string");
            this.AddField("NotationFormat", "string");
            this.AddField("Updated", "string");
            this.AddField("lUpdated", "long");
            this.AddField("IsDeleted", "int");
            this.AddField("Editted", "int");
        }

        /// <summary>
        /// No double fields are declared, so this method and GetDoubleValue only pass the call to
        /// the base.
        /// </summary>
        public override void SetDoubleValue(String sName, Double dbValue)
        {
            base.SetDoubleValue(sName, dbValue);
        }

        /// <summary>
        /// Five int fields are checked in turn. Any of them that matches is stored here, and the
        /// call then always goes on to the base.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("DisplaySequence") == 0)
            {
                DisplaySequence = nValue;
            }

            if (sName.CompareTo("CertifiedFunds") == 0)
            {
                CertifiedFunds = nValue;
            }

            if (sName.CompareTo("NotationRequired") == 0)
            {
                NotationRequired = nValue;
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

        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }

            base.SetInt64Value(sName, lValue);
        }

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
            if (sName.CompareTo("NotationName") == 0)
            {
                NotationName = sValue;
            }
            if (sName.CompareTo("NotationFormat") == 0)
            {
                NotationFormat = sValue;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                Updated = sValue;
            }

            base.SetStringValue(sName, sValue);
        }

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
            if (sName.CompareTo("NotationName") == 0)
            {
                return NotationName;
            }
            if (sName.CompareTo("NotationFormat") == 0)
            {
                return NotationFormat;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                return Updated;
            }

            return (base.GetStringValue(sName));
        }

        public override Double GetDoubleValue(String sName)
        {
            return (base.GetDoubleValue(sName));
        }

        public override int GetInt32Value(string sName)
        {

            if (sName.CompareTo("DisplaySequence") == 0)
            {
                return DisplaySequence;
            }

            if (sName.CompareTo("NotationRequired") == 0)
            {
                return NotationRequired;
            }
            if (sName.CompareTo("CertifiedFunds") == 0)
            {
                return CertifiedFunds;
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

        public override long GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }

            return (base.GetInt64Value(sName));
        }

        /// <summary>
        /// lUpdated is the only tick field here, so Updated is the only text date converted.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        public string UpdatedCalc()
        {
            return (LQDate.GetStringFromInt64DateTicks(lUpdated));
        }

        /// <summary>
        /// This checks each incoming type against every stored collection type. An incoming type is
        /// returned in the result list if its Id, Identifier or Name equals the same field of any
        /// stored type. Types with no such match are appended to typesListInsert instead. If
        /// typesListInsert is null, an empty list comes back and nothing is classified.
        /// </summary>
        public static List<CollectionTypes> CheckNoDuplicates(List<CollectionTypes> typesList, ref List<CollectionTypes> typesListInsert)
        {
            List<CollectionTypes> typesList1 = new List<CollectionTypes>();
            // The stored types are cast through object. If GetItems returns anything other than a
            // List<CollectionTypes>, the cast throws InvalidCastException. This load runs before
            // the null check below, so it happens even when the method then returns early.
            List<CollectionTypes> typesList2 = (List<CollectionTypes>)(object)MainDefinitions.CollectionDB.GetItems();
            if (typesListInsert == null)
            {
                return new List<CollectionTypes>();
            }
            // Incoming types are compared only with stored ones, never with each other, so two
            // identical incoming types both land in typesListInsert when neither is stored. Items
            // are appended, so anything already in typesListInsert stays.
            foreach (CollectionTypes collectionTypes1 in typesList)
            {
                bool flag = false;
                // The inner loop keeps going after a match, and flag only ever turns from false to
                // true.
                foreach (CollectionTypes collectionTypes2 in typesList2)
                {
                    // Equals is called on the incoming type's strings, so a null Id, Identifier or
                    // Name on an incoming item throws here.
                    if (collectionTypes1.Id.Equals((object)collectionTypes2.Id))
                        flag = true;
                    // For example, an incoming type named "Cash" with a new Id and Identifier
                    // matches a stored type named "Cash" on this check alone and is returned. The
                    // comparison is ordinal and case-sensitive, so "cash" would not match. A null
                    // stored value compares false rather than throwing.
                    if (collectionTypes1.Identifier.Equals((object)collectionTypes2.Identifier))
                        flag = true;
                    if (collectionTypes1.Name.Equals((object)collectionTypes2.Name))
                        flag = true;
                }
                // Each incoming type goes to exactly one list: the returned list when any field
                // matched, typesListInsert otherwise.
                if (flag)
                {
                    typesList1.Add(collectionTypes1);
                }
                else
                {
                    typesListInsert.Add(collectionTypes1);
                }
            }
            // An empty typesList gives an empty result and leaves typesListInsert unchanged.
            return typesList1;
        }

        public string Identifier { get; set; }

        public string Name { get; set; }

        public int DisplaySequence { get; set; }

        public int CertifiedFunds { get; set; }

        public int NotationRequired { get; set; }

        public string NotationName { get; set; }

        public string NotationFormat { get; set; }

        public string Updated { get; set; }

        public long lUpdated { get; set; }

        public int Editted { get; set; }

        public int IsDeleted { get; set; }
    }
}
