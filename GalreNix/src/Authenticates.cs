/*
 * Authenticates is a plain holder of account, connection and device details. Each public property
 * reads and writes a private backing field with no checks or conversion. Only the int and byte
 * fields have explicit zero initializers, so every string field is null until assigned and callers
 * must allow for null. Three short-named properties, FTPH, FTPU and FTPP, store into fields whose
 * names differ from theirs, so the field behind each must be read from its accessors.
 */
namespace GalreNix
{
    public class Authenticates
    {
        private string _Display_Name;
        private string _Email;
        private string _UserName;
        private string _Company_Name;
        private string _Role;
        private string _ClientID;
        private string _TeamMemberID;
        /// <summary>
        /// These int fields and the byte flags below start at zero. A byte can hold any value from
        /// 0 to 255, and nothing here limits the flags to 0 or 1.
        /// </summary>
        private int _AccType = 0;
        private int _RoleForApp = 0;
        private int _Subscription_Plan = 0;
        /// <summary>
        /// IsClient and IsTeamMember are strings rather than bytes, so a reader gets null or text,
        /// not a number.
        /// </summary>
        private string _IsClient;
        private string _IsTeamMember;
        private byte _IsEmailConfirm = 0;
        private byte _IsAuthenticated = 0;
        private string _Response;
        private byte _AddPermission = 0;
        private byte _EditPermission = 0;
        private string _ConnectionString;
        private string _ServerName;

        /// <summary>
        /// None of these fields has an initializer, so each stays null until its property is set.
        /// </summary>
        private string _SFATemplate;
        private string _MemberId;
        private string _MobilePhone;
        private string _BusinessPhone;
        private string _RequestedProgramId;
        private string _DeviceName;
        private string _AppVersion;
        private string _IsProgramIdConfirmed;
        private string _IsProgramIdMatched;
        /// <summary>
        /// _HostName, _SFTPUserName and _SFTPPassword back the FTPH, FTPU and FTPP properties, not
        /// properties with matching names.
        /// </summary>
        private string _HostName;
        private string _SFTPUserName;
        private string _SFTPPassword;
        private string _FTPPORT;
        public string Display_Name
        {
            get
            {
                return _Display_Name;
            }
            set
            {
                _Display_Name = value;
            }
        }

        public string Email
        {
            get
            {
                return _Email;
            }
            set
            {
                _Email = value;
            }
        }

        public string UserName
        {
            get
            {
                return _UserName;
            }
            set
            {
                _UserName = value;
            }
        }

        public string Company_Name
        {
            get
            {
                return _Company_Name;
            }
            set
            {
                _Company_Name = value;
            }
        }

        public string Role
        {
            get
            {
                return _Role;
            }
            set
            {
                _Role = value;
            }
        }

        public string ClientID
        {
            get
            {
                return _ClientID;
            }
            set
            {
                _ClientID = value;
            }
        }

        public string TeamMemberID
        {
            get
            {
                return _TeamMemberID;
            }
            set
            {
                _TeamMemberID = value;
            }
        }

        /// <summary>
        /// Reads and writes _HostName; this class has no HostName property.
        /// </summary>
        public string FTPH
        {
            get
            {
                return _HostName;
            }
            set
            {
                _HostName = value;
            }
        }

        /// <summary>
        /// Reads and writes _SFTPUserName.
        /// </summary>
        public string FTPU
        {
            get
            {
                return _SFTPUserName;
            }
            set
            {
                _SFTPUserName = value;
            }
        }

        /// <summary>
        /// Reads and writes _SFTPPassword, storing the assigned string unchanged.
        /// </summary>
        public string FTPP
        {
            get
            {
                return _SFTPPassword;
            }
            set
            {
                _SFTPPassword = value;
            }
        }

        /// <summary>
        /// The port is kept as a string, so nothing here parses it as a number or checks its range.
        /// </summary>
        public string FTPPORT
        {
            get
            {
                return _FTPPORT;
            }
            set
            {
                _FTPPORT = value;
            }
        }
        public int AccType
        {
            get
            {
                return _AccType;
            }
            set
            {
                _AccType = value;
            }
        }

        public int RoleForApp
        {
            get
            {
                return _RoleForApp;
            }
            set
            {
                _RoleForApp = value;
            }
        }

        public int Subscription_Plan
        {
            get
            {
                return _Subscription_Plan;
            }
            set
            {
                _Subscription_Plan = value;
            }
        }

        public string IsClient
        {
            get
            {
                return _IsClient;
            }
            set
            {
                _IsClient = value;
            }
        }

        public string IsTeamMember
        {
            get
            {
                return _IsTeamMember;
            }
            set
            {
                _IsTeamMember = value;
            }
        }

        /// <summary>
        /// A byte flag that defaults to zero and accepts any byte value.
        /// </summary>
        public byte IsEmailConfirm
        {
            get
            {
                return _IsEmailConfirm;
            }
            set
            {
                _IsEmailConfirm = value;
            }
        }

        public byte IsAuthenticated
        {
            get
            {
                return _IsAuthenticated;
            }
            set
            {
                _IsAuthenticated = value;
            }
        }

        public string Response
        {
            get
            {
                return _Response;
            }
            set
            {
                _Response = value;
            }
        }

        /// <summary>
        /// Stored exactly as assigned; nothing in this class builds, validates or opens a
        /// connection from it.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return _ConnectionString;
            }
            set
            {
                _ConnectionString = value;
            }
        }

        public string ServerName
        {
            get
            {
                return _ServerName;
            }
            set
            {
                _ServerName = value;
            }
        }

        /// <summary>
        /// AddPermission and EditPermission are bytes starting at zero, and nothing here ties them
        /// to Role or RoleForApp.
        /// </summary>
        public byte AddPermission
        {
            get
            {
                return _AddPermission;
            }
            set
            {
                _AddPermission = value;
            }
        }

        public byte EditPermission
        {
            get
            {
                return _EditPermission;
            }
            set
            {
                _EditPermission = value;
            }
        }

        public string SFATemplate
        {
            get
            {
                return _SFATemplate;
            }
            set
            {
                _SFATemplate = value;
            }
        }
        public string MemberId
        {
            get
            {
                return _MemberId;
            }
            set
            {
                _MemberId = value;
            }
        }
        public string MobilePhone
        {
            get
            {
                return _MobilePhone;
            }
            set
            {
                _MobilePhone = value;
            }
        }
        public string BusinessPhone
        {
            get
            {
                return _BusinessPhone;
            }
            set
            {
                _BusinessPhone = value;
            }
        }
        public string RequestedProgramId
        {
            get
            {
                return _RequestedProgramId;
            }
            set
            {
                _RequestedProgramId = value;
            }
        }
        public string DeviceName
        {
            get
            {
                return _DeviceName;
            }
            set
            {
                _DeviceName = value;
            }
        }
        public string AppVersion
        {
            get
            {
                return _AppVersion;
            }
            set
            {
                _AppVersion = value;
            }
        }
        /// <summary>
        /// This property and IsProgramIdMatched are strings, not bools, so each is null until set.
        /// </summary>
        public string IsProgramIdConfirmed
        {
            get
            {
                return _IsProgramIdConfirmed;
            }
            set
            {
                _IsProgramIdConfirmed = value;
            }
        }
        public string IsProgramIdMatched
        {
            get
            {
                return _IsProgramIdMatched;
            }
            set
            {
                _IsProgramIdMatched = value;
            }
        }
    }
}
