/*
 * Holds one delivery order row in memory and moves it to and from MainDefinitions.DeliveryOrderDB.
 * The order GUID in m_sOrderGUID and the row's own Id decide what each call does, and the sentinel
 * R360ZeroGUID in the row Id means no row has been chosen yet. Setters first call
 * initializeEmptyRow, which blanks the row and gives it m_sOrderGUID as its Id, but only the first
 * time. GetOrderRow reloads fields from the store and Update saves the row under its Id. Insert
 * saves the row with a cleared Id and adopts the GUID that SaveItem returns.
 */
using System;

namespace GalreNix
{
    public class DeliveryOrderData
    {
        /// <summary>
        /// Log tag; each constructor sets its own text, so log lines show which constructor built
        /// the object.
        /// </summary>
        private string TAG;
        /// <summary>
        /// Sentinel GUID meaning that no order has been chosen; the item classes and the wrapper
        /// compare against it too.
        /// </summary>
        public static string R360ZeroGUID = "{00000000-0000-0000-0000-000000000000}";
        /// <summary>
        /// The in-memory copy of the order row that every getter reads and that setters, loads and
        /// saves work on.
        /// </summary>
        private DeliveryOrder m_dcDescriptionRow;
        /// <summary>
        /// GUID the row should carry; initializeEmptyRow copies it into the row Id, and Insert
        /// replaces it with the GUID returned by the store.
        /// </summary>
        private string m_sOrderGUID;
        private double m_dbAllOrdersTotal;
        private double m_dbAllOrdersTotalItems;
        /// <summary>
        /// Set once initializeEmptyRow has blanked the row, so later setters do not wipe fields
        /// that earlier setters wrote.
        /// </summary>
        private bool m_bEmptyRowInitialized;

        /// <summary>
        /// Named values for the int stored in DeliveryStatus; the blank row from initializeEmptyRow
        /// starts at 0, which is Unfilled.
        /// </summary>
        public enum DeliveryStatusValue
        {
            Unfilled = 0, // unfilled order
            Filled = 1, // filled order
            Cancelled = 2 // cancelled order
        }

        /// <summary>
        /// Both the row Id and m_sOrderGUID start as the sentinel, so IsDeliveryOrderRowFilled is
        /// false and Update does nothing until an Id is set or Insert runs.
        /// </summary>
        public DeliveryOrderData()
        {
            TAG = "DeliveryOrderData";
            m_sOrderGUID = R360ZeroGUID;
            m_dbAllOrdersTotal = 0;
            m_dbAllOrdersTotalItems = 0;
            // create an empty row
            m_dcDescriptionRow = new DeliveryOrder();
            m_dcDescriptionRow.Id = R360ZeroGUID;
            m_bEmptyRowInitialized = false;
        }

        /// <summary>
        /// A null GUID falls back to the sentinel; any other value, even an empty string, becomes
        /// both m_sOrderGUID and the row Id.
        /// </summary>
        public DeliveryOrderData(string sOrderGUID)
        {
            TAG = "DeliveryOrderData sOrderGUID";
            if (sOrderGUID != null)
            {
                m_sOrderGUID = sOrderGUID;
            }
            else
            {
                m_sOrderGUID = R360ZeroGUID;
            }
            m_dbAllOrdersTotal = 0;
            m_dbAllOrdersTotalItems = 0;
            // create an empty row
            m_dcDescriptionRow = new DeliveryOrder();
            m_dcDescriptionRow.Id = m_sOrderGUID;
            m_bEmptyRowInitialized = false;
        }

        public string GetStockUnitUID()
        {
            return m_sOrderGUID;
        }

        /// <summary>
        /// Ignores null. Only m_sOrderGUID changes, not the row Id, so the new value reaches the
        /// row only through the first blanking in initializeEmptyRow or the sentinel branch of
        /// GetOrderRowInternal.
        /// </summary>
        public void SetStockUnitUID(string sOrderGUID)
        {
            if (sOrderGUID != null)
            {
                m_sOrderGUID = sOrderGUID;
            }
        }

        /// <summary>
        /// True when the row Id differs from the sentinel, whether or not any field has been loaded
        /// from the store.
        /// </summary>
        public bool IsDeliveryOrderRowFilled()
        {
            return (m_dcDescriptionRow.Id.CompareTo(R360ZeroGUID) != 0);
        }

        public string GetStopID()
        {
            return m_dcDescriptionRow.StopID;
        }

        public string GetDeliveryDate()
        {
            return m_dcDescriptionRow.DeliveryDate;
        }

