/*
 * Holds one sales order as an in-memory SalesOrder row together with the order GUID it was opened
 * for, and moves that row to and from MainDefinitions.SalesOrderDB. A zero GUID string marks a row
 * or GUID that names no order, and most methods test the row Id against it to decide whether to
 * load, reset or save. Getters read straight from the row. Each setter first calls
 * initializeEmptyRow, which the first time it sees a blank or zero-GUID Id wipes every field and
 * gives the row the held GUID. GetOrderRow reloads the row from the store, Update saves it under
 * its current Id, and Insert saves it under a fresh Id returned by the store and adopts that Id.
 */
using System;

namespace GalreNix
{
    public class SalesOrderData
    {
        /// <summary>
        /// Log tag. The two constructors set different texts, so log lines show which constructor
        /// built the instance.
        /// </summary>
        private string TAG;

        /// <summary>
        /// Sentinel compared against the row Id and the held GUID throughout; a row whose Id equals
        /// it is treated as not yet tied to an order. It is a writable static, so assigning it
        /// changes that test for every instance.
        /// </summary>
        public static string R360ZeroGUID = "{00000000-0000-0000-0000-000000000000}";

       /// <summary>
       /// Values are distinct powers of two, so several can be combined in one int with bitwise OR
       /// and tested with AND; for example 4 | 16 gives 20.
       /// </summary>
       public enum WarehouseStatus
        {
            ItemStatusBit1 = 1, ItemStatusNoSale = 2, ItemStatusOnPremise = 4, ItemStatusOffPremise = 8,
            ItemStatusAllocated = 16, ItemStatusONJProduct = 32
        };

        /// <summary>
        /// Members take the implicit values 0 through 5 in the order written, so reordering or
        /// inserting a member changes their numbers.
        /// </summary>
        public enum StatusValue
        {
            StatusWorking, StatusSubmitted, StatusConfirmed, StatusCancelled, StatusSubmitError, StatusInvoiced
        };

        /// <summary>
        /// The single row object that getters read, setters write, loads overwrite and saves send;
        /// GetOrderRow hands out this same object.
        /// </summary>
        private SalesOrder m_dcDescriptionRow;
        /// <summary>
        /// GUID the instance was opened for. It is the lookup key while the row Id is still the
        /// zero GUID, becomes the row Id when initializeEmptyRow resets the row, and is replaced
        /// after Insert. It can differ from the row Id, since SetStockUnitUID changes only this
        /// field.
        /// </summary>
        private string m_sOrderGUID;
        /// <summary>
        /// Set once initializeEmptyRow has wiped the row and never cleared, so later setters do not
        /// wipe the row again even if its Id returns to blank or the zero GUID.
        /// </summary>
        private bool m_bEmptyRowInitialized;

        /// <summary>
        /// Both the held GUID and the row Id start at the zero sentinel. Update therefore saves
        /// nothing until SetStockUnitUID and a setter give the row an Id, or Insert assigns one.
        /// </summary>
        public SalesOrderData()
        {
            TAG = "SalesOrderData";

            m_sOrderGUID = R360ZeroGUID;

            m_dcDescriptionRow = new SalesOrder();
            m_dcDescriptionRow.Id = R360ZeroGUID;

            m_bEmptyRowInitialized = false;
        }

        /// <summary>
        /// A null GUID falls back to the zero sentinel, so neither the held GUID nor the row Id is
        /// null after construction.
        /// </summary>
        public SalesOrderData(string sOrderGUID)
        {
            TAG = "SalesOrderData sOrderGUID";

            if (sOrderGUID != null)
            {
                m_sOrderGUID = sOrderGUID;
            }
            else
            {
                m_sOrderGUID = R360ZeroGUID;
            }
            m_dcDescriptionRow = new SalesOrder();
            m_dcDescriptionRow.Id = m_sOrderGUID;
            m_bEmptyRowInitialized = false;
        }

        public string GetStockUnitUID()
        {
            return m_sOrderGUID;
        }

        /// <summary>
        /// A null argument is ignored and the old GUID kept. Only the held GUID changes, not the
        /// row Id, so it takes effect at the next reset by initializeEmptyRow, at a load while the
        /// row Id is still the zero GUID, or in SelectStockUnit.
        /// </summary>
        public void SetStockUnitUID(string sOrderGUID)
        {
            if (sOrderGUID != null)
            {
                m_sOrderGUID = sOrderGUID;
            }
        }

