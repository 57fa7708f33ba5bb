/*
 * Copies rows between two SQLite databases on Android: a source file in the shared public
 * Documents folder and a destination with the same file name in the app's MyDocuments folder.
 * Callers first open both handles through one of the two open methods. They then work each side
 * through a single prepared-statement slot: prepare, bind (destination only), step, read columns,
 * reset and finalize, and end with CloseImporter. Most wrappers catch SQLiteException, store the
 * message in the shared result string, raise ProcessFailure and return a neutral default. Events
 * and MessagingCenter progress messages let the UI react to a successful open and to import
 * progress.
 */
using Android.Content.PM;
using Android.OS;
using Java.IO;
using SQLite;
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;
using static GalreNix.Core.ImportDatabaseData;

using File = Java.IO.File;

namespace GalreNix.Droid
{
    /// <summary>
    /// Each database has one statement slot, so only one query per side can be active at a time,
    /// and preparing a different query on the same side requires finalizing the current one first.
    /// </summary>
    public class SQLite3Importer_Android : ISQLite3Importer
    {
        /// <summary>
        /// Carries the text "Import FAIL: " followed by the exception message, the same text stored
        /// in m_sResults.
        /// </summary>
        public event EventHandler<string> ProcessFailure;
        /// <summary>
        /// Raised with null event args, only by OpenMasterImporter and only after both databases
        /// opened with an OK result.
        /// </summary>
        public event EventHandler ProcessMasterFile;
        /// <summary>
        /// Raised by ProcessMasterOpenResult only when the last OpenMasterImporter call succeeded.
        /// </summary>
        public event EventHandler ProcessImport;

        /// <summary>
        /// Source handle from the public Documents folder; m_outdb is the destination in
        /// MyDocuments. CloseImporter sets both to null.
        /// </summary>
        SQLitePCL.sqlite3 m_db;
        SQLitePCL.sqlite3 m_outdb;
        /// <summary>
        /// Open results of the source and destination; CloseImporter reads m_result to decide
        /// whether a destination handle was opened.
        /// </summary>
        SQLite3.Result m_result;
        SQLite3.Result m_outResult;
        /// <summary>
        /// Last failure text; each caught exception overwrites it rather than appending to earlier
        /// failures.
        /// </summary>
        string m_sResults;

        /// <summary>
        /// Current prepared statement for each side, or null when none is prepared; the step, reset
        /// and column wrappers check it and return their default value when it is null.
        /// </summary>
        SQLitePCL.sqlite3_stmt m_stmtPrepDB;
        SQLitePCL.sqlite3_stmt m_stmtPrepOutDB;

        /// <summary>
        /// Set to true only after OpenMasterImporter opened both databases; OpenProgramImporter
        /// never changes it.
        /// </summary>
        bool m_bMasterOpenResult;

        public SQLite3Importer_Android()
        {
            // Starting from Misuse keeps CloseImporter from closing a destination handle when no
            // open was ever attempted.
            m_result = SQLite3.Result.Misuse;
            m_outResult = SQLite3.Result.Misuse;
            m_sResults = "";
            m_db = null;
            m_outdb = null;
            m_stmtPrepDB = null;
            m_stmtPrepOutDB = null;
            m_bMasterOpenResult = false;
        }

        /// <summary>
        /// Returns instruction text for the user, not a file-system path; the open methods look for
        /// the source file in the public Documents folder.
        /// </summary>
        public string? GetImportDatabasePath()
        {
            return "Place databases into the Documents Folder Then select Import Databases";
        }
        public string GetResultString()
        {
            return m_sResults;
        }
        public void SetResultString(string sResult)
        {
            m_sResults = sResult;
        }
        /// <summary>
        /// Async counterpart of OpenProgramImporter that reports through events instead of a return
        /// value: ProcessMasterFile on success, ProcessFailure on an exception. For example, with
        /// sFileName "master.db" the source is the public Documents path plus "master.db" and the
        /// destination is the MyDocuments path plus "master.db". If an open returns a non-OK code
        /// without throwing, no event is raised and GetMasterOpenResult stays false.
        /// </summary>
        public async Task OpenMasterImporter(string sFileName)
        {
            // The source folder is the external public Documents directory, whatever the variable
            // name says.
            File DownloadsPath = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDocuments);

