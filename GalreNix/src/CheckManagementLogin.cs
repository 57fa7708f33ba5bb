/*
 * Runs a login check against a remote account service as a step-by-step state machine built on
 * UpdateDataCommon. The caller creates the shared credential map with GenerateSortDictionary and
 * stores a user name and two password values with SetInternalUserNameAndPassword, which fills
 * static fields and that map. It then puts the object in CHECK_IDLE with CompleteConstruction,
 * starts a run with CMLInitServerDataInitiate, and keeps calling TakeActionOnServerDataState,
 * which does one step for the current state. A run opens a connection, builds a form POST from the
 * password value returned by Radius360XGlobal.DeryptGivenString plus a hashed salt, polls for the
 * reply, and parses its JSON into the static mg_CML_* account fields. Results reach the screens as
 * MessagingCenter navigation messages, and IsServerDataComplete tells the caller when a close or
 * idle state has been reached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Timers;
using System.Security.Cryptography;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// Extends UpdateDataCommon, which supplies ServerDataState, GoToServerDataState, mg_trRequest,
    /// m_hpProgress, m_hrResponse and the open, send, read and close helpers called below. This
    /// class adds the login-check states and the parsing of the account reply.
    /// </summary>
    public class CheckManagementLogin : UpdateDataCommon
    {
        /// <summary>
        /// Each value is passed as an int to GoToServerDataState and to the Set...EnumValue calls,
        /// and ServerDataState() is cast back to this enum to pick a case, so the numbers must stay
        /// distinct.
        /// </summary>
        public enum CHECK_STATE
        {
            CHECK_IDLE = 1,
            CHECK_OPEN_SOCKET = 2,
            CHECK_MANAGEMENT_POLL_FOR_SEND = 3,
            CHECK_MANAGEMENT_SEND_REQUEST = 4,
            CHECK_MANAGEMENT_POLL_FOR_READ = 5,
            CHECK_MANAGEMENT_READ_RESPONSE = 6,
            CHECK_CLOSE_SOCKET = 7,
            CHECK_CLOSE_SOCKET_IDLE = 8,
            CHECK_ERROR = 9
        };
        /// <summary>
        /// Lists each CHECK_STATE once: the run from OPEN_SOCKET through READ_RESPONSE to
        /// CLOSE_SOCKET, then IDLE, CLOSE_SOCKET_IDLE and ERROR, nine entries for nine values.
        /// </summary>
        public static CHECK_STATE[] CheckStateDiagram = {
            CHECK_STATE.CHECK_OPEN_SOCKET,
            CHECK_STATE.CHECK_MANAGEMENT_POLL_FOR_SEND,
            CHECK_STATE.CHECK_MANAGEMENT_SEND_REQUEST,
            CHECK_STATE.CHECK_MANAGEMENT_POLL_FOR_READ,
            CHECK_STATE.CHECK_MANAGEMENT_READ_RESPONSE,
            CHECK_STATE.CHECK_CLOSE_SOCKET,
            CHECK_STATE.CHECK_IDLE,
            CHECK_STATE.CHECK_CLOSE_SOCKET_IDLE,
            CHECK_STATE.CHECK_ERROR
        };
        public int CheckStateNdx;
        /// <summary>
        /// Log tag for the instance methods; the static methods pass the same text as a literal.
        /// </summary>
        private string TAG = "CheckManagementLogin";

        // Authentication variables
        public static SortedDictionary<string, string> mg_msGetManagementTokenUserMap = null;
        /// <summary>
        /// The credentials are also kept in these statics, which ClearCheckManagementUserNameMap
        /// does not touch, so CMLInitServerDataInitiate can refill the map from them when
        /// m_bPasswordSet is false. An empty value in any of them stops a run from starting and
        /// makes the poll-for-send step close.
        /// </summary>
        private static string mg_sUserName = string.Empty;
        private static string mg_sPassword = string.Empty;
        private static string mg_sAuxPassword = string.Empty;
        /// <summary>
        /// Account fields copied from the parsed reply by ParseManagementResponse once a 200 reply
        /// is complete and carries a ServerName, and reset to empty or zero by
        /// ClearCheckManagementVariables. They are static, so every instance and screen sees the
        /// last successful login.
        /// </summary>
        public static String mg_CML_Display_Name = string.Empty;
        public static String mg_CML_Email = string.Empty;
        public static String mg_CML_UserName = string.Empty;
        public static String mg_CML_Company_Name = string.Empty;
        public static String mg_CML_Role = string.Empty;
        public static String mg_CML_ClientID = string.Empty;
        public static String mg_CML_TeamMemberID = string.Empty;
        public static int mg_CML_AccType = 0;
        public static int mg_CML_RoleForApp = 0;
        public static int mg_CML_Subscription_Plan = 0;
        public static string mg_CML_IsClient = string.Empty;
        public static string mg_CML_IsTeamMember = string.Empty;
        public static byte mg_CML_IsEmailConfirm = 0;
        public static byte mg_CML_IsAuthenticated = 0;
        public static string mg_CML_Response = string.Empty;
        public static byte mg_CML_AddPermission = 0;
        public static byte mg_CML_EditPermission = 0;
        public static string mg_CML_ConnectionString = string.Empty;
        public static string mg_CML_ServerName = string.Empty;
        public static string mg_CML_SFATemplate = string.Empty;
        public static string mg_CML_MobilePhone = string.Empty;
        public static string mg_CML_BusinessPhone = string.Empty;

        /// <summary>
        /// Progress text used while opening the connection and while waiting for the reply; the
        /// send-side steps use PROGRESS_GETTING_TOKEN instead.
        /// </summary>
        const string PROGRESS_CHECK_MANAGEMENT_TOKEN = "Checking login credentials";
        // METHODS:
        // Constructor
        public CheckManagementLogin() : base(HTTP_COMMANDS.HTTP_COMMAND_CHECK_MANAGEMENT_LOGIN)
        {
            // m_bPasswordSet starts false, so a run started before SetInternalUserNameAndPassword
            // refills the map from the static credentials. The idle, close and error roles of the
            // base class point at this enum's states, and the three token roles are given
            // CHECK_ERROR, as this check has no token steps of its own.
            m_bPasswordSet = false;
            m_bCMLTakeActionBusy = false;
            m_nCheckDelayCounter = 0;
            SetIdleStateEnumValue((int)CHECK_STATE.CHECK_IDLE);
            SetCloseIdleStateEnumValue((int)CHECK_STATE.CHECK_CLOSE_SOCKET_IDLE);
            SetCloseStateEnumValue((int)CHECK_STATE.CHECK_CLOSE_SOCKET);
            SetErrorStateEnumValue((int)CHECK_STATE.CHECK_ERROR);
            SetManagementTokenPollForSendEnumValue((int)CHECK_STATE.CHECK_MANAGEMENT_POLL_FOR_SEND);
            SetTokenPollForSendEnumValue((int)CHECK_STATE.CHECK_ERROR);
            SetTokenReadResponseEnumValue((int)CHECK_STATE.CHECK_ERROR);
            SetTokenSendRequestEnumValue((int)CHECK_STATE.CHECK_ERROR);
        }
        /// <summary>
        /// CMLInitServerDataInitiate only starts a run from CHECK_IDLE; this call puts the object
        /// there, so it must come before the first run.
        /// </summary>
        public void CompleteConstruction()
        {
            GoToServerDataState((int)CHECK_STATE.CHECK_IDLE);
        }
        // static class methods
        public static void GenerateSortDictionary()
        {
            // The map is shared by every instance and created only once; later calls keep its
            // contents. SetInternalUserNameAndPassword, CMLInitServerDataInitiate and
            // IsCheckManagementUserMapSet index it, so this must run first, or their map reads and
            // writes throw and are caught and logged.
            try
            {
                if (mg_msGetManagementTokenUserMap == null)
                {
                    mg_msGetManagementTokenUserMap = new SortedDictionary<string, string>();
                }
            }
            catch (Exception e)
            {
                Logger.LogError("CheckManagementLogin", "GenerateSortDictionary Exception: {0}", e.Message);
            }
        }
        // Check State Methods
        public void SetInternalUserNameAndPassword(string sUserName, string sPassword, string sAuxPassword)
        {
            // This has to accept a user password and aux password.
            try
            {
                // All three values must be non-empty; an empty one returns before anything is
                // stored and leaves m_bPasswordSet unchanged. A null argument throws on Length and
                // ends in the catch.
                if (sUserName.Length == 0)
                {
                    return;
                }
                if (sPassword.Length == 0)
                {
                    return;
                }
                if (sAuxPassword.Length == 0)
                {
                    return;
                }
                // After these writes the map holds exactly the three keys that the SEND_REQUEST
                // step counts before it builds a request.
                mg_sUserName = sUserName;
                mg_sPassword = sPassword;
                mg_sAuxPassword = sAuxPassword;
                mg_msGetManagementTokenUserMap["userName"] = sUserName;
                mg_msGetManagementTokenUserMap["password"] = sPassword;
                mg_msGetManagementTokenUserMap["aux_password"] = sAuxPassword;
            }
            catch (Exception e)
            {
                Logger.LogError("CheckManagementLogin", "SetUserNameAndPassword Exception: {0}", e.Message);
            }
            // Reached after the values are stored, or after an exception was caught and logged.
            // Once true, CMLInitServerDataInitiate uses the map as it stands instead of refilling
            // it from the statics.
            m_bPasswordSet = true;
        }
        /// <summary>
        /// Runs one step for the current state and returns whether that step went on normally; it
        /// is called repeatedly, as each case does a single step and returns. A call that arrives
        /// while another is still inside finds m_bCMLTakeActionBusy set and returns false without
        /// doing anything. Cases that return inside the switch clear the flag themselves;
        /// POLL_FOR_SEND with a FALSE poll and SEND_REQUEST with a working connection leave by
        /// break and end in Common_Final_SEND_REQUEST.
        /// </summary>
        public Boolean TakeActionOnServerDataState()
        {
            try
            {
                CHECK_STATE eCheckState = (CHECK_STATE)ServerDataState();
                // Only the POLL_FOR_SEND case assigns it; FALSE is the result that lets that case
                // go on to the shared send after the switch.
                UPDATE_DATA_COMMON_TRISTATE eTriState = UPDATE_DATA_COMMON_TRISTATE.UPDATE_DATA_COMMON_FALSE;
                if (m_bCMLTakeActionBusy == false)
                {
                    m_bCMLTakeActionBusy = true;
                    // Every CHECK_STATE value has a case; a state number outside 1 to 9 matches
                    // none and goes on to the shared send after the switch.
                    switch (eCheckState)
                    {
                        // Opens the connection and records m_dtTokenProgressStartTime, the start
                        // from which Management_POLL_FOR_READ measures its 30-second window.
                        // mg_fsdFiles may be null, in which case only the common open runs.
                        case CHECK_STATE.CHECK_OPEN_SOCKET:
                            m_hpProgress.sMessage = PROGRESS_CHECK_MANAGEMENT_TOKEN;
                            mg_trRequest.sProgressMessage = m_hpProgress.sMessage;
                            Common_OPEN_SOCKET((int)eCheckState);
                            if (mg_fsdFiles != null)
                            {
                                mg_fsdFiles.OpenSocket();
                            }
                            m_dtTokenProgressStartTime = DateTime.UtcNow;
                            m_bCMLTakeActionBusy = false;
                            return true;
                        case CHECK_STATE.CHECK_MANAGEMENT_POLL_FOR_SEND:
                            // Waits out this state: the counter starts at 0, so calls 1 to 24
                            // return true at once, and the 25th resets it to 0 and does the real
                            // poll. The next run then waits the same 24 calls again.
                            m_nCheckDelayCounter++;
                            if (m_nCheckDelayCounter < 25)
                            {
                                m_bCMLTakeActionBusy = false;
                                return true;
                            }
                            m_nCheckDelayCounter = 0;
                            m_hpProgress.nContentLength = COMMUNICATION_TOKEN_TRY_COUNT;
                            // TRUE means the static credentials were present and the state was
                            // advanced, so this call is done. INDETERMINATE means an exception was
                            // caught there and gives false. FALSE means a credential was empty and
                            // the state was moved to close.
                            eTriState = CHECK_MANAGEMENT_TOKEN_POLL_FOR_SEND((int)eCheckState);
                            if (eTriState == UPDATE_DATA_COMMON_TRISTATE.UPDATE_DATA_COMMON_INDETERMINATE)
                            {
                                m_bCMLTakeActionBusy = false;
                                return false;
                            }
                            else if (eTriState == UPDATE_DATA_COMMON_TRISTATE.UPDATE_DATA_COMMON_TRUE)
                            {
                                m_bCMLTakeActionBusy = false;
                                return true;
                            }
                            // Only the FALSE result reaches these lines; the break leaves the
                            // switch, and Common_Final_SEND_REQUEST then runs with this case's
                            // state.
                            mg_bTryingToGetToken = true;
                            mg_bFailedToGetToken = false;
                            // Fall through
                            break;
                        case CHECK_STATE.CHECK_MANAGEMENT_SEND_REQUEST:
                            // A failed token from earlier sends the run straight to the close
                            // state without building a request.
                            if (mg_bFailedToGetToken)
                            {
                                GoToServerDataState((int)CHECK_STATE.CHECK_CLOSE_SOCKET);
                                m_bCMLTakeActionBusy = false;
                                return true;
                            }
                            Boolean bInternetReady = false;
                            try
                            {
                                // The counter wraps: with a COMMUNICATION_TOKEN_TRY_COUNT of 10,
                                // counts 9 and 10 show 0.9 and 1.0, and the next call makes it 11,
                                // resets it to 0 and shows 0.0.
                                m_nTokenProgressPercent++;
                                if (m_nTokenProgressPercent > COMMUNICATION_TOKEN_TRY_COUNT)
                                {
                                    m_nTokenProgressPercent = 0;
                                }
                                m_hpProgress.dbPercent = (double)m_nTokenProgressPercent / (double)COMMUNICATION_TOKEN_TRY_COUNT;
                                m_hpProgress.nContentLength = COMMUNICATION_TOKEN_TRY_COUNT;
                                m_hpProgress.nWSALength = m_nTokenProgressPercent;
                                m_hpProgress.sMessage = PROGRESS_GETTING_TOKEN;
                                mg_trRequest.sProgressMessage = m_hpProgress.sMessage;
                                // With no working connection, the screens get an
                                // internet-not-working message carrying whatever reply text
                                // m_sWSAInternetData holds, and bInternetReady stays false, so the
                                // step closes below.
                                if (CheckInternetNotWorking())
                                {
                                    MessagingCenter.Send(new NavigationMessage() { Parameter = m_sWSAInternetData }, NavigationMessage.eNavigationMessage.CallBackViewInternetNotWorking.ToString());
                                    bInternetReady = false;
                                }
                                else
                                {

                                    bInternetReady = true;
                                }
                                // This runs whether or not the connection check passed. The
                                // request is built only when the map holds exactly its three keys,
                                // which is after SetInternalUserNameAndPassword or the refill in
                                // CMLInitServerDataInitiate and before
                                // ClearCheckManagementUserNameMap empties it. ResetRequestData is
                                // called before FormulateGetManagementRequest adds its map items.
                                if (mg_msGetManagementTokenUserMap.Count() == 3)
                                {
                                    ResetRequestData();
                                    FormulateGetManagementRequest();
                                }
                            }
                            catch (Exception e)
                            {
                                Logger.LogError(TAG, "CHECK_MANAGEMENT_SEND_REQUEST Exception: {0}", e.Message);
                            }
                            // bInternetReady also stays false when the connection check throws
                            // before it is set, so that exception closes the connection as well.
                            if (bInternetReady == false)
                            {
                                Logger.LogInfo(TAG, "Check Management could NOT SEND_REQUEST calling close socket.");
                                GoToServerDataState((int)CHECK_STATE.CHECK_CLOSE_SOCKET);
                                m_bCMLTakeActionBusy = false;
                                return false;
                            }
                            // FALLTHROUGH TO SEND REQUEST
                            break;

                        case CHECK_STATE.CHECK_MANAGEMENT_POLL_FOR_READ:
                            // Management_POLL_FOR_READ advances the state itself when the reply is
                            // ready; this case only adds the time-out check, which closes the
                            // connection and returns false.
                            Management_POLL_FOR_READ((int)eCheckState);
                            if (CheckTokenTimedOut())
                            {
                                Logger.LogInfo(TAG, "Security Token Check Management CheckTokenTimedOut calling close socket.");
                                GoToServerDataState((int)CHECK_STATE.CHECK_CLOSE_SOCKET);
                                m_bCMLTakeActionBusy = false;
                                return false;
                            }
                            m_bCMLTakeActionBusy = false;
                            return true;
                        case CHECK_STATE.CHECK_MANAGEMENT_READ_RESPONSE:
                            // Management_READ_RESPONSE returns true on a SUCCESS read, and also on
                            // CONTINUE or a caught exception; it returns false only after it has
                            // moved to a close state. On true, the login is marked good for the
                            // close case to report, and the credential map is emptied.
                            if (Management_READ_RESPONSE((int)eCheckState) == true)
                            {
                                m_bCMLTakeActionBusy = false;
                                m_bCMLLoginGood = true;
                                Logger.LogInfo(TAG, "Check Management User Management Data obtained properly");
                                ClearCheckManagementUserNameMap();
                                GoToServerDataState((int)CHECK_STATE.CHECK_CLOSE_SOCKET);
                                return true;
                            }
                            // On false, the credential map is emptied and the static invalid flag
                            // is set. The flag blocks CMLInitServerDataInitiate until
                            // ClearCMLDatabaseInvalidPassword clears it.
                            ClearCheckManagementUserNameMap();
                            mg_bCML_INValidPasword = true;
                            m_bCMLTakeActionBusy = false;
                            // The flag was set just above, so the invalid-token message is sent
                            // each time this branch runs, and the close case sends it again on
                            // later calls.
                            if (mg_bCML_INValidPasword == true)
                            {
                                MessagingCenter.Send(new NavigationMessage() { Parameter = "Read Response" }, NavigationMessage.eNavigationMessage.CallBackViewCheckManagementInvalidToken.ToString());
                            }
                            // This replaces the close or close-idle state that
                            // Management_READ_RESPONSE chose, so every false result ends in
                            // CHECK_CLOSE_SOCKET.
                            GoToServerDataState((int)CHECK_STATE.CHECK_CLOSE_SOCKET);
                            return true;

                        case CHECK_STATE.CHECK_IDLE:
                        case CHECK_STATE.CHECK_CLOSE_SOCKET:
                        case CHECK_STATE.CHECK_CLOSE_SOCKET_IDLE:
                        case CHECK_STATE.CHECK_ERROR:
                            // Every idle, close and error state ends here. The screens get an
                            // invalid result when the password was refused, a good result only
                            // once after a login that succeeded, and a no-connection result when
                            // a check closed without either (no connection, no reply in time).
                            Boolean bClose = Common_CLOSE_OR_FAIL((int)eCheckState);
                            // The three messages are exclusive and checked in this order, so a
                            // refused password wins over a good login. The invalid flag is not
                            // cleared here, so each call in these states sends the invalid result
                            // again for as long as the flag stays set.
                            m_bCMLTakeActionBusy = false;
                            if (mg_bCML_INValidPasword == true)
                            {
                                MessagingCenter.Send(new NavigationMessage() { Parameter = "Close Socket" }, NavigationMessage.eNavigationMessage.CallBackViewCheckManagementInvalidToken.ToString());
                            }
                            else if (m_bCMLLoginGood == true)
                            {
                                m_bCMLLoginGood = false;
                                MessagingCenter.Send(new NavigationMessage() { Parameter = "Close Socket" }, NavigationMessage.eNavigationMessage.CallBackViewCheckManagementTokenGood.ToString());
                            }
                            else if (bClose == true)
                            {
                                MessagingCenter.Send(new NavigationMessage() { Parameter = "Close Socket" }, NavigationMessage.eNavigationMessage.CallBackViewInternetNotWorking.ToString());
                            }
                            // Returns Common_CLOSE_OR_FAIL's result, which also decides whether
                            // the no-connection message is sent; with neither flag set and a false
                            // result, nothing is sent.
                            return bClose;
                    }
                    // Reached only by break: from POLL_FOR_SEND after a FALSE poll, and from
                    // SEND_REQUEST with a working connection.
                    Logger.LogInfo(TAG, "TakeActionOnServerDataState Action was processed on state {0}", StateToString((int)eCheckState));
                    Boolean bAction = Common_Final_SEND_REQUEST((int)eCheckState);
                    m_bCMLTakeActionBusy = false;
                    return bAction;
                }
            }
            catch (Exception e)
            {
                Logger.LogError(TAG, "TakeActionOnServerDataState Exception: {0}", e.Message);
            }
            // Reached when another call is busy, or after an exception was logged.
            return false;
        }
        /// <summary>
        /// Must be called before another run can start after a refused password, because
        /// CMLInitServerDataInitiate returns at once while the flag is set.
        /// </summary>
        public static void ClearCMLDatabaseInvalidPassword()
        {
            mg_bCML_INValidPasword = false;
        }
        public static Boolean IsCMLPasswordInvalid()
        {
            return mg_bCML_INValidPasword;
        }
        /// <summary>
        /// Set when a reply is refused in the READ_RESPONSE step. It is static, so it holds across
        /// instances until ClearCMLDatabaseInvalidPassword clears it.
        /// </summary>
        public static bool mg_bCML_INValidPasword = false;
        public static bool mg_bCML_CheckingPassword = false;
        /// <summary>
        /// Starts a run only from CHECK_IDLE and only while no refused password is on record.
        /// Without a prior SetInternalUserNameAndPassword on this instance, the map is refilled
        /// from the static credentials, and an empty one of them means no run. The state then moves
        /// to OPEN_SOCKET, and the first step runs inside this call, so the connection is opened
        /// before it returns.
        /// </summary>
        public void CMLInitServerDataInitiate()
        {
            try
            {
                if (ServerDataState() == (int)CHECK_STATE.CHECK_IDLE)
                {
                    if (mg_bCML_INValidPasword == true)
                    {
                        return;
                    }
                    if (m_bPasswordSet == false)
                    {
                        // Each early return leaves the state at CHECK_IDLE, so a later call can
                        // try again once the static credentials are set.
                        if (mg_sUserName.Length == 0)
                        {
                            return;
                        }
                        if (mg_sPassword.Length == 0)
                        {
                            return;
                        }
                        if (mg_sAuxPassword.Length == 0)
                        {
                            return;
                        }
                        mg_msGetManagementTokenUserMap["userName"] = mg_sUserName;
                        mg_msGetManagementTokenUserMap["password"] = mg_sPassword;
                        mg_msGetManagementTokenUserMap["aux_password"] = mg_sAuxPassword;
                    }
                    // Cleared so that a good result from an earlier run is not reported again by
                    // this run's close step.
                    m_bCMLLoginGood = false;
                    GoToServerDataState((int)CHECK_STATE.CHECK_OPEN_SOCKET);
                    Radius360XGlobal.mg_bPollingInternet = true;

                    mg_bCML_CheckingPassword = true;
                    // If another TakeActionOnServerDataState call is busy, this first step returns
                    // false without acting, and the state stays OPEN_SOCKET for the next call.
                    TakeActionOnServerDataState();
                }
                else
                {
                    Logger.LogInfo(TAG, "HSInitServerDataInitiate Initiate cannot run if state is not IDLE. on state {0}", StateToString(ServerDataState()));
                }
            }
            catch (Exception e)
            {
                Logger.LogError(TAG, "HSInitServerDataInitiate Exception: {0}", e.Message);
            }
        }
        /// <summary>
        /// Reports true in CHECK_IDLE, CHECK_CLOSE_SOCKET and CHECK_CLOSE_SOCKET_IDLE, and false in
        /// any other state, CHECK_ERROR included. In the two close states it also runs
        /// Common_CLOSE_OR_FAIL again and clears m_bCMLTakeActionBusy, so the next
        /// TakeActionOnServerDataState call can run even if a step left the flag set.
        /// </summary>
        public Boolean IsServerDataComplete()
        {
            try
            {
                if (ServerDataState() == (int)CHECK_STATE.CHECK_IDLE)
                {
                    Logger.LogInfo(TAG, "IsServerDataComplete CHECK_STATE.CHECK_IDLE is reported, return true.");
                    return true;
                }
                if (ServerDataState() == (int)CHECK_STATE.CHECK_CLOSE_SOCKET)
                {
                    Common_CLOSE_OR_FAIL((int)CHECK_STATE.CHECK_CLOSE_SOCKET);

                    m_bCMLTakeActionBusy = false;
                    Logger.LogInfo(TAG, "IsServerDataComplete CHECK_STATE.CHECK_CLOSE_SOCKET is reported, return true.");
                    return true;
                }
                if (ServerDataState() == (int)CHECK_STATE.CHECK_CLOSE_SOCKET_IDLE)
                {
                    Common_CLOSE_OR_FAIL((int)CHECK_STATE.CHECK_CLOSE_SOCKET_IDLE);

                    m_bCMLTakeActionBusy = false;
                    Logger.LogInfo(TAG, "IsServerDataComplete CHECK_STATE.CHECK_CLOSE_SOCKET_IDLE is reported, return true.");
                    return true;
                }
                Logger.LogInfo(TAG, "IsServerDataComplete CHECK_STATE.CHECK_CLOSE_SOCKET_IDLE is NOT reported, return false. on state {0}", StateToString(ServerDataState()));
            }
            catch (Exception e)
            {
                Logger.LogError(TAG, "IsServerDataComplete Exception: {0}", e.Message);
            }
            return false;
        }
        // State Execution Methods
        public void FormulateGetManagementRequest()
        {
            // Fills mg_trRequest.msInternetMap with the parts of one HTTPS form POST: the service
            // type and path, the content-type and accept headers, and the form body. Each call
            // stores a new GUID in Radius360XGlobal.tempProgramId and sends it as
            // RequestedProgramId. A missing credential key clears the whole internet map,
            // including the items added just before, so no partial request is left; an exception
            // is logged and leaves whatever items were added so far.
            try
            {
                Radius360XGlobal.tempProgramId = System.Guid.NewGuid().ToString();

                // URI creation
                string sURI = "";
                string sData = "";
                string sCommon;
                string sTmp;

                sURI = "/Auth/WebServices/AuthLogin.asmx/UserLoginNEW";
                // The first item names the service type, and the second is keyed by that type and
                // holds the path.
                AddInternetMapItem(HTTP_INTERNET_SERVICE_TYPE, HTTP_INTERNET_SERVICE_HTTPS_POST);
                AddInternetMapItem(HTTP_INTERNET_SERVICE_HTTPS_POST, sURI);

                sURI = "application/x-www-form-urlencoded";
                AddInternetMapItem(HTTP_HEADER_CONTENT_TYPE, sURI);

                sURI = "application/json";
                AddInternetMapItem(HTTP_HEADER_ACCEPT, sURI);

                // Content into map so it can be saved if the connection is lost before it is sent.
                sURI = "";
                if (mg_msGetManagementTokenUserMap.ContainsKey("userName") == false)
                {
                    mg_trRequest.msInternetMap.Clear();
                    return;
                }
                // The user name and password are URL-encoded, so an '&' or '=' in them does not
                // change how the form body is split.
                sCommon = "UserName=";
                sCommon += WebUtility.UrlEncode(mg_msGetManagementTokenUserMap["userName"]);
                sCommon += "&Password=";
                if (mg_msGetManagementTokenUserMap.ContainsKey("password") == false)
                {
                    mg_trRequest.msInternetMap.Clear();
                    return;
                }
                if (mg_msGetManagementTokenUserMap.ContainsKey("aux_password") == false)
                {
                    mg_trRequest.msInternetMap.Clear();
                    return;
                }
                // The stored password goes to Radius360XGlobal.DeryptGivenString together with the
                // aux value; that result is what gets URL-encoded and hashed below.
                sTmp = Radius360XGlobal.DeryptGivenString(mg_msGetManagementTokenUserMap["password"], mg_msGetManagementTokenUserMap["aux_password"]);
                
                sCommon += WebUtility.UrlEncode(sTmp);
                sCommon += "&AppID=7&Salt=";
                string sSalt = "";
                // The salt is the SHA-512 hash of the UTF-8 bytes of that result, Base64-encoded.
                // The 64 hash bytes give an 88-character string, of which the first 10 are sent,
                // so Substring(0, 10) always has enough characters.
                using (var sha = SHA512.Create())
                {
                    sSalt = Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(sTmp)));
                }
                sCommon += sSalt.Substring(0, 10);
                sCommon += "&RequestedProgramId=" + Radius360XGlobal.tempProgramId;
                sCommon += "&DeviceName=" + Environment.UserName;
                sCommon += "&AppVersion=" + MainLib.APPLICATION_VERSION;
                // Both flags are 0 in this request; the follow-up POST built in
                // ParseManagementResponse sends the same fields with both set to 1.
                sCommon += "&IsProgramIdConfirmed=0";
                sCommon += "&IsProgramIdMatched=0";
                sData = sCommon;
                // The finished body has the shape UserName=...&Password=...&AppID=7&Salt=<10
                // chars>&RequestedProgramId=<guid>&DeviceName=...&AppVersion=...&IsProgramIdConfirmed=0&IsProgramIdMatched=0.
                AddInternetMapItem(HTTP_INTERNET_CONTENT_DATA, sData);
            }
            catch (Exception e)
            {
                Logger.LogError("GetToken", "FormulateRequest Exception: {0}", e.Message);
            }
        }
        /// <summary>
        /// Runs one POLL_FOR_READ step. The shared counter m_nTokenProgressPercent is raised at
        /// most once per 100 ms under a lock taken with TryEnter, so a call that finds the lock
        /// held returns without doing anything. The step stops early once the seconds difference
        /// since OPEN_SOCKET is over 30, or when the counter is at or past
        /// COMMUNICATION_TOKEN_CLOSE_COUNT. Otherwise it updates the progress and asks
        /// ActionPollForRead whether the reply can be read.
        /// </summary>
        public void Management_POLL_FOR_READ(int state)
        {
            try
            {
                // Keep times updated.
                if (Monitor.TryEnter(m_lockManagementPollForReadTest))
                {
                    try
                    {
                        // Raises the counter only when more than 100 ms have passed since the last
                        // raise. With the last raise at 10.000 s, a call at 10.050 s leaves it,
                        // and a call at 10.150 s raises it and restarts the timer.
                        if (DateTime.Compare(m_dtPollForReadTest.AddMilliseconds(100), DateTime.UtcNow) < 0)
                        {
                            m_dtPollForReadTest = DateTime.UtcNow;
                            m_nTokenProgressPercent++;
                        }
                    }
                    finally
                    {
                        Monitor.Exit(m_lockManagementPollForReadTest);
                    }
                }
                else
                {
                    return;
                }
                // Don't do anything else if out of time
                if ((DateTime.UtcNow.Second - m_dtTokenProgressStartTime.Second) > 30)
                {
                    // The test above compares the Second parts, 0 to 59, of the two times: a start
                    // at 10 s and a call at 45 s give 35, which is over 30, so the step returns
                    // without polling.
                    return;
                }
                // Exactly at COMMUNICATION_TOKEN_CLOSE_COUNT, the step returns without sending
                // progress; above it, the block below sends time-based progress and still does not
                // poll.
                if (m_nTokenProgressPercent == COMMUNICATION_TOKEN_CLOSE_COUNT)
                {
                    return;
                }
                if (m_nTokenProgressPercent >= COMMUNICATION_TOKEN_CLOSE_COUNT)
                {
                    m_hpProgress.dbPercent = (DateTime.UtcNow.Second - m_dtTokenProgressStartTime.Second) / 30;
                    m_hpProgress.nContentLength = 30;
                    m_hpProgress.nWSALength = DateTime.UtcNow.Second - m_dtTokenProgressStartTime.Second;
                    m_hpProgress.sMessage = PROGRESS_CHECK_MANAGEMENT_TOKEN;
                    mg_trRequest.sProgressMessage = m_hpProgress.sMessage;
                    SendProgress(m_hpProgress);
                    return;
                }

                // Update Progress
                if (m_nTokenProgressPercent > COMMUNICATION_TOKEN_TRY_COUNT)
                {
                    // Past COMMUNICATION_TOKEN_TRY_COUNT, the counter restarts at 0 and the state
                    // goes back to the management poll-for-send state set in the constructor; the
                    // poll below still runs in this call.
                    m_nTokenProgressPercent = 0;
                    GoToServerDataState(m_esManagementTokenPollForSendState);
                }
                // Progress is the seconds elapsed over a 30-second window: 15 seconds gives 0.5,
                // with 30 as the length and the seconds as the amount done.
                double dValue = Convert.ToDouble(DateTime.UtcNow.Second - m_dtTokenProgressStartTime.Second) /
                    Convert.ToDouble(30);
                m_hpProgress.dbPercent = dValue;
                m_hpProgress.nContentLength = 30;
                m_hpProgress.nWSALength = DateTime.UtcNow.Second - m_dtTokenProgressStartTime.Second;
                m_hpProgress.sMessage = PROGRESS_CHECK_MANAGEMENT_TOKEN;
                mg_trRequest.sProgressMessage = m_hpProgress.sMessage;

                // POLL FOR READ.
                if (ActionPollForRead(state) == true)
                {
                    // A ready reply moves the state forward by an offset of one; in
                    // CheckStateDiagram, READ_RESPONSE follows POLL_FOR_READ.
                    GoToOffsetDataState(1);
                }
                SendProgress(m_hpProgress);
            }
            catch (Exception e)
            {
                Logger.LogError(TAG, "Management_POLL_FOR_READ Exception: {0}", e.Message);
            }
        }
        /// <summary>
        /// Reads the reply once and turns the result into a state move and a return value. SUCCESS
        /// sends full progress and advances the state, and CONTINUE only logs. FAIL_SETTER moves to
        /// the close state, while FAIL_TOKEN_USERNAME and every other value, FAIL included, move to
        /// the close-idle state. Each of those three failure branches shows the invalid-credentials
        /// text and returns false.
        /// </summary>
        public Boolean Management_READ_RESPONSE(int state)
        {
            try
            {
                int nInternetResponse = -1;
                m_nTokenProgressPercent++;
                if (m_nTokenProgressPercent > COMMUNICATION_TOKEN_TRY_COUNT)
                {
                    m_nTokenProgressPercent = 0;
                }
                // This step divides the counter by 100 rather than by
                // COMMUNICATION_TOKEN_TRY_COUNT, so a count of 7 shows as 0.07.
                m_hpProgress.dbPercent = m_nTokenProgressPercent / 100d;
                m_hpProgress.nContentLength = COMMUNICATION_TOKEN_TRY_COUNT;
                m_hpProgress.nWSALength = m_nTokenProgressPercent;
                Logger.LogInfo(TAG, "Management_READ_RESPONSE Read Response was processed on state {0}", StateToString(state));
                // The current state is passed together with READ_RESPONSE, so the read goes ahead
                // only when this method is called in that state.
                nInternetResponse = ReadManagementInternetResponse(state, (int)CHECK_STATE.CHECK_MANAGEMENT_READ_RESPONSE);
                if (nInternetResponse == (int)READINTERNETRESPONSE_RESPONSE.READINTERNETRESPONSE_RESPONSE_SUCCESS)
                {

                    m_hpProgress.dbPercent = 1.0;
                    m_hpProgress.nContentLength = 100;
                    m_hpProgress.nWSALength = 100;
                    SendProgress(m_hpProgress);
                    Logger.LogInfo(TAG, "Management_READ_RESPONSE calls NextRMDataState", System.Array.Empty<object>());
                    // SUCCESS falls out of the if chain to the final return true, which
                    // TakeActionOnServerDataState takes as a good login.
                    NextRMDataState();
                }
                else
                {
                    if (nInternetResponse == (int)READINTERNETRESPONSE_RESPONSE.READINTERNETRESPONSE_RESPONSE_CONTINUE)
                    {
                        Logger.LogInfo(TAG, "Management_READ_RESPONSE ReadTokenInternetResponse returned READINTERNETRESPONSE_RESPONSE_CONTINUE");
                    }
                    else
                    {
                        if (nInternetResponse == (int)READINTERNETRESPONSE_RESPONSE.READINTERNETRESPONSE_RESPONSE_FAIL_SETTER)
                        {
                            Logger.LogInfo(TAG, "Management_READ_RESPONSE ReadTokenInternetResponse has returned READINTERNETRESPONSE_RESPONSE_FAIL_SETTER which means invalid username and / or password.");
                            m_hpProgress.sMessage = "Invalid Username and / or Password.";
                            mg_trRequest.sProgressMessage = m_hpProgress.sMessage;
                            SendProgress(m_hpProgress);
                            SendGlobalProgress();
                            // After any false result, TakeActionOnServerDataState moves to
                            // CHECK_CLOSE_SOCKET itself, which replaces the state chosen here.
                            GoToServerDataState((int)m_esCloseState);
                            return (false);
                        }
                        else
                        {
                            if (nInternetResponse == (int)READINTERNETRESPONSE_RESPONSE.READINTERNETRESPONSE_RESPONSE_FAIL_TOKEN_USERNAME)
                            {
                                Logger.LogInfo(TAG, "Management_READ_RESPONSE ReadTokenInternetResponse has returned READINTERNETRESPONSE_RESPONSE_FAIL_TOKEN_USERNAME which means invalid username and / or password.");
                                m_hpProgress.sMessage = "Invalid Username and / or Password.";
                                mg_trRequest.sProgressMessage = m_hpProgress.sMessage;
                                SendProgress(m_hpProgress);
                                SendGlobalProgress();
                                GoToServerDataState((int)m_esCloseIdleState);
                                return (false);
                            }
                            else
                            {
                                // FAIL results land here as well, so a reply not yet received
                                // before the try limit, or one that parsed to STILL_READING, also
                                // shows the invalid-credentials text.
                                Logger.LogInfo(TAG, "Management_READ_RESPONSE ReadTokenInternetResponse has returned OTHER which probably means invalid username and / or password.");
                                m_hpProgress.sMessage = "Invalid Username and / or Password.";
                                mg_trRequest.sProgressMessage = m_hpProgress.sMessage;
                                SendProgress(m_hpProgress);
                                SendGlobalProgress();
                                GoToServerDataState((int)m_esCloseIdleState);
                                return (false);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogError(TAG, "Management_READ_RESPONSE Exception: {0}", e.Message);
            }
            return true;
        }
        /// <summary>
        /// Maps one read of the shared request record to a result. Only the received flag is read
        /// under GetLocker(); the response fields are copied after the lock is released. DONE from
        /// the parser becomes SUCCESS and FAIL_USERNAME becomes FAIL_TOKEN_USERNAME; any other
        /// parse result, a state that does not match state_check, or an exception gives FAIL. With
        /// no reply received, FAIL_SETTER is returned once m_nTokenTryCounter reaches 10, and FAIL
        /// before that.
        /// </summary>
        public int ReadManagementInternetResponse(int state, int state_check)
        {
            try
            {
                int nInternetResponse = -1;
                Boolean bRequestReceived = false;

                lock (GetLocker())
                {
                    bRequestReceived = mg_trRequest.bRequestReceived;
                }
                {
                    if (bRequestReceived == true)
                    {
                        // Check state 
                        if (state == state_check)
                        {
                            // Read
                            m_hrResponse.bReturn = mg_trRequest.hrStaticResponse.bReturn;
                            m_hrResponse.eCommand = mg_trRequest.hrStaticResponse.eCommand;
                            m_hrResponse.nContentSize = mg_trRequest.hrStaticResponse.nContentSize;
                            m_hrResponse.httpStatusCode = mg_trRequest.hrStaticResponse.httpStatusCode;
                            m_hrResponse.sBuffer = mg_trRequest.hrStaticResponse.sBuffer;
                            // ParseManagementResponse reads the fields just copied into
                            // m_hrResponse, not mg_trRequest.
                            nInternetResponse = ParseManagementResponse();
                            if (nInternetResponse == (int)READINTERNETRESPONSE_RESPONSE.READINTERNETRESPONSE_RESPONSE_DONE)
                            {
                                return (int)READINTERNETRESPONSE_RESPONSE.READINTERNETRESPONSE_RESPONSE_SUCCESS;
                            }
                            else if (nInternetResponse == (int)READINTERNETRESPONSE_RESPONSE.READINTERNETRESPONSE_RESPONSE_FAIL_USERNAME)
                            {
                                return (int)READINTERNETRESPONSE_RESPONSE.READINTERNETRESPONSE_RESPONSE_FAIL_TOKEN_USERNAME;
                            }
                            Logger.LogInfo(TAG, "ReadManagementInternetResponse ParseResponse returned READINTERNETRESPONSE_RESPONSE_FAIL, data read size is {0} saving data", m_hrResponse.sBuffer.Length);
                            // A STILL_READING parse reaches here: the buffer is added to
                            // m_sWSAInternetData, and FAIL is returned.
                            m_sWSAInternetData = m_sWSAInternetData + m_hrResponse.sBuffer;
                            Logger.LogInfo(TAG, "ReadManagementInternetResponse ParseResponse m_sWSAInternetData.length() is {0}", m_sWSAInternetData.Length);
                            return (int)READINTERNETRESPONSE_RESPONSE.READINTERNETRESPONSE_RESPONSE_FAIL;
                        }
                        else
                        {
                            Logger.LogInfo(TAG, "ReadManagementInternetResponse state != state_check on state {0}", state);
                        }
                    }
                    else
                    {
                        Logger.LogInfo(TAG, "ReadManagementInternetResponse ReadResponse returned socket not defined, returning READINTERNETRESPONSE_RESPONSE_FAIL_SETTER, data read size is {0}", m_hrResponse.sBuffer.Length);
                        // m_nTokenTryCounter is not changed in this class; below 10, this path
                        // ends in FAIL at the bottom.
                        if (m_nTokenTryCounter >= 10)
                        {
                            return (int)READINTERNETRESPONSE_RESPONSE.READINTERNETRESPONSE_RESPONSE_FAIL_SETTER;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogError(TAG, "ReadManagementInternetResponse Exception: {0}", e.Message);
            }
            return (int)READINTERNETRESPONSE_RESPONSE.READINTERNETRESPONSE_RESPONSE_FAIL;
        }
        /// <summary>
        /// Turns the reply in m_hrResponse into a result and, on success, into the static account
        /// fields. A 200 reply adds its text to m_sWSAInternetData. A 400 reply returns
        /// FAIL_USERNAME; any other status, and any exception such as a JSON error, returns
        /// STILL_READING.
        /// </summary>
        public int ParseManagementResponse()
        {
            try
            {
                if (m_hrResponse.httpStatusCode == HttpStatusCode.OK)
                {
                    m_sWSAInternetData = m_sWSAInternetData + m_hrResponse.sBuffer;
                    Logger.LogInfo(TAG, "ParseManagementResponse Header Status Code returned HTTP Status 200 OK! returning true.");
                    // An expected length of 0 is taken from mg_trRequest.nStaticContentLength; if
                    // that is 0 too, any gathered data, even none, passes the check below. With
                    // 500 bytes expected and 300 gathered, the call returns STILL_READING.
                    if (m_nContentLength == 0)
                    {
                        m_nContentLength = mg_trRequest.nStaticContentLength;
                    }
                    // Parsing waits until the gathered data reaches the expected length. Until
                    // then a 200 returns STILL_READING without filling any account fields.
                    if (Encoding.UTF8.GetByteCount(m_sWSAInternetData) >= m_nContentLength)
                    {
                        // Newtonsoft returns null for a null JSON literal, and that case is
                        // handled as an invalid user below; text that is not valid JSON throws and
                        // ends in the catch.
                        var auth = Newtonsoft.Json.JsonConvert.DeserializeObject<Authenticates>(m_sWSAInternetData);
                        // An IsProgramIdMatched of "1" shows a warning on the UI thread, where
                        // DisplayAlert has to run, and then posts the same form again with both
                        // program-id flags at 1. This happens before the ServerName check below,
                        // so it also runs for a reply that is then rejected.
                        if (auth != null && auth.IsProgramIdMatched == "1")
                        {
                            // Warn them that they are reinstalling or changing device
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                await Application.Current.MainPage.DisplayAlert("Warning", "You are reinstalling or changing device", "Ok");
                            });
                            //Confirmation call initiated
                            string sURIConfirm = "";
                            // The follow-up takes Radius360XGlobal's server address, its stored
                            // login user name and passwords, and GetProgramId, not the credential
                            // map or the tempProgramId sent in the first request.
                            sURIConfirm = Radius360XGlobal.GetServerAddress();
                            sURIConfirm += "/Auth/WebServices/AuthLogin.asmx/UserLoginNEW";
                            string sDataConfirm;
                            sDataConfirm = "UserName=";
                            sDataConfirm += WebUtility.UrlEncode(Radius360XGlobal.GetLoginUserName());
                            sDataConfirm += "&Password=";
                            string sOrderPassword = Radius360XGlobal.GetLoginUserPassword();
                            string sOrderAuxPassword = Radius360XGlobal.GetLoginUserAuxPassword();
                            string sTmp = Radius360XGlobal.DeryptGivenString(sOrderPassword, sOrderAuxPassword);
                            sDataConfirm += WebUtility.UrlEncode(sTmp);
                            sDataConfirm += "&AppID=7&Salt=";
                            string sSaltConfirm = "";
                            using (SHA512 sha = SHA512.Create())
                            {
                                // Same salt rule as the first request: the first 10 of the 88
                                // Base64 characters of the SHA-512 hash.
                                sSaltConfirm = Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(sTmp)));
                            }
                            sDataConfirm += sSaltConfirm.Substring(0, 10);
                            sDataConfirm += "&RequestedProgramId=" + Radius360XGlobal.GetProgramId();
                            sDataConfirm += "&DeviceName=" + Environment.UserName;
                            sDataConfirm += "&AppVersion=" + MainLib.APPLICATION_VERSION;
                            sDataConfirm += "&IsProgramIdConfirmed=1";
                            sDataConfirm += "&IsProgramIdMatched=1";
                            HttpContent cPostContectConfirm = new StringContent(sDataConfirm, Encoding.UTF8, "application/x-www-form-urlencoded");
                            HttpClient httpClientConfirm = new HttpClient();
                            httpClientConfirm.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                            // The POST is started and not awaited, and its result is not read;
                            // parsing goes on at once.
                            var responseConfirm = httpClientConfirm.PostAsync(sURIConfirm, cPostContectConfirm);
                        }
                        Logger.LogInfo(TAG, "ParseManagementResponse sending progress 100%");
                        if (auth == null)
                        {
                            Logger.LogInfo(TAG, "ParseManagementResponse Authentication is not valid, probably invalid user.");
                            return ((int)READINTERNETRESPONSE_RESPONSE.READINTERNETRESPONSE_RESPONSE_FAIL_USERNAME);
                        }
                        // A reply without a ServerName counts as an invalid user, the same as a
                        // null parse result.
                        if (auth.ServerName == null)
                        {
                            Logger.LogInfo(TAG, "ParseManagementResponse Authentication is not valid, probably invalid user.");
                            return ((int)READINTERNETRESPONSE_RESPONSE.READINTERNETRESPONSE_RESPONSE_FAIL_USERNAME);
                        }
                        // Reached only with a complete 200 reply that parsed and has a ServerName;
                        // the client id is also handed to MainLib.SetLoggedInClientId.
                        mg_CML_Display_Name = auth.Display_Name;
                        mg_CML_Email = auth.Email;
                        mg_CML_UserName = auth.UserName;
                        mg_CML_Company_Name = auth.Company_Name;
                        mg_CML_Role = auth.Role;
                        mg_CML_ClientID = auth.ClientID;
                        MainLib.SetLoggedInClientId(auth.ClientID);
                        mg_CML_TeamMemberID = auth.TeamMemberID;
                        mg_CML_AccType = auth.AccType;
                        mg_CML_RoleForApp = auth.RoleForApp;
                        mg_CML_Subscription_Plan = auth.Subscription_Plan;
                        mg_CML_IsClient = auth.IsClient;
                        mg_CML_IsTeamMember = auth.IsTeamMember;
                        mg_CML_IsEmailConfirm = auth.IsEmailConfirm;
                        mg_CML_IsAuthenticated = auth.IsAuthenticated;
                        mg_CML_Response = auth.Response;
                        mg_CML_AddPermission = auth.AddPermission;
                        mg_CML_EditPermission = auth.EditPermission;
                        mg_CML_ConnectionString = auth.ConnectionString;
                        mg_CML_SFATemplate = auth.SFATemplate;
                        mg_CML_BusinessPhone = auth.BusinessPhone;
                        mg_CML_MobilePhone = auth.MobilePhone;
                    }
                    else
                    {
                        return ((int)READINTERNETRESPONSE_RESPONSE.READINTERNETRESPONSE_RESPONSE_STILL_READING);
                    }
                    // DONE is returned only after the data has been parsed. The caller maps DONE
                    // to success.
                    return ((int)READINTERNETRESPONSE_RESPONSE.READINTERNETRESPONSE_RESPONSE_DONE);
                }
                else
                {
                    // A 400 status is taken as a refused user. Other non-200 codes fall through to
                    // STILL_READING at the end, which ReadManagementInternetResponse turns into
                    // FAIL.
                    if (m_hrResponse.httpStatusCode == HttpStatusCode.BadRequest)
                    {
                        Logger.LogInfo(TAG, "ParseManagementResponse Header status code returned HTTP Status 400, probably invalid user.");
                        return ((int)READINTERNETRESPONSE_RESPONSE.READINTERNETRESPONSE_RESPONSE_FAIL_USERNAME);
                    }
                    else
                    {
                        Logger.LogInfo(TAG, "ParseManagementResponse Header Status Code did not return HTTP Status 200 OK! returned false.");
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogError(TAG, "ParseManagementResponse Exception: {0}", e.Message);
            }
            return ((int)READINTERNETRESPONSE_RESPONSE.READINTERNETRESPONSE_RESPONSE_STILL_READING);
        }
        public static void ClearCheckManagementVariables()
        {
            // Resets the account fields to empty or zero and sets Radius360XGlobal.SERVER_NAME
            // back to a fixed name. The credential map and the static credentials are left as they
            // are.
            Radius360XGlobal.SERVER_NAME = "myaccount.portal.example";
            mg_CML_Display_Name = string.Empty;
            mg_CML_Email = string.Empty;
            mg_CML_UserName = string.Empty;
            mg_CML_Company_Name = string.Empty;
            mg_CML_Role = string.Empty;
            mg_CML_ClientID = string.Empty;
            mg_CML_TeamMemberID = string.Empty;
            mg_CML_AccType = 0;
            mg_CML_RoleForApp = 0;
            mg_CML_Subscription_Plan = 0;
            mg_CML_IsClient = string.Empty;
            mg_CML_IsTeamMember = string.Empty;
            mg_CML_IsEmailConfirm = 0;
            mg_CML_IsAuthenticated = 0;
            mg_CML_Response = string.Empty;
            mg_CML_AddPermission = 0;
            mg_CML_EditPermission = 0;
            mg_CML_ConnectionString = string.Empty;
            mg_CML_SFATemplate = string.Empty;
            mg_CML_BusinessPhone = string.Empty;
            mg_CML_MobilePhone = string.Empty;
        }
        /// <summary>
        /// Does one progress step, then checks the static credentials, not the map. With a user
        /// name and both passwords present, it advances the state and returns TRUE; with any of
        /// them empty, it moves to the close state and returns FALSE; an exception returns
        /// INDETERMINATE. The counter uses the same wrap as the SEND_REQUEST step and goes back to
        /// 0 once it passes COMMUNICATION_TOKEN_TRY_COUNT.
        /// </summary>
        public UPDATE_DATA_COMMON_TRISTATE CHECK_MANAGEMENT_TOKEN_POLL_FOR_SEND(int state)
        {
            try
            {
                // Update Progress
                m_nTokenProgressPercent++;
                if (m_nTokenProgressPercent > COMMUNICATION_TOKEN_TRY_COUNT)
                {
                    m_nTokenProgressPercent = 0;
                }
                m_hpProgress.dbPercent = (double)m_nTokenProgressPercent / (double)COMMUNICATION_TOKEN_TRY_COUNT;
                m_hpProgress.nContentLength = COMMUNICATION_TOKEN_TRY_COUNT;
                m_hpProgress.nWSALength = m_nTokenProgressPercent;
                m_hpProgress.sMessage = PROGRESS_GETTING_TOKEN;
                mg_trRequest.sProgressMessage = m_hpProgress.sMessage;
                // The user name is checked first, so an empty user name is logged as such even
                // when the passwords are empty too.
                if (mg_sUserName.Length > 0)
                {
                    if ((mg_sPassword.Length > 0) && (mg_sAuxPassword.Length > 0))
                    {
                        Logger.LogInfo(TAG, "CHECK_MANAGEMENT_TOKEN_POLL_FOR_SEND Poll For Send was processed on state {0}", StateToString(state));
                        SendProgress(m_hpProgress);
                        Logger.LogInfo(TAG, "CHECK_MANAGEMENT_TOKEN_POLL_FOR_SEND calls NextRMDataState");
                        NextRMDataState();
                        return UPDATE_DATA_COMMON_TRISTATE.UPDATE_DATA_COMMON_TRUE;
                    }
                    Logger.LogInfo(TAG, "CHECK_MANAGEMENT_TOKEN_POLL_FOR_SEND Cannot get a token without a valid password.  Closing connection.");
                    SendProgress(m_hpProgress);
                    GoToServerDataState((int)m_esCloseState);
                    return UPDATE_DATA_COMMON_TRISTATE.UPDATE_DATA_COMMON_FALSE;
                }
                Logger.LogInfo(TAG, "CHECK_MANAGEMENT_TOKEN_POLL_FOR_SEND Cannot get a token without a user name.  Closing connection.");
                SendProgress(m_hpProgress);
                GoToServerDataState((int)m_esCloseState);
                return UPDATE_DATA_COMMON_TRISTATE.UPDATE_DATA_COMMON_FALSE;
            }
            catch (Exception e)
            {
                Logger.LogError(TAG, "CHECK_MANAGEMENT_TOKEN_POLL_FOR_SEND Exception: {0}", e.Message);
            }
            return UPDATE_DATA_COMMON_TRISTATE.UPDATE_DATA_COMMON_INDETERMINATE;
        }
        /// <summary>
        /// True only when the map has entries and a non-empty userName. A null map, or a map
        /// without a userName key, throws, is logged, and gives false.
        /// </summary>
        public static Boolean IsCheckManagementUserMapSet()
        {
            try
            {
                if (mg_msGetManagementTokenUserMap.Count == 0)
                {
                    return false;
                }
                if (mg_msGetManagementTokenUserMap["userName"].Length > 0)
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                Logger.LogError("CheckManagementLogin", "IsCheckManagementUserMapSet Exception: {0}", e.Message);
            }
            return false;
        }
        /// <summary>
        /// Does nothing unless IsCheckManagementUserMapSet is true.
        /// </summary>
        public static void ClearCheckManagementUserNameMap()
        {
            try
            {
                if (IsCheckManagementUserMapSet() == true)
                {
                    // Writes a run of '#' characters over each of the three values and clears the
                    // map, six times over, then writes empty strings and clears once more. The map
                    // ends empty, so the SEND_REQUEST step builds no request and
                    // IsCheckManagementUserMapSet returns false until the three keys are set
                    // again.
                    mg_msGetManagementTokenUserMap["userName"] = "############################################################################";
                    mg_msGetManagementTokenUserMap["password"] = "############################################################################";
                    mg_msGetManagementTokenUserMap["aux_password"] = "############################################################################";
                    if (mg_msGetManagementTokenUserMap.Count > 0)
                    {
                        mg_msGetManagementTokenUserMap.Clear();
                    }
                    mg_msGetManagementTokenUserMap["userName"] = "############################################################################";
                    mg_msGetManagementTokenUserMap["password"] = "############################################################################";
                    mg_msGetManagementTokenUserMap["aux_password"] = "############################################################################";
                    if (mg_msGetManagementTokenUserMap.Count > 0)
                    {
                        mg_msGetManagementTokenUserMap.Clear();
                    }
                    mg_msGetManagementTokenUserMap["userName"] = "############################################################################";
                    mg_msGetManagementTokenUserMap["password"] = "############################################################################";
                    mg_msGetManagementTokenUserMap["aux_password"] = "############################################################################";
                    if (mg_msGetManagementTokenUserMap.Count > 0)
                    {
                        mg_msGetManagementTokenUserMap.Clear();
                    }
                    mg_msGetManagementTokenUserMap["userName"] = "############################################################################";
                    mg_msGetManagementTokenUserMap["password"] = "############################################################################";
                    mg_msGetManagementTokenUserMap["aux_password"] = "############################################################################";
                    if (mg_msGetManagementTokenUserMap.Count > 0)
                    {
                        mg_msGetManagementTokenUserMap.Clear();
                    }
                    mg_msGetManagementTokenUserMap["userName"] = "############################################################################";
                    mg_msGetManagementTokenUserMap["password"] = "############################################################################";
                    mg_msGetManagementTokenUserMap["aux_password"] = "############################################################################";
                    if (mg_msGetManagementTokenUserMap.Count > 0)
                    {
                        mg_msGetManagementTokenUserMap.Clear();
                    }
                    mg_msGetManagementTokenUserMap["userName"] = "############################################################################";
                    mg_msGetManagementTokenUserMap["password"] = "############################################################################";
                    mg_msGetManagementTokenUserMap["aux_password"] = "############################################################################";
                    if (mg_msGetManagementTokenUserMap.Count > 0)
                    {
                        mg_msGetManagementTokenUserMap.Clear();
                    }
                    mg_msGetManagementTokenUserMap["userName"] = "";
                    mg_msGetManagementTokenUserMap["password"] = "";
                    mg_msGetManagementTokenUserMap["aux_password"] = "";
                    if (mg_msGetManagementTokenUserMap.Count > 0)
                    {
                        mg_msGetManagementTokenUserMap.Clear();
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogError("CheckManagementLogin", "ClearCheckManagementUserNameMap Exception: {0}", e.Message);
            }
        }
        // Private Class Variables
        private Boolean m_bPasswordSet;
        /// <summary>
        /// Guards TakeActionOnServerDataState against a second call while one is inside it; it is
        /// cleared on each return from the switch and by IsServerDataComplete in the close states.
        /// </summary>
        private Boolean m_bCMLTakeActionBusy;
        /// <summary>
        /// Set when a reply is read successfully, cleared by the close case when it sends the good
        /// result, and cleared when a run starts.
        /// </summary>
        private Boolean m_bCMLLoginGood;
        /// <summary>
        /// Counts calls made in POLL_FOR_SEND; the 25th call resets it to 0 and does the poll.
        /// </summary>
        private int m_nCheckDelayCounter;
        /// <summary>
        /// Taken with Monitor.TryEnter in Management_POLL_FOR_READ, so overlapping calls skip the
        /// step instead of waiting.
        /// </summary>
        private readonly object m_lockManagementPollForReadTest = new object();
    }
}
