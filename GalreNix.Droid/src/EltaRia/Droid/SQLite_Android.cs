/*
 * Maps a database type and a login to a file in the app's files folder and opens sqlite-net
 * connections on that file. It also manages the files around those databases: it resets them to
 * empty ones, copies the demo master database from a raw resource, and copies files out to public
 * storage. Downloaded zips are unpacked into a Process subfolder, and pictures into an Images
 * subfolder. Every path is rebuilt through GetFolder on each call, and GetFolder also creates the
 * folder. The only state kept is the log lock and the four completion events, and the demo login's
 * master file is what marks demo data as installed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using Android.Content;
using GalreNix;
using SQLite;

namespace EltaRia.Droid
{
    /// <summary>
    /// Keeps the layout (1), master (2) and program (3) databases in the app's files folder. The
    /// layout and master files are per login; the program file is shared. Copies "to the SD
    /// folder" go to the public Documents directory, where SQLite3Importer_Android reads them;
    /// the external log goes to the External folder beside the databases. The app ships one
    /// database resource, the demo master database (Resources/raw/master_dsd.db); the layout and
    /// program copies from resources leave an empty database whose tables the stores create on
    /// first open.
    /// </summary>
    public class SQLite_Android : ISQLite
    {
        /// <summary>
        /// Type numbers passed as nType; GetFileName sends LAYOUT and PROGRAM to their own files,
        /// and any other number, MASTER included, to the master file.
        /// </summary>
        public const int LAYOUT = 1;
        public const int MASTER = 2;
        public const int PROGRAM = 3;
        const string FILE_EXT = ".sqlite";
        const string IMAGES_FOLDER_NAME = "Images";
        const string EXTERNAL_FOLDER_NAME = "External";
        const string PROCESS_FOLDER_NAME = "Process";
        const string EXTERNAL_LOG_NAME = "GalreNixLog.txt";
        const string DEMO_USER_NAME = "demo";

        /// <summary>
        /// Static, so every instance appends to and deletes the shared log file one call at a time.
        /// </summary>
        static readonly object mg_oLogLocker = new object();

        /// <summary>
        /// Each is raised by CopyToExternal after its copy, whether or not the source file existed,
        /// so a handler cannot tell a copy from a skip.
        /// </summary>
        public event EventHandler CopyToSDFinished;
        public event EventHandler CopySqlFileToSDFinished;
        public event EventHandler CopyProgramToSDFinished;
        public event EventHandler CopyLayoutToSDFinished;

        string GetFolder(string sSubFolder = null)
        {
            // The files folder, as SQLiteFiles_Droid.GetFileLocation gives it.
            string sFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            if (sSubFolder != null)
                sFolder = Path.Combine(sFolder, sSubFolder);
            // CreateDirectory does nothing when the folder is already there, so callers never need
            // to check before writing into it.
            Directory.CreateDirectory(sFolder);
            return sFolder;
        }

        public string GetMasterFileName(string sLoginName)
        {
            // For example, the login "demo" gives "master_demo.sqlite".
            return "master_" + sLoginName + FILE_EXT;
        }

        public string GetProgramFileName(string sLoginName)
        {
            // The name comes from Radius360XGlobal, not from the login, so every login gets the
            // same program file.
            return new Radius360XGlobal().DatabaseFileNames.program + FILE_EXT;
        }

        public string GetLayoutFileName(string sLoginName)
        {
            return "layout_" + sLoginName + FILE_EXT;
        }

        /// <summary>
        /// For example, (LAYOUT, "demo") gives "layout_demo.sqlite" and (MASTER, "demo") gives
        /// "master_demo.sqlite".
        /// </summary>
        string GetFileName(int nType, string sLoginName)
        {
            switch (nType)
            {
                case LAYOUT:
                    return GetLayoutFileName(sLoginName);
                case PROGRAM:
                    return GetProgramFileName(sLoginName);
                default:
                    return GetMasterFileName(sLoginName);
            }
        }

        public string GetConnectionFileName(int nType, int nResourceId, string sLoginName)
        {
            return Path.Combine(GetFolder(), GetFileName(nType, sLoginName));
        }

        public SQLiteConnection GetConnection(int nType, int nResourceId, string sLoginName)
        {
            // In sqlite-net the second argument stores DateTime values as ticks; the connection
            // creates the file when it is missing, and the caller owns and must close it.
            return new SQLiteConnection(GetConnectionFileName(nType, nResourceId, sLoginName), true);
        }

        public string GetPlatformId()
        {
            return "Android";
        }

        public bool MasterDatabaseExists(int nType, string sLoginName)
        {
            // Only checks that the file exists, so an empty file created by ResetToEmptyDatabase
            // also counts.
            return File.Exists(GetConnectionFileName(nType, -1, sLoginName));
        }

        public bool ProgramDatabaseExists()
        {
            return File.Exists(GetConnectionFileName(PROGRAM, -1, ""));
        }

        public void DeleteMasterDatabase(int nType, string sLoginName)
        {
            string sPath = GetConnectionFileName(nType, -1, sLoginName);
            // A missing file is not an error; the call then does nothing.
            if (File.Exists(sPath))
                File.Delete(sPath);
        }

        /// <summary>
        /// Puts an empty database in place of the one in the files folder.
        /// </summary>
        void ResetToEmptyDatabase(int nType, string sLoginName)
        {
            // The file must be deleted first: opening a connection on an existing file would keep
            // its data, while on a missing file it creates an empty one.
            DeleteMasterDatabase(nType, sLoginName);
            // The connection is closed at once because only the new empty file is wanted here.
            GetConnection(nType, -1, sLoginName).Close();
        }

        public Task CopyLayoutFromServer(string sLoginName)
        {
            copyLayoutDatabaseFromResources(LAYOUT, sLoginName);
            return Task.CompletedTask;
        }

        public void copyLayoutDatabaseFromResources(int nType, string sLoginName, object AndroidContext = null)
        {
            ResetToEmptyDatabase(nType, sLoginName);
        }

        public void copyMasterDSDDatabaseFromResources(string sLoginName, object AndroidContext = null)
        {
            // AndroidContext must be an Android Context, or the cast throws; File.Create replaces
            // any existing master file of the login with the resource bytes.
            using (Stream input = ((Context)AndroidContext).Resources.OpenRawResource(GalreNix.Droid.Resource.Raw.master_dsd))
            using (FileStream output = File.Create(GetConnectionFileName(MASTER, -1, sLoginName)))
                input.CopyTo(output);
        }

        public void copyProgramDSDDatabaseFromResources(string sLoginName, object AndroidContext = null)
        {
            ResetToEmptyDatabase(PROGRAM, sLoginName);
        }

        public Task CheckDemoDatabase(object AndroidContext = null)
        {
            // Copies only when the demo master file is absent, so existing demo data survives;
            // ResetDemoDatabase overwrites it unconditionally.
            if (!DemoDatabaseExist())
                copyMasterDSDDatabaseFromResources(DEMO_USER_NAME, AndroidContext);
            return Task.CompletedTask;
        }

        public Task ResetDemoDatabase(object AndroidContext = null)
        {
            copyMasterDSDDatabaseFromResources(DEMO_USER_NAME, AndroidContext);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Deletes the image files of these records; the app ships none to put back.
        /// </summary>
        public Task ResetDemoProductImageFiles(List<ProductImages> listImages, object AndroidContext = null)
        {
            string sImages = GetFolder(IMAGES_FOLDER_NAME);
            if (listImages != null)
                foreach (ProductImages image in listImages)
                {
                    // GetFileName strips any folders from the stored name, so only files directly
                    // in Images are touched; a null name gives the Images folder itself, which
                    // File.Exists reports as missing, so nothing is deleted.
                    string sPath = Path.Combine(sImages, Path.GetFileName(image.FileName ?? ""));
                    if (File.Exists(sPath))
                        File.Delete(sPath);
                }
            return Task.CompletedTask;
        }

        public bool DemoDatabaseExist()
        {
            return MasterDatabaseExists(MASTER, DEMO_USER_NAME);
        }

        void CopyToExternal(string sPath, EventHandler finished)
        {
            // Copies go to the public Documents folder, and a file already copied there under the
            // same name is replaced.
            string sFolder = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDocuments).Path;
            Directory.CreateDirectory(sFolder);
            if (File.Exists(sPath))
                File.Copy(sPath, Path.Combine(sFolder, Path.GetFileName(sPath)), true);
            finished?.Invoke(this, EventArgs.Empty);
        }

        public Task copyDatabaseToSDFolder(string sLoginName)
        {
            // Runs on the thread pool, so CopyToSDFinished fires on a background thread; the other
            // copies run and raise their events on the caller's thread.
            return Task.Run(() => CopyToExternal(GetConnectionFileName(MASTER, -1, sLoginName), CopyToSDFinished));
        }

        public void copySqlFileToSDFolder(string sLoginName)
        {
            // Copies the Process-folder file that carries the login's master file name, not the
            // master database itself.
            CopyToExternal(Path.Combine(GetFolder(PROCESS_FOLDER_NAME), GetMasterFileName(sLoginName)), CopySqlFileToSDFinished);
        }

        public void copyProgramDatabaseToSDFolder(string sLoginName)
        {
            CopyToExternal(GetConnectionFileName(PROGRAM, -1, sLoginName), CopyProgramToSDFinished);
        }

        public void copyLayoutDatabaseToSDFolder(string sLoginName)
        {
            CopyToExternal(GetConnectionFileName(LAYOUT, -1, sLoginName), CopyLayoutToSDFinished);
        }

        public void deleteSqlFileFromFiles(string sLoginName)
        {
            string sPath = Path.Combine(GetFolder(PROCESS_FOLDER_NAME), GetMasterFileName(sLoginName));
            if (File.Exists(sPath))
                File.Delete(sPath);
        }

        public void writeLoggerToExternal(String sFormat, params Object[] args)
        {
            // Formats with String.Format, so braces in sFormat must match args; each call appends
            // one line.
            lock (mg_oLogLocker)
                File.AppendAllText(Path.Combine(GetFolder(EXTERNAL_FOLDER_NAME), EXTERNAL_LOG_NAME), String.Format(sFormat, args) + Environment.NewLine);
        }

        public void deleteExternalLogger()
        {
            lock (mg_oLogLocker)
                File.Delete(Path.Combine(GetFolder(EXTERNAL_FOLDER_NAME), EXTERNAL_LOG_NAME));
        }

        public void CleanUpSqliteProcessFiles(string sLoginName)
        {
            // Deletes every file in Process for all logins, not only sLoginName's; subfolders are
            // left alone.
            foreach (string sPath in Directory.GetFiles(GetFolder(PROCESS_FOLDER_NAME)))
                File.Delete(sPath);
        }

        /// <summary>
        /// Unzips the first entry of the stream into the process folder, under the suggested name.
        /// A full database (BYTES_DATABASE) then becomes the login's master database.
        /// </summary>
        public void ProcessSqliteFile(MemoryStream sqliteZipFileStream, string sBytesName, string sSuggestedFileName, string sLoginName)
        {
            // GetFileName drops any folder part of the suggested name, so the output always lands
            // directly in Process.
            string sOutPath = Path.Combine(GetFolder(PROCESS_FOLDER_NAME), Path.GetFileName(sSuggestedFileName));
            // The stream is rewound because the caller may have just written it; leaveOpen keeps
            // the caller's MemoryStream usable after the archive is disposed.
            sqliteZipFileStream.Position = 0;
            using (ZipArchive zip = new ZipArchive(sqliteZipFileStream, ZipArchiveMode.Read, true))
                if (zip.Entries.Count > 0)
                    zip.Entries[0].ExtractToFile(sOutPath, true);
            if (sBytesName == "BYTES_DATABASE" && File.Exists(sOutPath))
                new HighSpeedSqlite().ProcessFullDatabaseSqliteFile(GetFolder(), GetMasterFileName(sLoginName), sOutPath);
        }

        /// <summary>
        /// Unzips every image of the stream into the images folder.
        /// </summary>
        public void ProcessProductImageFile(MemoryStream sqliteZipFileStream, string sSuggestedFileName)
        {
            string sImages = GetFolder(IMAGES_FOLDER_NAME);
            // Rewound for the same reason as in ProcessSqliteFile.
            sqliteZipFileStream.Position = 0;
            using (ZipArchive zip = new ZipArchive(sqliteZipFileStream, ZipArchiveMode.Read, true))
                foreach (ZipArchiveEntry entry in zip.Entries)
                    if (entry.Name.Length > 0)
                        entry.ExtractToFile(Path.Combine(sImages, entry.Name), true);
        }
    }
}