        public string GetOrderNumber()
        {
            return m_dcDescriptionRow.OrderNumber;
        }

        public int GetDeliveryStatus()
        {
            return m_dcDescriptionRow.DeliveryStatus;
        }

        public int GetEditted()
        {
            return m_dcDescriptionRow.Editted;
        }

        public string GetUpdated()
        {
            return m_dcDescriptionRow.Updated;
        }

        /// <summary>
        /// Gate for every setter: any Id other than the sentinel passes the first test, and a
        /// sentinel Id goes on to the length test, which passes any non-empty Id.
        /// </summary>
        private bool IsProcessRow()
        {
            bool bRet = false;
            if (m_dcDescriptionRow.Id.CompareTo(R360ZeroGUID) != 0)
            {
                bRet = true;
            }
            if (bRet == false)
            {
                if (m_dcDescriptionRow.Id.Length > 0)
                {
                 bRet = true;
                }
            }
            return bRet;
        }

        public void SetUpdated(string sUpdated)
        {
            // Must run before the gate: on the first setter call for a sentinel or empty Id it
            // blanks the row and sets Id to m_sOrderGUID, and only then is the field written.
            initializeEmptyRow();

            if (IsProcessRow() == true)
            {
                m_dcDescriptionRow.Updated = sUpdated;
            }
        }

        public void SetDeliveryDate(string sDeliveryDate)
        {
            initializeEmptyRow();

            if (IsProcessRow() == true)
            {
                m_dcDescriptionRow.DeliveryDate = sDeliveryDate;
            }
        }

        public void SetOrderNumber(string sOrderNumber)
        {
            initializeEmptyRow();

            if (IsProcessRow() == true)
            {
                m_dcDescriptionRow.OrderNumber = sOrderNumber;
            }
        }

        public void SetDeliveryStatus(int nDeliveryStatus)
        {
            initializeEmptyRow();

            if (IsProcessRow() == true)
            {
                m_dcDescriptionRow.DeliveryStatus = nDeliveryStatus;
            }
        }

        public void SetEditted(int nEditted)
        {
            initializeEmptyRow();

            if (IsProcessRow() == true)
            {
                m_dcDescriptionRow.Editted = nEditted;
            }
        }

        public void SetStopID(string sGUIDStop)
        {
            initializeEmptyRow();

            if (IsProcessRow() == true)
            {
                m_dcDescriptionRow.StopID = sGUIDStop;
            }
        }

        public double GetInternalAllOrdersTotal()
        {
            return m_dbAllOrdersTotal;
        }

        public double GetInternalAllOrdersTotalItems()
        {
            return m_dbAllOrdersTotalItems;
        }

