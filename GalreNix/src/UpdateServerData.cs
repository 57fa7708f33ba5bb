using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using Xamarin.Forms;
using static GalreNix.UpdateServerStateEnum;

namespace GalreNix
{
    /// <summary>
    /// The update with the server after sign-in (Radius360XGlobal.UpdateServer,
    /// StartUpdateServerInternet): the security token, then, table by table in
    /// UpdateDataStateDiagram order, the rows edited on the device (Editted = 1) go up one by one,
    /// each as its server object (StateObjectToJSON) in PUT /API/{api}/{Id}, and a row the server
    /// took loses its mark (ClearEditted); then what changed on the server since the table's
    /// Radius360SyncStatusLocal.LastModified comes down, GET /API/{api} with If-Modified-Since,
    /// and is stored as the screens store it (HttpClientController.ModifiedDate_Reset), which
    /// records the table's sync time. A row the server refused, or that got no answer, keeps its
    /// mark and goes up on the next update. Each block takes four steps: poll for send, send
    /// request, poll for read, read response; a block sends and reads once per edited row and
    /// once more for the download. At the end the screens are told: the sync date, the "Last
    /// updated at" text, the loading and pending marks, and the progress dialog of the activity.
    /// The update runs again when an upload asked for it (Radius360XGlobal.ShouldUpdateAgain).
    /// </summary>
    public class UpdateServerData : UpdateDataCommon
    {
        /// <summary>
        /// One table block of the update: its poll-for-send state, the entity whose
        /// m_sAPITableName is the API's name, the rows of the table that wait to go up, and the
        /// ModifiedDate_Reset name that stores the table's download (null: the table only goes
        /// up).
        /// </summary>
        public class UpdateDataBlock
        {
            public UPDATESERVER_STATE eState;
            public GenericItem giTable;
            public string sResetTableName;
            public Func<IList> fnEdittedRows;

            public UpdateDataBlock(UPDATESERVER_STATE eBlockState, GenericItem giBlockTable, string sBlockResetTableName, Func<IList> fnBlockEdittedRows)
            {
                eState = eBlockState;
                giTable = giBlockTable;
                sResetTableName = sBlockResetTableName;
                fnEdittedRows = fnBlockEdittedRows;
            }
        }

        const string EDITTED_FIELD = "Editted";
        const string EDITTED_VALUE = "1";

