/*
 * Wraps one sales order item row (SalesOrderItem) for the order screens. The getters read the held
 * row as it is. The setters first blank it once through initializeEmptyRow, and every write, save
 * or delete only happens when IsProcessRow accepts the row's Id. A row comes in through
 * SetFromData, or through GetSalesOrderItemRow, which picks it from SalesOrderItemDB by list
 * position (new order) or by item GUID (existing order). It goes out through Update, which saves
 * an edited copy, Insert, which saves a copy under a given order and keeps the id returned, or
 * DeleteRecord. Xamarin.Forms value converters then turn a bound bool or int status into a color
 * or the inverse bool.
 */
using System;
using System.Collections.Generic;
using SQLite;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace GalreNix
{
    /// <summary>
    /// This source file holds Control Classes that the app uses
    /// to display information.
    /// 
    /// 1. SalesOrderItemData 
    /// 
    /// </summary>
    // Latest on Sales Orders
    // This means that an order must be defined in the open Sales Order Screen

    // New order sales order item
    // SalesOrderId in all items are set to NEW_ORDER GUID.
    // New Orders Item GUIDs are ""

    // Existing order sales order items
    // SalesOrderId in all items are NOT and should not be NEW_ORDER GUID.
    // GUIDs are unique to the server and where to find a record.

    // This insures synchronization between SalesOrder and SalesOrderItems.

    public class SalesOrderItemData
    {
        /// <summary>
        /// Logger tag. Each constructor sets a different text, so the log lines show which
        /// constructor built the object.
        /// </summary>
        private string TAG;
        /// <summary>
        /// How GetSalesOrderItemRow classifies its lookup: NEW_ORDER takes the row by list
        /// position, EXISTING_ORDER by item GUID, and UNDEFINED_ORDER loads nothing and ends in an
        /// error log.
        /// </summary>
        public enum ItemNew
        {
            UNDEFINED_ORDER,
            NEW_ORDER,
            EXISTING_ORDER
        }
        public enum DiscountModeValue
        {
            DISCOUNT,
            OVERRIDE
        }
        /// <summary>
        /// The item GUID this object stands for. It is R360ZeroGUID unless the string constructor
        /// or Insert set it. initializeEmptyRow copies it into the row's Id, and
        /// GetSalesOrderItemRow uses it to choose between NEW_ORDER and EXISTING_ORDER.
        /// </summary>
        private string m_sSalesOrderItemGUID;
        /// <summary>
        /// The held row. Getters read it directly; setters, Update, Insert and DeleteRecord act on
        /// it only while IsProcessRow accepts its Id.
        /// </summary>
        private SalesOrderItem m_dcOrderItemRow;
        private int m_nItemIndex;       // Item Number Index into the sales order items list
        /// <summary>
        /// Set once initializeEmptyRow has blanked the row, so later setter calls keep the values
        /// written before them.
        /// </summary>
        private bool m_bEmptyRowInitialized;

        /// <summary>
        /// Builds an item with no list position (-1) and R360ZeroGUID as both the item GUID and the
        /// row Id. GetSalesOrderItemRow does no lookup for such an object and only logs an error.
        /// </summary>
        public SalesOrderItemData()
        {
            TAG = "SalesOrderItemData";

            m_nItemIndex = ((int)-1);
            m_sSalesOrderItemGUID = SalesOrderData.R360ZeroGUID;

            m_dcOrderItemRow = new SalesOrderItem();
            m_dcOrderItemRow.Id = SalesOrderData.R360ZeroGUID;
            m_bEmptyRowInitialized = false;
        }

        /// <summary>
        /// Builds an item known only by its position nIndex in the order's item list. With the zero
        /// GUID, GetSalesOrderItemRow takes the NEW_ORDER path when nRowCount is given and nIndex
        /// is below it.
        /// </summary>
        public SalesOrderItemData(int nIndex)
        {
            TAG = "SalesOrderItemData nIndex";

            m_nItemIndex = nIndex;
            m_sSalesOrderItemGUID = SalesOrderData.R360ZeroGUID;

            m_dcOrderItemRow = new SalesOrderItem();
            m_dcOrderItemRow.Id = SalesOrderData.R360ZeroGUID;
            m_bEmptyRowInitialized = false;
        }

        /// <summary>
        /// Builds an item known by its GUID with no list position. GetSalesOrderItemRow therefore
        /// looks it up through the EXISTING_ORDER path, which is taken whenever the index or
        /// nRowCount is -1.
        /// </summary>
        public SalesOrderItemData(string sSalesOrderItemGUID)
        {
            TAG = "SalesOrderItemData sSalesOrderItemGUID";

            m_nItemIndex = ((int)-1);
            m_sSalesOrderItemGUID = sSalesOrderItemGUID;

            m_dcOrderItemRow = new SalesOrderItem();
            m_dcOrderItemRow.Id = sSalesOrderItemGUID;
            m_bEmptyRowInitialized = false;
        }

        /// <summary>
        /// The getters below skip both initializeEmptyRow and IsProcessRow. They return whatever
        /// the held row contains, blanked, loaded or untouched.
        /// </summary>
        public string GetSalesOrderId()
        {
            return m_dcOrderItemRow.SalesOrderId;
        }

        public int GetRadiusLineNumber()
        {
            return m_dcOrderItemRow.RadiusLineNumber;
        }

        public int GetClientLineNumber()
        {
            return m_dcOrderItemRow.ClientLineNumber;
        }

        public string GetProductId()
        {
            return m_dcOrderItemRow.ProductId;
        }

        public string GetPackageId()
        {
            return m_dcOrderItemRow.PackageId;
        }

        public double GetQuantity()
        {
            return m_dcOrderItemRow.Quantity;
        }

        public string GetPriceListId()
        {
            return m_dcOrderItemRow.PriceListId;
        }

        public double GetPrice()
        {
            return m_dcOrderItemRow.Price;
        }

        public string GetRepNotes()
        {
            return m_dcOrderItemRow.RepNotes;
        }

        public string GetProcessNotes()
        {
            return m_dcOrderItemRow.ProcessNotes;
        }

        public double GetSubmittedQuantity()
        {
            return m_dcOrderItemRow.SubmittedQuantity;
        }

        public double GetSubmittedPrice()
        {
            return m_dcOrderItemRow.SubmittedPrice;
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
        /// Decides whether the held row may be written, saved or deleted. It is true when Id
        /// differs from R360ZeroGUID, or else when Id is not empty. Id must not be null here, since
        /// CompareTo is called on it; the setters run initializeEmptyRow first, which turns a null
        /// Id into an empty string.
        /// </summary>
        private bool IsProcessRow()
        {
            bool bResult = false;

            if (m_dcOrderItemRow.Id.CompareTo(SalesOrderData.R360ZeroGUID) != 0)
            {
                bResult = true;
            }

            if (bResult == false && m_dcOrderItemRow.Id.Length > 0)
            {
                bResult = true;
            }

            return bResult;
        }

        /// <summary>
        /// Copies every field but Id, so the held row keeps its identity. dItem must not be null.
        /// It does not set m_bEmptyRowInitialized, so while Id is still R360ZeroGUID or empty and
        /// no setter has run yet, the first setter afterwards blanks the copied values.
        /// </summary>
        public void SetFromData(SalesOrderItem dItem)
        {
            m_dcOrderItemRow.SalesOrderId = dItem.SalesOrderId;
            m_dcOrderItemRow.RadiusLineNumber = dItem.RadiusLineNumber;
            m_dcOrderItemRow.ClientLineNumber = dItem.ClientLineNumber;
            m_dcOrderItemRow.ProductId = dItem.ProductId;
            m_dcOrderItemRow.PackageId = dItem.PackageId;
            m_dcOrderItemRow.Quantity = dItem.Quantity;
            m_dcOrderItemRow.PriceListId = dItem.PriceListId;
            m_dcOrderItemRow.Price = dItem.Price;
            m_dcOrderItemRow.RepNotes = dItem.RepNotes;
            m_dcOrderItemRow.ProcessNotes = dItem.ProcessNotes;
            m_dcOrderItemRow.SubmittedQuantity = dItem.SubmittedQuantity;
            m_dcOrderItemRow.SubmittedPrice = dItem.SubmittedPrice;
            m_dcOrderItemRow.Editted = dItem.Editted;
            m_dcOrderItemRow.Updated = dItem.Updated;
        }

        /// <summary>
        /// Each setter first runs initializeEmptyRow, then writes its field only if IsProcessRow
        /// accepts the Id; otherwise the value is dropped with no notice. For example, take an
        /// object built with an item GUID other than R360ZeroGUID. SetQuantity(4) blanks the row,
        /// keeps that GUID as Id and sets Quantity to 4. A later SetPrice(2.5) skips the blanking
        /// and sets Price, so Quantity stays 4.
        /// </summary>
        public void SetSalesOrderId(string sOrderGUID)
        {
            initializeEmptyRow();

            if (IsProcessRow())
            {
                m_dcOrderItemRow.SalesOrderId = sOrderGUID;
            }
        }

        public void SetRadiusLineNumber(int nRadiusLineNumber)
        {
            initializeEmptyRow();

            if (IsProcessRow())
            {
                m_dcOrderItemRow.RadiusLineNumber = nRadiusLineNumber;
            }
        }

        public void SetClientLineNumber(int nClientLineNumber)
        {
            initializeEmptyRow();

            if (IsProcessRow())
            {
                m_dcOrderItemRow.ClientLineNumber = nClientLineNumber;
            }
        }

        public void SetProductId(string sProductId)
        {
            initializeEmptyRow();

            if (IsProcessRow())
            {
                m_dcOrderItemRow.ProductId = sProductId;
            }
        }
        public void SetPackageId(string sPackageId)
        {
            initializeEmptyRow();

            if (IsProcessRow())
            {
                m_dcOrderItemRow.PackageId = sPackageId;
            }
        }

        public void SetQuantity(double dbQuantity)
        {
            initializeEmptyRow();

            if (IsProcessRow())
            {
                m_dcOrderItemRow.Quantity = dbQuantity;
            }
        }

        public void SetPriceListId(string sPriceListId)
        {
            initializeEmptyRow();

            if (IsProcessRow())
            {
                m_dcOrderItemRow.PriceListId = sPriceListId;
            }
        }

        public void SetPrice(double dbPrice)
        {
            initializeEmptyRow();

            if (IsProcessRow())
            {
                m_dcOrderItemRow.Price = dbPrice;
            }
        }

        public void SetRepNotes(string sRepNotes)
        {
            initializeEmptyRow();

            if (IsProcessRow())
            {
                m_dcOrderItemRow.RepNotes = sRepNotes;
            }
        }

        public void SetProcessNotes(string sProcessNotes)
        {
            initializeEmptyRow();

            if (IsProcessRow())
            {
                m_dcOrderItemRow.ProcessNotes = sProcessNotes;
            }
        }

        public void SetSubmittedQuantity(double dbSubmittedQuantity)
        {
            initializeEmptyRow();

            if (IsProcessRow())
            {
                m_dcOrderItemRow.SubmittedQuantity = dbSubmittedQuantity;
            }
        }

        public void SetSubmittedPrice(double dbSubmittedPrice)
        {
            initializeEmptyRow();

            if (IsProcessRow())
            {
                m_dcOrderItemRow.SubmittedPrice = dbSubmittedPrice;
            }
        }

        public void SetEditted(int nEditted)
        {
            initializeEmptyRow();

            if (IsProcessRow())
            {
                m_dcOrderItemRow.Editted = nEditted;
            }
        }

        public void SetUpdated(string sUpdated)
        {
            initializeEmptyRow();

            if (IsProcessRow())
            {
                m_dcOrderItemRow.Updated = sUpdated;
            }
        }

        /// <summary>
        /// Gives the Id only when IsProcessRow accepts it, else an empty string. After Insert this
        /// is the value SaveItem returned.
        /// </summary>
        public string GetSalesOrderItemUID()
        {
            if (IsProcessRow())
            {
                return m_dcOrderItemRow.Id;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the held row itself, not a copy, so a caller that changes it changes this
        /// object. When the Id is rejected, the caller gets a fresh SalesOrderItem that holds
        /// nothing from this object.
        /// </summary>
        public SalesOrderItem GetSalesOrderItemRow()
        {
            SalesOrderItem dResult = new SalesOrderItem();

            if (IsProcessRow())
            {
                return m_dcOrderItemRow;
            }

            return dResult;
        }

        /// <summary>
        /// Stamps Updated with Radius360XGlobal.FormulateDate and logs the value. It follows the
        /// same initializeEmptyRow and IsProcessRow rule as the setters.
        /// </summary>
        public void SetUpdatedNow()
        {
            string sUpdateDate;

            initializeEmptyRow();

            if (IsProcessRow())
            {
                sUpdateDate = Radius360XGlobal.FormulateDate();
                Logger.LogInfo(TAG, "SetUpdatedNow sUpdateDate={0}", sUpdateDate);
                m_dcOrderItemRow.Updated = sUpdateDate;
            }
        }

        public void DeleteRecord(bool bFromServer)
        {
            // Removes the record with this Id from SalesOrderItemDB. The held row and
            // m_sSalesOrderItemGUID stay in memory as they were.
            if (IsProcessRow())
            {
                MainDefinitions.SalesOrderItemDB.DeleteItem(m_dcOrderItemRow.Id);
            }
        }

        // Update the Database command
        // It is assummed that the object has all the fields correct.
        public void Update()
        {
            // Saves the held row as an edit. Editted becomes 1 on the held row and on a new copy,
            // and SaveItem gets the copy under the same Id. When the Id is rejected, nothing is
            // saved.
            if (IsProcessRow() == true)
            {
                // Mark it as edited
                m_dcOrderItemRow.Editted = 1;

                SalesOrderItem dItem = new SalesOrderItem();

                dItem.Id = m_dcOrderItemRow.Id;
                dItem.Editted = 1;
                dItem.SalesOrderId = m_dcOrderItemRow.SalesOrderId;
                dItem.RadiusLineNumber = m_dcOrderItemRow.RadiusLineNumber;
                dItem.ClientLineNumber = m_dcOrderItemRow.ClientLineNumber;
                dItem.ProductId = m_dcOrderItemRow.ProductId;
                dItem.PackageId = m_dcOrderItemRow.PackageId;
                dItem.Quantity = m_dcOrderItemRow.Quantity;
                dItem.PriceListId = m_dcOrderItemRow.PriceListId;
                dItem.Price = m_dcOrderItemRow.Price;
                dItem.RepNotes = m_dcOrderItemRow.RepNotes;
                dItem.ProcessNotes = m_dcOrderItemRow.ProcessNotes;
                dItem.SubmittedQuantity = m_dcOrderItemRow.SubmittedQuantity;
                dItem.SubmittedPrice = m_dcOrderItemRow.SubmittedPrice;
                dItem.Updated = m_dcOrderItemRow.Updated;

                LogRowUpdate(dItem, "Update");

                // ConvertDates runs on the copy only, after it is logged. The log shows Updated as
                // held, and the held row keeps its own Updated text.
                dItem.ConvertDates();
                MainDefinitions.SalesOrderItemDB.SaveItem(dItem);

                Logger.LogInfo(TAG, "Update updated sales order item.");
            }
        }

        // Function: Insert
        // Inserts a new SalesOrderItem with the sSalesOrderGUID into the Table.
        public void Insert(string sSalesOrderGUID)
        {
            // Only a non-empty order GUID other than R360ZeroGUID is taken. sSalesOrderGUID must
            // not be null, since Length is read first. IsProcessRow is then checked while the Id
            // is still intact, before it is cleared below.
            if (sSalesOrderGUID.Length > 0 && sSalesOrderGUID.CompareTo(SalesOrderData.R360ZeroGUID) != 0)
            {
                string strSalesOrderGUID;
                SalesOrderItem dItem = new SalesOrderItem();

                if (IsProcessRow() == true)
                {
                    m_dcOrderItemRow.Id = "";       // Allow for new orders.
                    m_dcOrderItemRow.Editted = 1;

                    // The copy goes to SaveItem with an empty Id and Editted 1, and its
                    // SalesOrderId becomes sSalesOrderGUID. The held row gets the same values, so
                    // it matches what is saved.
                    dItem.Id = "";
                    dItem.Editted = 1;

                    dItem.SalesOrderId = sSalesOrderGUID;
                    m_dcOrderItemRow.SalesOrderId = sSalesOrderGUID;
                    dItem.RadiusLineNumber = m_dcOrderItemRow.RadiusLineNumber;
                    dItem.ClientLineNumber = m_dcOrderItemRow.ClientLineNumber;
                    dItem.ProductId = m_dcOrderItemRow.ProductId;
                    dItem.PackageId = m_dcOrderItemRow.PackageId;
                    dItem.Quantity = m_dcOrderItemRow.Quantity;
                    dItem.PriceListId = m_dcOrderItemRow.PriceListId;
                    dItem.Price = m_dcOrderItemRow.Price;
                    dItem.RepNotes = m_dcOrderItemRow.RepNotes;
                    dItem.ProcessNotes = m_dcOrderItemRow.ProcessNotes;
                    dItem.SubmittedQuantity = m_dcOrderItemRow.SubmittedQuantity;
                    dItem.SubmittedPrice = m_dcOrderItemRow.SubmittedPrice;
                    dItem.Updated = m_dcOrderItemRow.Updated;

                    LogRowUpdate(dItem, "Insert");

                    dItem.ConvertDates();
                    // The string SaveItem returns becomes both m_sSalesOrderItemGUID and the held
                    // Id, so later Update, DeleteRecord and GetSalesOrderItemUID calls use that
                    // record.
                    strSalesOrderGUID = MainDefinitions.SalesOrderItemDB.SaveItem(dItem);

                    Logger.LogInfo(TAG, "Insert inserted new sales order item.");

                    m_sSalesOrderItemGUID = strSalesOrderGUID;
                    m_dcOrderItemRow.Id = m_sSalesOrderItemGUID;
                }
            }
        }

        // Function: GetSalesOrderItemRow(sSalesOrderGUID, nRowCount)
        // 
        /// This function gathers data from the open Sales Order Screen depending on the
        /// state of CreateMode in the Sales Order Screen.
        /// 
        /// Parameters:
        /// sSalesOrderGUID - Requests the Sales Order GUID from the Active Sales Order.
        /// nRowCount - The number of the open Sales Order Items shown in the Sales Order Screen.
        /// 
        /// Variables:
        /// ItemNew itemOption - defining what type of Sales Order Item we are dealing with.
        /// 
        /// Description:
        /// 
        /// Get the Sales Order Items object based on the itemOption.
        /// 
        /// Load the member variable m_dcOrderItemRow based upon index number or the item whose Id is m_sSalesOrderItemGUID.
        /// 1. use index number if nItemIndex is not -1 and nRowCount is not -1
        /// 2. set itemOption to NEW_ORDER if m_sSalesOrderItemGUID is GUID ZERO
        /// 3. set itemOption to EXISTING_ORDER if m_sSalesOrderItemGUID is not GUID ZERO
        /// 
        /// itemOption controls the behaviour of this function.
        /// If All members of m_dcOrderItemRow are ok then the member variable m_dcOrderItemRow is loaded.
        /// 
        public void GetSalesOrderItemRow(string sSalesOrderGUID, int nRowCount)
        {
            // Reports failure only through Logger and leaves the held row as it was. For example,
            // an object built with nIndex 2 and called with nRowCount 5 fetches the order's items
            // and copies the one at position 2. An object built with a GUID and called with
            // nRowCount -1 fetches the same list and copies the item with that GUID.
            ItemNew itemOption = ItemNew.UNDEFINED_ORDER;
            List<SalesOrderItem> dtItem = null;

            if (sSalesOrderGUID == null)
            {
                Logger.LogError(TAG, "GetSalesOrderItemRow Invalid Sales Order UID it is not defined at all.");
                return;
            }

            // test Item GUID
            if (m_dcOrderItemRow.Id.CompareTo(SalesOrderData.R360ZeroGUID) == 0)
            {
                // These order GUID checks apply only while the row's Id is still R360ZeroGUID.
                // Once the row holds another Id, an empty order GUID goes on to the lookup.
                if (sSalesOrderGUID.Length == 0)
                {
                    Logger.LogError(TAG, "GetSalesOrderItemRow Invalid Sales Order Item UID");
                    return;
                }

                if (sSalesOrderGUID.CompareTo(SalesOrderData.R360ZeroGUID) == 0)
                {
                    Logger.LogError(TAG, "GetSalesOrderItemRow Invalid Sales Order UID given");
                    return;
                }
            }

            // Case status table with m_nItemIndex
            // and test for NEW_ORDER
            if (m_nItemIndex != (-1) && nRowCount != (-1))
            {
                // The index is compared with nRowCount, not with the length of the lookup's
                // result. nRowCount therefore has to match the rows stored under sSalesOrderGUID
                // for dtItem[m_nItemIndex] below to exist.
                if (m_nItemIndex < nRowCount)
                {
                    if (m_sSalesOrderItemGUID.CompareTo(SalesOrderData.R360ZeroGUID) == 0)
                    {
                        Logger.LogError(TAG, "GetSalesOrderItemRow using sSalesOrderGUID NEW_ORDER");

                        // Both paths fetch every item whose SalesOrderId is sSalesOrderGUID. A
                        // null or empty result keeps itemOption at UNDEFINED_ORDER.
                        dtItem = MainDefinitions.SalesOrderItemDB.GetItemsFromIdOfField("SalesOrderId", sSalesOrderGUID);
                        if (dtItem != null)
                        {
                            if ((dtItem.Count > 0))
                            {
                                itemOption = ItemNew.NEW_ORDER;
                            }
                        }
                    }
                }
            }
            else
            {
                // Taken when the index or nRowCount is -1. Without an item GUID there is nothing
                // to match, so no lookup is made.
                if (m_sSalesOrderItemGUID.CompareTo(SalesOrderData.R360ZeroGUID) != 0)
                {
                    Logger.LogError(TAG, "GetSalesOrderItemRow using sSalesOrderGUID EXISTING_ORDER");

                    // Check for EXISTING_ORDER
                    dtItem = MainDefinitions.SalesOrderItemDB.GetItemsFromIdOfField("SalesOrderId", sSalesOrderGUID);
                    if (dtItem != null)
                    {
                        if ((dtItem.Count > 0))
                        {
                            itemOption = ItemNew.EXISTING_ORDER;
                        }
                    }
                }
            }

            switch (itemOption)
            {
                case ItemNew.NEW_ORDER:
                    if (dtItem != null)
                    {
                        // The row is taken by its position in the lookup's list. SetFromData does
                        // not copy its Id, so the held Id stays what it was.
                        SalesOrderItem dItem = dtItem[m_nItemIndex];

                        Logger.LogError(TAG, "GetSalesOrderItemRow ItemNew.NEW_ORDER");
                        SetFromData(dItem);
                        return;
                    }
                    break;

                case ItemNew.EXISTING_ORDER:
                    if (dtItem != null)
                    {
                        // For an existing order the item whose Id matches this object's item GUID
                        // is taken. Its Id is then set to this object's item GUID, so the loaded
                        // row keeps pointing at this line's record.
                        SalesOrderItem dItem = dtItem.Find(x => string.Equals(x.Id, m_sSalesOrderItemGUID, StringComparison.OrdinalIgnoreCase));
                        if (dItem == null)
                        {
                            break;
                        }

                        Logger.LogError(TAG, "GetSalesOrderItemRow ItemNew.EXISTING_ORDER");
                        dItem.Id = m_sSalesOrderItemGUID;
                        SetFromData(dItem);
                        return;
                    }
                    break;
            }

            // Reached for UNDEFINED_ORDER, and for an existing order whose list has no item with
            // this object's GUID.
            Logger.LogError(TAG, "GetInvoiceItemRow Invalid Invoice Item UID");
        }
        /// Function: initializeEmptyRow
        ///  
        /// Definition: A one row table row with GUID not set.
        //  - zero out the row contents - testing for ID to be the determinate
        ///      so make sure after you fill out the empty row you always set Id
        public void initializeEmptyRow()
        {
            // Blanks the held row at most once per object. When Id is null, empty or R360ZeroGUID
            // and no earlier call has blanked it, Id becomes m_sSalesOrderItemGUID and every other
            // field becomes empty or zero, including Editted. A row whose Id is already some other
            // value is never blanked, so values loaded into it stay.
            Boolean bResetRow = false;

            if (m_dcOrderItemRow == null)
            {
                m_dcOrderItemRow = new SalesOrderItem();
            }

            // null reset
            if (m_dcOrderItemRow.Id == null)
            {
                m_dcOrderItemRow.Id = "";
                bResetRow = true;
            }

            // GUID ZERO reset
            if (m_dcOrderItemRow.Id.CompareTo(SalesOrderData.R360ZeroGUID) == 0)
            {
                bResetRow = true;
            }

            // empty string reset
            if (m_dcOrderItemRow.Id.Length == 0)
            {
                bResetRow = true;
            }

            // ok restore the GUID to the empty row once so you can override values
            if (m_bEmptyRowInitialized == true)
            {
                // The flag overrides the three tests above, so later setter calls never undo
                // values written after the first blanking. A null Id still becomes an empty
                // string.
                bResetRow = false;
            }

            // Reset it
            if (bResetRow == true)
            {
                // Just called once
                m_bEmptyRowInitialized = true;

                // Id takes the object's item GUID. For the default and index constructors that is
                // still R360ZeroGUID.
                m_dcOrderItemRow.Id = m_sSalesOrderItemGUID;
                m_dcOrderItemRow.SalesOrderId = "";
                m_dcOrderItemRow.RadiusLineNumber = 0;
                m_dcOrderItemRow.ClientLineNumber = 0;
                m_dcOrderItemRow.ProductId = "";
                m_dcOrderItemRow.PackageId = "";
                m_dcOrderItemRow.Quantity = 0;
                m_dcOrderItemRow.PriceListId = "";
                m_dcOrderItemRow.Price = 0;
                m_dcOrderItemRow.RepNotes = "";
                m_dcOrderItemRow.ProcessNotes="";
                m_dcOrderItemRow.SubmittedQuantity = 0;
                m_dcOrderItemRow.SubmittedPrice = 0;
                m_dcOrderItemRow.Editted = 0;
                m_dcOrderItemRow.Updated = "";
            }
        }

        public void LogRow(string sFunctionName)
        {
            // Writes every field of the held row to the log, under the name the caller passes.
            Logger.LogInfo(TAG, "LogRow From Function: {0}", sFunctionName);
            Logger.LogInfo(TAG, "LogRow Id={0}", m_dcOrderItemRow.Id);
            Logger.LogInfo(TAG, "LogRow SalesOrderId={0}", m_dcOrderItemRow.SalesOrderId);
            Logger.LogInfo(TAG, "LogRow RadiusLineNumber={0}", m_dcOrderItemRow.RadiusLineNumber);
            Logger.LogInfo(TAG, "LogRow ClientLineNumber={0}", m_dcOrderItemRow.ClientLineNumber);
            Logger.LogInfo(TAG, "LogRow ProductId={0}", m_dcOrderItemRow.ProductId);
            Logger.LogInfo(TAG, "LogRow PackageId={0}", m_dcOrderItemRow.PackageId);
            Logger.LogInfo(TAG, "LogRow Quantity={0}", m_dcOrderItemRow.Quantity);
            Logger.LogInfo(TAG, "LogRow PriceListId={0}", m_dcOrderItemRow.PriceListId);
            Logger.LogInfo(TAG, "LogRow Price={0}", m_dcOrderItemRow.Price);
            Logger.LogInfo(TAG, "LogRow RepNotes={0}", m_dcOrderItemRow.RepNotes);
            Logger.LogInfo(TAG, "LogRow ProcessNotes={0}", m_dcOrderItemRow.ProcessNotes);
            Logger.LogInfo(TAG, "LogRow SubmittedQuantity={0}", m_dcOrderItemRow.SubmittedQuantity);
            Logger.LogInfo(TAG, "LogRow SubmittedPrice={0}", m_dcOrderItemRow.SubmittedPrice);
            Logger.LogInfo(TAG, "LogRow Editted={0}", m_dcOrderItemRow.Editted);
            Logger.LogInfo(TAG, "LogRow Updated={0}", m_dcOrderItemRow.Updated);
        }

        public void LogRowUpdate(SalesOrderItem orderRow, string sFunctionName)
        {
            // Same listing as LogRow, but for a row passed in. Update and Insert use it on the
            // copy just before that copy is saved.
            Logger.LogInfo(TAG, "LogRow From Function: {0}", sFunctionName);
            Logger.LogInfo(TAG, "LogRow Id={0}", orderRow.Id);
            Logger.LogInfo(TAG, "LogRow SalesOrderId={0}", orderRow.SalesOrderId);
            Logger.LogInfo(TAG, "LogRow RadiusLineNumber={0}", orderRow.RadiusLineNumber);
            Logger.LogInfo(TAG, "LogRow ClientLineNumber={0}", orderRow.ClientLineNumber);
            Logger.LogInfo(TAG, "LogRow ProductId={0}", orderRow.ProductId);
            Logger.LogInfo(TAG, "LogRow PackageId={0}", orderRow.PackageId);
            Logger.LogInfo(TAG, "LogRow Quantity={0}", orderRow.Quantity);
            Logger.LogInfo(TAG, "LogRow PriceListId={0}", orderRow.PriceListId);
            Logger.LogInfo(TAG, "LogRow Price={0}", orderRow.Price);
            Logger.LogInfo(TAG, "LogRow RepNotes={0}", orderRow.RepNotes);
            Logger.LogInfo(TAG, "LogRow ProcessNotes={0}", orderRow.ProcessNotes);
            Logger.LogInfo(TAG, "LogRow SubmittedQuantity={0}", orderRow.SubmittedQuantity);
            Logger.LogInfo(TAG, "LogRow SubmittedPrice={0}", orderRow.SubmittedPrice);
            Logger.LogInfo(TAG, "LogRow Editted={0}", orderRow.Editted);
            Logger.LogInfo(TAG, "LogRow Updated={0}", orderRow.Updated);
        }
        public static string selectTable()
        {
            // Gives the SalesOrderItemDB table name, read from MainDefinitions at each call.
            return MainDefinitions.SalesOrderItemDB.m_sTableName;
        }
    }

    // Define the converter class that inverts a Boolean value
    public class InverseBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // value must be a boxed bool; a null or any other type throws on the cast.
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }       
    }

    // Define the converter class that converts a Boolean value to
    // a text color for the customer price
    public class CustomerPriceToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A true binding value picks the first color and false the second. value must be a
            // boxed bool.
            if ((bool)value == true)
            {
                return Color.FromHex("#006100");
            }
            else
            {
                return Color.FromHex("#0d0d0d");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// Maps an int order status to a color for XAML. Because it is an IMarkupExtension whose
    /// ProvideValue returns this, XAML can create the converter inline instead of going through a
    /// resource entry.
    /// </summary>
    public class OrderStatusToColorConverter : IValueConverter, IMarkupExtension
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // value must be a boxed int. Statuses 1, 3, 9 and 7 give the same color, and 2 falls
            // to the default along with every value not listed.
            switch ((int)value)
            {
                case 0:
                    // New order
                    return Color.FromHex("#94C87F");
                case 1:
                case 3:
                case 9:
                    // Processed order
                    return Color.FromHex("#FF9355");
                case 4:
                case 5:
                    // Cancelled order
                    return Color.FromHex("#EA2127");
                case 6:
                    // In Progress order
                    return Color.FromHex("#FFE97C");
                case 7:
                    // Sent order
                    return Color.FromHex("#FF9355");
                case 8:
                    // Received order
                    return Color.LightGreen;
                case 10:
                    //Wholesale Order
                    return Color.LightSeaGreen;
                default:
                    return Color.FromHex("#ffffff");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only Convert is used, so a binding with this converter has to be one-way.
            throw new NotSupportedException("Only one way bindings are supported with this converter");
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
    /// <summary>
    /// Maps an int status to a color the same way. 0 gives the same color as any value other than 1
    /// and 2, while 1 and 2 each get their own.
    /// </summary>
    public class TruckQtyStatusToColorConverter : IValueConverter, IMarkupExtension
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // value must be a boxed int; a null or any other type throws on the cast.
            switch ((int)value)
            {
                case 0:
                    return Color.FromHex("#ffffff");
                case 1:
                    return Color.FromHex("#FF484E");
                case 2:
                    return Color.FromHex("#FFE97C");
                default:
                    return Color.FromHex("#ffffff");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("Only one way bindings are supported with this converter");
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
} // end of namespace GalreNix