        /// <summary>
        /// Loads the stored order into the row. With a sentinel row Id it looks up m_sOrderGUID and
        /// keeps that GUID as the Id; with any other non-empty Id it looks up that Id and takes the
        /// Id of the record read. A successful load returns at once and overwrites any values set
        /// since the last save.
        /// </summary>
        public void GetOrderRowInternal()
        {
            if (m_dcDescriptionRow.Id.CompareTo(R360ZeroGUID) == 0)
            {
                if (m_sOrderGUID == null)
                {
                    Logger.LogWarning(TAG, "GetOrderRowInternal Bad m_sOrderGUID in DeliveryOrderData NOT DEFINED: NULL!!!");
                    return;
                }
                else if (m_sOrderGUID.Length > 0)
                {
                    // Looking up the sentinel is skipped, so a null, empty or sentinel
                    // m_sOrderGUID leaves the row as it is.
                    if (m_sOrderGUID.CompareTo(R360ZeroGUID) != 0)
                    {
                        DeliveryOrder dcDescriptionRow = MainDefinitions.DeliveryOrderDB.GetItem(m_sOrderGUID);
                        Logger.LogInfo(TAG, "GetOrderRowInternal m_sOrderGUID={0}", m_sOrderGUID);
                        if (dcDescriptionRow != null)
                        {
                            Logger.LogInfo(TAG, "GetOrderRowInternal Item found");
                            // Id comes from m_sOrderGUID rather than from the record, which moves
                            // the row off the sentinel.
                            m_dcDescriptionRow.Id = m_sOrderGUID;
                            m_dcDescriptionRow.StopID = dcDescriptionRow.StopID;
                            m_dcDescriptionRow.DeliveryDate = dcDescriptionRow.DeliveryDate;
                            m_dcDescriptionRow.OrderNumber = dcDescriptionRow.OrderNumber;
                            m_dcDescriptionRow.DeliveryStatus = dcDescriptionRow.DeliveryStatus;
                            m_dcDescriptionRow.Editted = dcDescriptionRow.Editted;
                            m_dcDescriptionRow.Updated = dcDescriptionRow.Updated;
                            return;
                        }
                        else
                        {
                            Logger.LogWarning(TAG, "GetOrderRowInternal Item could not be found");
                        }
                    }
                }
            }
            else if (m_dcDescriptionRow.Id.Length > 0)
            {
                if (m_dcDescriptionRow.Id.CompareTo(R360ZeroGUID) != 0)
                {
                    DeliveryOrder dcDescriptionRow = MainDefinitions.DeliveryOrderDB.GetItem(m_dcDescriptionRow.Id);
                    Logger.LogInfo(TAG, "GetOrderRowInternal m_dcDescriptionRow.Id={0}", m_dcDescriptionRow.Id);
                    if (dcDescriptionRow != null)
                    {
                        Logger.LogInfo(TAG, "GetOrderRowInternal Item found");
                        // The row was found by its own Id, and keeps the Id of the record that
                        // was read.
                        m_dcDescriptionRow.Id = dcDescriptionRow.Id;
                        m_dcDescriptionRow.StopID = dcDescriptionRow.StopID;
                        m_dcDescriptionRow.DeliveryDate = dcDescriptionRow.DeliveryDate;
                        m_dcDescriptionRow.OrderNumber = dcDescriptionRow.OrderNumber;
                        m_dcDescriptionRow.DeliveryStatus = dcDescriptionRow.DeliveryStatus;
                        m_dcDescriptionRow.Editted = dcDescriptionRow.Editted;
                        m_dcDescriptionRow.Updated = dcDescriptionRow.Updated;
                        return;
                    }
                    else
                    {
                        Logger.LogWarning(TAG, "GetOrderRowInternal Item could not be found");
                    }
                }
            }
            // Reached only when no load succeeded; a row Id still equal to the sentinel is
            // reported, split by whether m_sOrderGUID is null, empty or some other value.
            if (m_dcDescriptionRow.Id.CompareTo(R360ZeroGUID) == 0)
            {
                if (m_sOrderGUID != null)
                {
                    if (m_sOrderGUID.Length == 0)
                    {
                        Logger.LogWarning(TAG, "GetOrderRowInternal Bad m_sOrderGUID in DeliveryOrderData");
                    }
                    else
                    {
                        Logger.LogWarning(TAG, "GetOrderRowInternal Bad m_sOrderGUID in DeliveryOrderData also Bad m_sOrderGUID");
                    }
                }
                else
                {
                    Logger.LogWarning(TAG, "GetOrderRowInternal Bad m_sOrderGUID in DeliveryOrderData also m_sOrderGUID is null");
                }
            }
        }

        /// <summary>
        /// Reloads only when the row Id is already off the sentinel, so the sentinel branch of
        /// GetOrderRowInternal is not reached from here. A sentinel row is logged and returned
        /// unchanged. The return value is m_dcDescriptionRow itself.
        /// </summary>
        public DeliveryOrder GetOrderRow()
        {
            if (m_dcDescriptionRow.Id.CompareTo(R360ZeroGUID) != 0)
            {
                GetOrderRowInternal();
            }
            if (m_dcDescriptionRow.Id.CompareTo(R360ZeroGUID) == 0)
            {
                // something is bad in the process
                Logger.LogWarning(TAG, "GetOrderRow Bad m_sOrderGUID in DeliveryOrderData");
            }
            return m_dcDescriptionRow;
        }

        /// <summary>
        /// Builds a filter text with no quoting; for example, m_sOrderGUID "abc" gives "Id = abc".
        /// </summary>
        public string SelectStockUnit()
        {
            return "Id = " + m_sOrderGUID;
        }

        public static string selectTable()
        {
            return MainDefinitions.DeliveryOrderDB.m_sTableName;
        }

