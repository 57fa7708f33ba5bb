/*
 * Gives shared code statement-level access to two SQLite databases at once: an input and an
 * output. Rows can be read from the input and written to the output. Each operation comes as a
 * DBInput and an OutDBOutput pair: prepare, step, read column count, name, type and value, reset
 * and finalize. Binding exists only on the output side. A master file is opened asynchronously and
 * a program file synchronously, and failure, master-file and import progress are raised as events.
 */
using System;
using System.Threading.Tasks;
using GalreNix.Core;

namespace GalreNix
{
	public interface ISQLite3Importer
	{
		/// <summary>
		/// ProcessFailure carries a string payload, while the other two events carry none.
		/// </summary>
		event EventHandler<string> ProcessFailure;
        event EventHandler ProcessMasterFile;
        event EventHandler ProcessImport;
        string GetImportDatabasePath();

		string GetResultString();
		void SetResultString(string sResult);

		// Master
		Task OpenMasterImporter(string sFileName);
		bool OpenProgramImporter(string sFileName);
		bool GetMasterOpenResult();
		void ProcessMasterOpenResult();
		void CloseImporter();
		ImportDatabaseData.SQLite3ExtendedResult GetExtendedErrorCodeDBInput();
		ImportDatabaseData.SQLite3ExtendedResult GetExtendedErrorCodeOutDBOutput();
		string GetErrorMessageDBInput();
		string GetErrorMessageOutDBOutput() ;
		/// <summary>
		/// Prepare returns a bool for the one database named, and the error code and message
		/// getters above report that database's last failure.
		/// </summary>
		bool Prepare2DBInput(string sQuery);
		bool Prepare2OutDBOutput(string sQuery);
		/// <summary>
		/// Stepping returns ImportDatabaseData.SQLite3Result, and column types come back as
		/// SQLite3ColType.
		/// </summary>
		ImportDatabaseData.SQLite3Result StepDBInput();
		ImportDatabaseData.SQLite3Result StepOutDBOutput();
		void FinalizeDBInput();
		void FinalizeOutDBOutput();
		int GetColumnCountDBInput();
		int GetColumnCountOutDBOutput();
		string GetColumnNameDBInput(int nIndex);
		string GetColumnNameOutDBOutput(int nIndex);
		ImportDatabaseData.SQLite3ColType GetColumnTypeDBInput(int nIndex);
		ImportDatabaseData.SQLite3ColType GetColumnTypeOutDBOutput(int nIndex);
		string GetColumnStringDBInput(int nIndex);
		string GetColumnStringOutDBOutput(int nIndex);
		int GetColumnIntegerDBInput(int nIndex);
		int GetColumnIntegerOutDBOutput(int nIndex);
		long GetColumnInt64DBInput(int nIndex);
		long GetColumnInt64OutDBOutput(int nIndex);
		double GetColumnDoubleDBInput(int nIndex);
		double GetColumnDoubleOutDBOutput(int nIndex);
		/// <summary>
		/// Bind methods return an int status, unlike Step and Reset, which return SQLite3Result.
		/// </summary>
		int DatabaseBindTextOutDBOutput( int nIndex, string sValue);
		int DatabaseBindIntegerOutDBOutput(int nIndex, int nValue);
		int DatabaseBindInt64OutDBOutput(int nIndex, long lValue);
		int DatabaseBindDoubleOutDBOutput(int nIndex, double dbValue);
		int DatabaseBindNullOutDBOutput(int nIndex);
		/// <summary>
		/// In SQLite terms, reset rewinds a prepared statement so it can be stepped again, and
		/// finalize releases it.
		/// </summary>
		ImportDatabaseData.SQLite3Result ResetDBInput();
		ImportDatabaseData.SQLite3Result ResetOutDBOutput();
	}
}
