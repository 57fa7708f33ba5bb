/*
 * Caches the Program rows stored for one login name and writes single setting changes back to both
 * the store and the cache. FillInProgramData clears m_vPrograms and rebuilds it from
 * MainLib.ProgramDB. The Get readers then take every value from the first cached row through
 * First. Each Set...UpdatedNow writer loads the row by Id from the store, saves it, and then
 * patches the matching cached copy through GetFromId, so later reads agree without a reload.
 */
using System;
using System.Collections.Generic;

namespace GalreNix
{
    /// <summary>
    /// Keeps, in memory, a copy of the Program rows of one login (see Program) and writes the
    /// device settings back to them. FillInProgramData must run first; the getters read the first
    /// row loaded and give "" or 0 when none was.
    /// </summary>
    public class DBProgramUse
    {
        /// <summary>
        /// A plain field-by-field copy of one Program row. Changing its fields does not touch the
        /// store; only the Set...UpdatedNow methods write both sides.
        /// </summary>
        public class ProgramStruct
        {
            public string sId;
            public string sLoginUserName;
            public int nIsCurrentUser;
            public string sPrinterAddress;
            public int nNetworkDelay;
            public int nNetworkRetryCount;
            public int nInvoiceRedrawDelay;
            public int nUpdateOnStartup;
            public string sUpdateFrequency;
            /// <summary>
            /// Holds whatever string the setter's caller passes; nothing in this class formats or
            /// parses it.
            /// </summary>
            public string sUpdated;

            public ProgramStruct()
            {
            }
        };

        /// <summary>
        /// Filled only by FillInProgramData, in the order the store returns the rows. Index 0 is
        /// the row every getter reads. The field is public, so outside code can change it too.
        /// </summary>
        public List<ProgramStruct> m_vPrograms;

        public DBProgramUse()
        {
            // Starts empty, so before any load the getters return "" or 0 and GetUser returns
            // null.
            m_vPrograms = new List<ProgramStruct>();
        }

        /// <summary>
        /// Replaces the cached rows with the stored rows of sLoginName. Returns true only when
        /// there was at least one.
        /// </summary>
        public bool FillInProgramData(string sLoginName)
        {
            // Clearing first means an empty or failed lookup leaves no stale rows from an earlier
            // login. For example, after loading "A" with one row, filling for "B" with none gives
            // Count 0 and returns false.
            m_vPrograms.Clear();
            List<Program> vPrograms = MainLib.ProgramDB.GetItemsFromIdOfField("loginusername", sLoginName);
            // A null result from the lookup is treated the same as an empty one.
            if (vPrograms != null)
            {
                foreach (Program program in vPrograms)
                {
                    ProgramStruct programStruct = new ProgramStruct();
                    programStruct.sId = program.Id;
                    programStruct.sLoginUserName = program.loginusername;
                    programStruct.nIsCurrentUser = program.iscurrentuser;
                    programStruct.sPrinterAddress = program.printeraddress;
                    programStruct.nNetworkDelay = program.networkdelay;
                    programStruct.nNetworkRetryCount = program.networkretrycount;
                    programStruct.nInvoiceRedrawDelay = program.invoiceredrawdelay;
                    programStruct.nUpdateOnStartup = program.updateonstartup;
                    programStruct.sUpdateFrequency = program.UpdateFrequency;
                    programStruct.sUpdated = program.Updated;
                    m_vPrograms.Add(programStruct);
                }
            }
            return m_vPrograms.Count > 0;
        }

        public int GetProgramValidCount()
        {
            // Counts the rows cached by the last FillInProgramData, or 0 before any.
            return m_vPrograms.Count;
        }

        /// <summary>
        /// The cached row of sLoginName, or null.
        /// </summary>
        public ProgramStruct GetUser(string sLoginName)
        {
            // A linear scan where the first match wins. Rows with a null sLoginUserName are
            // skipped, and string.Equals here compares ordinally, so case must match exactly.
            foreach (ProgramStruct programStruct in m_vPrograms)
            {
                if (programStruct.sLoginUserName != null && programStruct.sLoginUserName.Equals(sLoginName))
                    return programStruct;
            }
            return null;
        }

        ProgramStruct First()
        {
            // Returns null on an empty cache; the getters turn that into "" or 0 through ?. and
            // ??.
            return m_vPrograms.Count > 0 ? m_vPrograms[0] : null;
        }

        public string GetId()
        {
            // Also gives "" when the first row exists but its sId is null.
            return First()?.sId ?? "";
        }
        public string GetPrinterAddress()
        {
            return First()?.sPrinterAddress ?? "";
        }
        public int GetNetworkDelay()
        {
            // ?. on an int member yields int?, so ?? 0 supplies the default. A stored 0 and a
            // missing row therefore look the same to the caller.
            return First()?.nNetworkDelay ?? 0;
        }
        public int GetNetworkRetryCount()
        {
            return First()?.nNetworkRetryCount ?? 0;
        }
        public int GetInvoiceRedrawDelay()
        {
            return First()?.nInvoiceRedrawDelay ?? 0;
        }
        public int GetUpdateOnStartup()
        {
            return First()?.nUpdateOnStartup ?? 0;
        }
        public string GetUpdateFrequency()
        {
            return First()?.sUpdateFrequency ?? "";
        }