        /// <summary>
        /// Any Id other than the zero GUID counts as filled, including an empty string, which
        /// Insert leaves behind when the store returns no Id.
        /// </summary>
        public bool IsSalesOrderRowFilled()
        {
            if (m_dcDescriptionRow.Id.CompareTo(R360ZeroGUID) != 0)
            {
                return true;
            }
            return false;
        }

        public string GetRadiusOrderNumber()
        {
            return m_dcDescriptionRow.RadiusOrderNumber;
        }

        public string GetClientOrderNumber()
        {
            return m_dcDescriptionRow.ClientOrderNumber;
        }

        /// <summary>
        /// Returns the status as its underlying int. SetStatus casts back the same way, so the two
        /// round-trip.
        /// </summary>
        public int GetStatus()
        {
            return (int)m_dcDescriptionRow.Status;
        }

        public string GetCustomerId()
        {
            return m_dcDescriptionRow.CustomerId;
        }

        public string GetTerritoryId()
        {
            return m_dcDescriptionRow.TerritoryId;
        }

        public string GetRepNotes()
        {
            return m_dcDescriptionRow.RepNotes;
        }

        /// <summary>
        /// Options 1 to 10 read indexes 1 to 10 of the array from GetOptionArray; none of these
        /// getters reads index 0.
        /// </summary>
        public bool GetOption1()
        {
            return m_dcDescriptionRow.GetOptionArray()[1];
        }

        public bool GetOption2()
        {
            return m_dcDescriptionRow.GetOptionArray()[2];
        }

        public bool GetOption3()
        {
            return m_dcDescriptionRow.GetOptionArray()[3];
        }

        public bool GetOption4()
        {
            return m_dcDescriptionRow.GetOptionArray()[4];
        }

        public bool GetOption5()
        {
            return m_dcDescriptionRow.GetOptionArray()[5];
        }

        public bool GetOption6()
        {
            return m_dcDescriptionRow.GetOptionArray()[6];
        }

        public bool GetOption7()
        {
            return m_dcDescriptionRow.GetOptionArray()[7];
        }

        public bool GetOption8()
        {
            return m_dcDescriptionRow.GetOptionArray()[8];
        }

        public bool GetOption9()
        {
            return m_dcDescriptionRow.GetOptionArray()[9];
        }

        public bool GetOption10()
        {
            return m_dcDescriptionRow.GetOptionArray()[10];
        }

        public string GetShipMethodId()
        {
            return m_dcDescriptionRow.ShipMethodId;
        }

        /// <summary>
        /// Reads ShipDate, the same field as GetShipDate, so the two always return the same value.
        /// </summary>
        public string GetDeliveryDate()
        {
            return m_dcDescriptionRow.ShipDate;
        }

        public string GetShipDate()
        {
            return m_dcDescriptionRow.ShipDate;
        }

        public string GetTxnDate()
        {
            return m_dcDescriptionRow.TxnDate;
        }

        public string GetConfirmationDate()
        {
            return m_dcDescriptionRow.ConfirmationDate;
        }

        public string GetSubmittedShipDate()
        {
            return m_dcDescriptionRow.SubmittedShipDate;
        }

