/*
 * Holds an application version as a GenericItem: an app GUID, major, minor and revision strings,
 * and the IsDeleted and Editted flags. The constructor sets table names and registers six fields.
 * The string accessors also route ProgramId and PlatformGuid, and the int accessors cover both
 * flags. Any other name falls through to GenericItem.
 */
using System;

namespace GalreNix
{
    public class AppVersion : GenericItem
    {
        public AppVersion()
        {
            m_sTableName = "AppVersion";
            m_sAPITableName = "AppVersion";
            // The human-readable names differ from the table name and are the same in singular and
            // plural.
            m_sHumanReadableName = "Database AppVersion";
            m_sHumanReadablePluralName = "Database AppVersion";
            AppGuid = "";
            // Version parts are kept as text; this class never parses or compares them.
            Major = "";
            Minor = "";
            Revision = "";
            IsDeleted = 0;
            Editted = 0;
            AddField("AppGuid", "string");
            AddField("Major", "string");
            AddField("Minor", "string");
            AddField("Revision", "string");
            AddField("IsDeleted", "int");
            AddField("Editted", "int");
        }

        /// <summary>
        /// Both flags are tested independently, and every call then reaches the base setter.
        /// </summary>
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
        /// Besides the four registered strings, ProgramId and PlatformGuid are also stored when
        /// named. Every name then reaches the base setter.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("Major") == 0)
            {
                Major = sValue;
            }
            if (sName.CompareTo("Minor") == 0)
            {
                Minor = sValue;
            }
            if (sName.CompareTo("Revision") == 0)
            {
                Revision = sValue;
            }
            if (sName.CompareTo("AppGuid") == 0)
            {
                AppGuid = sValue;
            }
            if (sName.CompareTo("ProgramId") == 0)
            {
                ProgramId = sValue;
            }
            if (sName.CompareTo("PlatformGuid") == 0)
            {
                PlatformGuid = sValue;
            }
            base.SetStringValue(sName, sValue);
        }

        /// <summary>
        /// This checks the same six names as the setter. The first match returns, and any other
        /// name goes to the base.
        /// </summary>
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("Major") == 0)
            {
                return Major;
            }
            if (sName.CompareTo("Minor") == 0)
            {
                return Minor;
            }
            if (sName.CompareTo("Revision") == 0)
            {
                return Revision;
            }
            if (sName.CompareTo("AppGuid") == 0)
            {
                return AppGuid;
            }
            if (sName.CompareTo("ProgramId") == 0)
            {
                return ProgramId;
            }
            if (sName.CompareTo("PlatformGuid") == 0)
            {
                return PlatformGuid;
            }
            return base.GetStringValue(sName);
        }
        /// <summary>
        /// There are no double fields here; the override only forwards to the base.
        /// </summary>
        public override double GetDoubleValue(string sName)
        {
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

        /// <summary>
        /// The by-name accessors here do not handle UserId, so it is set and read only as a
        /// property.
        /// </summary>
        public string UserId
        {
            get;
            set;
        }
        public string AppGuid
        {
            get;
            set;
        }
        public string ProgramId
        {
            get;
            set;
        }
        public string PlatformGuid
        {
            get;
            set;
        }
        public string Major
        {
            get;
            set;
        }
        public string Minor
        {
            get;
            set;
        }
        public string Revision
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
