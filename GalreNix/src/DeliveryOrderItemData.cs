/*
 * Holds one delivery order item row and moves it to and from MainDefinitions.DeliveryOrderItemDB.
 * An item is loaded either by its position in the order's item list or by its own GUID. Both go
 * through GetDeliveryOrderItemRow(string, int), which picks the case from m_nItemIndex and the
 * GUID given to the constructor. Setters pass through initializeEmptyRow and the IsProcessRow gate
 * as in DeliveryOrderData. Update and Insert copy the row into a DeliveryOrderItem for SaveItem;
 * Insert also links it to a given order and adopts the GUID that SaveItem returns.
 */
using System;
using System.Collections.Generic;

namespace GalreNix
{
    public class DeliveryOrderItemData
    {
        /// <summary>
        /// Log tag, set differently by each constructor.
        /// </summary>
        string TAG;

        /// <summary>
        /// Item GUID known to this object; the sentinel means the item is to be found by index.
        /// initializeEmptyRow copies it into the row Id, and the load and Insert replace it.
        /// </summary>
        private string m_sDeliveryOrderItemGUID;
        /// <summary>
        /// In-memory item row read by the getters and written by setters, loads and saves; it also
        /// carries IosType, which the DeliveryOrderItem copies made here leave out.
        /// </summary>
        private orderItemSelectRow m_dcOrderItemRow;

        /// <summary>
        /// Which lookup GetDeliveryOrderItemRow(string, int) settled on: by position, by item GUID,
        /// or none.
        /// </summary>
        public enum DeliveryOrderItemNew
        {
            UNDEFINED_ORDER = 0,
            NEW_ORDER = 1,
            EXISTING_ORDER = 2
        };

        /// <summary>
        /// Position in the order's item list, or -1 when the item is looked up by GUID.
        /// </summary>
        private int m_nItemIndex;
        private bool m_bEmptyRowInitialized;

        public DeliveryOrderItemData()
        {
            TAG = "DeliveryOrderItemData";
            m_nItemIndex = -1;
            m_sDeliveryOrderItemGUID = DeliveryOrderData.R360ZeroGUID;
            m_dcOrderItemRow = new orderItemSelectRow();
            m_dcOrderItemRow.Id = DeliveryOrderData.R360ZeroGUID;
            m_bEmptyRowInitialized = false;
        }

        /// <summary>
        /// Used for positional loading: the GUID stays the sentinel, so the index path is taken.
        /// </summary>
        public DeliveryOrderItemData(int nIndex)
        {
            TAG = "DeliveryOrderItemData nIndex";
            m_nItemIndex = nIndex;
            m_sDeliveryOrderItemGUID = DeliveryOrderData.R360ZeroGUID;
            m_dcOrderItemRow = new orderItemSelectRow();
            m_dcOrderItemRow.Id = DeliveryOrderData.R360ZeroGUID;
            m_bEmptyRowInitialized = false;
        }

        /// <summary>
        /// The GUID becomes both m_sDeliveryOrderItemGUID and the row Id, and the index -1 sends
        /// loading down the by-GUID path.
        /// </summary>
        public DeliveryOrderItemData(string sOrderItemGUID)
        {
            TAG = "DeliveryOrderItemData sDeliveryOrderItemGUID";
            m_nItemIndex = -1;
            m_sDeliveryOrderItemGUID = sOrderItemGUID;
            m_dcOrderItemRow = new orderItemSelectRow();
            m_dcOrderItemRow.Id = sOrderItemGUID;
            m_bEmptyRowInitialized = false;
        }

        public string GetDeliveryOrderID()
        {
            return m_dcOrderItemRow.DeliveryOrderID;
        }

        public string GetProductID()
        {
            return m_dcOrderItemRow.ProductID;
        }

        public string GetPackageID()
        {
            return m_dcOrderItemRow.PackageID;
        }

        public string GetIosType()
        {
            return m_dcOrderItemRow.IosType;
        }

        public int GetEditted()
        {
            return m_dcOrderItemRow.Editted;
        }

        public string GetUpdated()
        {
            return m_dcOrderItemRow.Updated;
        }

