using System;
using System.Collections.Generic;
using System.Text;

namespace GalreNix
{
    /// <summary>
    /// Piece of Radius360XQuery: removing rows that a sync wrote twice.
    /// </summary>
    public partial class Radius360XQuery
    {
        /// <summary>
        /// Deletes the duplicate rows of target_table: rows that agree on col1, and on col2 and col3
        /// when they are given, are one row, and only the one written last is kept. The names are
        /// put in the SQL as they are given; the values of each duplicate group go in as
        /// parameters. HttpClientController.ResetDuplicateTable calls it.
        /// </summary>
        public void ResetTable(string target_table, string col1, string col2, string col3)
        {
            try
            {
                List<string> vsCols = new List<string>();
                vsCols.Add(col1);
                if (!string.IsNullOrEmpty(col2))
                {
                    vsCols.Add(col2);
                }
                if (!string.IsNullOrEmpty(col3))
                {
                    vsCols.Add(col3);
                }

                // One ResetTableCol per group of duplicates, with the group's values.
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("SELECT ");
                for (int i = 0; i < vsCols.Count; i++)
                {
                    if (i > 0)
                    {
                        stringBuilder.Append(", ");
                    }
                    stringBuilder.Append(vsCols[i]);
                    stringBuilder.Append(" AS Col");
                    stringBuilder.Append((i + 1).ToString());
                    stringBuilder.Append("Id");
                }
                stringBuilder.Append(" FROM ");
                stringBuilder.Append(target_table);
                stringBuilder.Append(" GROUP BY ");
                stringBuilder.Append(string.Join(", ", vsCols));
                stringBuilder.Append(" HAVING COUNT(*) > 1;");
                List<ResetTableCol> duplicates = MainDefinitions.SalesCallsDB.ExecuteCommand<ResetTableCol>(stringBuilder.ToString());

                // "IS ?" matches a NULL value too, as GROUP BY does.
                StringBuilder whereBuilder = new StringBuilder();
                for (int i = 0; i < vsCols.Count; i++)
                {
                    if (i > 0)
                    {
                        whereBuilder.Append(" AND ");
                    }
                    whereBuilder.Append(vsCols[i]);
                    whereBuilder.Append(" IS ?");
                }
                string sWhere = whereBuilder.ToString();
                string sDelete = "DELETE FROM " + target_table + " WHERE " + sWhere
                    + " AND rowid NOT IN (SELECT MAX(rowid) FROM " + target_table + " WHERE " + sWhere + ");";

                foreach (ResetTableCol duplicate in duplicates)
                {
                    List<object> values = new List<object>();
                    values.Add(duplicate.Col1Id);
                    if (vsCols.Count > 1)
                    {
                        values.Add(duplicate.Col2Id);
                    }
                    if (vsCols.Count > 2)
                    {
                        values.Add(duplicate.Col3Id);
                    }
                    // The group's values once for the rows to delete and once for the row kept.
                    List<object> args = new List<object>(values);
                    args.AddRange(values);
                    MainDefinitions.SalesCallsDB.ExecuteNonQuery(sDelete, args.ToArray());
                }
            }
            catch (Exception e)
            {
                Logger.LogError("Radius360XQuery", "ResetTable {0} Exception: {1}", target_table, e.Message);
            }
        }
    }
}
