/*
 * Models an EmailSetup record as a GenericItem with a view name, five bool flags, two strings, an
 * edit flag, a deletion flag and an Updated date kept as string and long. The constructor
 * registers all thirteen fields with AddField. Only the Editted, IsDeleted and lUpdated fields
 * have overrides here. The bool and string fields are therefore reached through their properties
 * directly, or by name only through the base. ConvertDates and UpdatedCalc convert the Updated
 * date between its two forms.
 */
using Newtonsoft.Json;
using System;

namespace GalreNix
{
    public class EmailSetup : GenericItem 
    {
        public EmailSetup()
        {
            m_sTableName = "EmailSetup";
            m_sAPITableName = "EmailSetup";
            m_sHumanReadableName = "EmailSetup";
            m_sHumanReadablePluralName = "EmailSetup";
            ViewName = string.Empty;
            IsEmail = false;
            IsSms = false;
            IsUser = false;
            IsCustomer = false;
            IsDriver = false;
            EmailIds = string.Empty;
            SmsNumbers = string.Empty;
            Updated = string.Empty;
            Editted = 0;
            lUpdated = 0;
            IsDeleted = 0;
            UserName = string.Empty;
            AddField("ViewName", "string");
            // No bool override exists in this class, so these five flags are handled by name only
            // in the base, and the properties do not change through the generic setters.
            AddField("IsEmail", "bool");
            AddField("IsSms", "bool");
            AddField("IsUser", "bool");
            AddField("IsCustomer", "bool");
            AddField("IsDriver", "bool");
            AddField("EmailIds", "string");
            AddField("SmsNumbers", "string");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("Editted", "int");
            AddField("IsDeleted", "int");
            AddField("UserName", "string");
        }
        /// <summary>
        /// Only the two int fields are matched; any other name, including a bool flag requested as
        /// an int, goes to the base.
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
        public override long GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }
            return base.GetInt64Value(sName);
        }
        /// <summary>
        /// lUpdated is stored locally and still forwarded to the base.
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
        /// A case-sensitive match through CompareTo is needed; a null sName throws before the base
        /// is reached.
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
        /// Call after Updated is loaded; otherwise lUpdated keeps its earlier value, 0 on a new
        /// object.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }
        /// <summary>
        /// Builds a string from lUpdated without assigning it to Updated.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }

        public string ViewName { get; set; }
        public bool IsEmail { get; set; }
        public bool IsSms { get; set; }
        public bool IsUser { get; set; }
        public bool IsCustomer { get; set; }
        public bool IsDriver { get; set; }
        public string EmailIds { get; set; }
        public string SmsNumbers { get; set; }
        public int Editted { get; set; }
        public string Updated { get; set; }
        public Int64 lUpdated { get; set; }
        public int IsDeleted { get; set; }
        public string UserName { get; set; }
    }
}