        /// <summary>
        /// Setter gate: any Id other than the sentinel passes, and a sentinel Id goes on to the
        /// length test, which passes any non-empty Id.
        /// </summary>
        private bool IsProcessRow()
        {
            bool bRet = false;
            if (m_dcOrderItemRow.Id.CompareTo(DeliveryOrderData.R360ZeroGUID) != 0)
            {
                bRet = true;
            }
            if (bRet == false)
            {
                if (m_dcOrderItemRow.Id.Length > 0)
                {
                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Copies fields straight into the row, skipping initializeEmptyRow and the gate; Id and
        /// IosType are left unchanged.
        /// </summary>
        public void SetFromData(DeliveryOrderItem dItem)
        {
            m_dcOrderItemRow.DeliveryOrderID = dItem.DeliveryOrderID;
            m_dcOrderItemRow.ProductID = dItem.ProductID;
            m_dcOrderItemRow.PackageID = dItem.PackageID;
            m_dcOrderItemRow.Quantity = dItem.Quantity;
            m_dcOrderItemRow.Editted = dItem.Editted;
            m_dcOrderItemRow.Updated = dItem.Updated;
        }

        public void SetDeliveryOrderID(string sOrderGUID)
        {
            initializeEmptyRow();

            if (IsProcessRow() == true)
            {
                m_dcOrderItemRow.DeliveryOrderID = sOrderGUID;
            }
        }

        public void SetProductID(string sProductID)
        {
            initializeEmptyRow();

            if (IsProcessRow() == true)
            {
                m_dcOrderItemRow.ProductID = sProductID;
            }
        }

        public void SetPackageID(string sPackageID)
        {
            initializeEmptyRow();

            if (IsProcessRow() == true)
            {
                m_dcOrderItemRow.PackageID = sPackageID;
            }
        }

        /// <summary>
        /// double.Parse uses the current culture and throws on null or non-numeric text, leaving
        /// Quantity as it was.
        /// </summary>
        public void SetQuantityAsString(string sQuantity)
        {
            initializeEmptyRow();

            if (IsProcessRow() == true)
            {
                m_dcOrderItemRow.Quantity = double.Parse(sQuantity);
            }
        }

        public void SetQuantity(double dbQuantity)
        {
            initializeEmptyRow();

            if (IsProcessRow() == true)
            {
                m_dcOrderItemRow.Quantity = dbQuantity;
            }
        }

        public void SetEditted(int nEditted)
        {
            initializeEmptyRow();

            if (IsProcessRow() == true)
            {
                m_dcOrderItemRow.Editted = nEditted;
            }
        }

        public void SetUpdated(string sUpdated)
        {
            initializeEmptyRow();

            if (IsProcessRow() == true)
            {
                m_dcOrderItemRow.Updated = sUpdated;
            }
        }

        /// <summary>
        /// Returns the row Id, or an empty string when the gate fails.
        /// </summary>
        public string GetDeliveryOrderItemUID()
        {
            if (IsProcessRow() == true)
            {
                return m_dcOrderItemRow.Id;
            }
            return "";
        }

        /// <summary>
        /// Returns the held row when the gate passes, otherwise a newly built orderItemSelectRow.
        /// </summary>
        public orderItemSelectRow GetDeliveryOrderItemRow()
        {
            orderItemSelectRow dcOrderItemRow = new orderItemSelectRow();
            if (IsProcessRow() == true)
            {
                return m_dcOrderItemRow;
            }
            return dcOrderItemRow;
        }

        /// <summary>
        /// Parses IosType, which only the two load paths fill from the query; int.Parse throws when
        /// it is not an integer string, such as the empty value initializeEmptyRow sets.
        /// </summary>
        public int GetProductType()
        {
            return int.Parse(m_dcOrderItemRow.IosType);
        }

        public void SetUpdatedNow()
        {
            initializeEmptyRow();

            if (IsProcessRow() == true)
            {
                string sUpdateDate = Radius360XGlobal.FormulateDate();
                Logger.LogInfoRecord(TAG, "SetUpdatedNow sUpdateDate={0}", sUpdateDate);
                m_dcOrderItemRow.Updated = sUpdateDate;
            }
        }

        /// <summary>
        /// Deletes by the current row Id whenever the gate passes; the row and GUID fields keep
        /// their values.
        /// </summary>
        public void DeleteRecord(Boolean bFromServer)
        {
            if (IsProcessRow() == true)
            {
                // actually delete the record
                MainDefinitions.DeliveryOrderItemDB.DeleteItem(m_dcOrderItemRow.Id);
            }
        }

        /// <summary>
        /// Copies the row into a new DeliveryOrderItem, with Editted set to 1 on both so the saved
        /// record and the row agree. IosType is not part of the copy, and ConvertDates runs on the
        /// copy, not on the row.
        /// </summary>
        public void Update()
        {
            if (IsProcessRow() == true)
            {
                m_dcOrderItemRow.Editted = 1;
                DeliveryOrderItem dbInvItem = new DeliveryOrderItem();
                dbInvItem.Id = m_dcOrderItemRow.Id;
                dbInvItem.Editted = 1;
                dbInvItem.DeliveryOrderID = m_dcOrderItemRow.DeliveryOrderID;
                dbInvItem.ProductID = m_dcOrderItemRow.ProductID;
                dbInvItem.PackageID = m_dcOrderItemRow.PackageID;
                dbInvItem.Quantity = m_dcOrderItemRow.Quantity;
                dbInvItem.Updated = m_dcOrderItemRow.Updated;
                LogRowUpdate(dbInvItem, "Update");
                dbInvItem.ConvertDates();
                MainDefinitions.DeliveryOrderItemDB.SaveItem(dbInvItem);
                Logger.LogInfoRecord(TAG, "Update updated delivery order item.");
            }
        }

        /// <summary>
        /// Writes the row as a new record of the given order; the order GUID must be non-empty and
        /// off the sentinel, otherwise nothing happens. The row Id is cleared and the order GUID
        /// goes into both row and copy. The GUID returned by SaveItem becomes the row Id and
        /// m_sDeliveryOrderItemGUID.
        /// </summary>
        public void Insert(string sDeliveryOrderGUID)
        {
            if (IsProcessRow() == true)
            {
                if (sDeliveryOrderGUID.Length > 0)
                {
                    if (sDeliveryOrderGUID.CompareTo(DeliveryOrderData.R360ZeroGUID) != 0)
                    {
                        string sInvoiceGUID;
                        DeliveryOrderItem dbOrderItem = new DeliveryOrderItem();
                        m_dcOrderItemRow.Id = "";
                        m_dcOrderItemRow.Editted = 1;

                        dbOrderItem.Id = "";
                        dbOrderItem.Editted = 1;
                        dbOrderItem.DeliveryOrderID = sDeliveryOrderGUID;
                        m_dcOrderItemRow.DeliveryOrderID = sDeliveryOrderGUID;
                        dbOrderItem.ProductID = m_dcOrderItemRow.ProductID;
                        dbOrderItem.PackageID = m_dcOrderItemRow.PackageID;
                        dbOrderItem.Quantity = m_dcOrderItemRow.Quantity;
                        dbOrderItem.Updated = m_dcOrderItemRow.Updated;
                        LogRowUpdate(dbOrderItem, "Insert");
                        dbOrderItem.ConvertDates();
                        sInvoiceGUID = MainDefinitions.DeliveryOrderItemDB.SaveItem(dbOrderItem);
                        Logger.LogInfoRecord(TAG, "Insert inserted new delivery order item.");
                        m_sDeliveryOrderItemGUID = sInvoiceGUID;
                        m_dcOrderItemRow.Id = m_sDeliveryOrderItemGUID;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the item either by index within the order's item list (index and row count both
        /// set) or as the order's row matching the known item GUID (index -1).
        /// </summary>
        public void GetDeliveryOrderItemRow(string sDeliveryOrderGUID, int nRowCount)
        {
            DeliveryOrderItemNew currentOrder = DeliveryOrderItemNew.UNDEFINED_ORDER;
            Radius360XQuery selectOrderItemRow = null;
            List<orderItemSelectRow> rowOrderItemList = null;

            // A null order GUID always stops here; the empty and sentinel order GUID checks apply
            // only while the row Id is still the sentinel.
            if (sDeliveryOrderGUID == null)
            {
                // we have a big problem in the first statement of the if
                Logger.LogError(TAG, "GetDeliveryOrderItemRow Invalid Delivery Order UID it is not defined at all.");
                return;
            }
            else if (m_dcOrderItemRow.Id.CompareTo(DeliveryOrderData.R360ZeroGUID) == 0)
            {
                if (sDeliveryOrderGUID.Length == 0)
                {
                    // we have a big problem in the first statement of the if
                    Logger.LogError(TAG, "GetDeliveryOrderItemRow Invalid Delivery Order Item UID");
                    return;
                }
                else if (sDeliveryOrderGUID.CompareTo(DeliveryOrderData.R360ZeroGUID) == 0)
                {
                    // we have a big problem
                    Logger.LogError(TAG, "GetDeliveryOrderItemRow Invalid Delivery Order UID given");
                    return;
                }
            }
            selectOrderItemRow = new Radius360XQuery();
            // Index path, taken when both index and row count are set. Example: the wrapper counts
            // 3 items and builds objects with index 0, 1 and 2, each called with nRowCount 3. Each
            // reaches this branch and reads the list anew.
            if ((m_nItemIndex != -1) && (nRowCount != -1))
            {
                // The index is checked against nRowCount, not against the Count of the list read
                // next, so the two must agree for the lookup below; a known item GUID skips this
                // path and leaves UNDEFINED_ORDER.
                if ((m_nItemIndex < nRowCount) && (m_sDeliveryOrderItemGUID.CompareTo(DeliveryOrderData.R360ZeroGUID) == 0))
                {
                    // We are defining a NEW sDeliveryOrderGUID
                    Logger.LogError(TAG, "GetDeliveryOrderItemRow using sDeliveryOrderGUID NEW_ORDER");
                    rowOrderItemList = selectOrderItemRow.SelectDeliveryOrderItemsStatement(sDeliveryOrderGUID);
                    if (rowOrderItemList != null)
                    {
                        if (rowOrderItemList.Count > 0)
                        {
                            currentOrder = DeliveryOrderItemNew.NEW_ORDER;
                        }
                    }
                }
            }
            else
            {
                // By-GUID path, used when either value is -1, as from the wrapper's AddSingleItem;
                // it needs an item GUID off the sentinel.
                if (m_sDeliveryOrderItemGUID.CompareTo(DeliveryOrderData.R360ZeroGUID) != 0)
                {
                    // We are defining a EXISTING sDeliveryOrderGUID
                    Logger.LogError(TAG, "GetDeliveryOrderItemRow using sDeliveryOrderGUID EXISTING_ORDER");
                    rowOrderItemList = selectOrderItemRow.SelectDeliveryOrderItemsStatement(sDeliveryOrderGUID);
                    if (rowOrderItemList != null)
                    {
                        if (rowOrderItemList.Count > 0)
                        {
                            currentOrder = DeliveryOrderItemNew.EXISTING_ORDER;
                        }
                    }
                }
            }
            // A null or empty query result leaves UNDEFINED_ORDER, which only logs and leaves the
            // row unchanged.
            switch (currentOrder)
            {
                case DeliveryOrderItemNew.NEW_ORDER:
                    if (rowOrderItemList != null)
                    {
                        // Takes the row at m_nItemIndex and copies every field, Id and IosType
                        // included, also adopting its Id as m_sDeliveryOrderItemGUID.
                        orderItemSelectRow rowItemOrder = rowOrderItemList[m_nItemIndex];
                        Logger.LogError(TAG, "GetDeliveryOrderItemRow DeliveryOrderItemNew.NEW_ORDER");
                        m_dcOrderItemRow.Id = rowItemOrder.Id;
                        m_sDeliveryOrderItemGUID = rowItemOrder.Id;
                        m_dcOrderItemRow.DeliveryOrderID = rowItemOrder.DeliveryOrderID;
                        m_dcOrderItemRow.ProductID = rowItemOrder.ProductID;
                        m_dcOrderItemRow.PackageID = rowItemOrder.PackageID;
                        m_dcOrderItemRow.Quantity = rowItemOrder.Quantity;
                        m_dcOrderItemRow.Editted = rowItemOrder.Editted;
                        m_dcOrderItemRow.Updated = rowItemOrder.Updated;
                        m_dcOrderItemRow.IosType = rowItemOrder.IosType;
                    }
                    break;
                case DeliveryOrderItemNew.EXISTING_ORDER:
                    if (rowOrderItemList != null)
                    {
                        // Takes the row of the order whose Id matches the item GUID.
                        orderItemSelectRow rowItemOrder = rowOrderItemList.Find(r => string.Equals(r.Id, m_sDeliveryOrderItemGUID, StringComparison.OrdinalIgnoreCase));
                        // No match among the order's items leaves the row untouched.
                        if (rowItemOrder == null)
                        {
                            Logger.LogError(TAG, "GetDeliveryOrderItemRow item UID not found in delivery order");
                            break;
                        }
                        Logger.LogError(TAG, "GetDeliveryOrderItemRow DeliveryOrderItemNew.EXISTING_ORDER");
                        // The Id keeps the stored GUID text rather than the matched row's, which
                        // may differ in case, and DeliveryOrderID comes from the argument.
                        m_dcOrderItemRow.Id = m_sDeliveryOrderItemGUID;
                        m_dcOrderItemRow.DeliveryOrderID = sDeliveryOrderGUID;
                        m_dcOrderItemRow.ProductID = rowItemOrder.ProductID;
                        m_dcOrderItemRow.PackageID = rowItemOrder.PackageID;
                        m_dcOrderItemRow.Quantity = rowItemOrder.Quantity;
                        m_dcOrderItemRow.Editted = rowItemOrder.Editted;
                        m_dcOrderItemRow.Updated = rowItemOrder.Updated;
                        m_dcOrderItemRow.IosType = rowItemOrder.IosType;
                    }
                    break;
                default:
                    // bad
                    Logger.LogError(TAG, "GetInvoiceItemRow Invalid Invoice Item UID");
                    break;
            }
        }

        /// <summary>
        /// Blanks the row at most once, as in DeliveryOrderData: only when Id is null, the sentinel
        /// or empty and the flag is still false. It then gives the row m_sDeliveryOrderItemGUID as
        /// Id and empty values elsewhere, IosType included.
        /// </summary>
        public void initializeEmptyRow()
        {
            bool bInit = false;
            if (m_dcOrderItemRow == null)
            {
                m_dcOrderItemRow = new orderItemSelectRow();
            }
            if (m_dcOrderItemRow.Id == null)
            {
                m_dcOrderItemRow.Id = "";
                bInit = true;
            }
            if (m_dcOrderItemRow.Id.CompareTo(DeliveryOrderData.R360ZeroGUID) == 0)
            {
                bInit = true;
            }
            if (m_dcOrderItemRow.Id.Length == 0)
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
                m_dcOrderItemRow.Id = m_sDeliveryOrderItemGUID;
                m_dcOrderItemRow.DeliveryOrderID = "";
                m_dcOrderItemRow.ProductID = "";
                m_dcOrderItemRow.PackageID = "";
                m_dcOrderItemRow.Quantity = 0.0;
                m_dcOrderItemRow.Editted = 0;
                m_dcOrderItemRow.Updated = "";
                m_dcOrderItemRow.IosType = "";
            }
        }

        /// <summary>
        /// Logs each field of the held row, IosType included.
        /// </summary>
        public void LogRow(string sFunctionName)
        {
            Logger.LogInfo(TAG, "LogRow From Function: {0}", sFunctionName);
            Logger.LogInfo(TAG, "LogRow Id={0}", m_dcOrderItemRow.Id);
            Logger.LogInfo(TAG, "LogRow DeliveryOrderID={0}", m_dcOrderItemRow.DeliveryOrderID);
            Logger.LogInfo(TAG, "LogRow ProductID={0}", m_dcOrderItemRow.ProductID);
            Logger.LogInfo(TAG, "LogRow PackageID={0}", m_dcOrderItemRow.PackageID);
            Logger.LogInfo(TAG, "LogRow Quantity={0}", m_dcOrderItemRow.Quantity);
            Logger.LogInfo(TAG, "LogRow Editted={0}", m_dcOrderItemRow.Editted);
            Logger.LogInfo(TAG, "LogRow IosType={0}", m_dcOrderItemRow.IosType);
            Logger.LogInfo(TAG, "LogRow Updated={0}", m_dcOrderItemRow.Updated);
        }

        /// <summary>
        /// Logs a DeliveryOrderItem copy before it is saved; the copy has no IosType, so there is
        /// no IosType line.
        /// </summary>
        public void LogRowUpdate(DeliveryOrderItem orderRow, string sFunctionName)
        {
            Logger.LogInfo(TAG, "LogRow From Function: {0}", sFunctionName);
            Logger.LogInfo(TAG, "LogRow Id={0}", orderRow.Id);
            Logger.LogInfo(TAG, "LogRow DeliveryOrderID={0}", orderRow.DeliveryOrderID);
            Logger.LogInfo(TAG, "LogRow ProductID={0}", orderRow.ProductID);
            Logger.LogInfo(TAG, "LogRow PackageID={0}", orderRow.PackageID);
            Logger.LogInfo(TAG, "LogRow Quantity={0}", orderRow.Quantity);
            Logger.LogInfo(TAG, "LogRow Editted={0}", orderRow.Editted);
            Logger.LogInfo(TAG, "LogRow Updated={0}", orderRow.Updated);
        }

        /// <summary>
        /// Unlike the gate, only a sentinel Id gives 0.0; an empty Id still returns the stored
        /// Quantity.
        /// </summary>
        public double GetQuantity()
        {
            if (m_dcOrderItemRow.Id.CompareTo(DeliveryOrderData.R360ZeroGUID) != 0)
            {
                return m_dcOrderItemRow.Quantity;
            }
            return 0.0;
        }

        public static string selectTable()
        {
            return MainDefinitions.DeliveryOrderItemDB.m_sTableName;
        }

    }
}