            string sPathIn = DownloadsPath.Path;

            string MyDocumentsPath =
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);

            // Cleared before opening so that a failure here does not leave a success flag from an
            // earlier call.
            m_bMasterOpenResult = false;
            // Open the file

            string? sPathOut = Path.Combine(MyDocumentsPath, sFileName);
            string? sPathInPath = Path.Combine(sPathIn, sFileName);
            // Awaiting the short delay returns control to the caller before any database is
            // opened, and the rest of the method runs as a continuation.
            await Task.Delay(10);
            try
            {
                // The destination is opened only if the source opened, so m_outdb is assigned only
                // when m_result is OK.
                m_result = SQLite3.Open(sPathInPath, out m_db);
                if (m_result == SQLite3.Result.OK)
                {
                    m_outResult = SQLite3.Open(sPathOut, out m_outdb);
                    if (m_outResult == SQLite3.Result.OK)
                    {
                        m_bMasterOpenResult = true;
                        ProcessMasterFile?.Invoke(this, null);
                    }
                }
            }
            catch (SQLiteException ex)
            {
                // The exception text gets a fixed prefix, so ProcessFailure listeners and
                // GetResultString readers see the same message.
                m_sResults = "Import FAIL: ";
                m_sResults += ex.Message;
                ProcessFailure?.Invoke(this, m_sResults);
            }
        }
        public bool GetMasterOpenResult()
        {
            return m_bMasterOpenResult;
        }
        /// <summary>
        /// Second step of the master flow: turns the stored open result into a ProcessImport event,
        /// and does nothing when the master open failed or was never attempted.
        /// </summary>
        public void ProcessMasterOpenResult()
        {
            if (m_bMasterOpenResult == true)
            {
                ProcessImport?.Invoke(this, null);
            }
        }
        /// <summary>
        /// Synchronous counterpart of OpenMasterImporter with the same source and destination
        /// paths; it returns true only when both opens report OK, and it raises no success event.
        /// </summary>
        public bool OpenProgramImporter(string sFileName)
        {
            File DownloadsPath = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDocuments);

            string sPathIn = DownloadsPath.Path;

            string MyDocumentsPath =
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);

            // Open the file

            string? sPathOut = Path.Combine(MyDocumentsPath, sFileName);
            string? sPathInPath = Path.Combine(sPathIn, sFileName);

            try
            {
                m_result = SQLite3.Open(sPathInPath, out m_db);
                if (m_result == SQLite3.Result.OK)
                {
                    m_outResult = SQLite3.Open(sPathOut, out m_outdb);
                    if (m_outResult == SQLite3.Result.OK) return true;
                }
            }
            catch (SQLiteException ex)
            {
                m_sResults = "Import FAIL: ";
                m_sResults += ex.Message;
                ProcessFailure?.Invoke(this, m_sResults);
            }

            // Reached when either open returned a non-OK code or an exception was caught; a source
            // handle from a successful open stays assigned until CloseImporter.
            return false;

        }
        /// <summary>
        /// Finalizes both statements before closing, because SQLite refuses to close a connection
        /// that still has unfinalized statements. Afterwards all handles and statement slots are
        /// null, so later step, reset and column calls fall back to their defaults.
        /// </summary>
        public void CloseImporter()
        {
            // Close the importer
            FinalizeDBInput();
            FinalizeOutDBOutput();
            try
            {
                // m_result is the source open result, and the destination is opened only after the
                // source succeeded, so this check skips a destination that was never opened.
                if (m_result == SQLite3.Result.OK) { SQLite3.Close(m_outdb); }
                SQLite3.Close(m_db);
            }
            catch (SQLiteException ex)
            {
                m_sResults = "Import FAIL: ";
                m_sResults += ex.Message;
                ProcessFailure?.Invoke(this, m_sResults);
            }
            m_db = null;
            m_outdb = null;
            m_stmtPrepDB = null;
            m_stmtPrepOutDB = null;
        }
        /// <summary>
        /// Publishes progress through MessagingCenter. Subscribers must listen on the
        /// RefreshImportProgress enum name as the message key; the value arrives unchanged in
        /// Parameter, together with the fixed text "Processing...".
        /// </summary>
        public void SendProgress(double dbPercent)
        {
            MessagingCenter.Send(new NavigationMessage()
            {
                Parameter = dbPercent,
                ParameterMessage = "Processing..."
            }, NavigationMessage.eNavigationMessage.RefreshImportProgress.ToString());
        }
        /// <summary>
        /// Extended codes are more detailed than the basic result; read them right after a failing
        /// call, because the next call on the same handle replaces them.
        /// </summary>
        public SQLite3ExtendedResult GetExtendedErrorCodeDBInput()
        {
            return (SQLite3ExtendedResult)SQLite3.ExtendedErrCode(m_db);
        }
        public SQLite3ExtendedResult GetExtendedErrorCodeOutDBOutput()
        {
            return (SQLite3ExtendedResult)SQLite3.ExtendedErrCode(m_outdb);
        }
        /// <summary>
        /// Returns the most recent error text of the source connection, so m_db must still be open.
        /// </summary>
        public string? GetErrorMessageDBInput()
        {
            return SQLite3.GetErrmsg(m_db);
        }
        public string? GetErrorMessageOutDBOutput()
        {
            return SQLite3.GetErrmsg(m_outdb);
        }
        /// <summary>
        /// Prepares only when the slot is empty. If a statement is already prepared, it returns
        /// false and keeps the old statement, so callers must call FinalizeDBInput before preparing
        /// a different query. An exception is reported through ProcessFailure and also returns
        /// false.
        /// </summary>
        public bool Prepare2DBInput(string sQuery)
        {
            try
            {
                if (m_stmtPrepDB == null)
                {
                    m_stmtPrepDB = SQLite3.Prepare2(m_db, sQuery);
                    if (m_stmtPrepDB == null)
                    {
                        return false;
                    }
                    return true;
                }
            }
            catch (SQLiteException ex)
            {
                m_sResults = "Import FAIL: ";
                m_sResults += ex.Message;
                ProcessFailure?.Invoke(this, m_sResults);
            }
            return false;
        }
        /// <summary>
        /// The same rule applies to the destination statement, which the bind methods target; once
        /// prepared, it can be bound, stepped and reset for each row without preparing again.
        /// </summary>
        public bool Prepare2OutDBOutput(string sQuery)
        {
            try
            {
                if (m_stmtPrepOutDB == null)
                {
                    m_stmtPrepOutDB = SQLite3.Prepare2(m_outdb, sQuery);
                    if (m_stmtPrepOutDB == null)
                    {
                        return false;
                    }
                    return true;
                }
            }
            catch (SQLiteException ex)
            {
                m_sResults = "Import FAIL: ";
                m_sResults += ex.Message;
                ProcessFailure?.Invoke(this, m_sResults);
            }
            return false;
        }
        /// <summary>
        /// Advances the source statement by one row; SQLite returns a row result for each available
        /// row and a done result at the end, and columns are read between steps. A missing
        /// statement or an exception yields Error.
        /// </summary>
        public SQLite3Result StepDBInput()
        {
            try
            {
                if (m_stmtPrepDB != null)
                {
                    // The native result code is cast by numeric value to the interface's own
                    // result enum.
                    return (SQLite3Result)SQLite3.Step(m_stmtPrepDB);
                }
            }
            catch (SQLiteException ex)
            {
                m_sResults = "Import FAIL: ";
                m_sResults += ex.Message;
                ProcessFailure?.Invoke(this, m_sResults);
            }
            return SQLite3Result.Error;
        }
        public SQLite3Result StepOutDBOutput()
        {
            try
            {
                if (m_stmtPrepOutDB != null)
                {
                    return (SQLite3Result)SQLite3.Step(m_stmtPrepOutDB);
                }
            }
            catch (SQLiteException ex)
            {
                m_sResults = "Import FAIL: ";
                m_sResults += ex.Message;
                ProcessFailure?.Invoke(this, m_sResults);
            }
            return SQLite3Result.Error;
        }
        /// <summary>
        /// Releases the source statement and empties the slot, which is what lets Prepare2DBInput
        /// accept a new query; it does nothing when the slot is already empty.
        /// </summary>
        public void FinalizeDBInput()
        {
            try
            {
                if (m_stmtPrepDB != null)
                {
                    SQLite3.Finalize(m_stmtPrepDB);
                    m_stmtPrepDB = null;
                }
            }
            catch (SQLiteException ex)
            {
                m_sResults = "Import FAIL: ";
                m_sResults += ex.Message;
                ProcessFailure?.Invoke(this, m_sResults);
            }
        }
        public void FinalizeOutDBOutput()
        {
            try
            {
                if (m_stmtPrepOutDB != null)
                {
                    SQLite3.Finalize(m_stmtPrepOutDB);
                    m_stmtPrepOutDB = null;
                }
            }
            catch (SQLiteException ex)
            {
                m_sResults = "Import FAIL: ";
                m_sResults += ex.Message;
                ProcessFailure?.Invoke(this, m_sResults);
            }
        }
        /// <summary>
        /// Column count of the current source statement, or 0 when none is prepared, so a loop over
        /// the columns runs no iterations in that case.
        /// </summary>
        public int GetColumnCountDBInput()
        {
            try
            {
                if (m_stmtPrepDB != null)
                {
                    return SQLite3.ColumnCount(m_stmtPrepDB);
                }
            }
            catch (SQLiteException ex)
            {
                m_sResults = "Import FAIL: ";
                m_sResults += ex.Message;
                ProcessFailure?.Invoke(this, m_sResults);
            }
            return 0;
        }
        public int GetColumnCountOutDBOutput()
        {
            try
            {
                if (m_stmtPrepOutDB != null)
                {
                    return SQLite3.ColumnCount(m_stmtPrepOutDB);
                }
            }
            catch (SQLiteException ex)
            {
                m_sResults = "Import FAIL: ";
                m_sResults += ex.Message;
                ProcessFailure?.Invoke(this, m_sResults);
            }
            return 0;
        }
        /// <summary>
        /// Column indices start at 0 and run below GetColumnCountDBInput; the method returns an
        /// empty string when no statement is prepared.
        /// </summary>
        public string? GetColumnNameDBInput(int nIndex)
        {
            try
            {
                if (m_stmtPrepDB != null)
                {
                    return SQLite3.ColumnName(m_stmtPrepDB, nIndex);
                }
            }
            catch (SQLiteException ex)
            {
                m_sResults = "Import FAIL: ";
                m_sResults += ex.Message;
                ProcessFailure?.Invoke(this, m_sResults);
            }
            return "";
        }
        public string? GetColumnNameOutDBOutput(int nIndex)
        {
            try
            {
                if (m_stmtPrepOutDB != null)
                {
                    return SQLite3.ColumnName(m_stmtPrepOutDB, nIndex);
                }
            }
            catch (SQLiteException ex)
            {
                m_sResults = "Import FAIL: ";
                m_sResults += ex.Message;
                ProcessFailure?.Invoke(this, m_sResults);
            }
            return "";
        }
        /// <summary>
        /// Reports the storage type of the value in the current row, which can differ from row to
        /// row in SQLite, so call it after a step returns a row. Error covers both a missing
        /// statement and an exception.
        /// </summary>
        public SQLite3ColType GetColumnTypeDBInput(int nIndex)
        {
            try
            {
                if (m_stmtPrepDB != null)
                {
                    return (SQLite3ColType)SQLite3.ColumnType(m_stmtPrepDB, nIndex);
                }
            }
            catch (SQLiteException ex)
            {
                m_sResults = "Import FAIL: ";
                m_sResults += ex.Message;
                ProcessFailure?.Invoke(this, m_sResults);
            }
            return SQLite3ColType.Error;
        }
        public SQLite3ColType GetColumnTypeOutDBOutput(int nIndex)
        {
            try
            {
                if (m_stmtPrepOutDB != null)
                {
                    return (SQLite3ColType)SQLite3.ColumnType(m_stmtPrepOutDB, nIndex);
                }
            }
            catch (SQLiteException ex)
            {
                m_sResults = "Import FAIL: ";
                m_sResults += ex.Message;
                ProcessFailure?.Invoke(this, m_sResults);
            }
            return SQLite3ColType.Error;
        }
        /// <summary>
        /// Reads the current row's column as text; SQLite converts numeric values to their text
        /// form.
        /// </summary>
        public string? GetColumnStringDBInput(int nIndex)
        {
            try
            {
                if (m_stmtPrepDB != null)
                {
                    return SQLite3.ColumnString(m_stmtPrepDB, nIndex);
                }
            }
            catch (SQLiteException ex)
            {
                m_sResults = "Import FAIL: ";
                m_sResults += ex.Message;
                ProcessFailure?.Invoke(this, m_sResults);
            }
            return "";
        }
        public string? GetColumnStringOutDBOutput(int nIndex)
        {
            try
            {
                if (m_stmtPrepOutDB != null)
                {
                    return SQLite3.ColumnString(m_stmtPrepOutDB, nIndex);
                }
            }
            catch (SQLiteException ex)
            {
                m_sResults = "Import FAIL: ";
                m_sResults += ex.Message;
                ProcessFailure?.Invoke(this, m_sResults);
            }
            return "";
        }
        /// <summary>
        /// Reads the column as a 32-bit integer. The 0 fallback looks the same as a stored zero, so
        /// check GetColumnTypeDBInput when a missing value matters.
        /// </summary>
        public int GetColumnIntegerDBInput(int nIndex)
        {
            try
            {
                if (m_stmtPrepDB != null)
                {
                    return SQLite3.ColumnInt(m_stmtPrepDB, nIndex);
                }
            }
            catch (SQLiteException ex)
            {
                m_sResults = "Import FAIL: ";
                m_sResults += ex.Message;
                ProcessFailure?.Invoke(this, m_sResults);
            }
            return 0;
        }
        public int GetColumnIntegerOutDBOutput(int nIndex)
        {
            try
            {
                if (m_stmtPrepOutDB != null)
                {
                    return SQLite3.ColumnInt(m_stmtPrepOutDB, nIndex);
                }
            }
            catch (SQLiteException ex)
            {
                m_sResults = "Import FAIL: ";
                m_sResults += ex.Message;
                ProcessFailure?.Invoke(this, m_sResults);
            }
            return 0;
        }
        /// <summary>
        /// 64-bit variant for values outside the 32-bit range, such as 3000000000, which
        /// GetColumnIntegerDBInput cannot represent.
        /// </summary>
        public long GetColumnInt64DBInput(int nIndex)
        {
            try
            {
                if (m_stmtPrepDB != null)
                {
                    return SQLite3.ColumnInt64(m_stmtPrepDB, nIndex);
                }
            }
            catch (SQLiteException ex)
            {
                m_sResults = "Import FAIL: ";
                m_sResults += ex.Message;
                ProcessFailure?.Invoke(this, m_sResults);
            }
            return 0;
        }
        public long GetColumnInt64OutDBOutput(int nIndex)
        {
            try
            {
                if (m_stmtPrepOutDB != null)
                {
                    return SQLite3.ColumnInt64(m_stmtPrepOutDB, nIndex);
                }
            }
            catch (SQLiteException ex)
            {
                m_sResults = "Import FAIL: ";
                m_sResults += ex.Message;
                ProcessFailure?.Invoke(this, m_sResults);
            }
            return 0;
        }
        public double GetColumnDoubleDBInput(int nIndex)
        {
            try
            {
                if (m_stmtPrepDB != null)
                {
                    return SQLite3.ColumnDouble(m_stmtPrepDB, nIndex);
                }
            }
            catch (SQLiteException ex)
            {
                m_sResults = "Import FAIL: ";
                m_sResults += ex.Message;
                ProcessFailure?.Invoke(this, m_sResults);
            }
            return 0;
        }
        public double GetColumnDoubleOutDBOutput(int nIndex)
        {
            try
            {
                if (m_stmtPrepOutDB != null)
                {
                    return SQLite3.ColumnDouble(m_stmtPrepOutDB, nIndex);
                }
            }
            catch (SQLiteException ex)
            {
                m_sResults = "Import FAIL: ";
                m_sResults += ex.Message;
                ProcessFailure?.Invoke(this, m_sResults);
            }
            return 0;
        }
        /// <summary>
        /// Call the bind methods only after a successful Prepare2OutDBOutput; they use the
        /// destination slot directly, do not report through ProcessFailure, and return the raw
        /// SQLite result code. Parameter indices start at 1, unlike column indices, which start at
        /// 0.
        /// </summary>
        public int DatabaseBindTextOutDBOutput(int nIndex, string sValue)
        {
            return SQLite3.BindText(m_stmtPrepOutDB, nIndex, sValue, sValue.Length, (System.IntPtr)0);
        }
        public int DatabaseBindIntegerOutDBOutput(int nIndex, int nValue)
        {
            return SQLite3.BindInt(m_stmtPrepOutDB, nIndex, nValue);
        }
        public int DatabaseBindInt64OutDBOutput(int nIndex, long lValue)
        {
            return SQLite3.BindInt64(m_stmtPrepOutDB, nIndex, lValue);
        }
        public int DatabaseBindDoubleOutDBOutput(int nIndex, double dbValue)
        {
            return SQLite3.BindDouble(m_stmtPrepOutDB, nIndex, dbValue);
        }
        /// <summary>
        /// Binds SQL NULL, which fits source columns whose type reports null.
        /// </summary>
        public int DatabaseBindNullOutDBOutput(int nIndex)
        {
            return SQLite3.BindNull(m_stmtPrepOutDB, nIndex);
        }
        /// <summary>
        /// Rewinds the source statement so it can run again from its first row; bound values are
        /// kept.
        /// </summary>
        public SQLite3Result ResetDBInput()
        {
            try
            {
                if (m_stmtPrepDB != null)
                {
                    return (SQLite3Result)SQLite3.Reset(m_stmtPrepDB);
                }
            }
            catch (SQLiteException ex)
            {
                m_sResults = "Import FAIL: ";
                m_sResults += ex.Message;
                ProcessFailure?.Invoke(this, m_sResults);
            }
            return SQLite3Result.Error;
        }
        /// <summary>
        /// Rewinds the destination statement after a step, so the next row can be bound and stepped
        /// without preparing again; earlier bound values remain until they are bound again.
        /// </summary>
        public SQLite3Result ResetOutDBOutput()
        {
            try
            {
                if (m_stmtPrepOutDB != null)
                {
                    return (SQLite3Result)SQLite3.Reset(m_stmtPrepOutDB);
                }
            }
            catch (SQLiteException ex)
            {
                m_sResults = "Import FAIL: ";
                m_sResults += ex.Message;
                ProcessFailure?.Invoke(this, m_sResults);
            }
            return SQLite3Result.Error;
        }


    }
}
