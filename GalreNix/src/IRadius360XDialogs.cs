/*
 * Declares four platform dialog kinds: progress, integer entry, custom two-button and text edit.
 * Each kind is opened by a Start method that takes an optional page or context object. The
 * integer, custom and edit kinds hand back results through getters. The progress, custom and edit
 * kinds have Stop methods, while the integer dialog has none.
 */
using System.Threading.Tasks;

namespace GalreNix
{
    public interface IRadius360XDialogs
    {
		// Progress Dialog
		void StartProgressDialog(string sTitle, string sMessage, object pageObj = null);
		void StopProgressDialog();

		void StartProgressServerDialogContext(string sTitle, string sMessage, object AndroidContext = null);
		void StopServerProgressDialog();

		// Integer Dialog
		void StartIntegerDialog(string sTitle, int nSelectedRow, bool bCaseNOTUnit, object AndroidContext = null);
		/// <summary>
		/// The integer dialog returns its value as a string task, not as an int.
		/// </summary>
		Task<string> GetIntegerValue();
		Task<int> GetOriginalSelectedRow();
		Task<bool> GetOriginalCaseNOTUnitValue();
		
		// Custom Dialog
		void StartCustomDialog(string sTitle, string sMessage, string sButtonPrimaryText, string sButtonSecondaryText, object pageObj = null);
		Task<bool> GetCustomDialogResult();
		void StopCustomDialog();

		// Edit Dialog
		void StartEditDialog(string sTitle, string sMessage, string sEditText, string sButtonPrimaryText,
			string sButtonSecondaryText, object pageObj = null);
		/// <summary>
		/// The edit dialog returns its text asynchronously, but its button choice synchronously
		/// through GetEditDialogResult.
		/// </summary>
		Task<string> GetEditDialogStringResult();
		bool GetEditDialogResult();  // This is the button result....
		void StopEditDialog();

    }
}