        public string GetPONumber()
        {
            return m_dcDescriptionRow.PONumber;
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
        /// Trace of the two tests: an Id equal to the zero GUID fails the first but, being
        /// non-empty, passes the second. Any other Id, empty included, passes the first, so the
        /// result is true for every non-null Id. A null Id would throw at CompareTo, but the
        /// setters call initializeEmptyRow first, which turns a null Id into an empty string.
        /// </summary>
        private bool IsProcessRow()
        {
            bool bResult = false;

            if (m_dcDescriptionRow.Id.CompareTo(R360ZeroGUID) != 0)
            {
                bResult = true;
            }
            if (bResult == false)
            {
                if (m_dcDescriptionRow.Id.Length > 0)
                {
                    bResult = true;
                }
            }
            return bResult;
        }

        /// <summary>
        /// Every setter follows this pattern. initializeEmptyRow runs first, so a blank or
        /// zero-GUID row is reset and given the held GUID before the value is written; then comes
        /// the IsProcessRow gate. Because the reset happens at most once, a value written here is
        /// not wiped by a later setter.
        /// </summary>
        public void SetUpdated(string sUpdated)
        {
            initializeEmptyRow();
            if (IsProcessRow() == true)
            {
                m_dcDescriptionRow.Updated = sUpdated;
            }
        }

        public void SetRadiusOrderNumber(string sRadiusOrderNumber)
        {
            initializeEmptyRow();
            if (IsProcessRow() == true)
            {
                m_dcDescriptionRow.RadiusOrderNumber = sRadiusOrderNumber;
            }
        }

        public void SetClientOrderNumber(string sClientOrderNumber)
        {
            initializeEmptyRow();
            if (IsProcessRow() == true)
            {
                m_dcDescriptionRow.ClientOrderNumber = sClientOrderNumber;
            }
        }

        /// <summary>
        /// There is no range check: any int is cast to the status enum and stored, so a number
        /// outside the defined members is kept as is.
        /// </summary>
        public void SetStatus(int nStatus)
        {
            initializeEmptyRow();
            if (IsProcessRow() == true)
            {
                m_dcDescriptionRow.Status = (SalesOrderBase.OrderStatus)nStatus;
            }
        }

        public void SetCustomerId(string sCustomerId)
        {
            initializeEmptyRow();
            if (IsProcessRow() == true)
            {
                m_dcDescriptionRow.CustomerId = sCustomerId;
            }
        }

        public void SetTerritoryId(string sTerritoryId)
        {
            initializeEmptyRow();
            if (IsProcessRow() == true)
            {
                m_dcDescriptionRow.TerritoryId = sTerritoryId;
            }
        }

        public void SetRepNotes(string sRepNotes)
        {
            initializeEmptyRow();
            if (IsProcessRow() == true)
            {
                m_dcDescriptionRow.RepNotes = sRepNotes;
            }
        }

        public void SetShipMethodId(string sShipMethodId)
        {
            initializeEmptyRow();
            if (IsProcessRow() == true)
            {
                m_dcDescriptionRow.ShipMethodId = sShipMethodId;
            }
        }

        public void SetShipDate(string sShipDate)
        {
            initializeEmptyRow();
            if (IsProcessRow() == true)
            {
                m_dcDescriptionRow.ShipDate = sShipDate;
            }
        }

        public  void SetTxnDate(string sTxnDate)
        {
            initializeEmptyRow();
            if (IsProcessRow() == true)
            {
                m_dcDescriptionRow.TxnDate = sTxnDate;
            }
        }

        public void SetConfirmationDate(string sConfirmationDate)
        {
            initializeEmptyRow();
            if (IsProcessRow() == true)
            {
                m_dcDescriptionRow.ConfirmationDate = sConfirmationDate;
            }
        }

        public void SetSubmittedShipDate(string sSubmittedShipDate)
        {
            initializeEmptyRow();
            if (IsProcessRow() == true)
            {
                m_dcDescriptionRow.SubmittedShipDate = sSubmittedShipDate;
            }
        }

        public void SetPONumber(string sPONumber)
        {
            initializeEmptyRow();
            if (IsProcessRow() == true)
            {
                m_dcDescriptionRow.PONumber = sPONumber;
            }
        }

        /// <summary>
        /// Update and Insert both overwrite Editted with 1 before saving, so a value set here is
        /// not the one those calls store.
        /// </summary>
        public void SetEditted(int nEditted)
        {
            initializeEmptyRow();
            if (IsProcessRow() == true)
            {
                 m_dcDescriptionRow.Editted = nEditted;
            }
        }
  

        /// <summary>
        /// Loads the stored order into the held row, choosing the key by the row's state. While the
        /// row Id is the zero GUID it looks up the held GUID; otherwise it looks up the row Id. On
        /// a hit it copies the stored fields one by one into the existing row object and returns,
        /// so unsaved setter changes to those fields are lost. On a miss the row keeps its current
        /// values.
        /// </summary>
        public void GetOrderRowInternal()
        {

            // In the zero-GUID case the held GUID is the only key, and it is used only when it is
            // non-empty and differs from the zero GUID.
            if (m_dcDescriptionRow.Id.CompareTo(R360ZeroGUID) == 0)
            {
                if (m_sOrderGUID == null)
                {
                    Logger.LogWarning(TAG, "GetOrderRowInternal Bad m_sOrderGUID in SalesOrderData NOT DEFINED: NULL!!!");
                    return;
                }
                if (m_sOrderGUID != null)
                {

                    if (m_sOrderGUID.Length > 0)
                    {
                        if (m_sOrderGUID.CompareTo(R360ZeroGUID) != 0)
                        {

                            SalesOrder itemOrder = MainDefinitions.SalesOrderDB.GetItem(m_sOrderGUID);

                            Logger.LogInfo(TAG, "GetOrderRowInternal m_sOrderGUID={0}", m_sOrderGUID);
                            if (itemOrder != null)
                            {
                                Logger.LogInfo(TAG, "GetOrderRowInternal Item found");
                                // The row takes the held GUID as its Id rather than the stored
                                // item's Id, so the lookup key becomes the row's key.
                                m_dcDescriptionRow.Id = m_sOrderGUID;
                                m_dcDescriptionRow.RadiusOrderNumber = itemOrder.RadiusOrderNumber;
                                m_dcDescriptionRow.Status = itemOrder.Status;
                                m_dcDescriptionRow.CustomerId = itemOrder.CustomerId;
                                m_dcDescriptionRow.TerritoryId = itemOrder.TerritoryId;
                                m_dcDescriptionRow.RepNotes = itemOrder.RepNotes;
                                m_dcDescriptionRow.Options = itemOrder.Options;
                                m_dcDescriptionRow.ShipMethodId = itemOrder.ShipMethodId;
                                m_dcDescriptionRow.ShipDate = itemOrder.ShipDate;
                                m_dcDescriptionRow.TxnDate = itemOrder.TxnDate;
                                m_dcDescriptionRow.ConfirmationDate = itemOrder.ConfirmationDate;
                                m_dcDescriptionRow.SubmittedShipDate = itemOrder.SubmittedShipDate;
                                m_dcDescriptionRow.PONumber = itemOrder.PONumber;
                                m_dcDescriptionRow.Editted = itemOrder.Editted;
                                m_dcDescriptionRow.Updated = itemOrder.Updated;
                                return;
                                
                            }
                            else
                            {
                                Logger.LogInfo(TAG, "GetOrderRowInternal Item could not be found");
                            }

                        }
                    }
                }
            } 
            else 
            {
                // If the row already has a key, it is reloaded by its own Id. An empty Id skips
                // the lookup and leaves the row as it is.
                if (m_dcDescriptionRow.Id.Length > 0)
                {
                    if (m_dcDescriptionRow.Id.CompareTo(R360ZeroGUID) != 0)
                    {

                        SalesOrder itemOrder = MainDefinitions.SalesOrderDB.GetItem(m_dcDescriptionRow.Id);

                        Logger.LogInfo(TAG, "GetOrderRowInternal m_dcDescriptionRow.Id={0}", m_dcDescriptionRow.Id);
                        if (itemOrder != null)
                        {
                            Logger.LogInfo(TAG, "GetOrderRowInternal Item found");
                            // On this path the Id is copied from the stored item.
                            m_dcDescriptionRow.Id = itemOrder.Id;
                            m_dcDescriptionRow.RadiusOrderNumber = itemOrder.RadiusOrderNumber;
                            m_dcDescriptionRow.Status = itemOrder.Status;
                            m_dcDescriptionRow.CustomerId = itemOrder.CustomerId;
                            m_dcDescriptionRow.TerritoryId = itemOrder.TerritoryId;
                            m_dcDescriptionRow.RepNotes = itemOrder.RepNotes;
                            m_dcDescriptionRow.Options = itemOrder.Options;
                            m_dcDescriptionRow.ShipMethodId = itemOrder.ShipMethodId;
                            m_dcDescriptionRow.TxnDate = itemOrder.TxnDate;
                            m_dcDescriptionRow.ConfirmationDate = itemOrder.ConfirmationDate;
                            m_dcDescriptionRow.ShipDate = itemOrder.ShipDate;
                            m_dcDescriptionRow.SubmittedShipDate = itemOrder.SubmittedShipDate;
                            m_dcDescriptionRow.PONumber = itemOrder.PONumber;
                            m_dcDescriptionRow.Editted = itemOrder.Editted;
                            m_dcDescriptionRow.Updated = itemOrder.Updated;
                            return;
                        } else
                        {
                            Logger.LogInfo(TAG, "GetOrderRowInternal Item could not be found");
                        }
                    }
                }
            }

            // Reached on a miss or when no usable key exists. Warnings are written only if the row
            // is still at the zero GUID, and the text depends on the state of the held GUID.
            if (m_dcDescriptionRow.Id.CompareTo(R360ZeroGUID) == 0)
            {
                if (m_sOrderGUID != null)
                {

                    if (m_sOrderGUID.Length > 0)
                    {
                        Logger.LogWarning(TAG, "GetOrderRowInternal Bad m_sOrderGUID in SalesOrderData also Bad m_sOrderGUID");
                    } else
                    {
                        Logger.LogWarning(TAG, "GetOrderRowInternal Bad m_sOrderGUID in SalesOrderData");
                    }
                } else
                {
                    Logger.LogWarning(TAG, "GetOrderRowInternal Bad m_sOrderGUID in SalesOrderData also m_sOrderGUID is null");
                }
            }

        }
        /// <summary>
        /// Reloads from the store only when the row Id already differs from the zero GUID. A row
        /// still at the sentinel is returned unchanged with a warning, and no lookup by the held
        /// GUID happens on this path. For example, after SetRepNotes on a row whose Id is found in
        /// the store, this call replaces RepNotes with the stored text. The returned object is the
        /// instance's own row, so edits to it are seen by later Update or Insert calls.
        /// </summary>
        public SalesOrder GetOrderRow()
        {
            if (m_dcDescriptionRow.Id.CompareTo(R360ZeroGUID) != 0)
            {
                GetOrderRowInternal();
            }

            if (m_dcDescriptionRow.Id.CompareTo(R360ZeroGUID) == 0)
            {
                Logger.LogWarning(TAG, "GetOrderRow Bad m_sOrderGUID in SalesOrderData");
            }
            return m_dcDescriptionRow;
        }

        
        /// <summary>
        /// Builds a filter text from the held GUID, not the row Id, appending the GUID as is; a
        /// held GUID of {A} gives Id = {A}.
        /// </summary>
        public string SelectStockUnit()
        {
            return "Id = " + m_sOrderGUID;
        }

        /// <summary>
        /// Static, so it needs no instance: it returns the table name held by the shared store.
        /// </summary>
        public static string selectTable()
        {
            return MainDefinitions.SalesOrderDB.m_sTableName;
        }

    


        /// <summary>
        /// Resets the row to blank defaults and gives it the held GUID as Id, but only once per
        /// instance and only when the row Id is null, empty or the zero GUID. A row loaded from the
        /// store or already reset is left untouched, and a missing row object is created first. If
        /// the held GUID is itself the zero GUID, the reset row keeps the zero GUID as Id, so
        /// GetOrderRow will not reload it and Update will not save it.
        /// </summary>
        public  void initializeEmptyRow()
        {
            bool bInit = false;

            if (m_dcDescriptionRow == null)
            {
                m_dcDescriptionRow = new SalesOrder();
            }

            // A null Id becomes an empty string here so that the string tests below and in
            // IsProcessRow cannot throw.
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


            // The one-time flag overrides all three triggers above.
            if (m_bEmptyRowInitialized == true)
            {
                bInit = false;
            }

            if (bInit == true)
            {
  
                m_bEmptyRowInitialized = true;
                // The Id comes from the held GUID, so calling SetStockUnitUID before the first
                // setter decides which order a blank row belongs to.
                m_dcDescriptionRow.Id = m_sOrderGUID;
                m_dcDescriptionRow.RadiusOrderNumber = "";
                m_dcDescriptionRow.Status = SalesOrder.OrderStatus.Working;
                m_dcDescriptionRow.CustomerId = "";
                m_dcDescriptionRow.TerritoryId = "";
                m_dcDescriptionRow.RepNotes = "";
                m_dcDescriptionRow.Options = SalesOrder.OrderOptions.Empty;
                m_dcDescriptionRow.ShipMethodId = "";
                m_dcDescriptionRow.ShipDate = "";
                m_dcDescriptionRow.TxnDate = "";
                m_dcDescriptionRow.ConfirmationDate = "";
                m_dcDescriptionRow.SubmittedShipDate = "";
                m_dcDescriptionRow.PONumber = "";
                m_dcDescriptionRow.Editted = 0;
                m_dcDescriptionRow.Updated = "";
            }

        }


        /// <summary>
        /// Writes name=true or name=false at info level under this instance's tag.
        /// </summary>
        public void LogBooleanRow(bool bValue, string sName)
        {

            if (bValue == true)
            {
                Logger.LogInfo(TAG,"LogBooleanRow {0}=true",sName);
            }
            else
            {
                Logger.LogInfo(TAG,"LogBooleanRow {0}=false",sName);
            }
        }

        /// <summary>
        /// Writes each listed row field on its own info line, headed by the caller's name; Update
        /// calls it before saving and Insert after.
        /// </summary>
        public void LogRow(string sFunctionName)
        {
            Logger.LogInfo(TAG,"LogRow From Function: {0}",sFunctionName);
            Logger.LogInfo(TAG,"LogRow Id={0}",m_dcDescriptionRow.Id);
            Logger.LogInfo(TAG,"LogRow CustomerOrderNumber={0}",m_dcDescriptionRow.RadiusOrderNumber);
            Logger.LogInfo(TAG,"LogRow Status={0}",m_dcDescriptionRow.Status);
            Logger.LogInfo(TAG,"LogRow CustomerId={0}",m_dcDescriptionRow.CustomerId);
            Logger.LogInfo(TAG,"LogRow TerritoryId={0}",m_dcDescriptionRow.TerritoryId);
            Logger.LogInfo(TAG,"LogRow Notes={0}",m_dcDescriptionRow.RepNotes);
            Logger.LogInfo(TAG,"LogRow ShipMethod={0}",m_dcDescriptionRow.ShipMethodId);
            Logger.LogInfo(TAG,"LogRow ShipDate={0}",m_dcDescriptionRow.ShipDate);
            Logger.LogInfo(TAG,"LogRow SubmittedShipDate={0}",m_dcDescriptionRow.SubmittedShipDate);
            Logger.LogInfo(TAG,"LogRow PONumber={0}",m_dcDescriptionRow.PONumber);
            Logger.LogInfo(TAG,"LogRow Editted={0}",m_dcDescriptionRow.Editted);
            Logger.LogInfo(TAG,"LogRow Updated={0}",m_dcDescriptionRow.Updated);
        }


        /// <summary>
        /// Saves the row under its current Id only when that Id differs from the zero GUID; a
        /// zero-GUID row is skipped without any log. Editted is set to 1 on the held row itself and
        /// ConvertDates is called on it before the store call. The value SaveItem returns is not
        /// used here.
        /// </summary>
        public void Update()
        {
            if (m_dcDescriptionRow.Id.CompareTo(R360ZeroGUID) != 0)
            {
                m_dcDescriptionRow.Editted = 1;
                LogRow("Update");
                m_dcDescriptionRow.ConvertDates();
                MainDefinitions.SalesOrderDB.SaveItem(m_dcDescriptionRow);

                Logger.LogInfo(TAG, "Update m_sOrderGUID.Length > 0 just updated sales order");
            }
        }

        /// <summary>
        /// Uses the same gate as the other setters, but the timestamp text comes from
        /// Radius360XGlobal.FormulateDate rather than from the caller.
        /// </summary>
        public  void SetUpdatedNow()
        {
            initializeEmptyRow();
            if (IsProcessRow() == true)
            {
                string sUpdateDate = Radius360XGlobal.FormulateDate();
                Logger.LogInfo(TAG,"SetUpdatedNow sUpdateDate={0}",sUpdateDate);
                m_dcDescriptionRow.Updated = sUpdateDate;
            }
        }




        /// <summary>
        /// Saves the row as a new record. The Id is blanked so the row reaches SaveItem without its
        /// old key, and the key SaveItem returns becomes both the row Id and the held GUID. It runs
        /// only when the row Id is non-empty, which includes the zero GUID, so a freshly
        /// constructed instance can be inserted but a row whose Id is already empty is skipped.
        /// </summary>
        public  void Insert()
        {
            string sGUIDOrder;

            if (m_dcDescriptionRow.Id.Length > 0)
            {
                m_dcDescriptionRow.Id = "";
                m_dcDescriptionRow.Editted = 1;
                m_dcDescriptionRow.ConvertDates();
                sGUIDOrder = MainDefinitions.SalesOrderDB.SaveItem(m_dcDescriptionRow);

                Logger.LogInfo(TAG, "Insert sGUIDOrder={0} Inserting a new SalesOrder.", sGUIDOrder);
                // An empty result is only logged. It is still stored as the row Id and held GUID
                // below, and that empty Id then makes a later Insert do nothing.
                if (sGUIDOrder.Length == 0)
                {
                    Logger.LogError(TAG, "Insert Inserting a new SalesOrder FAILURE No GUID Returned!");
                }

                m_dcDescriptionRow.Id = sGUIDOrder;
                LogRow("Insert");
                m_sOrderGUID = sGUIDOrder;
            }
        }
    }
      
}
