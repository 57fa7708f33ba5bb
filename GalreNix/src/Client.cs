/*
 * Holds a client record with names, a time zone, a ship date offset and a weekly rotation
 * schedule, and maps it between named typed fields and properties. The string, double and Int32
 * overrides copy a matching value into its property and then forward to GenericItem. The Int64
 * overrides only forward, since no long field is registered. RotationWeek and RotationDay both
 * parse RotationStartUtc and count whole days from it to a given date, giving the week within the
 * RotationWeeks cycle and the day within that week. Unlike the catalog types, Client has no
 * Updated field and no ConvertDates override.
 */
using System;
using System.Data.Common;

namespace GalreNix
{
    public class Client : GenericItem
    {
        public Client()
        {
            m_sTableName = "Client";
            m_sAPITableName = "Client";
            m_sHumanReadableName = "Client";
            m_sHumanReadablePluralName = "Clients";
            // The sync table name copies the local table name, not the API name; both are "Client"
            // here.
            m_sRadiusSyncTableName = m_sTableName;

            // RotationWeeks is not set here, so it keeps the int default 0, and RotationWeek and
            // RotationDay return 0 until it is assigned.
            Name = "";
            ShortName = "";
            TimeZone = "";
            RotationStartUtc = "";
            ShipDateOffset = 0;
            Identifier = "";
            IsDeleted = 0;
            Editted = 0;

            AddField("Name", "string");
            AddField("ShortName", "string");
            AddField("TimeZone", "string");
            AddField("RotationStartUtc", "string");
            // RotationWeeks is the modulus RotationWeek uses for its cycle, and it is handled by
            // the Int32 pair.
            AddField("RotationWeeks", "int");
            // ShipDateOffset is stored as a double.
            AddField("ShipDateOffset", "double");
            AddField("Identifier", "string");
            AddField("IsDeleted", "int");
            AddField("Editted", "int");
        }

        /// <summary>
        /// ShipDateOffset is the one double field; other double names reach only the base.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
            if (sName.CompareTo("ShipDateOffset") == 0)
            {
                ShipDateOffset = dbValue;
            }
            base.SetDoubleValue(sName, dbValue);
        }

        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("RotationWeeks") == 0)
            {
                this.RotationWeeks = nValue;
            }
            if (sName.CompareTo("IsDeleted") == 0)
            {
                this.IsDeleted = nValue;
            }
            if (sName.CompareTo("Editted") == 0)
            {
                this.Editted = nValue;
            }
            base.SetInt32Value(sName, nValue);
        }

        /// <summary>
        /// Only forwards: Client registers no "long" field, so there is no property to copy into.
        /// </summary>
        public override void SetInt64Value(string sName, Int64 lValue)
        {
            base.SetInt64Value(sName, lValue);
        }

        public override void SetStringValue(string sName, string sValue)
        {
           if (sName.CompareTo("Name") == 0)
           {
               this.Name = sValue;
           }
            if (sName.CompareTo("ShortName") == 0)
            {
                this.ShortName = sValue;
            }
            if (sName.CompareTo("TimeZone") == 0)
            {
                TimeZone = sValue;
            }
            if (sName.CompareTo("RotationStartUtc") == 0)
            {
                RotationStartUtc = sValue;
            }
            if (sName.CompareTo("Identifier") == 0)
            {
                Identifier = sValue;
            }
            base.SetStringValue(sName, sValue);
        }
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("Name") == 0)
            {
                return Name;
            }
            if (sName.CompareTo("ShortName") == 0)
            {
                return ShortName;
            }
            if (sName.CompareTo("TimeZone") == 0)
            {
                return TimeZone;
            }
            if (sName.CompareTo("RotationStartUtc") == 0)
            {
                return RotationStartUtc;
            }
            if (sName.CompareTo("Identifier") == 0)
            {
                return Identifier;
            }
            return base.GetStringValue(sName);
        }

        public override double GetDoubleValue(string sName)
        {
            if (sName.CompareTo("ShipDateOffset") == 0)
            {
                return ShipDateOffset;
            }

            return base.GetDoubleValue(sName);
        }
        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("RotationWeeks") == 0)
            {
                return RotationWeeks;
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
        public override Int64 GetInt64Value(string sName)
        {
            return base.GetInt64Value(sName);
        }

        public string Name { get; set; }
        public string ShortName { get; set; }
        public string TimeZone { get; set; }
        public string RotationStartUtc { get; set; }
        public int RotationWeeks { get; set; }
        public int IsDeleted { get; set; }
        public int Editted { get; set; }
        public Double ShipDateOffset { get; set; }
        public string Identifier { get; set; }
        /// <summary>
        /// Returns the week index inside the rotation cycle for utcDate. For example, 23 days after
        /// the start with RotationWeeks 2 gives 23/7 = 3 full weeks, and 3 % 2 = 1. A date before
        /// the start gives a negative day count, and C# integer division and % keep that sign: 10
        /// days before gives -10/7 = -1, and -1 % 2 = -1.
        /// </summary>
        public int RotationWeek(DateTime utcDate)
        {
            DateTime rotationStartUtc = LQDate.ParseDateTime(this.RotationStartUtc);
            // RotationWeeks 0 is checked first, and the short-circuit || keeps the modulo below
            // from dividing by zero. A start more than 1000 years before utcDate also yields 0.
            if (this.RotationWeeks == 0 || rotationStartUtc.Date.AddYears(1000) < utcDate)
            {
                return 0;
            }
            else
            {
                // Both sides are cut to .Date so the time of day does not change the count, and
                // span.Days counts whole days only.
                TimeSpan span = utcDate.Date - rotationStartUtc.Date;
                int daysBetween = span.Days;
                int week = (daysBetween / 7) % this.RotationWeeks;
                return week;
            }
        }
        /// <summary>
        /// Returns the day within the week, where day 0 falls on the same weekday as the start date
        /// rather than on a fixed calendar weekday. For example, 23 days after the start gives 23 %
        /// 7 = 2, and 10 days before gives -10 % 7 = -3.
        /// </summary>
        public int RotationDay(DateTime utcDate)
        {
            DateTime rotationStartUtc = LQDate.ParseDateTime(this.RotationStartUtc);
            if (this.RotationWeeks == 0 || rotationStartUtc.Date.AddYears(1000) < utcDate)
            {
                return 0;
            }
            else
            {
                TimeSpan span = utcDate.Date - rotationStartUtc.Date;
                int daysBetween = span.Days;
                int day = daysBetween % 7;
                return day;
            }
        }


    }
}
