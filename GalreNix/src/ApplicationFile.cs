/*
 * Holds an application file entry as a GenericItem, with a name, identifier, application and
 * platform ids, an int version code, a file name and extension, and sync-state fields. The
 * constructor sets table names, starts values at empty or zero, and registers eleven fields: seven
 * strings, three ints and one long. The by-name setters and getters route these fields by type.
 * ConvertDates derives lUpdated from Updated, and UpdatedCalc formats it back.
 */
using System;

namespace GalreNix
{
    public class ApplicationFile : GenericItem
    {
        public ApplicationFile()
        {
            m_sTableName = "ApplicationFile";
            // The API name is plural and differs from the table name.
            m_sAPITableName = "ApplicationFiles";
            m_sHumanReadableName = "Application File";
            m_sHumanReadablePluralName = "Application Files";
            Name = "";
            Identifier = "";
            ApplicationId = "";
            PlatformId = "";
            // VersionCode is an int starting at 0 and is handled by the Int32 accessors.
            VersionCode = 0;
            FileName = "";
            Extension = "";
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;
            Editted = 0;
            AddField("Name", "string");
            AddField("Identifier", "string");
            AddField("ApplicationId", "string");
            AddField("PlatformId", "string");
            AddField("VersionCode", "int");
            AddField("FileName", "string");
            AddField("Extension", "string");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
            AddField("Editted", "int");
        }

        public override void SetDoubleValue(string sName, double dbValue)
        {
            base.SetDoubleValue(sName, dbValue);
        }

        /// <summary>
        /// There are three independent checks for the int fields. Every call then reaches the base
        /// setter with the same name and value.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("VersionCode") == 0)
            {
                VersionCode = nValue;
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

        public override void SetInt64Value(string sName, Int64 lValue)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }
            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// Seven names are tested with culture-sensitive, case-sensitive CompareTo. For example,
        /// "filename" matches nothing here and only reaches the base.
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
        /// The first match returns. Int and long names fall through to the base, since none of them
        /// is tested here.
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
        /// VersionCode is checked first, then the two flags. The order does not change the result
        /// because the names are distinct.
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
            return base.GetInt32Value(sName);
        }

        public override Int64 GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }
            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Run this after Updated is set; otherwise lUpdated keeps its last value.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// This reads only lUpdated, so it reflects Updated only as of the last ConvertDates.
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
        /// Current is not registered with AddField, and none of the by-name accessors here mention
        /// it, so it is reachable only as a property.
        /// </summary>
        public int Current
        {
            get;
            set;
        }
        public string Updated
        {
            get;
            set;
        }
        /// <summary>
        /// This is 0 until ConvertDates or SetInt64Value sets it.
        /// </summary>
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
