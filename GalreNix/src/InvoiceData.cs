/*
 * Wraps one invoice row held in memory, with getters and setters over its fields, and moves that
 * row to and from the invoice store in MainDefinitions.InvoicesDB. While the row Id is still the
 * zero GUID or empty, the first setter call blanks the row once through initializeEmptyRow and
 * gives it m_sInvoiceGUID as its Id. Later setters write fields in place. GetInvoiceRow reloads
 * the copied fields from the store by Id, Insert saves the row as new and adopts the id it gets
 * back, and Update saves a row that already has a real Id. Static helpers turn a discount type, a
 * value and a line total into a discount amount. The invoice-number methods read and step a
 * per-user counter through DBR360Stats.
 */
using System;



namespace GalreNix
{
    public class InvoiceData
    {
        /// <summary>
        /// Log tag passed to every Logger call; the two constructors set different text, so log
        /// lines show which constructor built the object.
        /// </summary>
        private String TAG;

        /// <summary>
        /// Sentinel id meaning no invoice is loaded or assigned; every check in this class compares
        /// the row Id or m_sInvoiceGUID against this exact text with CompareTo.
        /// </summary>
        public static String R360ZeroGUID = "{00000000-0000-0000-0000-000000000000}";

        /// <summary>
        /// Only Amount and Percent are acted on by CalulateInvoiceDiscount; every other value gives
        /// a zero discount there.
        /// </summary>
        public enum DiscountTypeCode
        {
            DiscountTypeCodeNone = 0,
            DiscountTypeCodeAmount = 1,
            DiscountTypeCodePercent = 2,
            DiscountTypeCodeUnits = 3,
            DiscountTypeCodeCases = 4,
            DiscountTypeCodeInvoice = 5
        };
        /// <summary>
        /// Compared as ints against the row's InvoiceType in GetInvoiceTypeCodeAsString; there is
        /// no 3, so a stored 3 maps to an empty string.
        /// </summary>
        public enum InvoiceTypeCode
        {
            InvoiceTypeCodeDelivery = 1,
            InvoiceTypeCodePickup = 2,
            InvoiceTypeCodeTransferOut = 4,
            InvoiceTypeCodeTransferIn = 5
        };
        public enum PriceCode
        {
            PriceCodeList = 0,
            PriceCodeContract = 1,
            PriceCodeFree = 2,
            PriceCodeOverride = 3,
        };

        public enum IosProductType
        {
            IosProductTypeInventoryItem = 1,
            IosProductTypeNonInventoryItem = 2,
            IosProductTypeFixedAsset = 3,
            IosProductTypeService = 4,
            IosProductTypeSalesTax = 5,
            IosProductTypeLineDiscount = 6,
            IosProductTypeOtherCharge = 7
        };

        public enum CCCPriceCode
        {
            CCCPriceCodeA = 0,
            CCCPriceCodeB = 1,
            CCCPriceCodeC = 2,
            CCCPriceCodeD = 3,
            CCCPriceCodeO = 4,
            CCCPriceCodeV = 5,
            CCCPriceCodeasterisk = 6
        };

        public enum IosInventoryCode
        {
            IosInventoryCodeReturnExpired = -3,
            IosInventoryCodeReturnUnsaleable = -2,
            IosInventoryCodeReturnToInventory = -1,
            IosInventoryCodeNonInventory = 0,
            IosInventoryCodeDelivery = 1
        };

        /// <summary>
        /// The in-memory invoice row that every getter reads and every setter writes; both
        /// constructors create it, and initializeEmptyRow creates it again if it is ever null.
        /// </summary>
        private Invoices m_dcDescriptionRow;


        /// <summary>
        /// Invoice id kept apart from the row's Id: it seeds the row Id when initializeEmptyRow
        /// blanks the row, is the lookup key in GetInvoiceRowInternal while the row Id is the zero
        /// GUID, and is replaced by the id Insert gets back from SaveItem.
        /// </summary>
        private string m_sInvoiceGUID;
        /// <summary>
        /// Starts with both ids at the zero GUID, so IsInvoiceRowFilled is false and the first
        /// setter blanks the row before it writes.
        /// </summary>
        public InvoiceData()
        {
            TAG = "InvoiceData";
            m_sInvoiceGUID = InvoiceData.R360ZeroGUID;

            m_dbAllInvoicesTotal = 0;
            m_dbAllInvoicesTotalItems = 0;
            m_dbAllInvoicesTotalPayments = 0;
            m_dbDiscount = 0;
            m_dcDescriptionRow = new Invoices();
            m_dcDescriptionRow.Id = InvoiceData.R360ZeroGUID;
            m_bEmptyRowInitialized = false;
        }


