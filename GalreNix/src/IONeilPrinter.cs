/*
 * Drives a printer through several steps. It can clear the printer, print a test page to an
 * address, send a report, or send an image built from HTML. It can also pull Base64 signature data
 * out of print HTML, return a Base64 prefix, and advance the printer state.
 */
using Xamarin.Forms;

namespace GalreNix
{
    public interface IONeilPrinter
    {
		void ClearPrinter();
        void PrintTestPage(string sPrinterAddress);
		void SendReportPrintToPrinter();
		void SendPrinterImageToPrinter(string sPrinterAddress,
			string sHTML, int nImagePrintType, bool bPrinterImageVoid);
		string GetBase64SignatureDataFromHTML(string sHTMLPrint);
		string GetBase64Prefix();
		void NextPrinterState();
    }
}
