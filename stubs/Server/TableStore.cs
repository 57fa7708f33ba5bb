// Part of GalreNix.Server, the stand-in for the company back end (Program.cs): the back end's
// tables, kept as JSON files in the data folder.
using System.Globalization;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GalreNix.Server
{
    /// <summary>
    /// The rows of every table, one JSON file per table in the data folder (Customer.json holds a
    /// JSON array of Customer rows). A table with no file has no rows. On first start each seed
    /// file is copied in, its dates relative to today made real (ResolveTodayDates), when the data
    /// folder has no file of that name.
    /// </summary>
    public class TableStore
    {
        public const string DATE_FORMAT = "yyyy-MM-ddTHH:mm:ss";
        const string SYNC_STATUS_TABLE = "Radius360SyncStatus";
        const string TODAY = "@today";
        static readonly Regex s_TodayDate = new Regex(@"^@today([+-]\d+)?(?:T(\d\d:\d\d:\d\d))?$");

        readonly string m_sDir;
        readonly object m_lock = new object();
        readonly Dictionary<string, List<JObject>> m_Tables = new Dictionary<string, List<JObject>>(StringComparer.OrdinalIgnoreCase);

        public TableStore(string sDataDir, string sSeedDir)
        {
            m_sDir = sDataDir;
            Directory.CreateDirectory(m_sDir);
            if (Directory.Exists(sSeedDir))
            {
                foreach (string sSeed in Directory.GetFiles(sSeedDir, "*.json"))
                {
                    string sTarget = Path.Combine(m_sDir, Path.GetFileName(sSeed));
                    if (!File.Exists(sTarget))
                    {
                        File.WriteAllText(sTarget, ResolveTodayDates(File.ReadAllText(sSeed)));
                    }
                }
            }
            foreach (string sFile in Directory.GetFiles(m_sDir, "*.json"))
            {
                string sTable = TableNames.Resolve(Path.GetFileNameWithoutExtension(sFile));
                if (sTable == null)
                {
                    continue;
                }
                m_Tables[sTable] = JArray.Parse(File.ReadAllText(sFile)).OfType<JObject>().ToList();
            }
        }

        /// <summary>
        /// Seed dates of the days around the first start: a value "@today", "@today+N" or
        /// "@today-N", with or without "Thh:mm:ss", becomes that day of this machine (N days on or
        /// back) at that time, and the row's field of the same name with an "l" in front gets the
        /// date's ticks, as the client keeps them.
        /// </summary>
        static string ResolveTodayDates(string sJson)
        {
            if (!sJson.Contains(TODAY))
            {
                return sJson;
            }
            JArray jaRows = JArray.Parse(sJson);
            foreach (JObject joRow in jaRows.OfType<JObject>())
            {
                foreach (JProperty jp in joRow.Properties().ToList())
                {
                    Match m = jp.Value.Type == JTokenType.String ? s_TodayDate.Match((string)jp.Value) : Match.Empty;
                    if (!m.Success)
                    {
                        continue;
                    }
                    DateTime dt = DateTime.Today.AddDays(m.Groups[1].Success ? int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) : 0);
                    if (m.Groups[2].Success)
                    {
                        dt = dt.Add(TimeSpan.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture));
                    }
                    jp.Value = dt.ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
                    if (joRow.ContainsKey("l" + jp.Name))
                    {
                        joRow["l" + jp.Name] = dt.Ticks;
                    }
                }
            }
            return jaRows.ToString(Formatting.Indented);
        }

        public IEnumerable<string> TableNamesWithRows()
        {
            lock (m_lock)
            {
                return m_Tables.Where(t => t.Value.Count > 0).Select(t => t.Key).OrderBy(t => t).ToList();
            }
        }

        /// <summary>Copies of every row of the table; empty for a table that has none.</summary>
        public List<JObject> GetRows(string sTable)
        {
            lock (m_lock)
            {
                if (!m_Tables.TryGetValue(sTable, out List<JObject> lstRows))
                {
                    return new List<JObject>();
                }
                return lstRows.Select(r => (JObject)r.DeepClone()).ToList();
            }
        }

        /// <summary>
        /// Stores each row by its Id (or id): a new Id is added, a known one has the row's fields
        /// written over the stored row. The client's internal fields (m_*) are dropped, Editted is
        /// set to 0 and Updated to now. Rows without an Id are left out. Returns copies of the
        /// stored rows.
        /// </summary>
        public List<JObject> Upsert(string sTable, IEnumerable<JObject> rows)
        {
            DateTime dtNow = DateTime.UtcNow;
            dtNow = new DateTime(dtNow.Ticks - dtNow.Ticks % TimeSpan.TicksPerSecond, DateTimeKind.Utc);
            string sNow = dtNow.ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
            List<JObject> lstStored = new List<JObject>();
            lock (m_lock)
            {
                if (!m_Tables.TryGetValue(sTable, out List<JObject> lstRows))
                {
                    lstRows = new List<JObject>();
                    m_Tables[sTable] = lstRows;
                }
                foreach (JObject joIn in rows)
                {
                    string sId = KeyOf(joIn);
                    if (string.IsNullOrEmpty(sId))
                    {
                        continue;
                    }
                    JObject joRow = lstRows.FirstOrDefault(r => string.Equals(KeyOf(r), sId, StringComparison.OrdinalIgnoreCase));
                    if (joRow == null)
                    {
                        joRow = new JObject();
                        lstRows.Add(joRow);
                    }
                    foreach (JProperty jp in joIn.Properties())
                    {
                        if (!jp.Name.StartsWith("m_", StringComparison.Ordinal))
                        {
                            joRow[jp.Name] = jp.Value.DeepClone();
                        }
                    }
                    joRow["Editted"] = 0;
                    joRow["Updated"] = sNow;
                    if (joRow.ContainsKey("lUpdated"))
                    {
                        joRow["lUpdated"] = dtNow.Ticks;
                    }
                    lstStored.Add((JObject)joRow.DeepClone());
                }
                if (lstStored.Count > 0)
                {
                    Save(sTable);
                    TouchSyncStatus(sTable, lstStored.Count, sNow, dtNow.Ticks);
                }
            }
            return lstStored;
        }

        /// <summary>The row key: "Id" on most entities, "id" on the few without a GUID Id.</summary>
        public static string KeyOf(JObject joRow)
        {
            JToken jt = joRow.GetValue("Id", StringComparison.OrdinalIgnoreCase);
            return (jt == null || jt.Type == JTokenType.Null) ? null : jt.ToString();
        }

        /// <summary>The row's "Updated" as UTC, or null when it has none that can be read.</summary>
        public static DateTime? UpdatedOf(JObject joRow)
        {
            string sUpdated = (string)joRow["Updated"];
            if (!string.IsNullOrEmpty(sUpdated)
                && DateTime.TryParse(sUpdated, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out DateTime dt))
            {
                return dt;
            }
            return null;
        }

        /// <summary>The sync-status rows naming this table now say that it changed.</summary>
        void TouchSyncStatus(string sTable, int nRows, string sNow, long lNow)
        {
            if (string.Equals(sTable, SYNC_STATUS_TABLE, StringComparison.OrdinalIgnoreCase)
                || !m_Tables.TryGetValue(SYNC_STATUS_TABLE, out List<JObject> lstStatus))
            {
                return;
            }
            bool bChanged = false;
            foreach (JObject joStatus in lstStatus)
            {
                if (string.Equals(TableNames.Resolve((string)joStatus["TableName"]), sTable, StringComparison.OrdinalIgnoreCase))
                {
                    joStatus["LastModified"] = sNow;
                    joStatus["LastRun"] = sNow;
                    joStatus["Info"] = "Rows received: " + nRows;
                    joStatus["Updated"] = sNow;
                    joStatus["lUpdated"] = lNow;
                    bChanged = true;
                }
            }
            if (bChanged)
            {
                Save(SYNC_STATUS_TABLE);
            }
        }

        void Save(string sTable)
        {
            string sFile = Path.Combine(m_sDir, sTable + ".json");
            string sTemp = sFile + ".tmp";
            File.WriteAllText(sTemp, JsonConvert.SerializeObject(m_Tables[sTable], Formatting.Indented));
            File.Move(sTemp, sFile, true);
        }
    }
}