        /// <summary>
        /// A null id falls back to the zero GUID; any other value becomes both m_sInvoiceGUID and
        /// the row Id. When that value is neither empty nor the zero GUID, initializeEmptyRow
        /// leaves the row's fields as they were constructed.
        /// </summary>
        public InvoiceData(String sInvoiceGUID)
        {
            TAG = "InvoiceData sInvoiceGUID";
            if(sInvoiceGUID != null)
            {
                m_sInvoiceGUID = sInvoiceGUID;
            }
            else
            {
                m_sInvoiceGUID = InvoiceData.R360ZeroGUID;
            }
            m_dbAllInvoicesTotal = 0;
            m_dbAllInvoicesTotalItems = 0;
            m_dbAllInvoicesTotalPayments = 0;
            m_dbDiscount = 0;
            m_dcDescriptionRow = new Invoices();
            m_dcDescriptionRow.Id = m_sInvoiceGUID;
            m_bEmptyRowInitialized = false;
        }


        /// <summary>
        /// Returns m_sInvoiceGUID rather than the row Id.
        /// </summary>
        public String GetStockUnitUID()
        {
            return m_sInvoiceGUID;
        }

        /// <summary>
        /// Null is ignored. The row Id is not touched, so the new value only matters where
        /// m_sInvoiceGUID is read: when initializeEmptyRow blanks the row, in the lookup in
        /// GetInvoiceRowInternal, and in SelectStockUnit.
        /// </summary>
        public void SetStockUnitUID(String sInvoiceGUID)
        {
            if(sInvoiceGUID != null)
            {
                m_sInvoiceGUID = sInvoiceGUID;
            }
        }

        /// <summary>
        /// True once the row Id is anything but the zero GUID, for example after Insert or after a
        /// load by m_sInvoiceGUID. A setter on a default-constructed object leaves it false,
        /// because blanking copies the zero GUID into the Id.
        /// </summary>
        public bool IsInvoiceRowFilled()
        {
            bool bIsInvoiceRowValid = m_dcDescriptionRow.Id.CompareTo(R360ZeroGUID) != 0;

            return bIsInvoiceRowValid;
        }

        public String GetStopId() { return m_dcDescriptionRow.StopId; }

        public String GetBillToCustomerId() { return m_dcDescriptionRow.BillToCustomerId; }

        public String GetRadiusInvoiceNumber() { return m_dcDescriptionRow.RadiusInvoiceNumber; }

        public String GetClientInvoiceNumber() { return m_dcDescriptionRow.ClientInvoiceNumber; }

        public String GetSalesTerritoryId() { return m_dcDescriptionRow.SalesTerritoryId; }

        public String GetDriverTerritoryId() { return m_dcDescriptionRow.DriverTerritoryId; }

        public String GetIdentifier() { return m_dcDescriptionRow.Identifier; }

        public String GetSalesOrderIdentifier() { return m_dcDescriptionRow.SalesOrderIdentifier; }

        public String GetPONumber() { return m_dcDescriptionRow.PONumber; }

        public String GetTxnDate() { return m_dcDescriptionRow.TxnDate; }

        public String GetDueDate() { return m_dcDescriptionRow.DueDate; }

        public String GetConfirmationDate() { return m_dcDescriptionRow.ConfirmationDate; }

        public String GetTrackingNumber() { return m_dcDescriptionRow.TrackingNumber; }

        public String GetUpdated() { return m_dcDescriptionRow.Updated; }

        /// <summary>
        /// Gate that every setter passes through. The first test is true for any Id but the zero
        /// GUID. The second runs only when the Id equals the zero GUID, whose text has 38
        /// characters, so it then sets the result true as well.
        /// </summary>
        private bool IsProcessRow()
        {
            bool bIsProcessRow = false;
            //Check formulated row first
            if (m_dcDescriptionRow.Id.CompareTo(InvoiceData.R360ZeroGUID) != 0)
            {
                bIsProcessRow = true;
            }

            if (!bIsProcessRow)
            {
                int nValidCheck = m_dcDescriptionRow.Id.Length;
                if (nValidCheck > 0)
                {
                    bIsProcessRow = true;
                }
            }
            return bIsProcessRow;
        }

        /// <summary>
        /// Each Set method keeps this order: initializeEmptyRow runs first, so a row whose Id is
        /// still the zero GUID or empty is blanked and given m_sInvoiceGUID as its Id before the
        /// field is written. Writing first would let a later blanking wipe the new value.
        /// </summary>
        public void SetTxnDate(String sTxnDate)
        {
            this.initializeEmptyRow();
            if (IsProcessRow())
            {
                m_dcDescriptionRow.TxnDate = sTxnDate;
            }
        }

        public void SetDueDate(String sDueDate)
        {
            this.initializeEmptyRow();
            if (IsProcessRow())
            {
                m_dcDescriptionRow.DueDate = sDueDate;
            }
        }

        public void SetConfirmationDate(String sConfirmationDate)
        {
            this.initializeEmptyRow();
            if (IsProcessRow())
            {
                m_dcDescriptionRow.ConfirmationDate = sConfirmationDate;
            }
        }

        public void SetUpdated(String sUpdated)
        {
            this.initializeEmptyRow();
            if (IsProcessRow())
            {
                m_dcDescriptionRow.Updated = sUpdated;
            }
        }

        public void SetRadiusInvoiceNumber(String sInvoiceNumber)
        {
            this.initializeEmptyRow();
            if (IsProcessRow())
            {
                m_dcDescriptionRow.RadiusInvoiceNumber = sInvoiceNumber;
            }
        }

