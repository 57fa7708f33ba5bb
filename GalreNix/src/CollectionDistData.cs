/*
 * Loads every collection of a stop and all of their distributions at construction, giving
 * per-collection counts and a flat list for totals. Separately, it edits one distribution row
 * identified by m_sCollectionDistGUID. One of the GetRow forms fills that row, either from the
 * cached flat list at m_nItemIndex or from CollectionDistributionDB by GUID. Setters call
 * initializeEmptyRow first, which blanks the row once when it has no real Id, and then write
 * straight to the row. Insert saves the row as a new record and adopts the returned GUID, while
 * Update saves over the record only when the row has a real Id.
 */
using System;
using System.Collections.Generic;

using GalreNix;

namespace GalreNix
{
    public class CollectionDistData
    {


        /// <summary>
        /// Every constructor runs initTotalDistribution, so each instance queries the database for
        /// the stop as soon as it is created.
        /// </summary>
        public CollectionDistData(string sStopId)
        {
            TAG = "CollectionDistData";
            m_sCollectionDistGUID = "";
            m_dcDescriptionRow = new CollectionDistribution();
            m_nInvoiceIndex = 0;
            m_nItemIndex = 0;
            m_bEmptyRowInitialized = false;
            m_sStopId = sStopId;
            initTotalDistribution();
        }

        public CollectionDistData(string sStopId, int nItemIndex, int nInvoiceIndex)
        {
            TAG = "CollectionDistData";
            m_sCollectionDistGUID = "";
            m_dcDescriptionRow = new CollectionDistribution();
            m_nInvoiceIndex = nInvoiceIndex;
            m_nItemIndex = nItemIndex;
            m_bEmptyRowInitialized = false;
            m_sStopId = sStopId;
            initTotalDistribution();
        }

        /// <summary>
        /// Starts with the distribution GUID known, so GetRowInternal, the GUID path of GetRow and
        /// initializeEmptyRow can use it.
        /// </summary>
        public CollectionDistData(string sStopId, string sCollectionDistGUID, int nInvoiceIndex)
        {
            TAG = "CollectionDistData";
            m_dcDescriptionRow = new CollectionDistribution();
            m_sCollectionDistGUID = sCollectionDistGUID;
            m_nInvoiceIndex = nInvoiceIndex;
            m_nItemIndex = 0;
            m_bEmptyRowInitialized = false;
            m_sStopId = sStopId;
            initTotalDistribution();
        }

