// Part of GalreNix.Server, the stand-in for the company back end (Program.cs): the login service's
// reply (AuthLogin.asmx/UserLoginNEW).
namespace GalreNix.Server
{
    /// <summary>
    /// The login reply, with the properties of the client's Authenticates class in its order, so
    /// that Newtonsoft gives the same JSON shape.
    /// </summary>
    public class Authenticates
    {
        public string Display_Name { get; set; }
        public string Email { get; set; }
        public string UserName { get; set; }
        public string Company_Name { get; set; }
        public string Role { get; set; }
        public string ClientID { get; set; }
        public string TeamMemberID { get; set; }
        public string FTPH { get; set; }
        public string FTPU { get; set; }
        public string FTPP { get; set; }
        public string FTPPORT { get; set; }
        public int AccType { get; set; }
        public int RoleForApp { get; set; }
        public int Subscription_Plan { get; set; }
        public string IsClient { get; set; }
        public string IsTeamMember { get; set; }
        public byte IsEmailConfirm { get; set; }
        public byte IsAuthenticated { get; set; }
        public string Response { get; set; }
        public string ConnectionString { get; set; }
        public string ServerName { get; set; }
        public byte AddPermission { get; set; }
        public byte EditPermission { get; set; }
        public string SFATemplate { get; set; }
        public string MemberId { get; set; }
        public string MobilePhone { get; set; }
        public string BusinessPhone { get; set; }
        public string RequestedProgramId { get; set; }
        public string DeviceName { get; set; }
        public string AppVersion { get; set; }
        public string IsProgramIdConfirmed { get; set; }
        public string IsProgramIdMatched { get; set; }
    }
}