        public void SetClientInvoiceNumber(String sInvoiceNumber)
        {
            this.initializeEmptyRow();
            if (IsProcessRow())
            {
                m_dcDescriptionRow.ClientInvoiceNumber = sInvoiceNumber;
            }
        }

        public void SetSalesTerritoryId(String sGUIDSalesTerritory)
        {
            this.initializeEmptyRow();
            if (IsProcessRow())
            {
                m_dcDescriptionRow.SalesTerritoryId = sGUIDSalesTerritory;
            }
        }

        public void SetDriverTerritoryId(String sGUIDDriverTerritory)
        {
            this.initializeEmptyRow();
            if (IsProcessRow())
            {
                m_dcDescriptionRow.DriverTerritoryId = sGUIDDriverTerritory;
            }
        }

        public void SetStopId(String sGUIDStop)
        {
            this.initializeEmptyRow();
            if (IsProcessRow())
            {
                m_dcDescriptionRow.StopId = sGUIDStop;
            }
        }

        /// <summary>
        /// Takes a double despite its name and stores it unchanged, just as SetCurrentBalance does.
        /// </summary>
        public void SetCurrentBalanceAsString(double dbCurrentBalance)
        {
            this.initializeEmptyRow();
            if (IsProcessRow())
            {
                m_dcDescriptionRow.CurrentBalance = dbCurrentBalance;
            }
        }

        public void SetTotalAmount(double dbTotalAmount)
        {
            this.initializeEmptyRow();
            if (IsProcessRow())
            {
                m_dcDescriptionRow.TotalAmount = dbTotalAmount;
            }
        }
        public void SetBalanceOverdue(double dbBalanceOverdue)
        {
            this.initializeEmptyRow();
            if (IsProcessRow())
            {
                m_dcDescriptionRow.BalanceOverdue = dbBalanceOverdue;
            }
        }



        public void SetBillToCustomerId(String sGUIDBillToCustomerId)
        {
            initializeEmptyRow();
            if (IsProcessRow())
            {
                m_dcDescriptionRow.BillToCustomerId = sGUIDBillToCustomerId;
            }
        }

        public void SetTrackingNumber(String sTrackingNumber)
        {
            initializeEmptyRow();
            if (IsProcessRow())
            {
                m_dcDescriptionRow.TrackingNumber = sTrackingNumber;
            }
        }

        public void SetPONumber(String sPONumber)
        {
            initializeEmptyRow();
            if (IsProcessRow())
            {
                m_dcDescriptionRow.PONumber = sPONumber;
            }
        }

        /// <summary>
        /// RepNotes and ProcessNotes are neither blanked by initializeEmptyRow nor copied back by
        /// GetInvoiceRowInternal, so a reload keeps whatever value is in memory.
        /// </summary>
        public void SetRepNotes(String sRepNotes)
        {
            initializeEmptyRow();
            if (IsProcessRow())
            {
                m_dcDescriptionRow.RepNotes = sRepNotes;

            }
        }

        public void SetProcessNotes(String sProcessNotes)
        {
            initializeEmptyRow();
            if (IsProcessRow())
            {
                m_dcDescriptionRow.ProcessNotes = sProcessNotes;
            }
        }

        public void SetIdentifier(String sIdentifier)
        {
            initializeEmptyRow();
            if (IsProcessRow())
            {
                m_dcDescriptionRow.Identifier = sIdentifier;
            }
        }

        public void SetSalesOrderIdentifier(String sSalesOrderIdentifier)
        {
            initializeEmptyRow();
            if (IsProcessRow())
            {
                m_dcDescriptionRow.SalesOrderIdentifier = sSalesOrderIdentifier;
            }
        }



        private double m_dbAllInvoicesTotal;
        private double m_dbAllInvoicesTotalItems;
        private double m_dbAllInvoicesTotalPayments;
        private double m_dbDiscount;

        public double GetInternalAllInvoicesTotal()
        {
            return m_dbAllInvoicesTotal;
        }

        public double GetInternalAllInvoicesTotalItems()
        {
            return m_dbAllInvoicesTotalItems;
        }

        public double GetInternalAllInvoicesTotalPayments()
        {
            return m_dbAllInvoicesTotalPayments;
        }

        public double GetInternalDiscount()
        {
            return m_dbDiscount;
        }


