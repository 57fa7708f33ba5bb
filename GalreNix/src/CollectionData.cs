/*
 * Keeps one stop's collection rows in two parallel lists, one of GUIDs and one of loaded
 * Collection objects, and edits them through a single scratch Collection. GetRow fills the lists
 * from the database on first use, either with all collections of the stop or by refreshing one row
 * by its GUID, and GetRowInternal does the actual fetch and append. Each setter first calls
 * initializeEmptyRow, which copies the row at the given index into the scratch row once per edit
 * cycle. The setter then writes to the scratch row only when IsProcessEmptyRow accepts its Id.
 * Update saves the scratch row over an existing record, while Insert saves it as a new record,
 * appends it to both lists and starts a fresh scratch row. The collection-type list is static,
 * loaded once and shared by all instances for code and GUID lookups.
 */
using System;
using System.Collections.Generic;

using GalreNix;

namespace GalreNix
{
    public class CollectionData
    {
        /// <summary>
        /// Tag passed to every Logger call in this class.
        /// </summary>
        string TAG = "CollectionData";

        /// <summary>
        /// The stop GUID is left empty, so GetRowInternal's stop branch and GetRow's bulk load
        /// append nothing; rows can then only arrive through Insert.
        /// </summary>
        public CollectionData()
        {
            m_sStopGUID = "";
            m_vsCollectionGUID = new List<string>();
            m_vdcDescriptionRow = new List<Collection>();
            m_dcEmptyRow = new Collection();
            m_bEmptyRowInitialized = false;
        }

        /// <summary>
        /// The stop GUID is only set here, so it is fixed for the object's life; the lists start
        /// empty and GetRow fills them lazily.
        /// </summary>
        public CollectionData(string sStopGUID)
        {
            m_sStopGUID = sStopGUID;
            m_vsCollectionGUID = new List<string>();
            m_vdcDescriptionRow = new List<Collection>();
            m_dcEmptyRow = new Collection();
            m_bEmptyRowInitialized = false;
        }

        /// <summary>
        /// Counts loaded rows rather than GUID slots; GetRowInternal and Insert append to both
        /// lists together.
        /// </summary>
        public int GetCount()
        {
            if (m_vdcDescriptionRow != null)
            {
                return m_vdcDescriptionRow.Count;
            }
            return 0;
        }
        /// <summary>
        /// Gate for every setter and for GetStockUnitUID. It returns false when the scratch row or
        /// its Id is null, and true when the Id differs from R360ZeroGUID. Otherwise it returns
        /// true only if the Id is non-empty.
        /// </summary>
        private bool IsProcessEmptyRow()
        {
            bool bProcessEmptyRow = false;
           
            if( m_dcEmptyRow != null && m_dcEmptyRow.Id != null)
            {
                if( String.Compare(m_dcEmptyRow.Id, InvoiceData.R360ZeroGUID) != 0)
                {
                    bProcessEmptyRow = true;
                }
                if( ( bProcessEmptyRow == false) && m_dcEmptyRow.Id.Length > 0 ) 
                {
                    bProcessEmptyRow = true;
                }
            }
            
            return bProcessEmptyRow;
            
        }
        /// <summary>
        /// True only when nIndex is within the loaded rows and that row's Id is non-empty.
        /// </summary>
        public bool IsRowFilled( int nIndex)
        {
            if( m_vdcDescriptionRow != null &&  m_vdcDescriptionRow.Count > nIndex 
                && m_vdcDescriptionRow[nIndex].Id.Length > 0 )
            {
                return true;
            }
            return false;
        }



        /// <summary>
        /// Returns the GUID slot only while the scratch row has an Id that IsProcessEmptyRow
        /// accepts; otherwise, or when the index is past the list, it returns an empty string.
        /// </summary>
        public string GetStockUnitUID(int nIndex)
        {
            if( m_vsCollectionGUID != null 
                && IsProcessEmptyRow()  && m_vsCollectionGUID.Count > nIndex)
            {
                return m_vsCollectionGUID[nIndex];
            }
            return "";
        }

        public string GetStockStopUID()
        {
            return m_sStopGUID;
        }

        /// <summary>
        /// Only overwrites an existing slot and never appends. An empty GUID is stored as
        /// R360ZeroGUID, and GetRowInternal then skips that slot.
        /// </summary>
        public void SetStockUnitUID(string sCollectionGUID, int nIndex)
        {
            if( m_vsCollectionGUID.Count > nIndex )
            {
                if( sCollectionGUID.Length > 0 )
                {
                    m_vsCollectionGUID[nIndex] = sCollectionGUID;
                }else
                {
                    m_vsCollectionGUID[nIndex] = InvoiceData.R360ZeroGUID;
                }
            }
        }

