/*
 * Defines record classes for several tables: users, user-role links, vendor depletion logs and
 * reports, allowed vendor reports, a database version row and warehouses. Each maps named fields
 * onto typed properties. Each constructor sets table and display names in inherited fields, gives
 * its properties starting values, and registers every field name with a type tag through AddField.
 * Generic code then reads and writes values by name through the typed Get/Set overrides. Setters
 * assign the matching property and always pass the call on to the base class, while getters return
 * the matching property or defer to the base class. Date fields are held twice, as a string and as
 * a long; ConvertDates fills each long from its string and the ...Calc methods build a string back
 * from the long.
 */
using System;

namespace GalreNix
{
    /// <summary>
    /// Record for the Users table. Along with the properties the constructor initializes, it
    /// registers extra contact and address fields. Besides Warehouse, it is the only class here
    /// that sets m_sRadiusSyncTableName.
    /// </summary>
    public class Users : GenericItem
    {
        public Users() : base()
        {
            // Table, API and display names go into fields inherited from GenericItem; the two
            // display strings are the singular and plural forms used for this record type.
            m_sTableName = "Users";
            m_sAPITableName = "Users";
            m_sHumanReadableName = "User";
            m_sHumanReadablePluralName = "Users";
            // Copies the table name instead of repeating the literal, so the sync name follows any
            // change to m_sTableName made above it.
            m_sRadiusSyncTableName = m_sTableName;

            // Only this first group of properties gets a starting value. MiddleName through
            // OrderEmail are not set here and stay null until SetStringValue assigns them, so
            // GetStringValue can return null for those names.
            ClientId = "";
            FirstName = "";
            LastName = "";
            UserName = "";
            Email = "";
            PhoneNumber = "";
            RoleName = "";
            Password = "";
            AuxPassword = "";
            Identifier = "";
            TMID = 0;
            UMClientId = 0;
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;
            Editted = 0;

            // Each AddField pairs a field name with a type tag: "string", "int" or "long". The tag
            // matches the typed override that handles the name; "TMID" is "int" and is served by
            // SetInt32Value and GetInt32Value. When adding a field, keep the name, the tag and
            // those overrides in step.
            AddField("ClientId", "string");
            AddField("FirstName", "string");
            AddField("LastName", "string");
            AddField("UserName", "string");
            AddField("Email", "string");
            AddField("PhoneNumber", "string");
            AddField("RoleName", "string");
            AddField("Password", "string");
            AddField("AuxPassword", "string");
            AddField("Identifier", "string");
            AddField("TMID", "int");
            AddField("UMClientId", "int");
            AddField("MiddleName", "string");
            AddField("MobilePhone", "string");
            AddField("LandLinePhone", "string");
            AddField("BusinessPhone", "string");
            AddField("AddressLine1", "string");
            AddField("AddressLine2", "string");
            AddField("City", "string");
            AddField("State", "string");
            AddField("Zip", "string");
            AddField("FName", "string");
            AddField("CompanyEmail", "string");
            AddField("InvoiceEmail", "string");
            AddField("OrderEmail", "string");
            // Updated and lUpdated are registered as a pair, the text form and its tick count;
            // only ConvertDates and UpdatedCalc convert between them.
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
            AddField("Editted", "int");
        }