        /// <summary>
        /// Copies the stored row into the in-memory row. If the row Id is the zero GUID, it loads
        /// by m_sInvoiceGUID. Otherwise it loads by the row's own Id, which it keeps. A failed
        /// lookup leaves every field unchanged and only logs.
        /// </summary>
        public void GetInvoiceRowInternal()
        {
            // True when the row Id is still the zero GUID; the lookup key then comes from
            // m_sInvoiceGUID instead of the row.
            bool bIsExistingInvoiceRow = (m_dcDescriptionRow.Id.CompareTo(R360ZeroGUID) == 0);
            if(bIsExistingInvoiceRow)
            {
                //use the m_sInvoiceGUID
                if (m_sInvoiceGUID == null)
                {
                    Logger.LogWarning(TAG, "GetInvoiceRowInternal Bad m_sInvoiceGUID in InvoiceData NOT DEFINED: NULL!!!");
                    return;
                }
                else
                {
                    int n = m_sInvoiceGUID.Length;
                    // Skips the lookup for an empty id or for one that is itself the zero GUID,
                    // which is the state after the default constructor; control then falls to the
                    // logging at the end.
                    if (n > 0 && m_sInvoiceGUID.CompareTo(R360ZeroGUID) != 0)
                    {
                        DBDalratecInvoices dbInvoices = MainDefinitions.InvoicesDB;
                        Invoices dcT = dbInvoices.GetItem(m_sInvoiceGUID);
                        Logger.LogInfo(TAG, "GetInvoiceRowInternal m_sInvoiceGUID={0}", m_sInvoiceGUID);
                        if (dcT != null)
                        {
                            Logger.LogInfo(TAG, "GetInvoiceRowInternal Item found");

                            // The Id comes from m_sInvoiceGUID rather than from the stored row.
                            // Editted, RepNotes, ProcessNotes and ShipMethodId are not copied, so
                            // they keep their in-memory values.
                            m_dcDescriptionRow.Id = m_sInvoiceGUID;

                            m_dcDescriptionRow.StopId = dcT.StopId;
                            m_dcDescriptionRow.BillToCustomerId = dcT.BillToCustomerId;
                            m_dcDescriptionRow.RadiusInvoiceNumber = dcT.RadiusInvoiceNumber;
                            m_dcDescriptionRow.ClientInvoiceNumber = dcT.ClientInvoiceNumber;

                            m_dcDescriptionRow.SalesTerritoryId = dcT.SalesTerritoryId;
                            m_dcDescriptionRow.DriverTerritoryId = dcT.DriverTerritoryId;
                            m_dcDescriptionRow.InvoiceType = dcT.InvoiceType;
                            m_dcDescriptionRow.Status = dcT.Status;

                            m_dcDescriptionRow.CurrentBalance = dcT.CurrentBalance;
                            m_dcDescriptionRow.TotalAmount = dcT.TotalAmount;
                            m_dcDescriptionRow.BalanceOverdue = dcT.BalanceOverdue;

                            m_dcDescriptionRow.TxnDate = dcT.TxnDate;
                            m_dcDescriptionRow.DueDate = dcT.DueDate;
                            m_dcDescriptionRow.ConfirmationDate = dcT.ConfirmationDate;

                            m_dcDescriptionRow.TrackingNumber = dcT.TrackingNumber;
                            m_dcDescriptionRow.PONumber = dcT.PONumber;
                            m_dcDescriptionRow.Identifier = dcT.Identifier;
                            m_dcDescriptionRow.SalesOrderIdentifier = dcT.SalesOrderIdentifier;

                            m_dcDescriptionRow.Updated = dcT.Updated;
                            return;
                        }
                        else
                        {
                            Logger.LogWarning(TAG, "GetInvoiceRowInternal Item could not be found");
                        }
                    }
                }
            }
            else
            {
                // Here the row already has an Id other than the zero GUID, and an empty Id skips
                // the lookup and falls to the end.
                int nValidCheck = m_dcDescriptionRow.Id.Length;
                if (nValidCheck > 0 && m_dcDescriptionRow.Id.CompareTo(R360ZeroGUID) != 0)
                {
                    DBDalratecInvoices dbInvoices = MainDefinitions.InvoicesDB;
                    Invoices dcT = dbInvoices.GetItem(m_dcDescriptionRow.Id);
                    Logger.LogInfo(TAG, "GetInvoiceRowInternal m_dcDescriptionRow.Id={0}", m_dcDescriptionRow.Id);
                    if (dcT != null)
                    {
                        Logger.LogInfo(TAG, "GetInvoiceRowInternal Item found");

                        // Unlike the branch above, the Id is taken from the stored row; the same
                        // four fields are left uncopied.
                        m_dcDescriptionRow.Id = dcT.Id;

                        m_dcDescriptionRow.StopId = dcT.StopId;
                        m_dcDescriptionRow.BillToCustomerId = dcT.BillToCustomerId;
                        m_dcDescriptionRow.RadiusInvoiceNumber = dcT.RadiusInvoiceNumber;
                        m_dcDescriptionRow.ClientInvoiceNumber = dcT.ClientInvoiceNumber;

                        m_dcDescriptionRow.SalesTerritoryId = dcT.SalesTerritoryId;
                        m_dcDescriptionRow.DriverTerritoryId = dcT.DriverTerritoryId;
                        m_dcDescriptionRow.InvoiceType = dcT.InvoiceType;
                        m_dcDescriptionRow.Status = dcT.Status;

                        m_dcDescriptionRow.CurrentBalance = dcT.CurrentBalance;
                        m_dcDescriptionRow.TotalAmount = dcT.TotalAmount;
                        // BalanceOverdue is copied from the stored row, as on the path
                        // through m_sInvoiceGUID above.
                        m_dcDescriptionRow.BalanceOverdue = dcT.BalanceOverdue;

                        m_dcDescriptionRow.TxnDate = dcT.TxnDate;
                        m_dcDescriptionRow.DueDate = dcT.DueDate;
                        m_dcDescriptionRow.ConfirmationDate = dcT.ConfirmationDate;

                        m_dcDescriptionRow.TrackingNumber = dcT.TrackingNumber;
                        m_dcDescriptionRow.PONumber = dcT.PONumber;
                        m_dcDescriptionRow.Identifier = dcT.Identifier;
                        m_dcDescriptionRow.SalesOrderIdentifier = dcT.SalesOrderIdentifier;

                        m_dcDescriptionRow.Updated = dcT.Updated;
                        return;
                    }
                    else
                    {
                        Logger.LogWarning(TAG, "GetInvoiceRowInternal Item could not be found");
                    }
                }
            }


            //If none of the former methods worked...
            if (m_dcDescriptionRow.Id.CompareTo(R360ZeroGUID) == 0)
            {
                if (m_sInvoiceGUID != null)
                {
                    int n = m_sInvoiceGUID.Length;
                    if (n > 0)
                    {
                        Logger.LogWarning(TAG, "GetInvoiceRowInternal Bad m_sInvoiceGUID in InvoiceData also Bad m_sInvoiceGUID");
                    }
                    else
                    {
                        Logger.LogWarning(TAG, "GetInvoiceRowInternal Bad m_sInvoiceGUID in InvoiceData");
                    }
                }
                else
                {
                    Logger.LogWarning(TAG, "GetInvoiceRowInternal Bad m_sInvoiceGUID in InvoiceData also m_sInvoiceGUID is null");
                }
            }
        }

