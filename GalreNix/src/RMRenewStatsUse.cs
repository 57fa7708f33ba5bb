/*
 * Keeps an in-memory list of renew statistics mirrored from the RMRenewStatsDB store and writes
 * changes back to it. FillInRenewStatsData loads the stored records into m_vStats. Lookups by
 * name, index or GUID then search that list, and the update methods change one entry and save a
 * fresh RMRenewStats built from it. Records are tied to a program found by login name, so name
 * lookups match on both name and program id. The list must be filled first, because the update
 * methods act only on GUIDs already in it.
 */
using System;
using System.Collections.Generic;

namespace GalreNix
{
    public class RMRenewStatsUse
    {
        public int m_nRowCount;
        // vector
        public class RenewStat
        {
            /// <summary>
            /// An in-memory copy of one record. sId holds the store's Id and sProgramId its progid,
            /// and GetIndex and the name lookups search these fields.
            /// </summary>
            public string sId;
            public string sProgramId;
            public string sName;
            public string sTimestamp;
            public int nStatus;
            public int nPercent;
            public string sUpdated;

            public RenewStat()
            {
            }
        };

        /// <summary>
        /// Created empty in the constructor and only appended to, never cleared here, so a second
        /// call to FillInRenewStatsData appends a second copy of each record.
        /// </summary>
        public List<RenewStat> m_vStats;

        public RMRenewStatsUse()
        {
            m_vStats = new List<RenewStat>();
        }