        /// <summary>
        /// The tests are separate ifs rather than else-ifs, but the names are distinct, so at most
        /// one property is assigned. The base call then runs for every name, matched or not. sName
        /// must not be null because CompareTo is called on it. The comparison is culture-aware and
        /// case-sensitive, so "tmid" does not match "TMID".
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("TMID") == 0) TMID = nValue;
            if (sName.CompareTo("UMClientId") == 0) UMClientId = nValue;
            if (sName.CompareTo("IsDeleted") == 0) IsDeleted = nValue;
            if (sName.CompareTo("Editted") == 0) Editted = nValue;
            base.SetInt32Value(sName, nValue);
        }

        /// <summary>
        /// Covers every string field registered in the constructor. For example,
        /// SetStringValue("City", "X") sets City and then forwards ("City", "X") to the base class.
        /// A name not listed changes no property here and only reaches the base class.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("ClientId") == 0) ClientId = sValue;
            if (sName.CompareTo("FirstName") == 0) FirstName = sValue;
            if (sName.CompareTo("LastName") == 0) LastName = sValue;
            if (sName.CompareTo("UserName") == 0) UserName = sValue;
            if (sName.CompareTo("Email") == 0) Email = sValue;
            if (sName.CompareTo("PhoneNumber") == 0) PhoneNumber = sValue;
            if (sName.CompareTo("RoleName") == 0) RoleName = sValue;
            if (sName.CompareTo("Password") == 0) Password = sValue;
            if (sName.CompareTo("AuxPassword") == 0) AuxPassword = sValue;
            if (sName.CompareTo("Identifier") == 0) Identifier = sValue;
            if (sName.CompareTo("MiddleName") == 0) MiddleName = sValue;
            if (sName.CompareTo("MobilePhone") == 0) MobilePhone = sValue;
            if (sName.CompareTo("LandLinePhone") == 0) LandLinePhone = sValue;
            if (sName.CompareTo("BusinessPhone") == 0) BusinessPhone = sValue;
            if (sName.CompareTo("AddressLine1") == 0) AddressLine1 = sValue;
            if (sName.CompareTo("AddressLine2") == 0) AddressLine2 = sValue;
            if (sName.CompareTo("City") == 0) City = sValue;
            if (sName.CompareTo("State") == 0) State = sValue;
            if (sName.CompareTo("Zip") == 0) Zip = sValue;
            if (sName.CompareTo("FName") == 0) FName = sValue;
            if (sName.CompareTo("CompanyEmail") == 0) CompanyEmail = sValue;
            if (sName.CompareTo("InvoiceEmail") == 0) InvoiceEmail = sValue;
            if (sName.CompareTo("OrderEmail") == 0) OrderEmail = sValue;
            if (sName.CompareTo("Updated") == 0) Updated = sValue;
            base.SetStringValue(sName, sValue);
        }

        /// <summary>
        /// Returns on the first match, so the base class is asked only for names not listed here.
        /// Unlike the setter, the base class never sees a matched name on a read.
        /// </summary>
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("ClientId") == 0) return ClientId;
            if (sName.CompareTo("FirstName") == 0) return FirstName;
            if (sName.CompareTo("LastName") == 0) return LastName;
            if (sName.CompareTo("UserName") == 0) return UserName;
            if (sName.CompareTo("Email") == 0) return Email;
            if (sName.CompareTo("PhoneNumber") == 0) return PhoneNumber;
            if (sName.CompareTo("RoleName") == 0) return RoleName;
            if (sName.CompareTo("Password") == 0) return Password;
            if (sName.CompareTo("AuxPassword") == 0) return AuxPassword;
            if (sName.CompareTo("Identifier") == 0) return Identifier;
            if (sName.CompareTo("MiddleName") == 0) return MiddleName;
            if (sName.CompareTo("MobilePhone") == 0) return MobilePhone;
            if (sName.CompareTo("LandLinePhone") == 0) return LandLinePhone;
            if (sName.CompareTo("BusinessPhone") == 0) return BusinessPhone;
            if (sName.CompareTo("AddressLine1") == 0) return AddressLine1;
            if (sName.CompareTo("AddressLine2") == 0) return AddressLine2;
            if (sName.CompareTo("City") == 0) return City;
            if (sName.CompareTo("State") == 0) return State;
            if (sName.CompareTo("Zip") == 0) return Zip;
            if (sName.CompareTo("FName") == 0) return FName;
            if (sName.CompareTo("CompanyEmail") == 0) return CompanyEmail;
            if (sName.CompareTo("InvoiceEmail") == 0) return InvoiceEmail;
            if (sName.CompareTo("OrderEmail") == 0) return OrderEmail;
            if (sName.CompareTo("Updated") == 0) return Updated;
            return base.GetStringValue(sName);
        }

        /// <summary>
        /// Recomputes lUpdated from the Updated string. SetStringValue("Updated", ...) does not
        /// touch lUpdated, so code that changes Updated must call ConvertDates before relying on
        /// the tick value.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// Users registers no double fields, so every name goes straight to the base class.
        /// </summary>
        public override double GetDoubleValue(string sName)
        {
            return base.GetDoubleValue(sName);
        }

        /// <summary>
        /// lUpdated is the only long field of Users. Setting it here leaves the Updated string as
        /// it was; UpdatedCalc gives the text that matches the new tick count.
        /// </summary>
        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0) lUpdated = lValue;
            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// Only "lUpdated" is answered here; any other name, including the string "Updated", falls
        /// through to the base class.
        /// </summary>
        public override Int64 GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0) return lUpdated;
            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Answers the four int fields registered in the constructor; the order of the tests does
        /// not matter because the names are distinct.
        /// </summary>
        public override Int32 GetInt32Value(string sName)
        {
            if (sName.CompareTo("TMID") == 0) return TMID;
            if (sName.CompareTo("UMClientId") == 0) return UMClientId;
            if (sName.CompareTo("IsDeleted") == 0) return IsDeleted;
            if (sName.CompareTo("Editted") == 0) return Editted;
            return base.GetInt32Value(sName);
        }

        /// <summary>
        /// Works in the opposite direction to ConvertDates, building a string from lUpdated instead
        /// of returning the stored Updated. The two can differ if only one of them was changed
        /// since the last conversion.
        /// </summary>
        public string UpdatedCalc()
        {
            String s = LQDate.GetStringFromInt64DateTicks(lUpdated);
            return s;
        }

        /// <summary>
        /// Plain auto-properties. The name-based accessors above are the only link between them and
        /// the registered field names, so a new property needs an AddField call and entries in the
        /// matching Get/Set overrides.
        /// </summary>
        public string ClientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public string RoleName { get; set; }
        public string Password { get; set; }
        public string AuxPassword { get; set; }
        public string Identifier { get; set; }
        public Int32 TMID { get; set; }
        public Int32 UMClientId { get; set; }
        public string MiddleName { get; set; }
        public string MobilePhone { get; set; }
        public string LandLinePhone { get; set; }
        public string BusinessPhone { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string FName { get; set; }
        public string CompanyEmail { get; set; }
        public string InvoiceEmail { get; set; }
        public string OrderEmail { get; set; }
        public string Updated { get; set; }
        public Int64 lUpdated { get; set; }
        public Int32 IsDeleted { get; set; }
        public Int32 Editted { get; set; }
    }

    /// <summary>
    /// Record for the User_Roles table, derived from NonIdItem. Unlike the other classes here, it
    /// names its own primary key, "id" of type "int", and marks the id property with
    /// SQLite.PrimaryKey. It has no date pair and no ConvertDates.
    /// </summary>
    public class User_Roles : NonIdItem
    {
        public User_Roles() : base()
        {
            m_sTableName = "User_Roles";
            m_sAPITableName = "User_Roles";
            m_sHumanReadableName = "User Role";
            m_sHumanReadablePluralName = "User Roles";
            // The key name and type must agree with the AddField("id", "int") entry below and with
            // the id property, since all three describe the same column.
            m_sPrimaryKeyFieldName = "id";
            m_sPrimaryKeyFieldType = "int";
            id = 0;
            TMID = 0;
            Role_Id = 0;
            Role = "";
            App_Id = 0;
            Application = "";
            Client_Id = 0;
            IsDeleted = 0;
            Editted = 0;

            AddField("id", "int");
            AddField("TMID", "int");
            AddField("Role_Id", "int");
            AddField("Role", "string");
            AddField("App_Id", "int");
            AddField("Application", "string");
            AddField("Client_Id", "int");
            AddField("IsDeleted", "int");
            AddField("Editted", "int");
        }

        /// <summary>
        /// User_Roles has no double fields, so this only forwards to the base class.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
            base.SetDoubleValue(sName, dbValue);
        }

        /// <summary>
        /// Handles the seven int fields, including the key. Here the role, application and client
        /// references are ints, whereas VDPLog and VendorVDPReports hold their references as
        /// strings.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("id") == 0) id = nValue;
            if (sName.CompareTo("TMID") == 0) TMID = nValue;
            if (sName.CompareTo("Role_Id") == 0) Role_Id = nValue;
            if (sName.CompareTo("App_Id") == 0) App_Id = nValue;
            if (sName.CompareTo("Client_Id") == 0) Client_Id = nValue;
            if (sName.CompareTo("IsDeleted") == 0) IsDeleted = nValue;
            if (sName.CompareTo("Editted") == 0) Editted = nValue;
            base.SetInt32Value(sName, nValue);
        }

        /// <summary>
        /// No long fields are registered for this record, so every name is forwarded unchanged.
        /// </summary>
        public override void SetInt64Value(string sName, long lValue)
        {
            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// Role and Application are the only string fields; any other name goes to the base class
        /// without touching a property.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("Role") == 0) Role = sValue;
            if (sName.CompareTo("Application") == 0) Application = sValue;
            base.SetStringValue(sName, sValue);
        }

        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("Role") == 0) return Role;
            if (sName.CompareTo("Application") == 0) return Application;
            return base.GetStringValue(sName);
        }

        public override double GetDoubleValue(string sName)
        {
            return base.GetDoubleValue(sName);
        }

        /// <summary>
        /// Includes the key, so GetInt32Value("id") returns the same value the SQLite.PrimaryKey
        /// property holds; unmatched names fall through to the base class.
        /// </summary>
        public override Int32 GetInt32Value(string sName)
        {
            if (sName.CompareTo("id") == 0) return id;
            if (sName.CompareTo("TMID") == 0) return TMID;
            if (sName.CompareTo("Role_Id") == 0) return Role_Id;
            if (sName.CompareTo("App_Id") == 0) return App_Id;
            if (sName.CompareTo("Client_Id") == 0) return Client_Id;
            if (sName.CompareTo("IsDeleted") == 0) return IsDeleted;
            if (sName.CompareTo("Editted") == 0) return Editted;
            return base.GetInt32Value(sName);
        }

        public override Int64 GetInt64Value(string sName)
        {
            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// The sqlite-net attribute marks id as the table's primary key when that library maps this
        /// class to a table.
        /// </summary>
        [SQLite.PrimaryKey]
        public Int32 id { get; set; }
        public Int32 TMID { get; set; }
        public Int32 Role_Id { get; set; }
        public string Role { get; set; }
        public Int32 App_Id { get; set; }
        public string Application { get; set; }
        public Int32 Client_Id { get; set; }
        public Int32 IsDeleted { get; set; }
        public Int32 Editted { get; set; }
    }

    /// <summary>
    /// Record for the VDPLog table with two date pairs, Updated/lUpdated and
    /// SessionDateTime/lSessionDateTime. ConvertDates refreshes both longs from their strings, and
    /// each pair has its own ...Calc method for the reverse.
    /// </summary>
    public class VDPLog : GenericItem
    {
        public VDPLog() : base()
        {
            m_sTableName = "VDPLog";
            m_sAPITableName = "VDPLog";
            m_sHumanReadableName = "Vendor Depletion Log";
            m_sHumanReadablePluralName = "Vendor Depletion Logs";
            // UserId, ClientId and VDPReportId are held as strings and start empty, like every
            // other string property of this class.
            UserId = "";
            ClientId = "";
            VDPReportId = "";
            SessionDateTime = "";
            lSessionDateTime = 0;
            Identifier = "";
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;
            Editted = 0;

            AddField("UserId", "string");
            AddField("ClientId", "string");
            AddField("VDPReportId", "string");
            AddField("SessionDateTime", "string");
            // lSessionDateTime is tagged "long" so it is served by the Int64 overrides, while
            // SessionDateTime is tagged "string" and served by the string overrides.
            AddField("lSessionDateTime", "long");
            AddField("Identifier", "string");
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
        /// Only IsDeleted and Editted are int fields here; all other names pass straight through to
        /// the base class.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("IsDeleted") == 0) IsDeleted = nValue;
            if (sName.CompareTo("Editted") == 0) Editted = nValue;
            base.SetInt32Value(sName, nValue);
        }

        /// <summary>
        /// Two long fields are handled. SetInt64Value("lSessionDateTime", t) sets lSessionDateTime
        /// but leaves SessionDateTime unchanged, so the text form goes out of step until
        /// SessionDateTimeCalc is used.
        /// </summary>
        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lSessionDateTime") == 0) lSessionDateTime = lValue;
            if (sName.CompareTo("lUpdated") == 0) lUpdated = lValue;
            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// SessionDateTime is stored as given; its tick value is only refreshed by a later
        /// ConvertDates call.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("UserId") == 0) UserId = sValue;
            if (sName.CompareTo("ClientId") == 0) ClientId = sValue;
            if (sName.CompareTo("VDPReportId") == 0) VDPReportId = sValue;
            if (sName.CompareTo("SessionDateTime") == 0) SessionDateTime = sValue;
            if (sName.CompareTo("Identifier") == 0) Identifier = sValue;
            if (sName.CompareTo("Updated") == 0) Updated = sValue;
            base.SetStringValue(sName, sValue);
        }

        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("UserId") == 0) return UserId;
            if (sName.CompareTo("ClientId") == 0) return ClientId;
            if (sName.CompareTo("VDPReportId") == 0) return VDPReportId;
            if (sName.CompareTo("SessionDateTime") == 0) return SessionDateTime;
            if (sName.CompareTo("Identifier") == 0) return Identifier;
            if (sName.CompareTo("Updated") == 0) return Updated;
            return base.GetStringValue(sName);
        }

        public override double GetDoubleValue(string sName)
        {
            return base.GetDoubleValue(sName);
        }

        public override Int32 GetInt32Value(string sName)
        {
            if (sName.CompareTo("IsDeleted") == 0) return IsDeleted;
            if (sName.CompareTo("Editted") == 0) return Editted;
            return base.GetInt32Value(sName);
        }

        /// <summary>
        /// Answers both tick fields. Names of the string forms, such as "SessionDateTime", fall
        /// through to the base class, because this method only looks at long fields.
        /// </summary>
        public override Int64 GetInt64Value(string sName)
        {
            if (sName.CompareTo("lSessionDateTime") == 0) return lSessionDateTime;
            if (sName.CompareTo("lUpdated") == 0) return lUpdated;
            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Recomputes both longs in one call, each from its own string, so a change to either
        /// string is picked up the next time this runs.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
            lSessionDateTime = LQDate.GetInt64TicksFromDateTime(SessionDateTime);
        }

        public string UpdatedCalc()
        {
            String s = LQDate.GetStringFromInt64DateTicks(lUpdated);
            return s;
        }

        /// <summary>
        /// Reverse of the second conversion in ConvertDates: builds text from lSessionDateTime and
        /// ignores the stored SessionDateTime string.
        /// </summary>
        public string SessionDateTimeCalc()
        {
            String s = LQDate.GetStringFromInt64DateTicks(lSessionDateTime);
            return s;
        }

        public string UserId { get; set; }
        public string ClientId { get; set; }
        public string VDPReportId { get; set; }
        public string SessionDateTime { get; set; }
        public Int64 lSessionDateTime { get; set; }
        public string Identifier { get; set; }
        public string Updated { get; set; }
        public Int64 lUpdated { get; set; }
        public Int32 IsDeleted { get; set; }
        public Int32 Editted { get; set; }
    }

    /// <summary>
    /// Record for the VDPReports table: a report name and identifier plus the usual
    /// Updated/lUpdated pair and the IsDeleted and Editted ints.
    /// </summary>
    public class VDPReports : GenericItem
    {
        public VDPReports() : base()
        {
            m_sTableName = "VDPReports";
            m_sAPITableName = "VDPReports";
            m_sHumanReadableName = "Vendor Depletion Report";
            m_sHumanReadablePluralName = "Vendor Depletion Reports";
            ReportName = "";
            Identifier = "";
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;
            Editted = 0;

            AddField("ReportName", "string");
            AddField("Identifier", "string");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
            AddField("Editted", "int");
        }

        /// <summary>
        /// No double fields, so the override only forwards.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
            base.SetDoubleValue(sName, dbValue);
        }

        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("IsDeleted") == 0) IsDeleted = nValue;
            if (sName.CompareTo("Editted") == 0) Editted = nValue;
            base.SetInt32Value(sName, nValue);
        }

        /// <summary>
        /// lUpdated is the only long field; setting it does not change Updated.
        /// </summary>
        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0) lUpdated = lValue;
            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// ReportName, Identifier and Updated are the three string fields; any other name reaches
        /// the base class unchanged.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("ReportName") == 0) ReportName = sValue;
            if (sName.CompareTo("Identifier") == 0) Identifier = sValue;
            if (sName.CompareTo("Updated") == 0) Updated = sValue;
            base.SetStringValue(sName, sValue);
        }

        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("ReportName") == 0) return ReportName;
            if (sName.CompareTo("Identifier") == 0) return Identifier;
            if (sName.CompareTo("Updated") == 0) return Updated;
            return base.GetStringValue(sName);
        }

        public override double GetDoubleValue(string sName)
        {
            return base.GetDoubleValue(sName);
        }

        public override Int32 GetInt32Value(string sName)
        {
            if (sName.CompareTo("IsDeleted") == 0) return IsDeleted;
            if (sName.CompareTo("Editted") == 0) return Editted;
            return base.GetInt32Value(sName);
        }

        public override Int64 GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0) return lUpdated;
            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Refreshes lUpdated from Updated; call it after Updated changes if the tick value is
        /// used.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// Builds text from lUpdated rather than returning the stored Updated.
        /// </summary>
        public string UpdatedCalc()
        {
            String s = LQDate.GetStringFromInt64DateTicks(lUpdated);
            return s;
        }

        public string ReportName { get; set; }
        public string Identifier { get; set; }
        public string Updated { get; set; }
        public Int64 lUpdated { get; set; }
        public Int32 IsDeleted { get; set; }
        public Int32 Editted { get; set; }
    }

    /// <summary>
    /// Record for the VendorVDPReports table. It has the same reference fields as VDPLog (UserId,
    /// ClientId, VDPReportId as strings) but only the one date pair, Updated/lUpdated.
    /// </summary>
    public class VendorVDPReports : GenericItem
    {
        public VendorVDPReports() : base()
        {
            m_sTableName = "VendorVDPReports";
            m_sAPITableName = "VendorVDPReports";
            m_sHumanReadableName = "Allowed Vendor Depletion Report";
            m_sHumanReadablePluralName = "Allowed Vendor Depletion Reports";
            UserId = "";
            ClientId = "";
            VDPReportId = "";
            Identifier = "";
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;
            Editted = 0;

            AddField("UserId", "string");
            AddField("ClientId", "string");
            AddField("VDPReportId", "string");
            AddField("Identifier", "string");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
            AddField("Editted", "int");
        }

        /// <summary>
        /// No double fields are registered, so this only forwards.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
            base.SetDoubleValue(sName, dbValue);
        }

        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("IsDeleted") == 0) IsDeleted = nValue;
            if (sName.CompareTo("Editted") == 0) Editted = nValue;
            base.SetInt32Value(sName, nValue);
        }

        /// <summary>
        /// Only lUpdated is handled; the Updated string is left as it was.
        /// </summary>
        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0) lUpdated = lValue;
            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// The string setters cover the three reference fields plus Identifier and Updated; writing
        /// Updated does not refresh lUpdated.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("UserId") == 0) UserId = sValue;
            if (sName.CompareTo("ClientId") == 0) ClientId = sValue;
            if (sName.CompareTo("VDPReportId") == 0) VDPReportId = sValue;
            if (sName.CompareTo("Identifier") == 0) Identifier = sValue;
            if (sName.CompareTo("Updated") == 0) Updated = sValue;
            base.SetStringValue(sName, sValue);
        }

        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("UserId") == 0) return UserId;
            if (sName.CompareTo("ClientId") == 0) return ClientId;
            if (sName.CompareTo("VDPReportId") == 0) return VDPReportId;
            if (sName.CompareTo("Identifier") == 0) return Identifier;
            if (sName.CompareTo("Updated") == 0) return Updated;
            return base.GetStringValue(sName);
        }

        public override double GetDoubleValue(string sName)
        {
            return base.GetDoubleValue(sName);
        }

        /// <summary>
        /// IsDeleted and Editted are the only int fields of this record; anything else is answered
        /// by the base class.
        /// </summary>
        public override Int32 GetInt32Value(string sName)
        {
            if (sName.CompareTo("IsDeleted") == 0) return IsDeleted;
            if (sName.CompareTo("Editted") == 0) return Editted;
            return base.GetInt32Value(sName);
        }

        public override Int64 GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0) return lUpdated;
            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Refreshes lUpdated from Updated; it is the only conversion this record needs.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// Builds text from lUpdated, the reverse of ConvertDates.
        /// </summary>
        public string UpdatedCalc()
        {
            String s = LQDate.GetStringFromInt64DateTicks(lUpdated);
            return s;
        }

        public string UserId { get; set; }
        public string ClientId { get; set; }
        public string VDPReportId { get; set; }
        public string Identifier { get; set; }
        public string Updated { get; set; }
        public Int64 lUpdated { get; set; }
        public Int32 IsDeleted { get; set; }
        public Int32 Editted { get; set; }
    }

    /// <summary>
    /// Record for the Version table holding major, minor and revision numbers and an app_guid
    /// string. It has no date pair, no Int64 overrides and no ConvertDates. Inside namespace
    /// GalreNix, the name Version refers to this class rather than System.Version, because the
    /// enclosing namespace wins over the using directive.
    /// </summary>
    public class Version : GenericItem
    {
        public Version() : base()
        {
            m_sTableName = "Version";
            m_sAPITableName = "Version";
            m_sHumanReadableName = "Database Version";
            m_sHumanReadablePluralName = "Database Versions";
            // app_guid gets no starting value here, so GetStringValue("app_guid") returns null
            // until SetStringValue assigns it.
            major = 0;
            minor = 0;
            revision = 0;
            IsDeleted = 0;
            Editted = 0;

            AddField("app_guid", "string");
            AddField("major", "int");
            AddField("minor", "int");
            AddField("revision", "int");
            AddField("IsDeleted", "int");
            AddField("Editted", "int");
        }

        /// <summary>
        /// Handles the three version parts and the two flags; for example, SetInt32Value("minor",
        /// 3) sets minor to 3 and then forwards to the base class.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("major") == 0) major = nValue;
            if (sName.CompareTo("minor") == 0) minor = nValue;
            if (sName.CompareTo("revision") == 0) revision = nValue;
            if (sName.CompareTo("IsDeleted") == 0) IsDeleted = nValue;
            if (sName.CompareTo("Editted") == 0) Editted = nValue;
            base.SetInt32Value(sName, nValue);
        }

        /// <summary>
        /// app_guid is the only string field of this record.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("app_guid") == 0) app_guid = sValue;
            base.SetStringValue(sName, sValue);
        }

        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("app_guid") == 0) return app_guid;
            return base.GetStringValue(sName);
        }

        public override double GetDoubleValue(string sName)
        {
            return base.GetDoubleValue(sName);
        }

        /// <summary>
        /// Returns major, minor or revision by name; names not listed, including "app_guid", fall
        /// through to the base class.
        /// </summary>
        public override Int32 GetInt32Value(string sName)
        {
            if (sName.CompareTo("major") == 0) return major;
            if (sName.CompareTo("minor") == 0) return minor;
            if (sName.CompareTo("revision") == 0) return revision;
            if (sName.CompareTo("IsDeleted") == 0) return IsDeleted;
            if (sName.CompareTo("Editted") == 0) return Editted;
            return base.GetInt32Value(sName);
        }

        public string app_guid { get; set; }
        public Int32 major { get; set; }
        public Int32 minor { get; set; }
        public Int32 revision { get; set; }
        public Int32 IsDeleted { get; set; }
        public Int32 Editted { get; set; }
    }

    /// <summary>
    /// Record for the Warehouse table. Like Users, it sets m_sRadiusSyncTableName, and it adds an
    /// IsDefaultSite int beside the usual IsDeleted and Editted.
    /// </summary>
    public class Warehouse : GenericItem
    {
        public Warehouse() : base()
        {
            m_sTableName = "Warehouse";
            m_sAPITableName = "Warehouse";
            m_sHumanReadableName = "Warehouse";
            m_sHumanReadablePluralName = "Warehouses";
            // Mirrors the table name in the same way as Users does.
            m_sRadiusSyncTableName = m_sTableName;

            Identifier = "";
            Name = "";
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;
            IsDefaultSite = 0;
            Editted = 0;

            AddField("Identifier", "string");
            AddField("Name", "string");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
            AddField("IsDefaultSite", "int");
            AddField("Editted", "int");
        }

        public override void SetDoubleValue(string sName, double dbValue)
        {
            base.SetDoubleValue(sName, dbValue);
        }

        /// <summary>
        /// Three int fields are handled here, with IsDefaultSite alongside IsDeleted and Editted;
        /// any other name only reaches the base class.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("IsDeleted") == 0) IsDeleted = nValue;
            if (sName.CompareTo("IsDefaultSite") == 0) IsDefaultSite = nValue;
            if (sName.CompareTo("Editted") == 0) Editted = nValue;
            base.SetInt32Value(sName, nValue);
        }

        /// <summary>
        /// lUpdated is the only long field; writing it leaves Updated unchanged.
        /// </summary>
        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0) lUpdated = lValue;
            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// Identifier, Name and Updated are set by name; Updated is not converted until
        /// ConvertDates runs.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("Identifier") == 0) Identifier = sValue;
            if (sName.CompareTo("Name") == 0) Name = sValue;
            if (sName.CompareTo("Updated") == 0) Updated = sValue;
            base.SetStringValue(sName, sValue);
        }

        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("Identifier") == 0) return Identifier;
            if (sName.CompareTo("Name") == 0) return Name;
            if (sName.CompareTo("Updated") == 0) return Updated;
            return base.GetStringValue(sName);
        }

        public override double GetDoubleValue(string sName)
        {
            return base.GetDoubleValue(sName);
        }

        public override Int32 GetInt32Value(string sName)
        {
            if (sName.CompareTo("IsDeleted") == 0) return IsDeleted;
            if (sName.CompareTo("IsDefaultSite") == 0) return IsDefaultSite;
            if (sName.CompareTo("Editted") == 0) return Editted;
            return base.GetInt32Value(sName);
        }

        /// <summary>
        /// Only "lUpdated" is answered here; everything else is passed to the base class.
        /// </summary>
        public override Int64 GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0) return lUpdated;
            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Refreshes lUpdated from the Updated string, as in the other records with a date pair.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// Builds text from lUpdated rather than returning the stored Updated, so it reflects the
        /// latest tick value.
        /// </summary>
        public string UpdatedCalc()
        {
            String s = LQDate.GetStringFromInt64DateTicks(lUpdated);
            return s;
        }

        public string Identifier { get; set; }
        public string Name { get; set; }
        public string Updated { get; set; }
        public Int64 lUpdated { get; set; }
        public Int32 IsDeleted { get; set; }
        public Int32 IsDefaultSite { get; set; }
        public Int32 Editted { get; set; }
    }

}