        /// <summary>
        /// Returns -1 while the row Id is the zero GUID; otherwise it returns the stored value
        /// without checking it against InvoiceTypeCode.
        /// </summary>
        public int GetInvoiceType()
        {
            int nRetVal = -1;//Error
            if(m_dcDescriptionRow.Id.CompareTo(R360ZeroGUID) != 0)
            {
                nRetVal = m_dcDescriptionRow.InvoiceType;
            }
            return nRetVal;
        }

        /// <summary>
        /// Maps the InvoiceTypeCode values to display text. A -1 from GetInvoiceType, the 0 written
        /// by initializeEmptyRow, or any other unlisted number gives an empty string.
        /// </summary>
        public String GetInvoiceTypeCodeAsString()
        {
            int n = this.GetInvoiceType();
            switch(n)
            {
                case (int)InvoiceData.InvoiceTypeCode.InvoiceTypeCodeDelivery:
                    return "Delivery";
                case (int)InvoiceData.InvoiceTypeCode.InvoiceTypeCodePickup:
                    return "Pickup";
                case (int)InvoiceData.InvoiceTypeCode.InvoiceTypeCodeTransferIn:
                    return "Transfer In";
                case (int)InvoiceData.InvoiceTypeCode.InvoiceTypeCodeTransferOut:
                    return "Transfer Out";
                default:
                    return "";

            }
        }

        public double GetCurrentBalance()
        {
            return m_dcDescriptionRow.CurrentBalance;
        }

        public double GetTotalAmount()
        {
            return m_dcDescriptionRow.TotalAmount;
        }
        public double GetBalanceOverdue()
        {
            return m_dcDescriptionRow.BalanceOverdue;
        }


        /// <summary>
        /// Unlike GetInvoiceType, GetStatus and GetEditted read the row with no zero-GUID check.
        /// </summary>
        public int GetStatus()
        {
            return m_dcDescriptionRow.Status;
        }

        public int GetEditted()
        {
            return m_dcDescriptionRow.Editted;
        }

        /// <summary>
        /// Percent of total: a 10 percent discount on a 250.0 total gives (10 * 250) / 100 = 25.0.
        /// It always returns true, and the result goes out through the ref parameter.
        /// </summary>
        public static bool CalculatePercentType(double dbDiscount, double dbTotal, ref double dbAdjustedDiscount)
        {
            dbAdjustedDiscount = (dbDiscount * dbTotal) / 100.0;
            return true;
        }

        /// <summary>
        /// Passes the discount through unchanged as an absolute amount, with no total involved; it
        /// always returns true.
        /// </summary>
        public static bool CalculateAmountType(double dbDiscount, ref double dbAdjustedDiscount)
        {
            dbAdjustedDiscount = dbDiscount;
            return true;
        }

        /// <summary>
        /// The result starts at 0.0, and only Amount (1) and Percent (2) change it, so None, Units,
        /// Cases, Invoice and unknown codes all give 0.0. dbTotalItems is used only for Percent.
        /// </summary>
        public static double CalulateInvoiceDiscount(int nDiscountType, double dbDiscountValue, double dbTotalItems)
        {
            double dbRetVal = 0.0;
            switch(nDiscountType)
            {
                case (int) InvoiceData.DiscountTypeCode.DiscountTypeCodeAmount:
                    InvoiceData.CalculateAmountType(dbDiscountValue, ref dbRetVal);
                    break;
                case (int) InvoiceData.DiscountTypeCode.DiscountTypeCodePercent:
                    InvoiceData.CalculatePercentType(dbDiscountValue, dbTotalItems, ref dbRetVal);
                    break;
                default:
                    break;
            }
            return dbRetVal;
        }

