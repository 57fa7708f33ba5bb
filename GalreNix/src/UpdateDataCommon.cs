using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The HTTP engine that the sync state machines run on (CheckManagementLogin, FullServerData,
    /// UpdateServerData).
    /// A machine keeps its state as an int of its own enum, is ticked by the network threads, and
    /// for each request fills the internet map of mg_trRequest (service type, URI, headers, body)
    /// and calls Common_Final_SEND_REQUEST. HttpClientController then sends the map on a worker
    /// task and fills mg_trRequest.hrStaticResponse (status, body, content length); the machine's
    /// poll-for-read state waits for bRequestReceived and its read state parses the response.
    /// Only one request is in flight at a time, so the request and its response are static and
    /// shared by every machine.
    /// </summary>
    public class UpdateDataCommon
    {
        public enum HTTP_COMMANDS
        {
            HTTP_COMMAND_NONE = 0,
            HTTP_COMMAND_CHECK_MANAGEMENT_LOGIN = 1,
            HTTP_COMMAND_INIT_DATA = 2,
            HTTP_COMMAND_UPDATE_DATA = 3
        };
        public enum UPDATE_DATA_COMMON_TRISTATE
        {
            UPDATE_DATA_COMMON_FALSE = 0,
            UPDATE_DATA_COMMON_TRUE = 1,
            UPDATE_DATA_COMMON_INDETERMINATE = 2
        };
        /// <summary>
        /// What reading a response gave. DONE is a parse that finished, SUCCESS a read that the
        /// machine may move on from, FAIL_USERNAME and FAIL_TOKEN_USERNAME a rejected user or
        /// password, FAIL_SETTER no response after the tries ran out.
        /// </summary>
        public enum READINTERNETRESPONSE_RESPONSE
        {
            READINTERNETRESPONSE_RESPONSE_SUCCESS = 1,
            READINTERNETRESPONSE_RESPONSE_DONE = 2,
            READINTERNETRESPONSE_RESPONSE_CONTINUE = 3,
            READINTERNETRESPONSE_RESPONSE_STILL_READING = 4,
            READINTERNETRESPONSE_RESPONSE_FAIL = 5,
            READINTERNETRESPONSE_RESPONSE_FAIL_SETTER = 6,
            READINTERNETRESPONSE_RESPONSE_FAIL_USERNAME = 7,
            READINTERNETRESPONSE_RESPONSE_FAIL_TOKEN_USERNAME = 8
        };
        /// <summary>
        /// One HTTP response: the command that asked for it, the status, the body and its length.
        /// </summary>
        public class HTTP_RSP
        {
            public bool bReturn = false;
            public HTTP_COMMANDS eCommand = HTTP_COMMANDS.HTTP_COMMAND_NONE;
            public int nContentSize = 0;
            public HttpStatusCode httpStatusCode = 0;
            public string sBuffer = "";
        }
        /// <summary>
        /// Progress shown to the screens: dbPercent is 0 to 1, nWSALength of nContentLength is
        /// the count behind it.
        /// </summary>
        public class HTTP_PROGRESS
        {
            public string sMessage = "";
            public int nContentLength = 0;
            public double dbPercent = 0.0;
            public int nWSALength = 0;
        }
        /// <summary>
        /// The request being sent and the response it got. msInternetMap holds the request under
        /// the keys HttpClientController reads: HTTP_SERVICE_TYPE (GET, PUT, POST, HTTPS_POST or
        /// GET_BYTES), the URI under the service type's name, the headers under their names and
        /// the body under HTTP_CONTENT.
        /// </summary>
        public class HTTP_REQUEST
        {
            public SortedDictionary<string, string> msInternetMap = new SortedDictionary<string, string>();
            public HTTP_RSP hrStaticResponse = new HTTP_RSP();
            public bool bRequestReceived = false;
            public bool bWaitingForServer = false;
            /// <summary>
            /// Set while the platform saves a downloaded database.
            /// </summary>
            public bool bWaitingSave = false;
            public int nStaticContentLength = 0;
            public int neRequestToSendCommand = (int)HTTP_COMMANDS.HTTP_COMMAND_NONE;
            public string sRequestRecieved = "";
            public string sProgressMessage = "";
        }

        // Keys and values of the internet map.
        public const string HTTP_INTERNET_SERVICE_TYPE = "HTTP_SERVICE_TYPE";
        public const string HTTP_INTERNET_SERVICE_GET = "GET";
        public const string HTTP_INTERNET_SERVICE_POST = "POST";
        public const string HTTP_INTERNET_SERVICE_HTTPS_POST = "HTTPS_POST";
        public const string HTTP_INTERNET_CONTENT_DATA = "HTTP_CONTENT";
        public const string HTTP_HEADER_CONTENT_TYPE = "Content-Type";
        public const string HTTP_HEADER_ACCEPT = "Accept";
        public const string HTTP_HEADER_IF_MODIFIED_SINCE = "If-Modified-Since";
        public const string HTTP_HEADER_AUTHORIZATION = "Authorization";

        /// <summary>
        /// Each try of the token climbs the token progress counter to this count; a poll for read
        /// that passes it sends the request again.
        /// </summary>
        public const int COMMUNICATION_TOKEN_TRY_COUNT = 100;
        /// <summary>
        /// At this count the poll for read only reports progress and waits for the time-out.
        /// </summary>
        public const int COMMUNICATION_TOKEN_CLOSE_COUNT = 200;
        /// <summary>
        /// Seconds a request may go without a response before the machine closes.
        /// </summary>
        public const int COMMUNICATION_TIMEOUT_SECONDS = 30;
        public const string PROGRESS_GETTING_TOKEN = "Getting security token";

        // Statics shared by every machine.
        public static HTTP_REQUEST mg_trRequest = new HTTP_REQUEST();
        public static HTTP_PROGRESS mg_hpGlobalProgress = new HTTP_PROGRESS();
        /// <summary>
        /// The body of the response as it is read.
        /// </summary>
        public static string mg_nContentRequested = "";
        /// <summary>
        /// The machine that downloads application files; null while no such download runs.
        /// </summary>
        public static FullServerData mg_fsdFiles = null;
        public static bool mg_bTryingToGetToken = false;
        public static bool mg_bFailedToGetToken = false;
        static readonly object mg_oLocker = new object();

        // Per machine.
        public HTTP_PROGRESS m_hpProgress = new HTTP_PROGRESS();
        public HTTP_RSP m_hrResponse = new HTTP_RSP();
        public string m_sWSAInternetData = "";
        public int m_nContentLength = 0;
        public int m_nTokenProgressPercent = 0;
        public int m_nTokenTryCounter = 0;
        public DateTime m_dtTokenProgressStartTime = DateTime.UtcNow;
        public DateTime m_dtPollForReadTest = DateTime.UtcNow;

        // The machine's own values for the states that the shared steps move to.
        public int m_esIdleState;
        public int m_esCloseIdleState;
        public int m_esCloseState;
        public int m_esErrorState;
        public int m_esManagementTokenPollForSendState;
        public int m_esTokenPollForSendState;
        public int m_esTokenReadResponseState;
        public int m_esTokenSendRequestState;

        private readonly HTTP_COMMANDS m_eCommand;
        private int m_nServerDataState;
        private readonly string TAG = "UpdateDataCommon";

        public UpdateDataCommon(HTTP_COMMANDS eCommand)
        {
            m_eCommand = eCommand;
            m_nServerDataState = 0;
        }

        /// <summary>
        /// The lock that guards the shared request and response.
        /// </summary>
        public object GetLocker()
        {
            return mg_oLocker;
        }

        // Static methods called by HttpClientController as the response arrives.
        public static void SetRequestReceived()
        {
            lock (mg_oLocker)
            {
                mg_trRequest.bRequestReceived = true;
                mg_trRequest.bWaitingForServer = false;
            }
        }
        public static void ClearWaitingForServer()
        {
            lock (mg_oLocker)
            {
                mg_trRequest.bWaitingForServer = false;
            }
        }

        // The machine's own state values for the shared steps.
        public void SetIdleStateEnumValue(int nState)
        {
            m_esIdleState = nState;
        }
        public void SetCloseIdleStateEnumValue(int nState)
        {
            m_esCloseIdleState = nState;
        }
        public void SetCloseStateEnumValue(int nState)
        {
            m_esCloseState = nState;
        }
        public void SetErrorStateEnumValue(int nState)
        {
            m_esErrorState = nState;
        }
        public void SetManagementTokenPollForSendEnumValue(int nState)
        {
            m_esManagementTokenPollForSendState = nState;
        }
        public void SetTokenPollForSendEnumValue(int nState)
        {
            m_esTokenPollForSendState = nState;
        }
        public void SetTokenReadResponseEnumValue(int nState)
        {
            m_esTokenReadResponseState = nState;
        }
        public void SetTokenSendRequestEnumValue(int nState)
        {
            m_esTokenSendRequestState = nState;
        }

        // State
        public int ServerDataState()
        {
            return m_nServerDataState;
        }
        public void GoToServerDataState(int nState)
        {
            Logger.LogInfo(TAG, "GoToServerDataState {0} -> {1}", StateToString(m_nServerDataState), StateToString(nState));
            m_nServerDataState = nState;
        }
        /// <summary>
        /// Moves by nOffset in the enum's numeric order, whatever order the machine's diagram has.
        /// </summary>
        public void GoToOffsetDataState(int nOffset)
        {
            GoToServerDataState(m_nServerDataState + nOffset);
        }
        /// <summary>
        /// The next step: the next value of the machine's enum.
        /// </summary>
        public void NextRMDataState()
        {
            GoToOffsetDataState(1);
        }
        public virtual string StateToString(int state)
        {
            return state.ToString();
        }

        // Request map
        public void AddInternetMapItem(string sKey, string sValue)
        {
            lock (mg_oLocker)
            {
                mg_trRequest.msInternetMap[sKey] = sValue;
            }
        }
        public void ResetRequestData()
        {
            lock (mg_oLocker)
            {
                mg_trRequest.msInternetMap.Clear();
            }
        }

        /// <summary>
        /// POST /token, grant_type=password with the signed-in user's name and password.
        /// </summary>
        public void FormulateTokenRequest()
        {
            string sPassword = Radius360XGlobal.DeryptGivenString(Radius360XGlobal.GetLoginUserPassword(), Radius360XGlobal.GetLoginUserAuxPassword());
            AddInternetMapItem(HTTP_INTERNET_SERVICE_TYPE, HTTP_INTERNET_SERVICE_POST);
            AddInternetMapItem(HTTP_INTERNET_SERVICE_POST, "/token");
            AddInternetMapItem(HTTP_HEADER_CONTENT_TYPE, "application/x-www-form-urlencoded");
            AddInternetMapItem(HTTP_HEADER_ACCEPT, "application/json");
            string sData = "grant_type=password";
            sData += "&username=" + WebUtility.UrlEncode(Radius360XGlobal.GetLoginUserName());
            sData += "&password=" + WebUtility.UrlEncode(sPassword);
            AddInternetMapItem(HTTP_INTERNET_CONTENT_DATA, sData);
            mg_bTryingToGetToken = true;
            mg_bFailedToGetToken = false;
        }

        /// <summary>
        /// GET /API/{api} of the table's rows changed since sIfModifiedSince.
        /// </summary>
        public void FormulateTableRequest(GenericItemBase giTable, string sIfModifiedSince)
        {
            AddInternetMapItem(HTTP_INTERNET_SERVICE_TYPE, HTTP_INTERNET_SERVICE_GET);
            AddInternetMapItem(HTTP_INTERNET_SERVICE_GET, "/API/" + giTable.m_sAPITableName);
            AddInternetMapItem(HTTP_HEADER_ACCEPT, "application/json");
            AddInternetMapItem(HTTP_HEADER_IF_MODIFIED_SINCE, sIfModifiedSince);
            AddInternetMapItem(HTTP_HEADER_AUTHORIZATION, Radius360XGlobal.GetLoginSecurityToken());
        }

        // Progress
        /// <summary>
        /// Shows hpProgress on the screens (ViewSetProgressValue: Parameter the fraction done,
        /// ParameterMessage the text) and keeps it as the global progress.
        /// </summary>
        public void SendProgress(HTTP_PROGRESS hpProgress)
        {
            try
            {
                mg_hpGlobalProgress.sMessage = hpProgress.sMessage;
                mg_hpGlobalProgress.nContentLength = hpProgress.nContentLength;
                mg_hpGlobalProgress.dbPercent = hpProgress.dbPercent;
                mg_hpGlobalProgress.nWSALength = hpProgress.nWSALength;
                SendGlobalProgress();
            }
            catch (Exception e)
            {
                Logger.LogError(TAG, "SendProgress Exception: {0}", e.Message);
            }
        }
        public void SendGlobalProgress()
        {
            try
            {
                MessagingCenter.Send(new NavigationMessage() { Parameter = mg_hpGlobalProgress.dbPercent, ParameterMessage = mg_hpGlobalProgress.sMessage }, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());
            }
            catch (Exception e)
            {
                Logger.LogError(TAG, "SendGlobalProgress Exception: {0}", e.Message);
            }
        }

        // Checks
        public Boolean CheckInternetNotWorking()
        {
            return Radius360XGlobal.IsConnection() == false;
        }
        /// <summary>
        /// True when the request sent last has had no response for COMMUNICATION_TIMEOUT_SECONDS.
        /// </summary>
        public Boolean CheckTokenTimedOut()
        {
            return DateTime.Compare(m_dtTokenProgressStartTime.AddSeconds(COMMUNICATION_TIMEOUT_SECONDS), DateTime.UtcNow) < 0;
        }
        public Boolean ActionPollForRead(int state)
        {
            lock (mg_oLocker)
            {
                return mg_trRequest.bRequestReceived;
            }
        }

        // Shared steps
        /// <summary>
        /// Starts a session: clears what an earlier session read and left in the request, then
        /// moves to the next state.
        /// </summary>
        public void Common_OPEN_SOCKET(int state)
        {
            try
            {
                m_sWSAInternetData = "";
                m_nContentLength = 0;
                m_nTokenProgressPercent = 0;
                m_nTokenTryCounter = 0;
                m_hrResponse = new HTTP_RSP();
                lock (mg_oLocker)
                {
                    mg_trRequest.msInternetMap.Clear();
                    mg_trRequest.bRequestReceived = false;
                    mg_trRequest.bWaitingForServer = false;
                    mg_trRequest.hrStaticResponse = new HTTP_RSP();
                }
                mg_bTryingToGetToken = false;
                mg_bFailedToGetToken = false;
                m_hpProgress.dbPercent = 0.0;
                m_hpProgress.nWSALength = 0;
                SendProgress(m_hpProgress);
                Logger.LogInfo(TAG, "Common_OPEN_SOCKET on state {0}", StateToString(state));
                NextRMDataState();
            }
            catch (Exception e)
            {
                Logger.LogError(TAG, "Common_OPEN_SOCKET Exception: {0}", e.Message);
            }
        }
        /// <summary>
        /// Sends the request in the internet map on a worker task and moves to the poll for read.
        /// Returns false, staying on this state, when the map holds no request.
        /// </summary>
        public Boolean Common_Final_SEND_REQUEST(int state)
        {
            try
            {
                lock (mg_oLocker)
                {
                    if (mg_trRequest.msInternetMap.ContainsKey(HTTP_INTERNET_SERVICE_TYPE) == false)
                    {
                        Logger.LogInfo(TAG, "Common_Final_SEND_REQUEST has no request to send on state {0}", StateToString(state));
                        return false;
                    }
                    mg_trRequest.neRequestToSendCommand = (int)m_eCommand;
                    mg_trRequest.bRequestReceived = false;
                    mg_trRequest.bWaitingForServer = true;
                    mg_trRequest.nStaticContentLength = 0;
                    mg_trRequest.sRequestRecieved = "";
                    mg_trRequest.hrStaticResponse = new HTTP_RSP();
                    mg_nContentRequested = "";
                }
                m_nTokenTryCounter++;
                m_dtTokenProgressStartTime = DateTime.UtcNow;
                m_dtPollForReadTest = DateTime.UtcNow;
                Logger.LogInfo(TAG, "Common_Final_SEND_REQUEST sending on state {0}", StateToString(state));
                NextRMDataState();
                Task.Run(() => SendInternetRequest());
                return true;
            }
            catch (Exception e)
            {
                Logger.LogError(TAG, "Common_Final_SEND_REQUEST Exception: {0}", e.Message);
            }
            return false;
        }
        /// <summary>
        /// Ends the session on a close, close-idle or error state: the request and the waiting
        /// flags are cleared and the machine goes back to idle. Returns false on idle, where there
        /// is nothing to close.
        /// </summary>
        public Boolean Common_CLOSE_OR_FAIL(int state)
        {
            try
            {
                if (state == m_esIdleState)
                {
                    return false;
                }
                Logger.LogInfo(TAG, "Common_CLOSE_OR_FAIL closing on state {0}", StateToString(state));
                lock (mg_oLocker)
                {
                    mg_trRequest.msInternetMap.Clear();
                    mg_trRequest.bWaitingForServer = false;
                }
                mg_bTryingToGetToken = false;
                GoToServerDataState(m_esIdleState);
                return true;
            }
            catch (Exception e)
            {
                Logger.LogError(TAG, "Common_CLOSE_OR_FAIL Exception: {0}", e.Message);
            }
            return false;
        }
        /// <summary>
        /// Copies the shared response into m_hrResponse for the read state.
        /// </summary>
        public void ReadStaticResponse()
        {
            lock (mg_oLocker)
            {
                m_hrResponse.bReturn = mg_trRequest.hrStaticResponse.bReturn;
                m_hrResponse.eCommand = mg_trRequest.hrStaticResponse.eCommand;
                m_hrResponse.nContentSize = mg_trRequest.hrStaticResponse.nContentSize;
                m_hrResponse.httpStatusCode = mg_trRequest.hrStaticResponse.httpStatusCode;
                m_hrResponse.sBuffer = mg_trRequest.hrStaticResponse.sBuffer ?? "";
            }
        }

        /// <summary>
        /// The reply of the token request is {"access_token": "...", ...}. The token is kept for
        /// the Authorization header of every API request; false when the reply holds none.
        /// </summary>
        public Boolean ParseJSONSecurityToken(string sJSON)
        {
            try
            {
                Newtonsoft.Json.Linq.JObject joToken = Newtonsoft.Json.Linq.JObject.Parse(sJSON);
                string sToken = (string)joToken["access_token"];
                if (!string.IsNullOrEmpty(sToken))
                {
                    Radius360XGlobal.SaveSecurityTokenLogin(sToken);
                    return true;
                }
            }
            catch (Exception e)
            {
                Logger.LogError(TAG, "ParseJSONSecurityToken Exception: {0}", e.Message);
            }
            return false;
        }

        /// <summary>
        /// Hands the request to the sender of its service type.
        /// </summary>
        static void SendInternetRequest()
        {
            if (HttpClientController.IsGetBytesData())
            {
                HttpClientController.HTTP_GET_BYTES();
            }
            else if (HttpClientController.IsHttpsPostData())
            {
                HttpClientController.HTTPS_POST_DATA();
            }
            else if (HttpClientController.IsPostData())
            {
                HttpClientController.HTTP_POST_DATA();
            }
            else if (HttpClientController.IsPutData())
            {
                HttpClientController.HTTP_PUT_DATA();
            }
            else
            {
                HttpClientController.HTTP_GET_DATA();
            }
        }
    }
}
