/*
 * Holds a screen layout as a GenericItem: a page name, four buttons each with a target GUID and a
 * push/pop int, and ten tabs each with a GUID, name, image and push/pop int. The constructor only
 * sets table names. No fields are registered with AddField and no by-name accessors are
 * overridden, so generic reads and writes are left to the base. All properties are plain
 * auto-properties with no checks, so strings start null and ints start at zero.
 */
namespace GalreNix
{
    public class AppLayout : GenericItem
    {
        public AppLayout()
        {
            m_sTableName = "AppLayout";
            m_sAPITableName = "AppLayout";
            m_sHumanReadableName = "AppLayout";
            m_sHumanReadablePluralName = "AppLayout";
        }

        public string PageHumanName
        {
            get;
            set;
        }
        /// <summary>
        /// Button slots are numbered 1 to 4. Each string GUID is paired with the int that follows
        /// it, so PageToGUIDBtn1 goes with PushPopBtn1.
        /// </summary>
        public string PageToGUIDBtn1
        {
            get;
            set;
        }
        /// <summary>
        /// This is an int rather than a bool, and this class puts no limit on its values.
        /// </summary>
        public int PushPopBtn1
        {
            get;
            set;
        }
        public string PageToGUIDBtn2
        {
            get;
            set;
        }
        public int PushPopBtn2
        {
            get;
            set;
        }
        public string PageToGUIDBtn3
        {
            get;
            set;
        }
        public int PushPopBtn3
        {
            get;
            set;
        }
        public string PageToGUIDBtn4
        {
            get;
            set;
        }
        public int PushPopBtn4
        {
            get;
            set;
        }
        /// <summary>
        /// Tab slots one to ten repeat the same four members in the same order: GUID, Name, Image,
        /// PushPop. Adding a tab means adding all four.
        /// </summary>
        public string TabOneGUID
        {
            get;
            set;
        }
        public string TabOneName
        {
            get;
            set;
        }
        /// <summary>
        /// Stored as text; nothing in this class loads or checks an image.
        /// </summary>
        public string TabOneImage
        {
            get;
            set;
        }
        public int TabOnePushPop
        {
            get;
            set;
        }
        public string TabTwoGUID
        {
            get;
            set;
        }
        public string TabTwoName
        {
            get;
            set;
        }
        public string TabTwoImage
        {
            get;
            set;
        }
        public int TabTwoPushPop
        {
            get;
            set;
        }
        public string TabThreeGUID
        {
            get;
            set;
        }
        public string TabThreeName
        {
            get;
            set;
        }
        public string TabThreeImage
        {
            get;
            set;
        }
        public int TabThreePushPop
        {
            get;
            set;
        }
        public string TabFourGUID
        {
            get;
            set;
        }
        public string TabFourName
        {
            get;
            set;
        }
        public string TabFourImage
        {
            get;
            set;
        }
        public int TabFourPushPop
        {
            get;
            set;
        }
        public string TabFiveGUID
        {
            get;
            set;
        }
        public string TabFiveName
        {
            get;
            set;
        }
        public string TabFiveImage
        {
            get;
            set;
        }
        public int TabFivePushPop
        {
            get;
            set;
        }
        public string TabSixGUID
        {
            get;
            set;
        }
        public string TabSixName
        {
            get;
            set;
        }
        public string TabSixImage
        {
            get;
            set;
        }
        public int TabSixPushPop
        {
            get;
            set;
        }
        public string TabSevenGUID
        {
            get;
            set;
        }
        public string TabSevenName
        {
            get;
            set;
        }
        public string TabSevenImage
        {
            get;
            set;
        }
        public int TabSevenPushPop
        {
            get;
            set;
        }
        public string TabEightGUID
        {
            get;
            set;
        }
        public string TabEightName
        {
            get;
            set;
        }
        public string TabEightImage
        {
            get;
            set;
        }
        public int TabEightPushPop
        {
            get;
            set;
        }
        public string TabNineGUID
        {
            get;
            set;
        }
        public string TabNineName
        {
            get;
            set;
        }
        public string TabNineImage
        {
            get;
            set;
        }
        public int TabNinePushPop
        {
            get;
            set;
        }
        public string TabTenGUID
        {
            get;
            set;
        }
        public string TabTenName
        {
            get;
            set;
        }
        public string TabTenImage
        {
            get;
            set;
        }
        /// <summary>
        /// This is the last tab slot; there is no eleventh set.
        /// </summary>
        public int TabTenPushPop
        {
            get;
            set;
        }

        /// <summary>
        /// IsDeleted and Editted are plain ints here, with no AddField registration and no by-name
        /// routing in this class.
        /// </summary>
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
