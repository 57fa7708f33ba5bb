namespace GalreNix
{
    /// <summary>
    /// What the platform's barcode scanner hands BarcodeScanView.BarCodeFound: the barcode's text
    /// and format, or a marker in BarcodeResultType ("PAGE_CLOSING_MESSAGE" when the scanner is
    /// left, "RESET_BARCODE_SCANNER" after each result), and whether the scanner's continuous box
    /// was checked.
    /// </summary>
    public class BarcodeRCodeLibResult
    {
        public string BarcodeResultText { get; set; }
        public string BarcodeResultType { get; set; }
        public bool BarcodeCheckBoxChecked { get; set; }
    }
}