        /// <summary>
        /// Text front end for the numeric overload: a null or empty field counts as 0, and the line
        /// total is price times quantity. For type "2", value "10", price "12.5" and quantity "4",
        /// the total is 50.0 and the discount is 5.0.
        /// </summary>
        public static double CalulateInvoiceDiscount(String sDiscountType, String sDiscountValue, 
			String sPrice, 
			String sQuantity)
        {
            double dbPrice = 0.0;
            double dbDiscountValue = 0.0;
            int nQuantity = 0;
            int nDiscountType = 0;

            // Double.Parse and Int32.Parse use the current culture and throw on malformed text, so
            // a quantity such as "1.5" throws a FormatException rather than being rounded.
            if(sPrice != null && sPrice.Length > 0)
            {
                dbPrice = Double.Parse(sPrice);
            }

            if (sDiscountValue != null && sDiscountValue.Length > 0)
            {
                dbDiscountValue = Double.Parse(sDiscountValue);
            }

            if (sQuantity != null && sQuantity.Length > 0)
            {
                nQuantity = Int32.Parse(sQuantity);
            }

            if (sDiscountType != null && sDiscountType.Length > 0)
            {
                nDiscountType = Int32.Parse(sDiscountType);
            }
            return InvoiceData.CalulateInvoiceDiscount(nDiscountType, dbDiscountValue, dbPrice * nQuantity);
        }

        /// <summary>
        /// Reloads only when the row already has a real Id, and it looks the row up by that Id. If
        /// the store has the row, unsaved setter changes to the copied fields are replaced by the
        /// stored values. With the zero GUID it logs a warning and returns the row as it is.
        /// </summary>
        public Invoices GetInvoiceRow()
        {
            if (m_dcDescriptionRow.Id.CompareTo(R360ZeroGUID) != 0)
            {
                GetInvoiceRowInternal();
            }
            if(m_dcDescriptionRow.Id.CompareTo(R360ZeroGUID) == 0)
            {
                Logger.LogWarning(TAG, "GetInvoiceRow Bad m_sInvoiceGUID in InvoiceData");
            }
            return m_dcDescriptionRow;
        }

        /// <summary>
        /// Builds "Id = " followed by m_sInvoiceGUID, with no quoting; the row's own Id is not
        /// used.
        /// </summary>
        public String SelectStockUnit()
        {
            return "Id = " + m_sInvoiceGUID;
        }


        /// <summary>
        /// Reads the table name from the shared invoice store.
        /// </summary>
        public static String selectTable()
        {
            return MainDefinitions.InvoicesDB.m_sTableName;
        }

        /// <summary>
        /// Set once initializeEmptyRow has blanked the row, and also by Insert and
        /// InsertFromDelivery when the save returns no id. While it is true, the blanking never
        /// runs again for this object.
        /// </summary>
        private bool m_bEmptyRowInitialized;

        /// <summary>
        /// Blanks the row at most once per object. It resets the listed fields to empty text or
        /// zero and sets the Id to m_sInvoiceGUID, but only when the Id is null, empty or the zero
        /// GUID and the flag is still false. Example: after the default constructor, SetPONumber
        /// blanks the row, leaving the Id at the zero GUID, and then writes PONumber. A later
        /// SetStopId sees the flag set and keeps PONumber.
        /// </summary>
        public void initializeEmptyRow()
        {
            bool bRowNull = false;
            if(m_dcDescriptionRow == null)
            {
                m_dcDescriptionRow = new Invoices();
            }
            if(m_dcDescriptionRow.Id == null)
            {
                m_dcDescriptionRow.Id = "";
                bRowNull = true;
            }

            int nValidCheck = m_dcDescriptionRow.Id.Length;
            if (m_dcDescriptionRow.Id.CompareTo(R360ZeroGUID) == 0)
            {
                bRowNull = true;
            }
            if (nValidCheck == 0)
            {
                bRowNull = true;
            }

            // The flag overrides the Id checks, so a row whose Id is still the zero GUID after
            // blanking keeps the values that setters have written since.
            if(m_bEmptyRowInitialized == true)
            {
                bRowNull = false;
            }

            if (bRowNull)
            {
                m_bEmptyRowInitialized = true;
                // Editted, RepNotes and ProcessNotes are not in this reset list and keep their
                // current values.
                m_dcDescriptionRow.Id = m_sInvoiceGUID;

                m_dcDescriptionRow.StopId = "";
                m_dcDescriptionRow.BillToCustomerId = "";
                m_dcDescriptionRow.RadiusInvoiceNumber = "";
                m_dcDescriptionRow.ClientInvoiceNumber = "";

                m_dcDescriptionRow.SalesTerritoryId = "";
                m_dcDescriptionRow.DriverTerritoryId = "";
                m_dcDescriptionRow.InvoiceType = 0;
                m_dcDescriptionRow.Status = 0;

                m_dcDescriptionRow.CurrentBalance = 0.0;
                m_dcDescriptionRow.TotalAmount = 0.0;
                m_dcDescriptionRow.BalanceOverdue = 0;

                m_dcDescriptionRow.TxnDate = "";
                m_dcDescriptionRow.DueDate = "";
                m_dcDescriptionRow.ConfirmationDate = "";

                m_dcDescriptionRow.TrackingNumber = "";
                m_dcDescriptionRow.PONumber = "";
                m_dcDescriptionRow.Identifier = "";
                m_dcDescriptionRow.SalesOrderIdentifier = "";

                m_dcDescriptionRow.Updated = "";
                m_dcDescriptionRow.ShipMethodId = "";
            }
        }