        /// <summary>
        /// Flattens the stop's distributions in collection order. For example, collection A with
        /// two distributions and collection B with one give m_vsTotalDistribution [A1, A2, B1] and
        /// m_sdIDCounts {A: 2, B: 1}, so GetDistributionsAmount(2) reads B1. SortedDictionary.Add
        /// throws on a repeated key, so the collection Ids must be distinct.
        /// </summary>
        private void initTotalDistribution()
        {
            int nIndex = 0;
            int nCount = 0;

            m_vsCollection = MainDefinitions.CollectionDB.GetItemsFromIdOfField("StopId", m_sStopId);

            // A null collection result leaves both caches null, and the count and amount getters
            // then return 0.
            if (m_vsCollection != null)
            {
                m_vsTotalDistribution = new List<CollectionDistribution>();

                m_sdIDCounts = new SortedDictionary<string, int>();

                nCount = m_vsCollection.Count;
                for (nIndex = 0; nIndex < nCount; nIndex++)
                {
                    int nLocalCount = 0;
                    List<CollectionDistribution> vGUIDAtIndex = MainDefinitions.CollectionDistributionDB
                        .GetItemsFromIdOfField("CollectionId", m_vsCollection[nIndex].Id);

                    nLocalCount = vGUIDAtIndex.Count;

                    // A collection with no distributions is still recorded, with a count of 0.
                    m_sdIDCounts.Add(m_vsCollection[nIndex].Id, nLocalCount);



                    for (int nItemInternal = 0; nItemInternal < nLocalCount; ++nItemInternal)
                    {
                        m_vsTotalDistribution.Add(vGUIDAtIndex[nItemInternal]);
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the collection at nItemIndex and returns its distribution count from
        /// m_sdIDCounts; an out-of-range index gives 0.
        /// </summary>
        public int GetCollectionCount(int nItemIndex)
        {
            if (m_vsCollection != null && m_vsCollection.Count > nItemIndex)
            {
                String sCollectionId = m_vsCollection[nItemIndex].Id;
                return GetCollectionCount(sCollectionId);
            }
            else
            {
                return 0;
            }
        }

        public int GetCollectionCount(String sCollectionId)
        {
            if (m_sdIDCounts != null && m_sdIDCounts.ContainsKey(sCollectionId))
            {
                return m_sdIDCounts[sCollectionId];
            }
            return 0;
        }

        public int GetTotalDistributionsCount()
        {
            if (m_vsTotalDistribution != null)
            {
                return m_vsTotalDistribution.Count;
            }
            return 0;
        }

        /// <summary>
        /// The index is into the flat list across all collections, not into a single collection;
        /// out of range gives 0.
        /// </summary>
        public double GetDistributionsAmount(int nIndex)
        {
            if (m_vsTotalDistribution != null && m_vsTotalDistribution.Count > nIndex)
            {
                return m_vsTotalDistribution[nIndex].Amount;
            }
            return 0.0;
        }


        /// <summary>
        /// True for a non-empty Id other than R360ZeroGUID.
        /// </summary>
        public bool IsRowFilled()
        {
            if (m_dcDescriptionRow != null && m_dcDescriptionRow.Id.CompareTo(InvoiceData.R360ZeroGUID) != 0
                && m_dcDescriptionRow.Id.Length > 0)
            {
                return true;
            }
            return false;
        }



        public string GetStockUnitUID()
        {
            return m_sCollectionDistGUID;
        }

        /// <summary>
        /// Only the GUID changes here. The row's Id follows it only once GetRowInternal,
        /// initializeEmptyRow or the GUID path of GetRow uses it.
        /// </summary>
        public void SetStockUnitUID(string sCollectionDistGUID)
        {
            m_sCollectionDistGUID = sCollectionDistGUID;
        }



        public string GetCollectionId()
        {
            if (m_dcDescriptionRow != null && m_dcDescriptionRow.CollectionId != null)
            {
                return m_dcDescriptionRow.CollectionId;
            }

            return "";
        }



        public string GetInvoiceNumber()
        {
            if (m_dcDescriptionRow != null && m_dcDescriptionRow.InvoiceNumber != null)
            {
                return m_dcDescriptionRow.InvoiceNumber;
            }

            return "";
        }

        /// <summary>
        /// F2 formatting; for example, 3.1 gives "3.10".
        /// </summary>
        public string GetAmountAsString()
        {
            if (m_dcDescriptionRow != null)
            {
                return m_dcDescriptionRow.Amount.ToString("F2");
            }

            return "";
        }

        public double GetAmount()
        {
            if (m_dcDescriptionRow != null)
            {
                return m_dcDescriptionRow.Amount;
            }
            return 0.0;
        }

        public string GetUpdated()
        {
            if (m_dcDescriptionRow != null && m_dcDescriptionRow.Updated != null)
            {
                return m_dcDescriptionRow.Updated;
            }

            return "";
        }

        public int GetEditted()
        {
            if (m_dcDescriptionRow != null)
            {
                return m_dcDescriptionRow.Editted;
            }

            return 0;
        }

        /// <summary>
        /// A row already filled by a GetRow form keeps its values, because only a null, empty or
        /// R360ZeroGUID Id makes initializeEmptyRow reset the row before this write.
        /// </summary>
        public void SetCollectionId(string sCollectionId)
        {
            initializeEmptyRow();

            if (m_dcDescriptionRow != null)
            {
                m_dcDescriptionRow.CollectionId = sCollectionId;
            }
        }

        public void SetInvoiceNumber(string sInvoiceNumber)
        {
            initializeEmptyRow();
            if (m_dcDescriptionRow != null)
            {
                m_dcDescriptionRow.InvoiceNumber = sInvoiceNumber;
            }
        }

        /// <summary>
        /// double.Parse uses the current culture and throws on unreadable text; initializeEmptyRow
        /// has already run by then.
        /// </summary>
        public void SetAmountFromString(string sAmount)
        {
            initializeEmptyRow();
            if (m_dcDescriptionRow != null)
            {
                m_dcDescriptionRow.Amount = double.Parse(sAmount);
            }
        }

        public void SetAmount(double dbAmount)
        {
            initializeEmptyRow();
            if (m_dcDescriptionRow != null)
            {
                m_dcDescriptionRow.Amount = dbAmount;
            }
        }

        public void SetUpdated(string sUpdated)
        {
            initializeEmptyRow();
            if (m_dcDescriptionRow != null)
            {
                m_dcDescriptionRow.Updated = sUpdated;
            }
        }

        public void SetEditted(int nEditted)
        {
            initializeEmptyRow();
            if (m_dcDescriptionRow != null)
            {
                m_dcDescriptionRow.Editted = nEditted;
            }
        }

        /// <summary>
        /// Loads the row from CollectionDistributionDB by m_sCollectionDistGUID only when the row
        /// Id is null or R360ZeroGUID and the GUID is non-empty and not R360ZeroGUID. It copies
        /// five fields and leaves Editted unchanged. A row holding any other Id only logs a
        /// warning, and a needed load with an unusable GUID does nothing.
        /// </summary>
        public void GetRowInternal()
        {

            bool bNeedsInit = false;

            if (m_dcDescriptionRow != null)
            {
                if (m_dcDescriptionRow.Id == null)
                {
                    bNeedsInit = true;
                }
                else
                {
                    if (m_dcDescriptionRow.Id.CompareTo(InvoiceData.R360ZeroGUID) == 0)
                    {
                        bNeedsInit = true;
                    }
                }
            }


            if (bNeedsInit)
            {
                if (m_sCollectionDistGUID.Length > 0
                    && m_sCollectionDistGUID.CompareTo(InvoiceData.R360ZeroGUID) != 0)
                {
                    CollectionDistribution retCollectionDistribution = MainDefinitions.CollectionDistributionDB.GetItem(m_sCollectionDistGUID);

                    m_dcDescriptionRow.Id = m_sCollectionDistGUID;
                    m_dcDescriptionRow.CollectionId = retCollectionDistribution.CollectionId;
                    m_dcDescriptionRow.InvoiceNumber = retCollectionDistribution.InvoiceNumber;
                    m_dcDescriptionRow.Amount = retCollectionDistribution.Amount;
                    m_dcDescriptionRow.Updated = retCollectionDistribution.Updated;

                    return;
                }
            }
            else
            {
                Logger.LogWarning(TAG, "GetRowInternal Bad m_sCollectionDistGUID in CollectionDistData");
            }
        }


        /// <summary>
        /// Runs the same Id test as GetRowInternal before calling it. A row that already has
        /// another Id only logs a warning, and the row is returned whether or not it was loaded.
        /// </summary>
        public CollectionDistribution GetRow()
        {
            bool bNeedsGetRow = false;

            if (m_dcDescriptionRow != null)
            {
                if (m_dcDescriptionRow.Id == null)
                {
                    bNeedsGetRow = true;
                }
                else if (m_dcDescriptionRow.Id.CompareTo(InvoiceData.R360ZeroGUID) == 0)
                {
                    bNeedsGetRow = true;
                }
            }

            if (bNeedsGetRow)
            {
                GetRowInternal();
            }
            else
            {

                Logger.LogWarning(TAG, "GetRow Bad m_sCollectionDistGUID in CollectionDistData");
            }

            return m_dcDescriptionRow;
        }

        /// <summary>
        /// Blanks the row at most once per instance, because the flag is set here and nothing in
        /// this class clears it. The row takes m_sCollectionDistGUID as its Id, with empty
        /// CollectionId, InvoiceNumber and Updated and a zero Amount; Editted is not reset.
        /// </summary>
        public void initializeEmptyRow()
        {
            if (m_bEmptyRowInitialized == false)
            {
                bool bNeedsInitialization = false;

                if (m_dcDescriptionRow == null)
                {
                    m_dcDescriptionRow = new CollectionDistribution();
                    bNeedsInitialization = true;
                }

                else if (m_dcDescriptionRow.Id == null)
                {
                    bNeedsInitialization = true;
                }
                else
                {
                    if (m_dcDescriptionRow.Id.CompareTo(InvoiceData.R360ZeroGUID) == 0)
                    {
                        bNeedsInitialization = true;
                    }
                    if (bNeedsInitialization == false && m_dcDescriptionRow.Id.Length == 0)
                    {
                        bNeedsInitialization = true;
                    }
                }

                if (bNeedsInitialization)
                {
                    m_dcDescriptionRow.Id = m_sCollectionDistGUID;

                    m_dcDescriptionRow.CollectionId = "";
                    m_dcDescriptionRow.InvoiceNumber = "";
                    m_dcDescriptionRow.Amount = 0.0;
                    m_dcDescriptionRow.Updated = "";

                    m_bEmptyRowInitialized = true;

                }
            }
        }

        /// <summary>
        /// Saves over the existing record only when the Id is non-empty and not R360ZeroGUID;
        /// otherwise nothing is saved or logged.
        /// </summary>
        public void Update()
        {
            bool bEmptyRowOK = false;

            if (m_dcDescriptionRow != null && m_dcDescriptionRow.Id != null)
            {
                if (m_dcDescriptionRow.Id.CompareTo(InvoiceData.R360ZeroGUID) != 0 && m_dcDescriptionRow.Id.Length > 0)
                {
                    bEmptyRowOK = true;
                }
            }

            if (bEmptyRowOK)
            {
                m_dcDescriptionRow.ConvertDates();

                MainDefinitions.CollectionDistributionDB.SaveItem(m_dcDescriptionRow);


                Logger.LogInfoRecord(TAG, "Update m_dcDescriptionRow.Count > 0 just updated collection distribution");
            }
        }

        /// <summary>
        /// Inserts only when the row and its Id are non-null. A real Id is cleared to empty first,
        /// so the save creates a new record instead of overwriting; an empty or R360ZeroGUID Id is
        /// saved as it is. The returned GUID becomes both the row Id and m_sCollectionDistGUID, so
        /// a following Update saves over the new record.
        /// </summary>
        public void Insert()
        {
            bool bNeedsInsert = false;

            if (m_dcDescriptionRow != null && m_dcDescriptionRow.Id != null)
            {
                if (m_dcDescriptionRow.Id.CompareTo(InvoiceData.R360ZeroGUID) == 0)
                {
                    bNeedsInsert = true;
                }
                if (m_dcDescriptionRow.Id.Length == 0)
                {
                    bNeedsInsert = true;
                }

                if (bNeedsInsert == false)
                {
                    bNeedsInsert = true;
                    m_dcDescriptionRow.Id = "";
                }
            }

            if (bNeedsInsert)
            {
                m_dcDescriptionRow.ConvertDates();

                String sGUIDCollectionDistribution = MainDefinitions.CollectionDistributionDB.SaveItem(m_dcDescriptionRow);


                Logger.LogInfoRecord(TAG, "Insert sGUIDCollectionDistribution={0} Inserting a new CollectionDistribution.", sGUIDCollectionDistribution);

                // An empty GUID is still adopted as the Id, after which Update will not save.
                if (sGUIDCollectionDistribution.Length == 0)
                {
                    Logger.LogError(TAG, "Insert Inserting a new Collection Distribution FAILURE No GUID Returned!");
                }


                m_dcDescriptionRow.Id = sGUIDCollectionDistribution;

                m_sCollectionDistGUID = sGUIDCollectionDistribution;

            }
        }


        /// <summary>
        /// Fills the row from the cached flat list at m_nItemIndex when neither m_nItemIndex nor
        /// nRowCount is -1. When either is -1, it loads from CollectionDistributionDB by
        /// m_sCollectionDistGUID instead. Every path that does not load logs an error; for example,
        /// m_nItemIndex 3 with nRowCount 3 goes straight to the final error without trying the
        /// GUID.
        /// </summary>
        public void GetRow(String sCollectionGUID, int nRowCount)
        {
            bool bNeedsAllocation = false;

            if (m_dcDescriptionRow == null)
            {
                bNeedsAllocation = true;
                m_dcDescriptionRow = new CollectionDistribution();
            }
            else if (m_dcDescriptionRow.Id == null)
            {
                bNeedsAllocation = true;
            }
            else
            {
                if (m_dcDescriptionRow.Id.CompareTo(InvoiceData.R360ZeroGUID) == 0)
                {
                    bNeedsAllocation = true;
                }

                if (m_dcDescriptionRow.Id.Length == 0)
                {
                    bNeedsAllocation = true;
                }
            }

            // A row without a real Id needs sCollectionGUID to go on, while a row that has one can
            // continue with an empty argument.
            if (bNeedsAllocation && sCollectionGUID.Length == 0)
            {
                Logger.LogError(TAG, "GetRow Invalid Collection Distribution UID");

                return;
            }

            if (m_nItemIndex != -1 && nRowCount != -1)
            {
                if (m_nItemIndex < nRowCount)
                {
                    bool bStockUnitSetDb = false;

                    if (m_sCollectionDistGUID == null)
                    {
                        bStockUnitSetDb = true;
                    }
                    else
                    {
                        // Together these tests leave bStockUnitSetDb false only when the GUID
                        // equals R360ZeroGUID and is non-empty, so the cached row replaces any
                        // other GUID already held.
                        if (m_sCollectionDistGUID.CompareTo(InvoiceData.R360ZeroGUID) != 0)
                        {
                            bStockUnitSetDb = true;
                        }

                        if (m_sCollectionDistGUID.Length == 0)
                        {
                            bStockUnitSetDb = true;
                        }
                    }

                    if (bStockUnitSetDb)
                    {
                        if (m_vsTotalDistribution != null && m_vsTotalDistribution.Count > m_nItemIndex)
                        {

                            // Copies from the list built at construction rather than from the
                            // database, and adopts the row's GUID so GetStockUnitUID and later
                            // GUID loads match the row.
                            m_dcDescriptionRow.Id = m_vsTotalDistribution[m_nItemIndex].Id;
                            m_sCollectionDistGUID = m_dcDescriptionRow.Id;

                            m_dcDescriptionRow.CollectionId = m_vsTotalDistribution[m_nItemIndex].CollectionId;
                            m_dcDescriptionRow.InvoiceNumber = m_vsTotalDistribution[m_nItemIndex].InvoiceNumber;
                            m_dcDescriptionRow.Amount = m_vsTotalDistribution[m_nItemIndex].Amount;
                            m_dcDescriptionRow.Updated = m_vsTotalDistribution[m_nItemIndex].Updated;

                            return;
                        }

                    }
                }
            }
            else     //no row index given, so load the row by its GUID
            {

                bool bStockUnitSetDb = false;

                if (m_sCollectionDistGUID != null)
                {
                    if (m_sCollectionDistGUID.CompareTo(InvoiceData.R360ZeroGUID) != 0)
                    {
                        bStockUnitSetDb = true;
                    }
                    // Together with the test above, this is true only for a non-empty id other
                    // than R360ZeroGUID.
                    if (m_sCollectionDistGUID.Length == 0)
                    {
                        bStockUnitSetDb = false;
                    }
                }

                if (bStockUnitSetDb)
                {

                    CollectionDistribution retCollectionDistribution = MainDefinitions.CollectionDistributionDB.GetItem(m_sCollectionDistGUID);

                    m_dcDescriptionRow.Id = m_sCollectionDistGUID;

                    // CollectionId comes from the argument, not from the stored record, and
                    // Editted is left as it was.
                    m_dcDescriptionRow.CollectionId = sCollectionGUID;
                    m_dcDescriptionRow.InvoiceNumber = retCollectionDistribution.InvoiceNumber;
                    m_dcDescriptionRow.Amount = retCollectionDistribution.Amount;
                    m_dcDescriptionRow.Updated = retCollectionDistribution.Updated;

                    return;
                }

            }

            Logger.LogError(TAG, "GetRow Invalid Collection Distribution UID");
        }



        /// <summary>
        /// initializeEmptyRow runs first, so a row whose m_sCollectionDistGUID is empty or
        /// R360ZeroGUID gets no date stamp; only a row with a real Id is stamped.
        /// </summary>
        public void SetUpdatedNow()
        {
            initializeEmptyRow();

            bool bEmptyRowOK = false;

            if (m_dcDescriptionRow != null && m_dcDescriptionRow.Id.CompareTo(InvoiceData.R360ZeroGUID) != 0
                && m_dcDescriptionRow.Id.Length > 0)
            {
                bEmptyRowOK = true;
            }

            if (bEmptyRowOK)
            {
                String sUpdateDate = Radius360XGlobal.FormulateDate();

                Logger.LogInfoRecord(TAG, "SetUpdatedNow sUpdateDate={0}", sUpdateDate);

                m_dcDescriptionRow.Updated = sUpdateDate;

            }
        }


        string TAG;
        /// <summary>
        /// GUID of the distribution being edited; set by the constructor, SetStockUnitUID, Insert
        /// and the list path of GetRow(string, int).
        /// </summary>
        private string m_sCollectionDistGUID;

        /// <summary>
        /// The single row that every getter reads and every setter writes.
        /// </summary>
        private CollectionDistribution m_dcDescriptionRow;

        private string m_sStopId;

        /// <summary>
        /// Position in m_vsTotalDistribution used by GetRow(string, int); -1 selects the GUID path.
        /// </summary>
        private int m_nItemIndex;
        private int m_nInvoiceIndex;

        /// <summary>
        /// Set by initializeEmptyRow and never cleared in this class.
        /// </summary>
        private bool m_bEmptyRowInitialized;

        /// <summary>
        /// All collections of the stop in query order; GetCollectionCount(int) takes positions in
        /// this list.
        /// </summary>
        private List<Collection> m_vsCollection;
        /// <summary>
        /// Every distribution of every collection of the stop, flattened in collection order; the
        /// wrapper sums their amounts.
        /// </summary>
        private List<CollectionDistribution> m_vsTotalDistribution;




        /// <summary>
        /// Maps each collection Id to its number of distributions; filled together with the flat
        /// list.
        /// </summary>
        private SortedDictionary<string, int> m_sdIDCounts;



    };
}
