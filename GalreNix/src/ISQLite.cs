/*
 * Abstracts the platform's SQLite database files. It opens connections and resolves file names,
 * checks for and deletes the master database, and copies layout, master and program databases from
 * resources or the server. It also manages a demo database and images, copies files to an SD
 * folder, writes an external log, and processes downloaded database and image streams. Completion
 * of the SD copies is reported through four events.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using SQLite;

namespace GalreNix
{
	public interface ISQLite
	{
		/// <summary>
		/// The four finished events match by name the four copy-to-SD methods below: database, SQL
		/// file, program and layout.
		/// </summary>
		event EventHandler CopyToSDFinished;
		event EventHandler CopySqlFileToSDFinished;
		event EventHandler CopyProgramToSDFinished;
		event EventHandler CopyLayoutToSDFinished;
		
		/// <summary>
		/// A connection is identified by type, resource id and login name, and
		/// GetConnectionFileName takes the same three values.
		/// </summary>
		SQLiteConnection
			GetConnection(int nType, int nResourceId, string sLoginName);
		string GetConnectionFileName(int nType, int nResourceId, string sLoginName);
        string GetPlatformId();

        /// <summary>
        /// The existence check and deletion take only the type and login name, with no resource id.
        /// </summary>
        bool MasterDatabaseExists(int nType, string sLoginName);
        bool ProgramDatabaseExists();

        void DeleteMasterDatabase(int nType, string sLoginName);

        Task CopyLayoutFromServer(string sLoginName);
		void copyLayoutDatabaseFromResources(int nType, string sLoginName, object AndroidContext = null);
		void copyMasterDSDDatabaseFromResources(string sLoginName, object AndroidContext = null);
		void copyProgramDSDDatabaseFromResources(string sLoginName, object AndroidContext = null);
		Task CheckDemoDatabase(object AndroidContext = null);
		Task ResetDemoDatabase(object AndroidContext = null);
		Task ResetDemoProductImageFiles(System.Collections.Generic.List<ProductImages> listImages, object AndroidContext = null);
		bool DemoDatabaseExist();
		/// <summary>
		/// copyDatabaseToSDFolder returns a Task, while the other three SD copies return void.
		/// </summary>
		Task copyDatabaseToSDFolder(string sLoginName);
		void copySqlFileToSDFolder(string sLoginName);
		void copyProgramDatabaseToSDFolder(string sLoginName);
		void copyLayoutDatabaseToSDFolder(string sLoginName);
		void deleteSqlFileFromFiles(string sLoginName);
		/// <summary>
		/// writeLoggerToExternal takes a format string and params arguments in the style of
		/// String.Format.
		/// </summary>
		void writeLoggerToExternal(String sFormat, params Object[] args);
        void deleteExternalLogger();

        string GetMasterFileName(string sLoginName);
        string GetProgramFileName(string sLoginName);
        string GetLayoutFileName(string sLoginName);

        // Download database Code
        void CleanUpSqliteProcessFiles(string sLoginName);
		/// <summary>
		/// Both process methods take the downloaded data as a MemoryStream together with a
		/// suggested file name.
		/// </summary>
		void ProcessSqliteFile(MemoryStream sqliteZipFileStream, string sBytesName, string sSuggestedFileName, string sLoginName);
		void ProcessProductImageFile(MemoryStream sqliteZipFileStream, string sSuggestedFileName);

	}
}