        /// <summary>
        /// Logs only Id, StopId, BillToCustomerId, RadiusInvoiceNumber, InvoiceType, Status,
        /// CurrentBalance and Updated, tagged with the caller's name.
        /// </summary>
        public void LogRow(String sFunctionName)
        {
            Logger.LogInfo(TAG, "LogRow From Function: {0}", sFunctionName);
            Logger.LogInfo(TAG, "LogRow Id={0}", m_dcDescriptionRow.Id);
            Logger.LogInfo(TAG, "LogRow StopId={0}", m_dcDescriptionRow.StopId);
            Logger.LogInfo(TAG, "LogRow BillToCustomerId={0}", m_dcDescriptionRow.BillToCustomerId);
            Logger.LogInfo(TAG, "LogRow RadiusInvoiceNumber={0}", m_dcDescriptionRow.RadiusInvoiceNumber);
            Logger.LogInfo(TAG, "LogRow InvoiceType={0}", m_dcDescriptionRow.InvoiceType);
            Logger.LogInfo(TAG, "LogRow Status={0}", m_dcDescriptionRow.Status);
            Logger.LogInfo(TAG, "LogRow CurrentBalance={0}", m_dcDescriptionRow.CurrentBalance);
            Logger.LogInfo(TAG, "LogRow Updated={0}", m_dcDescriptionRow.Updated);

        }


        /// <summary>
        /// Saves only a row whose Id is not the zero GUID; otherwise it does nothing and logs
        /// nothing. Editted is cleared to 0 and ConvertDates runs before SaveItem, so the item
        /// saved carries both changes.
        /// </summary>
        public void Update()
        {
            bool bIsExistingInvoiceRow = (m_dcDescriptionRow.Id.CompareTo(R360ZeroGUID) != 0);
            if (bIsExistingInvoiceRow)
            {
                Invoices dcOGInvoice = this.m_dcDescriptionRow;
            	dcOGInvoice.Editted = 0;
                this.LogRow("Update");
                dcOGInvoice.ConvertDates();
                MainDefinitions.InvoicesDB.SaveItem(dcOGInvoice);
                Logger.LogInfo(TAG, "Update sGUIDOGInvoice.length() > 0 just updated invoice");
            }
        }

        /// <summary>
        /// Performs the same write as SetRadiusInvoiceNumber, and SetClientInvoiceNumberForRM below
        /// matches SetClientInvoiceNumber.
        /// </summary>
        public void SetRadiusInvoiceNumberForRM(String radiusInvoiceNumber)
        {
            this.initializeEmptyRow();
            if (IsProcessRow())
            {
                m_dcDescriptionRow.RadiusInvoiceNumber = radiusInvoiceNumber;
            }

        }

        public void SetClientInvoiceNumberForRM(String clientInvoiceNumber)
        {
            this.initializeEmptyRow();
            if (IsProcessRow())
            {
                m_dcDescriptionRow.ClientInvoiceNumber = clientInvoiceNumber;
            }
        }

        /// <summary>
        /// Takes the next number for the logged-in user from DBR360Stats and stores it as
        /// RadiusInvoiceNumber, then increments the counter. FillInUserData runs before
        /// GetNextInvoiceNumber, and the increment comes after the read, so the row gets the number
        /// as it stood before this call. The FormulateDate text is passed as the second argument to
        /// the increment.
        /// </summary>
        public void SetInvoiceNumberFromDBR()
        {
            this.initializeEmptyRow();
            if (IsProcessRow())
            {
                //acquire the invoice number
                DBR360Stats dbr360Stats = new DBR360Stats();
                String sGUIDDevice = Radius360XGlobal.FormulateDate();
                dbr360Stats.FillInUserData(Radius360XGlobal.GetLoginUserName());
                String invoiceNumberDBR = dbr360Stats.GetNextInvoiceNumber();
                m_dcDescriptionRow.RadiusInvoiceNumber = invoiceNumberDBR;
                dbr360Stats.IncrementInvoiceNumber(Radius360XGlobal.GetLoginUserName(), sGUIDDevice);
            }
        }

        /// <summary>
        /// Steps the same per-user counter back by one, undoing one increment. Insert and
        /// InsertFromDelivery call it when the save returns no id.
        /// </summary>
        public void setDecrementedInvoiceNumberToDBR()
        {
            this.initializeEmptyRow();
            if (IsProcessRow())
            {
                DBR360Stats dbr360Stats = new DBR360Stats();
                String sGUIDDevice = Radius360XGlobal.FormulateDate();
                dbr360Stats.FillInUserData(Radius360XGlobal.GetLoginUserName());
                dbr360Stats.DecrementInvoiceNumber(Radius360XGlobal.GetLoginUserName(), sGUIDDevice);
            }
        }