        /// <summary>
        /// The table blocks of UpdateDataStateDiagram. The tables are held where ClearEditted
        /// clears them.
        /// </summary>
        public static UpdateDataBlock[] UpdateDataBlocks = {
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ADDRESS_SEND, new Address(), "Address", () => MainDefinitions.AddressDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ALLOCATION_SEND, new Allocation(), "Allocation", () => MainDefinitions.AllocationDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CATALOG_SEND, new Catalog(), "Catalogs", () => MainDefinitions.CatalogDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CATALOGPACKAGE_SEND, new CatalogPackage(), "CatalogPackages", () => MainDefinitions.CatalogPackageDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CATALOGFIELD_SEND, new CatalogField(), "CatalogFields", () => MainDefinitions.CatalogFieldDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_APPERRORLOG_SEND, new AppErrorLogs(), null, () => MainDefinitions.AppErrorLogsDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CATALOGPRICE_SEND, new CatalogPrice(), "CatalogPrice", () => MainDefinitions.CatalogPriceDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CUSTOMER_SEND, new Customer(), "Customer", () => MainDefinitions.CustomerDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CUSTOMER_ACCOUNT_STATUS_SEND, new CustomerAccountStatus(), null, () => MainDefinitions.CustomerAccountStatusDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ROUTE_SEND, new Route(), "Route", () => MainDefinitions.RouteDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_DRIVER_SEND, new Driver(), "Driver", () => MainDefinitions.DriverDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_STOPS_SEND, new Stop(), "Stop", () => MainDefinitions.StopDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CUSTOMERPRICELIST_SEND, new CustomerPriceList(), "CustomerPriceList", () => MainDefinitions.CustomerPriceListDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_OGINVOICES_SEND, new Invoices(), "Invoices", () => MainDefinitions.InvoicesDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_OGINVOICEITEMS_SEND, new InvoiceItems(), "InvoiceItems", () => MainDefinitions.InvoiceItemsDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_COLLECTION_SEND, new Collection(), "Collection", () => MainDefinitions.CollectionDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_COLLECTIONDISTRIBUTION_SEND, new CollectionDistribution(), "CollectionDistribution", () => MainDefinitions.CollectionDistributionDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ORDERGUIDEITEMS_SEND, new OrderGuideItems(), "OrderGuideItems", () => MainLib.OrderGuideItemsDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_PRICEOVERRIDE_SEND, new PriceOverride(), "PriceOverride", () => MainLib.PriceOverrideDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ROUTEORDER_AI_LOG_SEND, new RouteOrderAILog(), null, () => MainLib.RouteOrderAILogDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_ORDERPROCESSINGLOG_SEND, new OrderProcessingLog(), null, () => MainLib.OrderProcessingLogDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_PRODUCTIMAGE_SEND, new ProductImages(), "ProductImages", () => MainDefinitions.ProductImagesDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_PRODUCT_SEND, new Product(), "Product", () => MainDefinitions.ProductDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_PRODUCTCATALOG_SEND, new ProductCatalog(), "ProductCatalog", () => MainDefinitions.ProductCatalogDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESORDER_SEND, new SalesOrder(), "SalesOrder", () => MainDefinitions.SalesOrderDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESORDERITEMS_SEND, new SalesOrderItem(), "SalesOrderItem", () => MainDefinitions.SalesOrderItemDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESORDERLOCAL_SEND, new SalesOrderLocal(), "SalesOrderLocal", () => MainDefinitions.SalesOrderLocalDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESORDERITEMLOCAL_SEND, new SalesOrderItemLocal(), "SalesOrderItemLocal", () => MainDefinitions.SalesOrderItemLocalDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESORDERITEMLOCALMERGED_SEND, new SalesOrderItemLocalMerged(), "SalesOrderItemLocalMerged", () => MainLib.SalesOrderItemLocalMergedDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SALESCALLS_SEND, new SalesCalls(), "SalesCalls", () => MainDefinitions.SalesCallsDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_SCHEDULEDCALLS_SEND, new ScheduledCalls(), "ScheduledCalls", () => MainDefinitions.ScheduledCallsDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CREDITMEMO_SEND, new CreditMemo(), "CreditMemo", () => MainDefinitions.CreditMemoDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_CREDITMEMOLINEITEM_SEND, new CreditMemoLineItem(), "CreditMemoLineItem", () => MainDefinitions.CreditMemoLineItemDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_TERRITORY_SEND, new Territory(), "Territory", () => MainDefinitions.TerritoryDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE)),
            new UpdateDataBlock(UPDATESERVER_STATE.UPDATESERVER_POLL_FOR_APPVERSION_SEND, new AppVersion(), null, () => MainDefinitions.AppVersionDB.GetItemsFromIdOfField(EDITTED_FIELD, EDITTED_VALUE))
        };

        private string TAG = "UpdateServerData";
        const string PROGRESS_CONNECTING = "Connecting to the server";
        const string PROGRESS_SENDING = "Sending ";
        const string PROGRESS_RECEIVING = "Receiving ";
        const string PROGRESS_DONE = "Update complete";
        const string PROGRESS_OTHER_DEVICE = "Signed in on another device";
        const string HTTP_INTERNET_SERVICE_PUT = "PUT";

        /// <summary>
        /// The index in UpdateDataStateDiagram of the state being run, and of its close state,
        /// where the table blocks end.
        /// </summary>
        private int m_nDiagramNdx;
        private readonly int m_nCloseNdx;
        /// <summary>
        /// The block being walked: its rows that wait to go up, the one being sent, and whether
        /// the request in flight is the block's download.
        /// </summary>
        private UpdateDataBlock m_udbBlock;
        private IList m_vdcDCRowList;
        private int m_nIndexUpdateItem;
        private bool m_bDownloading;
        /// <summary>
        /// Set when a caller opened the activity's progress dialog for this update, which the end
        /// of the update closes.
        /// </summary>
        private bool m_bStopServerProgress;

        public UpdateServerData() : base(HTTP_COMMANDS.HTTP_COMMAND_UPDATE_DATA)
        {
            m_nDiagramNdx = 0;
            m_nCloseNdx = Array.IndexOf(UpdateDataStateDiagram, UPDATESERVER_STATE.UPDATESERVER_CLOSE_SOCKET);
            m_vdcDCRowList = null;
            m_nIndexUpdateItem = 0;
            m_bDownloading = false;
            m_bStopServerProgress = false;
            SetIdleStateEnumValue((int)UPDATESERVER_STATE.UPDATESERVER_IDLE);
            SetCloseIdleStateEnumValue((int)UPDATESERVER_STATE.UPDATESERVER_CLOSE_SOCKET_IDLE);
            SetCloseStateEnumValue((int)UPDATESERVER_STATE.UPDATESERVER_CLOSE_SOCKET);
            SetErrorStateEnumValue((int)UPDATESERVER_STATE.UPDATESERVER_ERROR);
            SetTokenPollForSendEnumValue((int)UPDATESERVER_STATE.UPDATESERVER_TOKEN_POLL_FOR_SEND);
            SetTokenSendRequestEnumValue((int)UPDATESERVER_STATE.UPDATESERVER_TOKEN_SEND_REQUEST);
            SetTokenReadResponseEnumValue((int)UPDATESERVER_STATE.UPDATESERVER_TOKEN_READ_RESPONSE);
            GoToServerDataState((int)UPDATESERVER_STATE.UPDATESERVER_IDLE);
        }

        public override string StateToString(int state)
        {
            return StateUpdateServerDatabaseToString(state);
        }

        /// <summary>
        /// Starts the update from idle. bFromTimer is false when the caller opened the activity's
        /// progress dialog for it (MainFunctions.UpdateData, OneTimeUpdateData), and true when
        /// nothing waits on screen (the update timers, a push message). A call while an update runs
        /// is logged and ignored, except that a dialog it opened is closed at the end. The demo
        /// user's update contacts no server and ends at once.
        /// </summary>
        public void UpdateServerDataInitiate(bool bFromTimer)
        {
            try
            {
                // The demo user works offline: its update has nothing to do and ends at once.
                if (Radius360XGlobal.IsDemoUser())
                {
                    m_bStopServerProgress = !bFromTimer;
                    SendUpdateFinished();
                }
                else if (ServerDataState() == (int)UPDATESERVER_STATE.UPDATESERVER_IDLE)
                {
                    m_bStopServerProgress = !bFromTimer;
                    m_nDiagramNdx = 0;
                    GoToServerDataState((int)UPDATESERVER_STATE.UPDATESERVER_OPEN_SOCKET);
                    Radius360XGlobal.mg_bPollingUpdateInternet = true;
                }
                else
                {
                    m_bStopServerProgress = m_bStopServerProgress || !bFromTimer;
                    Logger.LogInfo(TAG, "UpdateServerDataInitiate cannot run if state is not IDLE. on state {0}", StateToString(ServerDataState()));
                }
            }
            catch (Exception e)
            {
                Logger.LogError(TAG, "UpdateServerDataInitiate Exception: {0}", e.Message);
            }
        }

        public Boolean IsServerDataComplete()
        {
            return ServerDataState() == (int)UPDATESERVER_STATE.UPDATESERVER_IDLE;
        }

        /// <summary>
        /// One tick: runs the current step. Returns false when there is nothing more to do on this
        /// tick (idle, closed, failed).
        /// </summary>
        public Boolean TakeActionOnServerDataState()
        {
            try
            {
                int state = ServerDataState();
                switch ((UPDATESERVER_STATE)state)
                {
                    case UPDATESERVER_STATE.UPDATESERVER_IDLE:
                        return false;
                    case UPDATESERVER_STATE.UPDATESERVER_OPEN_SOCKET:
                        m_nDiagramNdx = 0;
                        m_hpProgress.sMessage = PROGRESS_CONNECTING;
                        m_hpProgress.nContentLength = m_nCloseNdx;
                        mg_trRequest.sProgressMessage = m_hpProgress.sMessage;
                        // The downloads record their sync time in the local sync rows, which
                        // the first update copies from the server's.
                        if (MainLib.Radius360SyncStatusLocalDB.GetCount() == 0)
                        {
                            Radius360XGlobal.CopyRadius360SyncStatusToLocal();
                        }
                        if (!Radius360XGlobal.GetUpdateSync())
                        {
                            // The user has signed in on another device: this one no longer
                            // updates, and drops its data if the login service no longer holds
                            // its program id.
                            _ = HttpClientController.CheckProgramIdFromUserManagment();
                            FailUpdate(PROGRESS_OTHER_DEVICE);
                            return false;
                        }
                        Common_OPEN_SOCKET(state);
                        m_nDiagramNdx = 1;
                        GoToServerDataState((int)UpdateDataStateDiagram[m_nDiagramNdx]);
                        return true;
                    case UPDATESERVER_STATE.UPDATESERVER_CLOSE_SOCKET:
                        Common_CLOSE_OR_FAIL(state);
                        m_hpProgress.sMessage = PROGRESS_DONE;
                        m_hpProgress.dbPercent = 1.0;
                        m_hpProgress.nWSALength = m_hpProgress.nContentLength;
                        mg_trRequest.sProgressMessage = m_hpProgress.sMessage;
                        SendProgress(m_hpProgress);
                        Radius360XGlobal.SetStartSyncDate(DateTime.UtcNow.ToString());
                        SendUpdateFinished();
                        // Asks whether the user has signed in on another device since, for the
                        // next update; started on the main thread, which logs a failed request.
                        Device.BeginInvokeOnMainThread(HttpClientController.CheckForMultipleDeviceLogin);
                        if (Radius360XGlobal.ShouldUpdateAgain)
                        {
                            Radius360XGlobal.ShouldUpdateAgain = false;
                            UpdateServerDataInitiate(true);
                            return true;
                        }
                        return false;
                    case UPDATESERVER_STATE.UPDATESERVER_CLOSE_SOCKET_IDLE:
                        Common_CLOSE_OR_FAIL(state);
                        return false;
                    case UPDATESERVER_STATE.UPDATESERVER_ERROR:
                        Common_CLOSE_OR_FAIL(state);
                        SendUpdateFinished();
                        return false;
                }
                if (m_nDiagramNdx < 1 || m_nDiagramNdx >= m_nCloseNdx || (int)UpdateDataStateDiagram[m_nDiagramNdx] != state)
                {
                    Logger.LogError(TAG, "TakeActionOnServerDataState has no step for state {0}", StateToString(state));
                    GoToServerDataState(m_esErrorState);
                    return false;
                }
                // The blocks start at 1 and take four entries each: (index - 1) % 4 is the step.
                switch ((m_nDiagramNdx - 1) % 4)
                {
                    case 0:
                        return Update_POLL_FOR_SEND(state);
                    case 1:
                        return Update_SEND_REQUEST(state);
                    case 2:
                        return Update_POLL_FOR_READ(state);
                    default:
                        return Update_READ_RESPONSE(state);
                }
            }
            catch (Exception e)
            {
                Logger.LogError(TAG, "TakeActionOnServerDataState Exception: {0}", e.Message);
            }
            return false;
        }

        // Steps
        /// <summary>
        /// The start of a block: the table's rows that wait to go up.
        /// </summary>
        public Boolean Update_POLL_FOR_SEND(int state)
        {
            if (CheckInternetNotWorking())
            {
                Logger.LogInfo(TAG, "Update_POLL_FOR_SEND no connection on state {0}", StateToString(state));
                FailUpdate("No connection");
                return false;
            }
            m_udbBlock = null;
            m_vdcDCRowList = null;
            m_nIndexUpdateItem = 0;
            m_bDownloading = false;
            if (state != m_esTokenPollForSendState)
            {
                m_udbBlock = GetUpdateDataBlock((UPDATESERVER_STATE)state);
                if (m_udbBlock == null)
                {
                    Logger.LogError(TAG, "Update_POLL_FOR_SEND has no table for state {0}", StateToString(state));
                    GoToServerDataState(m_esErrorState);
                    return false;
                }
                try
                {
                    m_vdcDCRowList = m_udbBlock.fnEdittedRows();
                }
                catch (Exception e)
                {
                    Logger.LogError(TAG, "Update_POLL_FOR_SEND {0} rows Exception: {1}", m_udbBlock.giTable.m_sTableName, e.Message);
                }
            }
            NextUpdateDataState();
            return true;
        }

        /// <summary>
        /// The next request of the block: the token, the next edited row, or the download. A block
        /// with nothing more to send goes on to the next block.
        /// </summary>
        public Boolean Update_SEND_REQUEST(int state)
        {
            ResetRequestData();
            if (state == m_esTokenSendRequestState)
            {
                m_hpProgress.sMessage = PROGRESS_GETTING_TOKEN;
                FormulateTokenRequest();
            }
            else
            {
                string sJSON = "";
                while (m_vdcDCRowList != null && m_nIndexUpdateItem < m_vdcDCRowList.Count && sJSON.Length == 0)
                {
                    sJSON = StateObjectToJSON(state, m_vdcDCRowList, m_nIndexUpdateItem);
                    if (sJSON.Length == 0)
                    {
                        // A table with no server object for its rows: nothing is sent.
                        m_nIndexUpdateItem++;
                    }
                }
                if (sJSON.Length > 0)
                {
                    m_hpProgress.sMessage = PROGRESS_SENDING + m_udbBlock.giTable.m_sHumanReadablePluralName;
                    FormulateRowRequest(m_udbBlock.giTable, (GenericItem)m_vdcDCRowList[m_nIndexUpdateItem], sJSON);
                }
                else if (m_udbBlock.sResetTableName != null && m_bDownloading == false)
                {
                    m_hpProgress.sMessage = PROGRESS_RECEIVING + m_udbBlock.giTable.m_sHumanReadablePluralName;
                    m_bDownloading = true;
                    FormulateTableRequest(m_udbBlock.giTable, ModifiedSince(m_udbBlock.giTable));
                }
                else
                {
                    NextUpdateDataBlock();
                    return true;
                }
            }
            m_hpProgress.nContentLength = m_nCloseNdx;
            m_hpProgress.nWSALength = m_nDiagramNdx;
            m_hpProgress.dbPercent = (double)m_nDiagramNdx / m_nCloseNdx;
            mg_trRequest.sProgressMessage = m_hpProgress.sMessage;
            SendProgress(m_hpProgress);
            if (Common_Final_SEND_REQUEST(state))
            {
                m_nDiagramNdx++;
                return true;
            }
            return false;
        }

        public Boolean Update_POLL_FOR_READ(int state)
        {
            if (ActionPollForRead(state))
            {
                NextUpdateDataState();
                return true;
            }
            if (CheckTokenTimedOut())
            {
                Logger.LogInfo(TAG, "Update_POLL_FOR_READ no response in time on state {0}", StateToString(state));
                FailUpdate("No response");
                return false;
            }
            return true;
        }

        public Boolean Update_READ_RESPONSE(int state)
        {
            ReadStaticResponse();
            if (state == m_esTokenReadResponseState)
            {
                if (m_hrResponse.httpStatusCode != HttpStatusCode.OK || ParseJSONSecurityToken(m_hrResponse.sBuffer) == false)
                {
                    Logger.LogInfo(TAG, "Update_READ_RESPONSE the token request gave status {0}.", m_hrResponse.httpStatusCode);
                    FailUpdate("Token");
                    return false;
                }
                NextUpdateDataState();
                return true;
            }
            if (m_hrResponse.httpStatusCode == HttpStatusCode.Unauthorized)
            {
                FailUpdate("Token");
                return false;
            }
            if (m_bDownloading)
            {
                if (m_hrResponse.httpStatusCode == HttpStatusCode.OK && m_hrResponse.sBuffer.Length > 0)
                {
                    HttpClientController.ModifiedDate_Reset(m_udbBlock.sResetTableName, m_hrResponse.sBuffer, "Update Count: ");
                }
                else
                {
                    // Any other status means nothing new for this table.
                    Logger.LogInfo(TAG, "Update_READ_RESPONSE {0} gave status {1}, nothing stored.", m_udbBlock.giTable.m_sAPITableName, m_hrResponse.httpStatusCode);
                }
                NextUpdateDataBlock();
                return true;
            }
            if (m_hrResponse.httpStatusCode == HttpStatusCode.OK || m_hrResponse.httpStatusCode == HttpStatusCode.NoContent)
            {
                ClearEditted(state, (GenericItem)m_vdcDCRowList[m_nIndexUpdateItem]);
            }
            else
            {
                // The row keeps its mark and goes up with the next update.
                Logger.LogInfo(TAG, "Update_READ_RESPONSE {0} {1} gave status {2}, kept for the next update.", m_udbBlock.giTable.m_sAPITableName, ((GenericItem)m_vdcDCRowList[m_nIndexUpdateItem]).Id, m_hrResponse.httpStatusCode);
            }
            // Back to the block's send request for the next row.
            m_nIndexUpdateItem++;
            m_nDiagramNdx -= 2;
            GoToServerDataState((int)UpdateDataStateDiagram[m_nDiagramNdx]);
            return true;
        }

        /// <summary>
        /// The next state of UpdateDataStateDiagram.
        /// </summary>
        void NextUpdateDataState()
        {
            m_nDiagramNdx++;
            GoToServerDataState((int)UpdateDataStateDiagram[m_nDiagramNdx]);
        }

        /// <summary>
        /// The poll for send of the next block, or the close after the last block.
        /// </summary>
        void NextUpdateDataBlock()
        {
            m_nDiagramNdx = m_nDiagramNdx - ((m_nDiagramNdx - 1) % 4) + 4;
            if (m_nDiagramNdx >= m_nCloseNdx)
            {
                m_nDiagramNdx = m_nCloseNdx;
            }
            GoToServerDataState((int)UpdateDataStateDiagram[m_nDiagramNdx]);
        }

        static UpdateDataBlock GetUpdateDataBlock(UPDATESERVER_STATE eState)
        {
            foreach (UpdateDataBlock block in UpdateDataBlocks)
            {
                if (block.eState == eState)
                {
                    return block;
                }
            }
            return null;
        }

        /// <summary>
        /// Stops the update: the progress says why, and the error state ends it on the next tick.
        /// </summary>
        void FailUpdate(string sReason)
        {
            m_hpProgress.sMessage = sReason;
            mg_trRequest.sProgressMessage = m_hpProgress.sMessage;
            SendProgress(m_hpProgress);
            GoToServerDataState(m_esErrorState);
        }

        /// <summary>
        /// The end of an update, done or failed: the screens stop their loading mark, count what
        /// waits to go up again, and show the sync time ("Last updated at"); the activity closes
        /// the progress dialog that a caller opened (MainFunctions.StopServerProgress).
        /// </summary>
        void SendUpdateFinished()
        {
            try
            {
                MessagingCenter.Send("EndLOAD", "endloading");
                MessagingCenter.Send<string>("PENDINGSTATUS", "pending");
                App.ResetTimer();
                if (m_bStopServerProgress)
                {
                    m_bStopServerProgress = false;
                    MessagingCenter.Send(new NavigationMessage() { Parameter = "Update" }, NavigationMessage.eNavigationMessage.NAV_SmsRetryDone.ToString());
                }
            }
            catch (Exception e)
            {
                Logger.LogError(TAG, "SendUpdateFinished Exception: {0}", e.Message);
            }
        }

        // Requests
        /// <summary>
        /// PUT /API/{api}/{Id} with the row's server object.
        /// </summary>
        public void FormulateRowRequest(GenericItem giTable, GenericItem giRow, string sJSON)
        {
            AddInternetMapItem(HTTP_INTERNET_SERVICE_TYPE, HTTP_INTERNET_SERVICE_PUT);
            AddInternetMapItem(HTTP_INTERNET_SERVICE_PUT, "/API/" + giTable.m_sAPITableName + "/" + giRow.Id);
            AddInternetMapItem(HTTP_HEADER_CONTENT_TYPE, "application/json");
            AddInternetMapItem(HTTP_HEADER_ACCEPT, "application/json");
            AddInternetMapItem(HTTP_HEADER_AUTHORIZATION, Radius360XGlobal.GetLoginSecurityToken());
            AddInternetMapItem(HTTP_INTERNET_CONTENT_DATA, sJSON);
        }

        /// <summary>
        /// The time the table's rows are asked from, as HTTP_GET asks: the local sync row's
        /// LastModified, or an hour ago when the table has no sync row.
        /// </summary>
        static string ModifiedSince(GenericItem giTable)
        {
            string sIfModifiedSince = DateTime.UtcNow.AddHours(-1.0).ToString("r");
            List<Radius360SyncStatusLocal> radius360SyncStatusLocal = MainLib.Radius360SyncStatusLocalDB.GetItemsFromIdOfField("TableName", giTable.m_sRadiusSyncTableName);
            if ((radius360SyncStatusLocal != null) && (radius360SyncStatusLocal.Count > 0))
            {
                sIfModifiedSince = LQDate.ChangeAltDateFormatUsingEpoch(radius360SyncStatusLocal[0].LastModified);
            }
            return sIfModifiedSince;
        }
    }
}
