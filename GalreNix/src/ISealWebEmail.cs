/*
 * Emails a report. SetReportName supplies the file name and title, SetReportSQLITE3Variables
 * supplies a string dictionary of variables, and SendReportAsEmail sends it; every call takes an
 * optional page.
 */
namespace GalreNix
{
	public interface ISealWebEmail
	{
		void SendReportAsEmail(IndigoContentPage page = null);
		void SetReportName(string sReportFileName, string sReportTitle, IndigoContentPage page = null);
		void SetReportSQLITE3Variables(System.Collections.Generic.Dictionary<string, string> reportSQLITE3Variables,
			IndigoContentPage page = null);
	}
}