        /// <summary>
        /// Has two modes. With a valid nIndex whose GUID slot is set and is not R360ZeroGUID, it
        /// refreshes that row in place from CollectionDB, copying six fields and leaving AdjAmount,
        /// AdjNote, Identifier, TxnDate and Editted as they were. With nIndex -1 or out of range,
        /// and a usable stop GUID, it appends one row to both lists: either the record for
        /// sCollectionGUID or, when that is empty, the first collection the query returns for the
        /// stop.
        /// </summary>
        public void GetRowInternal(int nIndex, string sCollectionGUID)
        {
            if (nIndex != -1 && m_vdcDescriptionRow.Count > nIndex && m_vsCollectionGUID.Count > nIndex)
            {
                // A slot holding R360ZeroGUID stops here and the row is left untouched; it does
                // not fall through to the append branch.
                if( m_vsCollectionGUID[nIndex].Length > 0 
                    && m_vsCollectionGUID[nIndex].CompareTo(InvoiceData.R360ZeroGUID) != 0 
                    )
				{
                    Collection dcCollectionRow = MainDefinitions.CollectionDB.GetItem(m_vsCollectionGUID[nIndex]);

                    m_vdcDescriptionRow[nIndex].Id = m_vsCollectionGUID[nIndex];
                    m_vdcDescriptionRow[nIndex].StopId = dcCollectionRow.StopId;
                    m_vdcDescriptionRow[nIndex].CollectionTypeId = dcCollectionRow.CollectionTypeId;
                    m_vdcDescriptionRow[nIndex].Notation = dcCollectionRow.Notation;
                    m_vdcDescriptionRow[nIndex].Amount = dcCollectionRow.Amount;
                    m_vdcDescriptionRow[nIndex].Updated = dcCollectionRow.Updated;
                }
            }else if (m_sStopGUID.Length > 0
                    && m_sStopGUID.CompareTo( InvoiceData.R360ZeroGUID ) != 0 )
			{
                Collection dcCollectionRow = null;

                string sGUIDStopCollectionInternal;
                sGUIDStopCollectionInternal = sCollectionGUID;
                if( sCollectionGUID.Length > 0 )
                {
                   
                    dcCollectionRow = MainDefinitions.CollectionDB.GetItem(sGUIDStopCollectionInternal);

                    // The GUID and the row are appended together, so index i refers to the same
                    // record in both lists.
                    m_vsCollectionGUID.Add(dcCollectionRow.Id);
                    m_vdcDescriptionRow.Add(dcCollectionRow);
                }else
                {
                    Radius360XQuery theQuery = new Radius360XQuery();

                    // Only the first collection for the stop is taken here; GetRow's bulk load
                    // instead passes each GUID in turn.
                    List<Collection> vdcCollections = theQuery.SelectCollections(m_sStopGUID);


                    if( vdcCollections != null && vdcCollections.Count > 0)
                    {
                        dcCollectionRow = vdcCollections[0];
                        m_vsCollectionGUID.Add(dcCollectionRow.Id);
                        m_vdcDescriptionRow.Add(dcCollectionRow);
                    }
                }
            }

            // These checks run only for an index call, so the -1 calls from GetRow's bulk load
            // skip them; they inspect row 0 whatever nIndex was.
            if (nIndex != -1 && m_vdcDescriptionRow != null)
            {
                if (m_vdcDescriptionRow.Count == 0)
                {
                    Logger.LogWarning(TAG, "GetRowInternal Bad m_vsCollectionGUID[{0}] or m_sStopGUID in CollectionData", nIndex);
                }
                if (m_vdcDescriptionRow.Count > 0)
                {
                    if (m_vdcDescriptionRow[0].Id == null)
                    {
                        Logger.LogWarning(TAG, "GetRowInternal Bad m_vsCollectionGUID[{0}] or m_sStopGUID in CollectionData", nIndex);
                        // Returning here keeps the following comparisons from running on a null
                        // Id.
                        return;
                    }
                    if (m_vdcDescriptionRow[0].Id.CompareTo(InvoiceData.R360ZeroGUID) == 0)
                    {
                        Logger.LogWarning(TAG, "GetRowInternal Bad m_vsCollectionGUID[{0}] or m_sStopGUID in CollectionData", nIndex);
                    }
                    if (m_vdcDescriptionRow[0].Id.Length == 0)
                    {
                        Logger.LogWarning(TAG, "GetRowInternal Bad m_vsCollectionGUID[{0}] or m_sStopGUID in CollectionData", nIndex);
                    }
                }

            }
        }

