/*
 * Holds a named value with a client id and the IsDeleted and Editted flags as a GenericItem. The
 * constructor only sets table names; it registers no fields and overrides no by-name accessors, so
 * those calls are left entirely to the base.
 */
namespace GalreNix
{
    public class AppConfig : GenericItem
    {
        public AppConfig()
        {
            m_sTableName = "AppConfig";
            m_sAPITableName = "AppConfig";
            m_sHumanReadableName = "AppConfig";
            m_sHumanReadablePluralName = "AppConfig";
        }
        public string ClientId
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public string Value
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
