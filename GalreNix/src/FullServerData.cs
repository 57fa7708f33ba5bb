/*
 * Runs the full data load after sign-in as a state machine, one step per tick.
 * HSInitServerDataInitiate leaves idle and runs the first tick, and every later call to
 * TakeActionOnServerDataState runs one step of the current block in FullDataStateDiagram: poll for
 * send, send request, poll for read, read response. The state and m_nBlockNdx move together, only
 * at the end of Full_READ_RESPONSE, so the block being worked on is always the one the index
 * points at. The login block saves the user's server, the token block the token, and each table
 * block hands its reply to ParseJSONFullDatabase. Progress goes out through SendProgress and
 * outcomes through MessagingCenter, and any refusal or lost connection goes through FailLoad to
 * the error state.
 */
using System;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Xamarin.Forms;
using static GalreNix.FullDataStateEnum;

namespace GalreNix
{
    /// <summary>
    /// The full load after sign-in (InitDSDData): the login service again, which names the
    /// server that holds the user's data (Radius360XGlobal.SaveProgram), the security token, and
    /// then every table as JSON, GET /API/{api} with If-Modified-Since at the epoch, each reply
    /// stored by FullDataStateEnum.ParseJSONFullDatabase. It walks the blocks of
    /// FULLR360DATA_STATE in FullDataStateDiagram order, each block in four steps: poll for send,
    /// send request, poll for read, read response. When every block is read it sends
    /// CallBackViewInitDSDDataFinished; a refused login or token sends
    /// CallBackViewCheckManagementInvalidToken or CallBackViewInvalidToken, and no connection or
    /// no response CallBackViewInternetNotWorking, and the load stops there.
    /// </summary>
    public class FullServerData : UpdateDataCommon
    {
        /// <summary>
        /// One block of the load: its poll-for-send state and, for a table, the entity whose
        /// m_sAPITableName is the API's name and m_sHumanReadablePluralName its name on screen.
        /// </summary>
        public class FullDataBlock
        {
            /// <summary>
            /// The block's poll-for-send value. Full_SEND_REQUEST and Full_READ_RESPONSE compare it
            /// to tell the login and token blocks from table blocks, and Full_READ_RESPONSE jumps
            /// straight to it to start the block.
            /// </summary>
            public FULLR360DATA_STATE eState;
            /// <summary>
            /// Null for the login and token blocks. It is dereferenced only in the table branches,
            /// so a table block given null would throw when its request is built.
            /// </summary>
            public GenericItemBase giTable;

            public FullDataBlock(FULLR360DATA_STATE eBlockState, GenericItemBase giBlockTable)
            {
                eState = eBlockState;
                giTable = giBlockTable;
            }
        }