        /// <summary>
        /// Returns the loaded row at nIndex when its Id is non-empty, first trying one refresh
        /// through GetRowInternal if the Id is empty; every other case returns null. When no rows
        /// are loaded yet, a -1 or out-of-range index triggers the bulk load of all the stop's
        /// collections. That call still returns null, and a later GetRow reads the loaded rows.
        /// </summary>
        public Collection GetRow(int nIndex)
        {
            Collection retCollection = null;

            if (m_vdcDescriptionRow != null)
            {
                if (nIndex != -1 && m_vdcDescriptionRow.Count > nIndex)
                {

                    // A null Id returns null without a refresh, because its Length cannot be read.
                    if (m_vdcDescriptionRow[nIndex].Id != null)
                    {
                        if (m_vdcDescriptionRow[nIndex].Id.Length == 0)
                        {
                            GetRowInternal(nIndex, "");
                        }

                        if (m_vdcDescriptionRow[nIndex].Id.Length == 0)
                        {
                            Logger.LogWarning(TAG, "GetRow Bad m_vsCollectionGUID[%d] in CollectionData", nIndex);
                        }
                        else
                        {
                            return m_vdcDescriptionRow[nIndex];
                        }

                    }
                }
                else
                {
                    if (m_vdcDescriptionRow.Count == 0)
                    {
                        string sGUIDStopCollection;
                        int nCountCollectionsForStop = -1;

                        int nIndexForStop = 0;

                        Radius360XQuery theQuery = new Radius360XQuery();

                        List<Collection> vdcCollections = theQuery.SelectCollections(m_sStopGUID);

                        // Example: three collections for a stop with a usable GUID give three
                        // GetRowInternal(-1, id) calls. Each call fetches its record by GUID and
                        // appends it, so the lists end with three rows in query order.
                        nCountCollectionsForStop = vdcCollections.Count;

                        for (nIndexForStop = 0; nIndexForStop < nCountCollectionsForStop; ++nIndexForStop)
                        {
                            sGUIDStopCollection = vdcCollections[nIndexForStop].Id;

                            GetRowInternal(-1, sGUIDStopCollection);
                        }


                    }

                }
            }

            return retCollection;
        }