        /// <summary>
        /// Deletes from the store every record whose progid equals the Id of the program found for
        /// sLoginName. Nothing is deleted if the store returns null or no program with a non-empty
        /// Id is found. m_vStats is left unchanged, so entries for deleted records stay in the
        /// list.
        /// </summary>
        public void ClearAllDBEntries(string sLoginName)
        {
            List<RMRenewStats> vRenewStats = (List<RMRenewStats>)MainLib.RMRenewStatsDB.GetItems();
            if (vRenewStats != null)
            {
                int nCount = vRenewStats.Count;
                int n = 0;
                DBProgramUse program = new DBProgramUse();
                program.FillInProgramData(sLoginName);
                DBProgramUse.ProgramStruct programStruct = program.GetUser(sLoginName);
                if (programStruct != null && programStruct.sId != null && programStruct.sId.Length > 0)
                {
                    for (n = 0; n < nCount; n++)
                    {
                        string sId = vRenewStats[n].Id;
                        string sProgramId = vRenewStats[n].progid;
                        if (programStruct.sId.Equals(sProgramId))
                        {
                            MainLib.RMRenewStatsDB.DeleteItem(sId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends one RenewStat per stored record, copying Id, progid, name, timestamp, Updated,
        /// status and percent. It returns true only when the store gives a non-null list with at
        /// least one record, and false for null or empty.
        /// </summary>
        public bool FillInRenewStatsData()
        {
            List<RMRenewStats> vRenewStats = (List<RMRenewStats>)MainLib.RMRenewStatsDB.GetItems();
            if (vRenewStats != null)
            {
                int nCount = vRenewStats.Count;
                int n = 0;
                for (n = 0; n < nCount; n++)
                {
                    RenewStat renewStat = new RenewStat();
                    string sId = vRenewStats[n].Id;
                    string sProgramId = vRenewStats[n].progid;
                    string sName = vRenewStats[n].name;
                    string sTimestamp = vRenewStats[n].timestamp;
                    string sUpdated = vRenewStats[n].Updated;
                    int nStatus = vRenewStats[n].status;
                    int nPercent = vRenewStats[n].percent;
                    renewStat.sId = sId;
                    renewStat.sProgramId = sProgramId;
                    renewStat.sName = sName;
                    renewStat.sTimestamp = sTimestamp;
                    renewStat.sUpdated = sUpdated;
                    renewStat.nStatus = nStatus;
                    renewStat.nPercent = nPercent;
                    m_vStats.Add(renewStat);
                }
                if (nCount > 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// An empty sTimestamp means the FormulateDate result becomes the update stamp, and any
        /// other value is passed through unchanged. sTimestamp must not be null, because Length is
        /// read first.
        /// </summary>
        public void SetRenewStatsUpdatedNow(string sGUID, string sTimestamp, int nStatus)
        {
            if (sTimestamp.Length == 0)
            {
                string sNow = Radius360XGlobal.FormulateDate();
                Logger.LogInfo("RMRenewStatsUse", "SetRenewStatsUpdatedNow nStatus={0}", nStatus);
                SetRenewStatsUpdated(sGUID, sNow, nStatus);
            }
            else
            {
                Logger.LogInfo("RMRenewStatsUse", "SetRenewStatsUpdatedNow stamp nStatus={0}", nStatus);
                SetRenewStatsUpdated(sGUID, sTimestamp, nStatus);
            }
        }

        /// <summary>
        /// Does nothing unless the store holds at least one record and sGUID is found in m_vStats.
        /// It then saves a new RMRenewStats with Id sGUID, taking status and Updated from the
        /// arguments and program, name, timestamp and percent from the list entry.
        /// </summary>
        public void SetRenewStatsUpdated(string sGUID, string sLastUpdate, int nStatus)
        {

            int nCount = MainLib.RMRenewStatsDB.GetCount();
            Logger.LogInfo("RMRenewStatsUse", "SetRenewStatsUpdated nCount={0}", nCount);
            if (nCount > 0)
            {
                int nIndex = -1;
                nIndex = GetIndex(sGUID);
                Logger.LogInfo("RMRenewStatsUse", "SetRenewStatsUpdated nIndex={0} sGUID={1}", nIndex, sGUID);
                if (nIndex != -1)
                {
                    // save to db
                    RMRenewStats renewStatsRadiusServer = new RMRenewStats();
                    RenewStat renewStatsUse = m_vStats[nIndex];

                    renewStatsRadiusServer.Id = sGUID;
                    renewStatsRadiusServer.progid = m_vStats[nIndex].sProgramId;
                    renewStatsRadiusServer.name = m_vStats[nIndex].sName;
                    renewStatsRadiusServer.timestamp = m_vStats[nIndex].sTimestamp;
                    renewStatsRadiusServer.status = nStatus;
                    renewStatsRadiusServer.Updated = sLastUpdate;
                    renewStatsRadiusServer.percent = m_vStats[nIndex].nPercent;

                    MainLib.RMRenewStatsDB.SaveItem(renewStatsRadiusServer);

                    // RenewStat is a class, so renewStatsUse refers to the list entry itself.
                    // These assignments already change m_vStats[nIndex], and the write-back stores
                    // the same reference.
                    renewStatsUse.nStatus = nStatus;
                    renewStatsUse.sUpdated = sLastUpdate;

                    m_vStats[nIndex] = renewStatsUse;
                    Logger.LogInfo("RMRenewStatsUse", "SetRenewStatsUpdated nStatus={0} sUpdated={1}", m_vStats[nIndex].nStatus, m_vStats[nIndex].sUpdated);
                }
            }
        }

        /// <summary>
        /// Same empty-means-now rule as SetRenewStatsUpdatedNow, but for percent, and nothing is
        /// logged here.
        /// </summary>
        public void SetRenewStatsPercentUpdatedNow(string sGUID, string sTimestamp, int nPercent)
        {
            if (sTimestamp.Length == 0)
            {
                string sNow = Radius360XGlobal.FormulateDate();
                SetRenewStatsPercentUpdated(sGUID, sNow, nPercent);
            }
            else
            {
                SetRenewStatsPercentUpdated(sGUID, sTimestamp, nPercent);
            }
        }

        /// <summary>
        /// Mirrors SetRenewStatsUpdated for percent: the saved record takes percent and Updated
        /// from the arguments and status from the list entry. For example, an entry with status 1
        /// updated with nPercent 50 is saved with status 1 and percent 50.
        /// </summary>
        public void SetRenewStatsPercentUpdated(string sGUID, string sLastUpdate, int nPercent)
        {
            if (MainLib.RMRenewStatsDB.GetCount() > 0)
            {
                int nIndex = -1;
                nIndex = GetIndex(sGUID);
                if (nIndex != -1)
                {
                    // save to db
                    RMRenewStats renewStatsRadiusServer = new RMRenewStats();
                    RenewStat renewStatsUse = m_vStats[nIndex];

                    renewStatsRadiusServer.Id = sGUID;
                    renewStatsRadiusServer.progid = m_vStats[nIndex].sProgramId;
                    renewStatsRadiusServer.name = m_vStats[nIndex].sName;
                    renewStatsRadiusServer.timestamp = m_vStats[nIndex].sTimestamp;
                    renewStatsRadiusServer.status = m_vStats[nIndex].nStatus;
                    renewStatsRadiusServer.Updated = sLastUpdate;
                    renewStatsRadiusServer.percent = nPercent;

                    MainLib.RMRenewStatsDB.SaveItem(renewStatsRadiusServer);

                    renewStatsUse.nPercent = nPercent;
                    renewStatsUse.sUpdated = sLastUpdate;

                    m_vStats[nIndex] = renewStatsUse;
                }
            }
        }

        /// <summary>
        /// Only checks that the list object exists, so an empty list still returns true. The
        /// constructor always creates the list, so this is false only if a caller sets the public
        /// m_vStats to null.
        /// </summary>
        public bool IsExistVStats()
        {
            if (m_vStats == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Matches by name alone, across all programs, using CompareTo for equality. Entries with a
        /// null name are skipped.
        /// </summary>
        public bool IsExistStats(string sName)
        {
            if (m_vStats == null)
            {
                return false;
            }
            int n = 0;
            int nCount = m_vStats.Count;
            for (n = 0; n < nCount; n++)
            {
                if (m_vStats[n].sName != null && m_vStats[n].sName.CompareTo(sName) == 0)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// The explicit -1 for Unknown makes Fail 0 and Success 1 by C#'s step-by-one rule. The -1
        /// is also what GetStatus and GetStatusFromName return for a missing entry.
        /// </summary>
        public enum RenewStatusCode : int
        {
            RenewStatusCodeUnknown = -1,
            RenewStatusCodeFail,
            RenewStatusCodeSuccess
        }

        /// <summary>
        /// Adds or updates the stat named sName for the program whose loginusername equals the
        /// login name, using the first match. If that name already exists in the list for that
        /// program, only status and stamp are updated, via SetRenewStatsUpdated. Otherwise it saves
        /// a new record with an empty Id, percent 0 and Updated equal to sTimestamp, then appends
        /// the entry. Nothing happens when there is no login name or no matching program.
        /// </summary>
        public void AddRenewStatNow(string sName, string sTimestamp, int nStatus)
        {
            int nCount2 = MainLib.RMRenewStatsDB.GetCount();
            string sLoginName = Radius360XGlobal.GetLoginUserName();
            if (sLoginName != null && sLoginName.Length > 0)
            {
                List<Program> progs = (List<Program>)MainLib.ProgramDB.GetItemsFromIdOfField("loginusername", sLoginName);
                if (progs != null && progs.Count > 0)
                {
                    string sProgramId = progs[0].Id;
                    string sGUID = "";
                    // The store count is read before any save. When the store is empty the name
                    // lookup is skipped and a new record is always added.
                    if (nCount2 > 0) sGUID = GetGUIDFromName(sName, sProgramId);
                    if (sGUID.Length > 0) //  already exists and save it
                    {
                        SetRenewStatsUpdated(sGUID, sTimestamp, nStatus);
                        return;
                    }

                    RMRenewStats renewStatsRadiusServer = new RMRenewStats();
                    RenewStat renewStatsUse = new RenewStat();
                    renewStatsUse.sName = sName;
                    renewStatsUse.sProgramId = sProgramId;
                    renewStatsUse.sTimestamp = sTimestamp;
                    renewStatsUse.nStatus = nStatus;
                    renewStatsUse.nPercent = 0;
                    renewStatsUse.sUpdated = sTimestamp;

                    renewStatsRadiusServer.Id = "";
                    renewStatsRadiusServer.name = sName;
                    renewStatsRadiusServer.progid = sProgramId;
                    renewStatsRadiusServer.timestamp = sTimestamp;
                    renewStatsRadiusServer.status = nStatus;
                    renewStatsRadiusServer.Updated = sTimestamp;
                    renewStatsRadiusServer.percent = 0;

                    // The value SaveItem returns becomes sId, so GetIndex and GetGUIDFromName find
                    // this entry by that value later.
                    renewStatsUse.sId = MainLib.RMRenewStatsDB.SaveItem(renewStatsRadiusServer);

                    m_vStats.Add(renewStatsUse);
                }
            }
        }

        // get stats by index
        public string GetId(int nIndex)
        {
            // An index at or past Count returns an empty string.
            if (nIndex < m_vStats.Count)
                return m_vStats[nIndex].sId;
            return "";
        }
        public int GetStatus(int nIndex)
        {
            // An index at or past Count gives -1, the same value as RenewStatusCodeUnknown.
            if (nIndex < m_vStats.Count)
                return (int)m_vStats[nIndex].nStatus;
            return -1; // invalid
        }

        // get status from keyname
        public int GetStatusFromName(string sName)
        {
            // Matches on both the name and the logged-in user's program id, and returns the first
            // match's status or -1. When no login name or program is found, sProgramId stays
            // empty, so only entries with an empty program id can match.
            int n = 0;
            int nCount = m_vStats.Count;
            string sProgramId = "";
            string sLoginName = Radius360XGlobal.GetLoginUserName();
            if (sLoginName != null && sLoginName.Length > 0)
            {
                List<Program> progs = (List<Program>)MainLib.ProgramDB.GetItemsFromIdOfField("loginusername", sLoginName);
                if (progs != null && progs.Count > 0)
                {
                    sProgramId = progs[0].Id;
                }
            }

            for (n = 0; n < nCount; n++)
            {
                if (m_vStats[n].sName != null && m_vStats[n].sName.Equals(sName) && m_vStats[n].sProgramId.Equals(sProgramId))
                {
                    return m_vStats[n].nStatus;
                }
            }
            return -1; // invalid - not found
        }

        /// <summary>
        /// Returns the sId of the first entry with this name and program id. It returns empty when
        /// the list is null, empty or has no match, and AddRenewStatNow treats a non-empty result
        /// as an existing entry.
        /// </summary>
        public string GetGUIDFromName(string sName, string sProgramId)
        {
            if (m_vStats != null)
            {
                int n = 0;
                int nCount = m_vStats.Count;
                if (nCount == 0)
                {
                    return "";
                }
                for (n = 0; n < nCount; n++)
                {
                    if (m_vStats[n].sName != null && m_vStats[n].sName.Equals(sName) && m_vStats[n].sProgramId.Equals(sProgramId))
                    {
                        return m_vStats[n].sId;
                    }
                }
            }
            return "";
        }

        // functions
        public int GetIndex(string sGUID)
        {
            // A linear search for the first entry whose sId equals sGUID, skipping null ids. A
            // result of -1 means not found, and both update methods then do nothing.
            int n = 0;
            int nCount = m_vStats.Count;
            for (n = 0; n < nCount; n++)
            {
                if (m_vStats[n].sId != null && m_vStats[n].sId.CompareTo(sGUID) == 0)
                {
                    return n;
                }
            }
            return -1;
        }
    }
}