        /// <summary>
        /// The blocks in the order the load walks them. Not walked: the blocks whose replies
        /// ParseJSONFullDatabase does not store (COLLECTION_TYPES, PORTFOLIOITEMS, WAREHOUSE);
        /// DOWNLOAD_IMAGEFILES, which stores the ProductImages of PRODUCTIMAGE again;
        /// and FULLCREATE, FULLCHECK and FULLDOWNLOAD, which would fetch these same tables as one
        /// zipped database.
        /// </summary>
        public static FullDataBlock[] FullDataStateDiagram = {
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_MANAGEMENT_POLL_FOR_SEND, null),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_TOKEN_POLL_FOR_SEND, null),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_ADDRESS_SEND, new Address()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_ACCOUNTINVENTORY_SEND, new AccountInventory()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_ALLOCATION_SEND, new Allocation()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SALESORDERITEMLOCALMERGED_SEND, new SalesOrderItemLocalMerged()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SALESORDERLOCAL_SEND, new SalesOrderLocal()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SALESORDERITEMLOCAL_SEND, new SalesOrderItemLocal()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_COLLECTION_SEND, new Collection()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_COLLECTIONDISTRIBUTION_SEND, new CollectionDistribution()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_CUSTOMER_SEND, new Customer()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_CUSTOMERCUSTOMFIELD_SEND, new CustomerCustomField()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_CUSTOMERCUSTOMINFO_SEND, new CustomerCustomInfo()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_CUSTOMERCUSTOMMAP_SEND, new CustomerCustomMap()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_DRIVER_SEND, new Driver()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_DELIVERY_ORDER_SEND, new DeliveryOrder()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_DELIVERY_ORDER_ITEM_SEND, new DeliveryOrderItem()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_OGINVOICES_SEND, new Invoices()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_OGINVOICEITEMS_SEND, new InvoiceItems()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_INVOICESTOPS_SEND, new InvoiceStop()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_INVOICEIMAGES_SEND, new InvoiceImage()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_ORDERGUIDEITEMS_SEND, new OrderGuideItems()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PACKAGES_SEND, new Packages()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PRICELISTS_CUSTOMER_SEND, new PriceLists()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PRICELISTITEMS_CUSTOMER_SEND, new PriceListItems()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PRODUCTIMAGE_SEND, new ProductImages()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PRODUCT_SEND, new Product()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PRODUCTCUSTOMFIELD_SEND, new ProductCustomField()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PRODUCTCUSTOMINFO_SEND, new ProductCustomInfo()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PRODUCTCUSTOMMAP_SEND, new ProductCustomMap()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_PRODUCTTYPES_SEND, new ProductTypes()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_ROUTE_SEND, new Route()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_CUSTOMERPRICELIST_SEND, new CustomerPriceList()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_CLIENTOPTION_SEND, new ClientOption()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_R360SYNCSTATUS_SEND, new Radius360SyncStatus()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SALESCALLS_SEND, new SalesCalls()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SALESORDER_SEND, new SalesOrder()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SALESORDERITEM_SEND, new SalesOrderItem()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_LOADERDRIVERMAP_SEND, new LoaderDriverMap()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SOPICKINGSTATUSMSG_SEND, new SOPickingStatusMsg()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SOPICKINGSTATUS_SEND, new SOPickingStatus()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SOPICKINGORDERITEMNOTES_SEND, new SOPickingOrderItemNotes()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SCHEDULEDDRIVER_SEND, new ScheduledDriver()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_SHIPMETHODS_SEND, new ShipMethods()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_TERRITORY_SEND, new Territory()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_STOP_SEND, new Stop()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_USERS_SEND, new Users()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_USER_ROLES_SEND, new User_Roles()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_POLL_FOR_DOWNLOAD_APPFILES_SEND, new ApplicationFile()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_INDIVIDUAL_MASTERGRID_SEND, new MasterGridCustom()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_INDIVIDUAL_MASTER_SEND, new MasterCustom()),
            new FullDataBlock(FULLR360DATA_STATE.FULLR360DATA_INDIVIDUAL_MASTER_BUTTON_SEND, new MasterButtonCustom())
        };

        /// <summary>
        /// Tag that every log line from this class carries.
        /// </summary>
        private string TAG = "FullServerData";
        const string PROGRESS_CONNECTING = "Connecting to the server";
        const string PROGRESS_CHECK_LOGIN = "Checking login credentials";
        /// <summary>
        /// Ends in a space because Full_SEND_REQUEST appends the table's plural name directly after
        /// it.
        /// </summary>
        const string PROGRESS_DOWNLOADING = "Downloading ";
        const string PROGRESS_DONE = "Download complete";

        /// <summary>
        /// The index in FullDataStateDiagram of the block being walked.
        /// </summary>
        private int m_nBlockNdx;
        /// <summary>
        /// Set in Full_SEND_REQUEST to whether the block being sent is the ApplicationFile table.
        /// It is cleared by OpenSocket and ClearApplicationFileDownloading, and the next table
        /// request sets it again.
        /// </summary>
        private bool m_bApplicationFileDownloading;

        /// <summary>
        /// Registers this load's idle, close, error and token state values with the base class, so
        /// the shared steps (Common_OPEN_SOCKET, Common_CLOSE_OR_FAIL, the token requests) move to
        /// this enum's values. It then parks the machine in idle until HSInitServerDataInitiate is
        /// called.
        /// </summary>
        public FullServerData() : base(HTTP_COMMANDS.HTTP_COMMAND_INIT_DATA)
        {
            // Starts at the first block. OPEN_SOCKET resets the index to 0 again for every new
            // load.
            m_nBlockNdx = 0;
            m_bApplicationFileDownloading = false;
            SetIdleStateEnumValue((int)FULLR360DATA_STATE.FULLR360DATA_IDLE);
            SetCloseIdleStateEnumValue((int)FULLR360DATA_STATE.FULLR360DATA_CLOSE_SOCKET_IDLE);
            SetCloseStateEnumValue((int)FULLR360DATA_STATE.FULLR360DATA_CLOSE_SOCKET);
            SetErrorStateEnumValue((int)FULLR360DATA_STATE.FULLR360DATA_ERROR);
            SetManagementTokenPollForSendEnumValue((int)FULLR360DATA_STATE.FULLR360DATA_MANAGEMENT_POLL_FOR_SEND);
            SetTokenPollForSendEnumValue((int)FULLR360DATA_STATE.FULLR360DATA_TOKEN_POLL_FOR_SEND);
            SetTokenSendRequestEnumValue((int)FULLR360DATA_STATE.FULLR360DATA_TOKEN_SEND_REQUEST);
            SetTokenReadResponseEnumValue((int)FULLR360DATA_STATE.FULLR360DATA_TOKEN_READ_RESPONSE);
            GoToServerDataState((int)FULLR360DATA_STATE.FULLR360DATA_IDLE);
        }

        public override string StateToString(int state)
        {
            // Maps a state number to its name for the log messages.
            return StateFullDatabaseToString(state);
        }

        /// <summary>
        /// Starts the load from idle, for the signed-in user (Radius360XGlobal's login user name,
        /// password and aux password). A call while a load runs is logged and ignored.
        /// </summary>
        public void HSInitServerDataInitiate()
        {
            try
            {
                // Only idle may start a load, so a second call cannot restart the block walk
                // halfway and reset m_nBlockNdx under a running load.
                if (ServerDataState() == (int)FULLR360DATA_STATE.FULLR360DATA_IDLE)
                {
                    GoToServerDataState((int)FULLR360DATA_STATE.FULLR360DATA_OPEN_SOCKET);
                    // Set before the first tick so the polling of the connection is on while the
                    // load runs.
                    Radius360XGlobal.mg_bPollingInternet = true;
                    // Runs the OPEN_SOCKET step at once instead of waiting for the next tick.
                    TakeActionOnServerDataState();
                }
                else
                {
                    Logger.LogInfo(TAG, "HSInitServerDataInitiate Initiate cannot run if state is not IDLE. on state {0}", StateToString(ServerDataState()));
                }
            }
            catch (Exception e)
            {
                // A failure here is only logged, and the state may already have left idle.
                Logger.LogError(TAG, "HSInitServerDataInitiate Exception: {0}", e.Message);
            }
        }

        public Boolean IsServerDataComplete()
        {
            // True whenever the state is idle, which includes the time before any load has
            // started, not only after a finished one.
            return ServerDataState() == (int)FULLR360DATA_STATE.FULLR360DATA_IDLE;
        }

        /// <summary>
        /// One tick: runs the current step. Returns false when there is nothing more to do on this
        /// tick (idle, closed, failed).
        /// </summary>
        public Boolean TakeActionOnServerDataState()
        {
            try
            {
                // Handles the fixed states first. Every other value is a block step and is routed
                // by arithmetic below.
                int state = ServerDataState();
                switch ((FULLR360DATA_STATE)state)
                {
                    case FULLR360DATA_STATE.FULLR360DATA_IDLE:
                        return false;
                    case FULLR360DATA_STATE.FULLR360DATA_OPEN_SOCKET:
                        // Every load walks the table from the start, which keeps the index matched
                        // to the first block's state that Common_OPEN_SOCKET moves to.
                        m_nBlockNdx = 0;
                        m_hpProgress.sMessage = PROGRESS_CONNECTING;
                        // The total is counted in blocks, not bytes. With the 52 blocks listed it
                        // is 52.
                        m_hpProgress.nContentLength = FullDataStateDiagram.Length;
                        mg_trRequest.sProgressMessage = m_hpProgress.sMessage;
                        // Moves to the next value, the first block's poll for send.
                        Common_OPEN_SOCKET(state);
                        return true;
                    case FULLR360DATA_STATE.FULLR360DATA_CLOSE_SOCKET:
                        // Success path: the socket is closed first, then the final progress goes
                        // out at 100 percent with the done count equal to the total, e.g. 52 of
                        // 52.
                        Common_CLOSE_OR_FAIL(state);
                        m_hpProgress.sMessage = PROGRESS_DONE;
                        m_hpProgress.dbPercent = 1.0;
                        m_hpProgress.nWSALength = m_hpProgress.nContentLength;
                        mg_trRequest.sProgressMessage = m_hpProgress.sMessage;
                        SendProgress(m_hpProgress);
                        // The finished message is sent only from here, so a load that fails never
                        // reports completion.
                        MessagingCenter.Send(new NavigationMessage() { Parameter = "Close Socket" }, NavigationMessage.eNavigationMessage.CallBackViewInitDSDDataFinished.ToString());
                        return false;
                    case FULLR360DATA_STATE.FULLR360DATA_CLOSE_SOCKET_IDLE:
                    // The close-idle and error states only let the shared code close up. They
                    // return false so the caller stops ticking.
                    case FULLR360DATA_STATE.FULLR360DATA_ERROR:
                        Common_CLOSE_OR_FAIL(state);
                        return false;
                }
                // Values below the login block's first state, or past the last block's read
                // response, have no step here. Such a state is logged and the load is sent to the
                // error state instead of being treated as a block.
                if (state < (int)FULLR360DATA_STATE.FULLR360DATA_MANAGEMENT_POLL_FOR_SEND
                    || state > (int)FULLR360DATA_STATE.FULLR360DATA_INDIVIDUAL_MASTER_BUTTON_RESPONSE)
                {
                    Logger.LogError(TAG, "TakeActionOnServerDataState has no step for state {0}", StateToString(state));
                    GoToServerDataState(m_esErrorState);
                    return false;
                }
                // Blocks start at 3 and take four values each: (state - 3) % 4 is the step.
                switch ((state - (int)FULLR360DATA_STATE.FULLR360DATA_MANAGEMENT_POLL_FOR_SEND) % 4)
                {
                    case 0:
                        return Full_POLL_FOR_SEND(state);
                    case 1:
                        return Full_SEND_REQUEST(state);
                    case 2:
                        return Full_POLL_FOR_READ(state);
                    default:
                        return Full_READ_RESPONSE(state);
                }
            }
            catch (Exception e)
            {
                // The exception is logged and the state is left as it was, so the next tick
                // retries the same step.
                Logger.LogError(TAG, "TakeActionOnServerDataState Exception: {0}", e.Message);
            }
            return false;
        }

        // Steps
        public Boolean Full_POLL_FOR_SEND(int state)
        {
            // Checks the connection before each block's request. Without a connection the load
            // stops with CallBackViewInternetNotWorking rather than trying to send.
            if (CheckInternetNotWorking())
            {
                Logger.LogInfo(TAG, "Full_POLL_FOR_SEND no connection on state {0}", StateToString(state));
                FailLoad(NavigationMessage.eNavigationMessage.CallBackViewInternetNotWorking, "No connection");
                return false;
            }
            // Moves to the next enum value, the send-request step of the same block.
            NextRMDataState();
            return true;
        }

        public Boolean Full_SEND_REQUEST(int state)
        {
            // The index, not the state, picks the block, which is why the two must stay in step.
            FullDataBlock block = FullDataStateDiagram[m_nBlockNdx];
            // Clears what the previous block left in the request before this block's items are
            // added.
            ResetRequestData();
            if (block.eState == FULLR360DATA_STATE.FULLR360DATA_MANAGEMENT_POLL_FOR_SEND)
            {
                m_hpProgress.sMessage = PROGRESS_CHECK_LOGIN;
                FormulateManagementRequest();
            }
            else if (block.eState == FULLR360DATA_STATE.FULLR360DATA_TOKEN_POLL_FOR_SEND)
            {
                m_hpProgress.sMessage = PROGRESS_GETTING_TOKEN;
                FormulateTokenRequest();
            }
            else
            {
                m_hpProgress.sMessage = PROGRESS_DOWNLOADING + block.giTable.m_sHumanReadablePluralName;
                // Every row: If-Modified-Since is the epoch.
                FormulateTableRequest(block.giTable, LQDate.ChangeAltDateFormatUsingEpoch(""));
                // A table block that is not ApplicationFile clears the flag again.
                m_bApplicationFileDownloading = block.giTable is ApplicationFile;
            }
            m_hpProgress.nContentLength = FullDataStateDiagram.Length;
            m_hpProgress.nWSALength = m_nBlockNdx;
            // Example: with 52 blocks, index 26 gives 26 / 52 = 0.5. Index 0 gives 0, and the last
            // block, index 51, gives about 0.98. Only the close step reports 1.0.
            m_hpProgress.dbPercent = (double)m_nBlockNdx / FullDataStateDiagram.Length;
            mg_trRequest.sProgressMessage = m_hpProgress.sMessage;
            SendProgress(m_hpProgress);
            // The shared send's result becomes this tick's result.
            return Common_Final_SEND_REQUEST(state);
        }

        public Boolean Full_POLL_FOR_READ(int state)
        {
            // A reply that is ready moves on to the read-response step of the same block.
            if (ActionPollForRead(state))
            {
                NextRMDataState();
                return true;
            }
            // Nothing to read yet: the load fails only once CheckTokenTimedOut reports the wait
            // has run too long. Otherwise it returns true, so the caller ticks again and polls
            // once more.
            if (CheckTokenTimedOut())
            {
                Logger.LogInfo(TAG, "Full_POLL_FOR_READ no response in time on state {0}", StateToString(state));
                FailLoad(NavigationMessage.eNavigationMessage.CallBackViewInternetNotWorking, "No response");
                return false;
            }
            return true;
        }

        public Boolean Full_READ_RESPONSE(int state)
        {
            FullDataBlock block = FullDataStateDiagram[m_nBlockNdx];
            // Every branch below reads m_hrResponse, so the response is read first.
            ReadStaticResponse();
            if (block.eState == FULLR360DATA_STATE.FULLR360DATA_MANAGEMENT_POLL_FOR_SEND)
            {
                // A Bad Request from the login service is taken as refused credentials. It gets
                // its own message, unlike other failures of this request.
                if (m_hrResponse.httpStatusCode == HttpStatusCode.BadRequest)
                {
                    FailLoad(NavigationMessage.eNavigationMessage.CallBackViewCheckManagementInvalidToken, "Invalid Username and / or Password.");
                    return false;
                }
                Authenticates auth = null;
                // Only an OK body is parsed. Any other status leaves auth null and falls into the
                // failure below.
                if (m_hrResponse.httpStatusCode == HttpStatusCode.OK)
                {
                    auth = Newtonsoft.Json.JsonConvert.DeserializeObject<Authenticates>(m_hrResponse.sBuffer);
                }
                // An OK reply without a server name is as unusable as no reply, because the table
                // requests that follow need the server that SaveProgram records.
                if (auth == null || auth.ServerName == null)
                {
                    Logger.LogInfo(TAG, "Full_READ_RESPONSE the login service gave status {0} and no server.", m_hrResponse.httpStatusCode);
                    FailLoad(NavigationMessage.eNavigationMessage.CallBackViewInternetNotWorking, "Login service");
                    return false;
                }
                Radius360XGlobal.SaveProgram(auth);
            }
            else if (block.eState == FULLR360DATA_STATE.FULLR360DATA_TOKEN_POLL_FOR_SEND)
            {
                // A non-OK status, or a body that ParseJSONSecurityToken rejects, both stop the
                // load, since every table request after this needs the token.
                if (m_hrResponse.httpStatusCode != HttpStatusCode.OK || ParseJSONSecurityToken(m_hrResponse.sBuffer) == false)
                {
                    Logger.LogInfo(TAG, "Full_READ_RESPONSE the token request gave status {0}.", m_hrResponse.httpStatusCode);
                    FailLoad(NavigationMessage.eNavigationMessage.CallBackViewInvalidToken, "Token");
                    return false;
                }
                // Tells the screens the token is in before the table downloads begin.
                MessagingCenter.Send(new NavigationMessage() { Parameter = "Token" }, NavigationMessage.eNavigationMessage.CallBackViewGetTokenFinish.ToString());
            }
            else if (m_hrResponse.httpStatusCode == HttpStatusCode.OK)
            {
                // These are filled by ParseJSONFullDatabase through ref. Here only its returned
                // count is shown.
                int nPercentValue = 0;
                int nMaxPercentValue = 0;
                DateTime dtUpdateDate = DateTime.MinValue;
                // bUpdate: rows already on the device are replaced, and the tables that are
                // written only on an update (AccountInventory, PriceListItems) are written too.
                int nCount = ParseJSONFullDatabase(state, ref nPercentValue, ref nMaxPercentValue, ref dtUpdateDate, m_hrResponse, true);
                // The progress text becomes the plural name followed by the count of rows the
                // parse reports.
                m_hpProgress.sMessage = block.giTable.m_sHumanReadablePluralName + ": " + nCount.ToString();
                mg_trRequest.sProgressMessage = m_hpProgress.sMessage;
                SendProgress(m_hpProgress);
            }
            else if (m_hrResponse.httpStatusCode == HttpStatusCode.Unauthorized)
            {
                FailLoad(NavigationMessage.eNavigationMessage.CallBackViewInvalidToken, "Token");
                return false;
            }
            else
            {
                // Any other status means nothing new for this table.
                Logger.LogInfo(TAG, "Full_READ_RESPONSE {0} gave status {1}, nothing stored.", block.giTable.m_sAPITableName, m_hrResponse.httpStatusCode);
            }
            // The only place the index advances. It moves together with the state below, so both
            // point at the same block.
            m_nBlockNdx++;
            if (m_nBlockNdx < FullDataStateDiagram.Length)
            {
                // Jumps straight to the next block's own state rather than stepping one value on,
                // so enum values that no listed block uses are passed over.
                GoToServerDataState((int)FullDataStateDiagram[m_nBlockNdx].eState);
            }
            else
            {
                // After the last block, the close state finishes the load on the next tick.
                GoToServerDataState(m_esCloseState);
            }
            return true;
        }

        /// <summary>
        /// Stops the load: tells the screens why and goes to the error state, which ends it on
        /// the next tick.
        /// </summary>
        void FailLoad(NavigationMessage.eNavigationMessage eMessage, string sReason)
        {
            // The reason is shown as the progress text and sent as the message's parameter.
            m_hpProgress.sMessage = sReason;
            mg_trRequest.sProgressMessage = m_hpProgress.sMessage;
            SendProgress(m_hpProgress);
            MessagingCenter.Send(new NavigationMessage() { Parameter = sReason }, eMessage.ToString());
            // The error state makes the next tick run Common_CLOSE_OR_FAIL and return false.
            // m_nBlockNdx is left where the load failed.
            GoToServerDataState(m_esErrorState);
        }

        // Requests
        /// <summary>
        /// The login service's form, as CheckManagementLogin sends it, for the signed-in user.
        /// </summary>
        public void FormulateManagementRequest()
        {
            // The stored password is turned back to plain text with the aux password before it is
            // hashed and sent.
            string sPassword = Radius360XGlobal.DeryptGivenString(Radius360XGlobal.GetLoginUserPassword(), Radius360XGlobal.GetLoginUserAuxPassword());
            string sSalt = "";
            using (SHA512 sha = SHA512.Create())
            {
                // The salt is the Base64 text of the SHA-512 hash of the UTF-8 password. SHA-512
                // gives 64 bytes, which encode to 88 characters, so taking the first 10 always
                // fits.
                sSalt = Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(sPassword)));
            }
            AddInternetMapItem(HTTP_INTERNET_SERVICE_TYPE, HTTP_INTERNET_SERVICE_HTTPS_POST);
            AddInternetMapItem(HTTP_INTERNET_SERVICE_HTTPS_POST, "/Auth/WebServices/AuthLogin.asmx/UserLoginNEW");
            AddInternetMapItem(HTTP_HEADER_CONTENT_TYPE, "application/x-www-form-urlencoded");
            AddInternetMapItem(HTTP_HEADER_ACCEPT, "application/json");
            // Every value is URL-encoded because the body is sent as a form, where characters such
            // as & or = in a user name or password would otherwise split fields.
            string sData = "UserName=" + WebUtility.UrlEncode(Radius360XGlobal.GetLoginUserName());
            sData += "&Password=" + WebUtility.UrlEncode(sPassword);
            sData += "&AppID=7&Salt=" + WebUtility.UrlEncode(sSalt.Substring(0, 10));
            sData += "&RequestedProgramId=" + WebUtility.UrlEncode(Radius360XGlobal.GetProgramId());
            // The device name is the OS user name reported by Environment.UserName.
            sData += "&DeviceName=" + WebUtility.UrlEncode(Environment.UserName);
            sData += "&AppVersion=" + WebUtility.UrlEncode(MainLib.APPLICATION_VERSION);
            sData += "&IsProgramIdConfirmed=0";
            sData += "&IsProgramIdMatched=0";
            AddInternetMapItem(HTTP_INTERNET_CONTENT_DATA, sData);
            // Marks that a login request is in flight and clears any earlier failure before this
            // one is sent.
            mg_bTryingToGetToken = true;
            mg_bFailedToGetToken = false;
        }

        // Application file downloads (mg_fsdFiles)
        /// <summary>
        /// A new session starts: no application file is being downloaded. The flag is set while
        /// the application files block runs and cleared when a file download has been saved.
        /// </summary>
        public void OpenSocket()
        {
            // Clears the flag so a new session does not carry over the last session's application
            // file state.
            m_bApplicationFileDownloading = false;
        }

        /// <summary>
        /// Records a downloaded file as the current local copy of its name.
        /// </summary>
        public void SaveFileToDatabase(string sBytesName, string sFileName)
        {
            try
            {
                // Each call saves a new row marked Current = 1 and dated now by FormulateDate.
                ApplicationFileLocal aflItem = new ApplicationFileLocal();
                aflItem.Name = sBytesName;
                aflItem.FileName = sFileName;
                aflItem.Current = 1;
                aflItem.Updated = Radius360XGlobal.FormulateDate();
                MainLib.ApplicationFileLocalDB.SaveItem(aflItem);
            }
            catch (Exception e)
            {
                // A failed save is only logged, so the caller cannot tell that the file was not
                // recorded.
                Logger.LogError(TAG, "SaveFileToDatabase Exception: {0}", e.Message);
            }
        }

        public void ClearApplicationFileDownloading()
        {
            // Clears the flag once a file download has been saved, as the section's summary
            // describes.
            m_bApplicationFileDownloading = false;
        }
    }
}