        public void SetCurrentBalance(double dbCurrentBalance)
        {
            this.initializeEmptyRow();
            if (IsProcessRow())
            {
                m_dcDescriptionRow.CurrentBalance = dbCurrentBalance;
            }
        }

        public void SetStatus(int nStatus)
        {
            this.initializeEmptyRow();
            if (IsProcessRow())
            {
                m_dcDescriptionRow.Status = nStatus;
            }
        }

        /// <summary>
        /// Writes ShipMethodId, which initializeEmptyRow blanks but GetInvoiceRowInternal never
        /// copies from the store.
        /// </summary>
        public void SetMethodId(String shipMethod)
        {
            this.initializeEmptyRow();
            if (IsProcessRow())
            {
                m_dcDescriptionRow.ShipMethodId = shipMethod;
            }
        }

        public void SetEditted(int nEditted)
        {
            this.initializeEmptyRow();
            if (IsProcessRow())
            {
                m_dcDescriptionRow.Editted = nEditted;
            }
        }

        public void SetInvoiceType(int nTypeCode)
        {
            this.initializeEmptyRow();
            if (IsProcessRow())
            {
                m_dcDescriptionRow.InvoiceType = nTypeCode;
            }
        }

        /// <summary>
        /// Stamps Updated with the text from Radius360XGlobal.FormulateDate and logs it; Update
        /// does not call this itself.
        /// </summary>
        public void SetUpdatedNow()
        {
            this.initializeEmptyRow();
            if (IsProcessRow())
            {
                String sUpdateDate = Radius360XGlobal.FormulateDate();
                Logger.LogInfo(TAG, "SetUpdatedNow sUpdateDate={0}", sUpdateDate);
                m_dcDescriptionRow.Updated = sUpdateDate;

            }
        }


        /// <summary>
        /// Saves the row as a new invoice when its Id is not empty; an empty Id makes the call do
        /// nothing. The Id is blanked and Editted is set to 1 before SaveItem, and the string
        /// SaveItem returns becomes both the row Id and m_sInvoiceGUID.
        /// </summary>
        public void Insert()
        {
            int nValidCheck = m_dcDescriptionRow.Id.Length;
            if (nValidCheck > 0)
            {
                m_dcDescriptionRow.Id = "";
                m_dcDescriptionRow.Editted = 1;
                m_dcDescriptionRow.ConvertDates();
                String sGUIDOGInvoice = MainDefinitions.InvoicesDB.SaveItem(m_dcDescriptionRow);
                Logger.LogInfo(TAG, "Insert sGUIDOGInvoice={0} Inserting a new Invoice.", sGUIDOGInvoice);

                // On an empty return, the flag is set before the Id is restored, so the
                // initializeEmptyRow call inside setDecrementedInvoiceNumberToDBR cannot blank the
                // row when m_sInvoiceGUID is the zero GUID. The invoice counter is then stepped
                // back.
                if (sGUIDOGInvoice.Length == 0)
                {
                    m_bEmptyRowInitialized = true;
                    m_dcDescriptionRow.Id = m_sInvoiceGUID;
                    this.setDecrementedInvoiceNumberToDBR();
                    Logger.LogError(TAG, "Insert Inserting a new Invoice FAILURE No GUID Returned!");
                }

                // Runs on success and failure alike, so after a failed save both the row Id and
                // m_sInvoiceGUID hold the empty string SaveItem returned.
                m_dcDescriptionRow.Id=sGUIDOGInvoice;
                this.LogRow("Insert");
                m_sInvoiceGUID = sGUIDOGInvoice;
            }
        }

        /// <summary>
        /// Same sequence as Insert, except that Editted is stored as 0 rather than 1; the log lines
        /// reuse Insert's text.
        /// </summary>
        public void InsertFromDelivery()
        {
            int nValidCheck = m_dcDescriptionRow.Id.Length;
            if (nValidCheck > 0)
            {
                m_dcDescriptionRow.Id = "";
                m_dcDescriptionRow.Editted = 0; // Interim Value added to make the display page work
                m_dcDescriptionRow.ConvertDates();
                String sGUIDOGInvoice = MainDefinitions.InvoicesDB.SaveItem(m_dcDescriptionRow);
                Logger.LogInfo(TAG, "Insert sGUIDOGInvoice={0} Inserting a new Invoice.", sGUIDOGInvoice);

                if (sGUIDOGInvoice.Length == 0)
                {
                    m_bEmptyRowInitialized = true;
                    m_dcDescriptionRow.Id = m_sInvoiceGUID;
                    this.setDecrementedInvoiceNumberToDBR();
                    Logger.LogError(TAG, "Insert Inserting a new Invoice FAILURE No GUID Returned!");
                }

                m_dcDescriptionRow.Id=sGUIDOGInvoice;
                this.LogRow("Insert");
                m_sInvoiceGUID = sGUIDOGInvoice;
            }
        }

    }
}
