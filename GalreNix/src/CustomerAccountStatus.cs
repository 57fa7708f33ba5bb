/*
 * Holds one customer's balance figures and last payment as a GenericItem with name-based typed
 * accessors, while CustomerAccountStatusServer is the plain property form with its own Id. The
 * constructor sets the table and display names, defaults every property, and registers the fields
 * with AddField, using the "double" tag for the six amount fields. Setters assign the matching
 * property and then pass the pair on to the base; getters return the matching property or defer to
 * the base. Two dates are kept twice, as text and as long ticks, and ConvertDates derives both
 * tick values from the text.
 */
using System;

namespace GalreNix
{
    public class CustomerAccountStatus : GenericItem
    {
        public CustomerAccountStatus()
        {
            m_sTableName = "CustomerAccountStatus";
            m_sAPITableName = "CustomerAccountStatus";
            m_sHumanReadableName = "Customer Account Status";
            m_sHumanReadablePluralName = "Customer Accounts Status";


            this.CustomerId = "";
            this.Balance = 0.0;
            this.Overdue = 0.0;
            this.Over30 = 0.0;
            this.Over60 = 0.0;
            this.Over90 = 0.0;
            this.LastPaymentAmount = 0.0;
            this.LastPaymentDate = "";
            this.Identifier = "";
            // lLastPaymentDate and lUpdated stay at 0 until they are set by name through
            // SetInt64Value or recomputed by ConvertDates.
            this.lLastPaymentDate = 0;
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;
            Editted = 0;

            // Each "double" field here has a branch in both SetDoubleValue and GetDoubleValue, and
            // each "long" field has a branch in both Int64 accessors. A field added to AddField
            // without those branches is handled only by the base.
            AddField("CustomerId", "string");
            AddField("Balance", "double");
            AddField("Overdue", "double");
            AddField("Over30", "double");
            AddField("Over60", "double");
            AddField("Over90", "double");
            AddField("LastPaymentAmount", "double");
            AddField("LastPaymentDate", "string");
            AddField("lLastPaymentDate", "long");
            AddField("Identifier", "string");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
            AddField("Editted", "int");


        }

        /// <summary>
        /// Static, so one value is shared by every instance. It is never assigned in this class, so
        /// it holds default(DateTime), which is DateTime.MinValue, until something sets it.
        /// </summary>
        public static DateTime Never;

        public string CustomerId { get; set; }

        public double Balance { get; set; }

        public double Overdue { get; set; }

        public double Over30 { get; set; }

        public double Over60 { get; set; }

        public double Over90 { get; set; }

        public double LastPaymentAmount { get; set; }

        public string LastPaymentDate { get; set; }

        /// <summary>
        /// Tick form of LastPaymentDate, filled by ConvertDates or SetInt64Value. It does not
        /// follow later changes to the text on its own.
        /// </summary>
        public long lLastPaymentDate { get; set; }

        public string Identifier { get; set; }

        public string Updated { get; set; }

        public long lUpdated { get; set; }

        public int IsDeleted { get; set; }

        public int Editted { get; set; }


        /// <summary>
        /// Example: SetDoubleValue("Over60", 120.5) sets Over60 to 120.5, leaves the other five
        /// amounts as they were, then passes the pair to the base anyway. The comparison is
        /// case-sensitive, so "over60" sets nothing here.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
            if (sName.CompareTo("Balance") == 0)
            {
                Balance = dbValue;
            }

            if (sName.CompareTo("Overdue") == 0)
            {
                Overdue = dbValue;
            }

            if (sName.CompareTo("Over30") == 0)
            {
                Over30 = dbValue;
            }

            if (sName.CompareTo("Over60") == 0)
            {
                Over60 = dbValue;
            }

            if (sName.CompareTo("Over90") == 0)
            {
                Over90 = dbValue;
            }

            if (sName.CompareTo("LastPaymentAmount") == 0)
            {
                LastPaymentAmount = dbValue;
            }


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

        /// <summary>
        /// Both tick fields are accepted here; setting one does not rewrite its text counterpart.
        /// </summary>
        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lLastPaymentDate") == 0)
            {
                lLastPaymentDate = lValue;
            }

            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }


            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// Setting LastPaymentDate or Updated here leaves the tick fields unchanged until
        /// ConvertDates runs.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("CustomerId") == 0)
            {
                CustomerId = sValue;
            }

            if (sName.CompareTo("LastPaymentDate") == 0)
            {
                LastPaymentDate = sValue;
            }

            if (sName.CompareTo("Identifier") == 0)
            {
                Identifier = sValue;
            }

            if (sName.CompareTo("Updated") == 0)
            {
                Updated = sValue;
            }

           
            base.SetStringValue(sName, sValue);
        }

        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("CustomerId") == 0)
            {
                return CustomerId;
            }

            if (sName.CompareTo("LastPaymentDate") == 0)
            {
                return LastPaymentDate;
            }

            if (sName.CompareTo("Identifier") == 0)
            {
                return Identifier;
            }

            if (sName.CompareTo("Updated") == 0)
            {
                return Updated;
            }


            return base.GetStringValue(sName);
        }

        /// <summary>
        /// Only the six amount names are answered here; all other names, including the string and
        /// long fields, fall back to base.GetDoubleValue.
        /// </summary>
        public override double GetDoubleValue(string sName)
        {

            if (sName.CompareTo("Balance") == 0)
            {
                return Balance;
            }

            if (sName.CompareTo("Overdue") == 0)
            {
                return Overdue;
            }

            if (sName.CompareTo("Over30") == 0)
            {
                return Over30;
            }

            if (sName.CompareTo("Over60") == 0)
            {
                return Over60;
            }

            if (sName.CompareTo("Over90") == 0)
            {
                return Over90;
            }

            if (sName.CompareTo("LastPaymentAmount") == 0)
            {
                return LastPaymentAmount;
            }


            return base.GetDoubleValue(sName);
        }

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
            if (sName.CompareTo("lLastPaymentDate") == 0)
            {
                return lLastPaymentDate;
            }

            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }


            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Each tick field is recomputed from its own text, independent of the other, so the order
        /// of these two lines has no effect.
        /// </summary>
        public override void ConvertDates()
        {
            lLastPaymentDate = LQDate.GetInt64TicksFromDateTime(LastPaymentDate);
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }

        /// <summary>
        /// Renders lLastPaymentDate back to text and returns it without changing LastPaymentDate.
        /// </summary>
        public string LastPaymentDateCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lLastPaymentDate);
        }

    }

    /// <summary>
    /// Property-only form with its own Id. It has no tick fields and no Editted, so only the text
    /// dates travel in it, and nothing here converts to or from CustomerAccountStatus.
    /// </summary>
    public class CustomerAccountStatusServer
    {

        public CustomerAccountStatusServer()
        {
            Id = "";
            this.CustomerId = "";
            this.Balance = 0.0;
            this.Overdue = 0.0;
            this.Over30 = 0.0;
            this.Over60 = 0.0;
            this.Over90 = 0.0;
            this.LastPaymentAmount = 0.0;
            this.LastPaymentDate = "";
            this.Identifier = "";
            Updated = "";
            IsDeleted = 0;

        }

        public string Id { get; set; }
        public string CustomerId { get; set; }

        public double Balance { get; set; }

        public double Overdue { get; set; }

        public double Over30 { get; set; }

        public double Over60 { get; set; }

        public double Over90 { get; set; }

        public double LastPaymentAmount { get; set; }

        public string LastPaymentDate { get; set; }

        public string Identifier { get; set; }

        public string Updated { get; set; }

        public int IsDeleted { get; set; }

    }

}
