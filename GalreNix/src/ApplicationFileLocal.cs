/*
 * Keeps an application file entry under its own table name, with the same name, id, version, file
 * and sync fields as ApplicationFile plus the int Current. The constructor sets table names,
 * starts values at empty or zero and registers twelve fields. The by-name setters and getters
 * route these fields by type, and every set is passed through to GenericItem. ConvertDates fills
 * lUpdated from Updated, and UpdatedCalc formats it back.
 */
using System;

namespace GalreNix
{
    public class ApplicationFileLocal : GenericItem
    {
        public ApplicationFileLocal()
        {
            m_sTableName = "ApplicationFileLocal";
            // The table and API names are the same string here, unlike the "ApplicationFiles" API
            // name that ApplicationFile uses.
            m_sAPITableName = "ApplicationFileLocal";
            m_sHumanReadableName = "Application File Local";
            m_sHumanReadablePluralName = "Application Files Local";

            // Current is not assigned here, so it starts at 0, the int default.
            Name= "";
            Identifier = "";
            ApplicationId = "";
            PlatformId = "";
            VersionCode = 0;
            FileName = "";
            Extension = "";
            Updated = "";
            lUpdated = 0;
            Editted = 0;
            IsDeleted = 0;
            AddField("Name", "string");
            AddField("Identifier", "string");
            AddField("ApplicationId", "string");
            AddField("PlatformId", "string");
            AddField("VersionCode", "int");
            AddField("FileName", "string");
            AddField("Extension", "string");
            // Current is registered as an "int" field and is handled by SetInt32Value and
            // GetInt32Value below.
            AddField("Current", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("Editted", "int");
            AddField("IsDeleted", "int");
        }

        /// <summary>
        /// No double fields are registered; this only forwards to the base.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
            base.SetDoubleValue(sName, dbValue);
        }

        /// <summary>
        /// Covers VersionCode, Current, Editted and IsDeleted, then always calls the base setter.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("VersionCode") == 0)
            {
                VersionCode = nValue;
            }
            if (sName.CompareTo("Editted") == 0)
            {
                Editted = nValue;
            }
            if (sName.CompareTo("IsDeleted") == 0)
            {
                IsDeleted = nValue;
            }
            if (sName.CompareTo("Current") == 0)
            {
                Current = nValue;
            }
            base.SetInt32Value(sName, nValue);
        }

        /// <summary>
        /// lUpdated is the only long field, and any name, matched or not, then goes through to the
        /// base.
        /// </summary>
        public override void SetInt64Value(string sName, Int64 lValue)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }
            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// Seven string names are matched with culture-sensitive, case-sensitive CompareTo. A null
        /// sName throws at the first test, and every call ends at the base setter.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("Name") == 0)
            {
                Name = sValue;
            }
            if (sName.CompareTo("Identifier") == 0)
            {
                Identifier = sValue;
            }
            if (sName.CompareTo("ApplicationId") == 0)
            {
                ApplicationId = sValue;
            }
            if (sName.CompareTo("PlatformId") == 0)
            {
                PlatformId = sValue;
            }
            if (sName.CompareTo("FileName") == 0)
            {
                FileName = sValue;
            }
            if (sName.CompareTo("Extension") == 0)
            {
                Extension = sValue;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                Updated = sValue;
            }
            base.SetStringValue(sName, sValue);
        }

        /// <summary>
        /// The first match returns. Int and long names, such as "Current" or "lUpdated", fall
        /// through to the base here.
        /// </summary>
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("Name") == 0)
            {
                return Name;
            }
            if (sName.CompareTo("Identifier") == 0)
            {
                return Identifier;
            }
            if (sName.CompareTo("ApplicationId") == 0)
            {
                return ApplicationId;
            }
            if (sName.CompareTo("PlatformId") == 0)
            {
                return PlatformId;
            }
            if (sName.CompareTo("FileName") == 0)
            {
                return FileName;
            }
            if (sName.CompareTo("Extension") == 0)
            {
                return Extension;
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

        /// <summary>
        /// Current is among the names checked here.
        /// </summary>
        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("VersionCode") == 0)
            {
                return VersionCode;
            }
            if (sName.CompareTo("Editted") == 0)
            {
                return Editted;
            }
            if (sName.CompareTo("IsDeleted") == 0)
            {
                return IsDeleted;
            }
            if (sName.CompareTo("Current") == 0)
            {
                return Current;
            }
            return base.GetInt32Value(sName);
        }

        /// <summary>
        /// This returns lUpdated, which stays 0 until ConvertDates or SetInt64Value sets it.
        /// </summary>
        public override Int64 GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }
            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Call this after Updated is set so that lUpdated reflects it. It overwrites any value
        /// stored through SetInt64Value.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// This reads only lUpdated, so a later change to Updated shows here only after
        /// ConvertDates runs again.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }

        public string Name
        {
            get;
            set;
        }
        public string Identifier
        {
            get;
            set;
        }
        public string ApplicationId
        {
            get;
            set;
        }
        public string PlatformId
        {
            get;
            set;
        }
        public int VersionCode
        {
            get;
            set;
        }
        public string FileName
        {
            get;
            set;
        }
        public string Extension
        {
            get;
            set;
        }
        /// <summary>
        /// Int flag. Registered as a field and reachable through the by-name accessors.
        /// </summary>
        public int Current
        {
            get;
            set;
        }
        /// <summary>
        /// This is the text form of the update time; ConvertDates is what keeps lUpdated in step
        /// with it.
        /// </summary>
        public string Updated
        {
            get;
            set;
        }
        public Int64 lUpdated
        {
            get;
            set;
        }
        public int IsDeleted
        {
            get;
            set;
        }
        public int Editted
        {
            get;
            set;
        }
    }
}