        /// <summary>
        /// Each setter writes the value and sUpdated to the stored row sGUID and to its cached
        /// copy. Nothing is written when no row has that Id.
        /// </summary>
        public void SetPrinterAddressUpdatedNow(string sGUID, string sPrinterAddress, string sUpdated)
        {
            // The store is the source of truth: with no stored row of that Id, the method returns
            // before the cache is touched.
            Program program = MainLib.ProgramDB.GetItem(sGUID);
            if (program == null)
                return;
            program.printeraddress = sPrinterAddress;
            program.Updated = sUpdated;
            // The row is saved before the cache is updated, so if SaveItem throws, the cached copy
            // keeps its old values.
            MainLib.ProgramDB.SaveItem(program);

            // The row may not be cached, for example if it belongs to another login or no fill has
            // run. In that case only the store changes.
            ProgramStruct programStruct = GetFromId(sGUID);
            if (programStruct != null)
            {
                programStruct.sPrinterAddress = sPrinterAddress;
                programStruct.sUpdated = sUpdated;
            }
        }

        public void SetNetworkDelayUpdatedNow(string sGUID, int nNetworkDelay, string sUpdated)
        {
            // Follows the same store-then-cache order as the printer address setter.
            Program program = MainLib.ProgramDB.GetItem(sGUID);
            if (program == null)
                return;
            program.networkdelay = nNetworkDelay;
            program.Updated = sUpdated;
            MainLib.ProgramDB.SaveItem(program);

            ProgramStruct programStruct = GetFromId(sGUID);
            if (programStruct != null)
            {
                programStruct.nNetworkDelay = nNetworkDelay;
                programStruct.sUpdated = sUpdated;
            }
        }

        public void SetNetworkRetryCountUpdatedNow(string sGUID, int nNetworkRetryCount, string sUpdated)
        {
            // Same order: store read, save, then cached copy.
            Program program = MainLib.ProgramDB.GetItem(sGUID);
            if (program == null)
                return;
            program.networkretrycount = nNetworkRetryCount;
            program.Updated = sUpdated;
            MainLib.ProgramDB.SaveItem(program);

            ProgramStruct programStruct = GetFromId(sGUID);
            if (programStruct != null)
            {
                programStruct.nNetworkRetryCount = nNetworkRetryCount;
                programStruct.sUpdated = sUpdated;
            }
        }

        public void SetInvoiceRedrawDelayUpdatedNow(string sGUID, int nInvoiceRedrawDelay, string sUpdated)
        {
            // Same order: store read, save, then cached copy.
            Program program = MainLib.ProgramDB.GetItem(sGUID);
            if (program == null)
                return;
            program.invoiceredrawdelay = nInvoiceRedrawDelay;
            program.Updated = sUpdated;
            MainLib.ProgramDB.SaveItem(program);

            ProgramStruct programStruct = GetFromId(sGUID);
            if (programStruct != null)
            {
                programStruct.nInvoiceRedrawDelay = nInvoiceRedrawDelay;
                programStruct.sUpdated = sUpdated;
            }
        }

        public void SetUpdateOnStartupUpdatedNow(string sGUID, int nUpdateOnStartup, string sUpdated)
        {
            // Same order: store read, save, then cached copy.
            Program program = MainLib.ProgramDB.GetItem(sGUID);
            if (program == null)
                return;
            program.updateonstartup = nUpdateOnStartup;
            program.Updated = sUpdated;
            MainLib.ProgramDB.SaveItem(program);

            ProgramStruct programStruct = GetFromId(sGUID);
            if (programStruct != null)
            {
                programStruct.nUpdateOnStartup = nUpdateOnStartup;
                programStruct.sUpdated = sUpdated;
            }
        }

        public void SetUpdateFrequencyUpdatedNow(string sGUID, string sUpdateFrequency, string sUpdated)
        {
            // Same order: store read, save, then cached copy.
            Program program = MainLib.ProgramDB.GetItem(sGUID);
            if (program == null)
                return;
            program.UpdateFrequency = sUpdateFrequency;
            program.Updated = sUpdated;
            MainLib.ProgramDB.SaveItem(program);

            ProgramStruct programStruct = GetFromId(sGUID);
            if (programStruct != null)
            {
                programStruct.sUpdateFrequency = sUpdateFrequency;
                programStruct.sUpdated = sUpdated;
            }
        }

        ProgramStruct GetFromId(string sGUID)
        {
            // A linear scan by Id where the first match wins. It uses an ordinal comparison and
            // skips rows with a null sId.
            foreach (ProgramStruct programStruct in m_vPrograms)
            {
                if (programStruct.sId != null && programStruct.sId.Equals(sGUID))
                    return programStruct;
            }
            return null;
        }
    }
}