        /// <summary>
        /// Builds the text "Id = " followed by the GUID slot, or returns an empty string when the
        /// index is past the list.
        /// </summary>
        public string SelectStockUnit(int nIndex)
        {
            if (m_vsCollectionGUID != null && m_vsCollectionGUID.Count > nIndex)
            {
                return "Id = " + m_vsCollectionGUID[nIndex];
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Sets up the scratch row once per edit cycle from the row at nIndex, or blank when there
        /// is none. Insert starts a new scratch row; after Update the scratch row keeps its Id and
        /// the next setter goes on from it.
        /// </summary>
        public void initializeEmptyRow(int nIndex)
        {
            // The flag stops later setters in the same cycle from copying the stored row back over
            // edits already made to the scratch row.
            if (m_bEmptyRowInitialized == false && m_dcEmptyRow != null)
            {
                bool bNeedsInitialization = false;

                if (m_dcEmptyRow.Id == null)
                {
                    bNeedsInitialization = true;
                }
                else
                {
                    if (String.Compare(m_dcEmptyRow.Id, InvoiceData.R360ZeroGUID) == 0)
                    {
                        bNeedsInitialization = true;
                    }
                    if (bNeedsInitialization == false && m_dcEmptyRow.Id.Length == 0)
                    {
                        bNeedsInitialization = true;
                    }
                }
                // A scratch row that already carries an accepted Id is kept as it is, which is how
                // a row saved by Update goes on being edited.
                if (bNeedsInitialization && m_vsCollectionGUID != null)
                {
                    if (m_vsCollectionGUID.Count > 0)
                    {
                        // With any GUID loaded, the scratch row takes the slot at nIndex as its
                        // Id, so Update later saves over that record; with none, R360ZeroGUID
                        // makes Insert treat it as new.
                        m_dcEmptyRow.Id = m_vsCollectionGUID[nIndex];
                    }
                    else
                    {
                        m_dcEmptyRow.Id = InvoiceData.R360ZeroGUID;
                    }


                    // Field values come from the loaded row only when one exists at nIndex.
                    // Otherwise all ten fields are blanked to empty strings and zeros, even if the
                    // Id came from a GUID slot.
                    bool bHasRow = m_vsCollectionGUID.Count > 0 && nIndex >= 0 && m_vdcDescriptionRow.Count > nIndex;
                    m_dcEmptyRow.StopId = bHasRow ? m_vdcDescriptionRow[nIndex].StopId : "";
                    m_dcEmptyRow.CollectionTypeId = bHasRow ? m_vdcDescriptionRow[nIndex].CollectionTypeId : "";
                    m_dcEmptyRow.Notation = bHasRow ? m_vdcDescriptionRow[nIndex].Notation : "";
                    m_dcEmptyRow.Amount = bHasRow ? m_vdcDescriptionRow[nIndex].Amount : 0.0;
                    m_dcEmptyRow.Updated = bHasRow ? m_vdcDescriptionRow[nIndex].Updated : "";
                    m_dcEmptyRow.AdjAmount = bHasRow ? m_vdcDescriptionRow[nIndex].AdjAmount : 0.0;
                    m_dcEmptyRow.AdjNote = bHasRow ? m_vdcDescriptionRow[nIndex].AdjNote : "";
                    m_dcEmptyRow.Identifier = bHasRow ? m_vdcDescriptionRow[nIndex].Identifier : "";
                    m_dcEmptyRow.TxnDate = bHasRow ? m_vdcDescriptionRow[nIndex].TxnDate : "";
                    m_dcEmptyRow.Editted = bHasRow ? m_vdcDescriptionRow[nIndex].Editted : 0;

                    m_bEmptyRowInitialized = true;
                }
            }
        }

        /// <summary>
        /// Saves the scratch row as it stands, under whatever Id initializeEmptyRow gave it. nIndex
        /// only checks that a GUID slot exists, and the stored row in m_vdcDescriptionRow is not
        /// refreshed.
        /// </summary>
        public void Update(int nIndex)
        {
            if (m_vsCollectionGUID != null && m_vsCollectionGUID.Count > nIndex)
            {
                m_bEmptyRowInitialized = false;

                m_dcEmptyRow.ConvertDates();

                MainDefinitions.CollectionDB.SaveItem(m_dcEmptyRow);


                Logger.LogInfoRecord(TAG, "Update m_vsCollectionGUID[{0}].size() > 0 just updated collection", nIndex);
            }
        }

        /// <summary>
        /// Saves the scratch row as a new record. The three Id tests leave bNeedsInsert false only
        /// for an Id that is empty and not equal to R360ZeroGUID. In every other case the Id is
        /// cleared before the save, so CollectionDB assigns a fresh GUID.
        /// </summary>
        public void Insert()
        {
            if (m_dcEmptyRow != null)
            {
                bool bNeedsInsert = false;

                if (m_dcEmptyRow.Id == null)
                {
                    m_dcEmptyRow.Id = "";
                    bNeedsInsert = true;
                }

                if (String.Compare(m_dcEmptyRow.Id, InvoiceData.R360ZeroGUID) != 0 && m_dcEmptyRow.Id.Length > 0)
                {
                    bNeedsInsert = true;
                }


                if (String.Compare(m_dcEmptyRow.Id, InvoiceData.R360ZeroGUID) == 0)
                {
                    bNeedsInsert = true;
                }

                if (bNeedsInsert)
                {


                    m_dcEmptyRow.Id = "";

                    //new data means nullify the initialized flag
                    m_bEmptyRowInitialized = false;

                    m_dcEmptyRow.ConvertDates();

                    string sGUIDCollection = MainDefinitions.CollectionDB.SaveItem(m_dcEmptyRow);


                    Logger.LogInfoRecord(TAG, "Insert sGUIDCollection={0} Inserting a new Collection.", sGUIDCollection);

                    // A failed save still appends the empty GUID and the row, so both lists keep
                    // the same length.
                    if (sGUIDCollection.Length == 0)
                    {
                        Logger.LogError(TAG, "Insert Inserting a new Collection FAILURE No GUID Returned!");
                    }


                    m_dcEmptyRow.Id = sGUIDCollection;
                    m_vsCollectionGUID.Add(sGUIDCollection);
                    // The scratch object is added to the list and a new scratch row takes its
                    // place, so later setter calls do not change this stored row.
                    m_vdcDescriptionRow.Add(m_dcEmptyRow);
                    m_dcEmptyRow = new Collection();
                }
            }
        }

        public string GetStopId(int nIndex)
        {
            if (m_vdcDescriptionRow != null && m_vdcDescriptionRow.Count > nIndex)
            {
                return m_vdcDescriptionRow[nIndex].StopId;

            }

            return "";
        }

        /// <summary>
        /// When the index is out of range, a fixed collection-type GUID is returned instead of an
        /// empty string.
        /// </summary>
        public string GetCollectionType(int nIndex)
        {
            if (m_vdcDescriptionRow != null && m_vdcDescriptionRow.Count > nIndex)
            {
                return m_vdcDescriptionRow[nIndex].CollectionTypeId;

            }

            return "b448ce05-ffce-4861-bdba-21117e96453f";
        }







        public string GetCollectionTypeAsString(int nIndex)
        {
            return GetCollectionType(nIndex);
        }

        public double GetAmount(int nIndex)
        {
            if (m_vdcDescriptionRow != null && m_vdcDescriptionRow.Count > nIndex)
            {
                return m_vdcDescriptionRow[nIndex].Amount;

            }

            // 0.0f is a float literal widened to double, so the fallback is exactly 0.
            return 0.0f;
        }

        /// <summary>
        /// F2 gives two decimals in the current culture; for example, 12.5 becomes "12.50".
        /// </summary>
        public string GetAmountAsString(int nIndex)
        {
            return GetAmount(nIndex).ToString("F2");
        }

        /// <summary>
        /// Writes go to the scratch row and reach the database only through Update or Insert;
        /// GetStopId reads the loaded list, so it does not see them.
        /// </summary>
        public void SetStopId(string sStopId, int nIndex)
        {
            initializeEmptyRow(nIndex);


            if (m_dcEmptyRow != null && IsProcessEmptyRow())
            {
                m_dcEmptyRow.StopId = sStopId;
            }

        }


        public void SetNotation(string sNotation, int nIndex)
        {
            initializeEmptyRow(nIndex);


            if (m_dcEmptyRow != null && IsProcessEmptyRow())
            {
                m_dcEmptyRow.Notation = sNotation;
            }
        }


        /// <summary>
        /// double.Parse uses the current culture and throws on text it cannot read, before the
        /// scratch row is touched.
        /// </summary>
        public void SetAmountFromString(string sAmount, int nIndex)
        {
            double dbAmount = double.Parse(sAmount);

            SetAmount(dbAmount, nIndex);
        }

        public void SetAmount(double dbAmount, int nIndex)
        {
            initializeEmptyRow(nIndex);


            if (m_dcEmptyRow != null && IsProcessEmptyRow())
            {
                m_dcEmptyRow.Amount = dbAmount;
            }
        }

        public void SetUpdated(string sUpdated, int nIndex)
        {
            initializeEmptyRow(nIndex);


            if (m_dcEmptyRow != null && IsProcessEmptyRow())
            {
                m_dcEmptyRow.Updated = sUpdated;
            }
        }

        public void SetEditted(int nEditted, int nIndex)
        {
            initializeEmptyRow(nIndex);


            if (m_dcEmptyRow != null && IsProcessEmptyRow())
            {
                m_dcEmptyRow.Editted = nEditted;
            }
        }

        public int GetEditted(int nIndex)
        {
            if (m_vdcDescriptionRow != null && m_vdcDescriptionRow.Count > nIndex)
            {
                return m_vdcDescriptionRow[nIndex].Editted;
            }

            return 0;
        }

        /// <summary>
        /// Stamps the scratch row with Radius360XGlobal.FormulateDate and logs the value; like the
        /// other setters, it does nothing when IsProcessEmptyRow refuses the Id.
        /// </summary>
        public void SetUpdatedNow(int nIndex)
        {
            initializeEmptyRow(nIndex);


            if (m_dcEmptyRow != null && IsProcessEmptyRow())
            {
                string sUpdateDate = Radius360XGlobal.FormulateDate();

                Logger.LogInfoRecord(TAG, "SetUpdatedNow sUpdateDate={0}", sUpdateDate);

                m_dcEmptyRow.Updated = sUpdateDate;

            }
        }

        public string GetUpdated(int nIndex)
        {
            if (m_vdcDescriptionRow != null && m_vdcDescriptionRow.Count > nIndex)
            {
                return m_vdcDescriptionRow[nIndex].Updated;

            }

            return "";
        }

        public string GetNotation(int nIndex)
        {
            if (m_vdcDescriptionRow != null && m_vdcDescriptionRow.Count > nIndex)
            {
                return m_vdcDescriptionRow[nIndex].Notation;
            }

            return "";
        }



        /// <summary>
        /// Lowercases both sides so the GUID match ignores case, then returns the matching type's
        /// Identifier parsed as an int. No match, an unloaded type list, or an Identifier that is
        /// not a number each give 0.
        /// </summary>
        public static int ConvertCollectionGUIDToCode(String sCollectionGUID)
        {
            String sCollectionUID = sCollectionGUID.ToLower();

            // The type list is loaded on the first lookup and cached in a static field shared by
            // every instance; a null result is retried on the next call.
            if (CollectionData.mg_vdcTypes == null)
            {
                CollectionData.mg_vdcTypes = MainDefinitions.CollectionTypesDB.GetItems();
            }

            if (CollectionData.mg_vdcTypes != null)
            {
                foreach (CollectionTypes dcCollectionTypeRow in CollectionData.mg_vdcTypes)
                {

                    if (dcCollectionTypeRow.Id.ToLower().Equals(sCollectionUID))
                    {
                        int nCollectionRowCode = 0;
                        int.TryParse(dcCollectionTypeRow.Identifier, out nCollectionRowCode);
                        return nCollectionRowCode;
                    }

                }
            }

            return 0;
        }

        /// <summary>
        /// Finds the first type whose Identifier parses to nCollectionCode. If none does, it falls
        /// back to the first type whose Identifier parses to 0, which includes any that fail to
        /// parse, since TryParse leaves 0. For example, code 7 with no type "7" returns that
        /// default type's Id. An empty string comes back only when neither search matches or the
        /// list cannot be loaded.
        /// </summary>
        public static String GetCollectionGUIDForCode(int nCollectionCode)
        {
            String sCollectionGUID = "";

            if (CollectionData.mg_vdcTypes == null)
            {

                CollectionData.mg_vdcTypes = MainDefinitions.CollectionTypesDB.GetItems();



            }

            if (CollectionData.mg_vdcTypes != null)
            {
                foreach (CollectionTypes dcCollectionTypeRow in CollectionData.mg_vdcTypes)
                {
                    int nIdentifer = 0;
                    int.TryParse(dcCollectionTypeRow.Identifier, out nIdentifer);
                    if (nIdentifer == nCollectionCode)
                    {
                        sCollectionGUID = dcCollectionTypeRow.Id;
                        break;
                    }

                }

                if (sCollectionGUID.Length == 0)
                {
                    foreach (CollectionTypes dcCollectionTypeRow in CollectionData.mg_vdcTypes)
                    {
                        int nIdentifer = 0;
                        int.TryParse(dcCollectionTypeRow.Identifier, out nIdentifer);
                        if (nIdentifer == 0)
                        {
                            sCollectionGUID = dcCollectionTypeRow.Id;
                            break;
                        }
                    }
                }
            }

            return sCollectionGUID;
        }


        /// <summary>
        /// The code is turned into a type GUID before it is stored, so an unknown code stores the
        /// fallback type chosen by GetCollectionGUIDForCode.
        /// </summary>
        public void SetCollectionCode(int nCollectionCode, int nIndex)
        {

            initializeEmptyRow(nIndex);


            if (m_dcEmptyRow != null && IsProcessEmptyRow())
            {
                m_dcEmptyRow.CollectionTypeId = GetCollectionGUIDForCode(nCollectionCode);

            }
        }



        /// <summary>
        /// GUID slots, parallel to m_vdcDescriptionRow by index.
        /// </summary>
        private List<string> m_vsCollectionGUID;

        private string m_sStopGUID;

        /// <summary>
        /// Rows loaded for the stop, read by every getter.
        /// </summary>
        private List<Collection> m_vdcDescriptionRow;
        /// <summary>
        /// Scratch row that every setter writes to and that Update and Insert save.
        /// </summary>
        private Collection m_dcEmptyRow;
        /// <summary>
        /// Set by initializeEmptyRow and cleared by Update and Insert, so the scratch row is copied
        /// from the list once per edit cycle.
        /// </summary>
        private bool m_bEmptyRowInitialized;



        private static List<CollectionTypes> mg_vdcTypes;




    };
}