        /// <summary>
        /// Blanks the row at most once per object: the reset runs only when Id is null, the
        /// sentinel or empty and m_bEmptyRowInitialized is still false. Example: after the default
        /// constructor and SetStockUnitUID("abc"), the first setter resets all fields and sets Id
        /// to "abc". A second setter finds the flag set and writes its field without a reset. A row
        /// given a real Id by the constructor is never reset.
        /// </summary>
        public void initializeEmptyRow()
        {
            bool bInit = false;
            if (m_dcDescriptionRow == null)
            {
                m_dcDescriptionRow = new DeliveryOrder();
            }
            // A null Id becomes empty so the CompareTo and Length tests below can run.
            if (m_dcDescriptionRow.Id == null)
            {
                m_dcDescriptionRow.Id = "";
                bInit = true;
            }
            if (m_dcDescriptionRow.Id.CompareTo(R360ZeroGUID) == 0)
            {
                bInit = true;
            }
            if (m_dcDescriptionRow.Id.Length == 0)
            {
                bInit = true;
            }
            if (m_bEmptyRowInitialized == true)
            {
                bInit = false;
            }
            if (bInit == true)
            {
                m_bEmptyRowInitialized = true;
                m_dcDescriptionRow.Id = m_sOrderGUID;
                m_dcDescriptionRow.StopID = "";
                m_dcDescriptionRow.DeliveryDate = "";
                m_dcDescriptionRow.OrderNumber = "";
                m_dcDescriptionRow.DeliveryStatus = 0;
                m_dcDescriptionRow.Editted = 0;
                m_dcDescriptionRow.Updated = "";
            }
        }

        /// <summary>
        /// Writes each field of the row as its own info line, tagged with the caller's name.
        /// </summary>
        public void LogRow(string sFunctionName)
        {
            Logger.LogInfo(TAG, "LogRow From Function: {0}", sFunctionName);
            Logger.LogInfo(TAG, "LogRow Id={0}", m_dcDescriptionRow.Id);
            Logger.LogInfo(TAG, "LogRow StopID={0}", m_dcDescriptionRow.StopID);
            Logger.LogInfo(TAG, "LogRow DeliveryDate={0}", m_dcDescriptionRow.DeliveryDate);
            Logger.LogInfo(TAG, "LogRow OrderNumber={0}", m_dcDescriptionRow.OrderNumber);
            Logger.LogInfo(TAG, "LogRow DeliveryStatus={0}", m_dcDescriptionRow.DeliveryStatus);
            Logger.LogInfo(TAG, "LogRow Editted={0}", m_dcDescriptionRow.Editted);
            Logger.LogInfo(TAG, "LogRow Updated={0}", m_dcDescriptionRow.Updated);
        }

        /// <summary>
        /// Saves only rows whose Id is off the sentinel. Editted is forced to 1 and ConvertDates
        /// runs on the row itself before SaveItem, so the in-memory row keeps those changes.
        /// </summary>
        public void Update()
        {
            if (m_dcDescriptionRow.Id.CompareTo(R360ZeroGUID) != 0)
            {
                m_dcDescriptionRow.Editted = 1;
                LogRow("Update");
                m_dcDescriptionRow.ConvertDates();
                MainDefinitions.DeliveryOrderDB.SaveItem(m_dcDescriptionRow);
                Logger.LogInfoRecord(TAG, "Update m_sOrderGUID.Length > 0 just updated delivery order");
            }
        }

        /// <summary>
        /// Same gate as the other setters; the text from Radius360XGlobal.FormulateDate is logged
        /// and stored in Updated.
        /// </summary>
        public void SetUpdatedNow()
        {
            initializeEmptyRow();

            if (IsProcessRow() == true)
            {
                string sUpdateDate = Radius360XGlobal.FormulateDate();
                Logger.LogInfoRecord(TAG, "SetUpdatedNow sUpdateDate={0}", sUpdateDate);
                m_dcDescriptionRow.Updated = sUpdateDate;
            }
        }

        /// <summary>
        /// Runs for any non-empty Id, the sentinel included. The Id is cleared before SaveItem, and
        /// the returned string becomes both the row Id and m_sOrderGUID, so later Update calls use
        /// it.
        /// </summary>
        public void Insert()
        {
            if (m_dcDescriptionRow.Id.Length > 0)
            {
                m_dcDescriptionRow.Id = "";
                m_dcDescriptionRow.Editted = 1;
                m_dcDescriptionRow.ConvertDates();
                string sGUIDOrder = MainDefinitions.DeliveryOrderDB.SaveItem(m_dcDescriptionRow);
                Logger.LogInfoRecord(TAG, "Insert sGUIDOrder={0} Inserting a new DeliveryOrder.", sGUIDOrder);
                // An empty return is logged as a failure but is still stored as the Id below,
                // after which IsProcessRow is false and the setters write nothing.
                if (sGUIDOrder.Length == 0)
                {
                    Logger.LogError(TAG, "Insert Inserting a new DeliveryOrder FAILURE No GUID Returned!");
                }
                m_dcDescriptionRow.Id = sGUIDOrder;
                LogRow("Insert");
                m_sOrderGUID = sGUIDOrder;
            }
        }

    }
}
