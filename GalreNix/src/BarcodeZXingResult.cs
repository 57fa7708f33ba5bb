namespace GalreNix
{
    /// <summary>
    /// What the Android head's scanner hands BarcodeScanView.BarCodeFound: the decoded text and
    /// its barcode format, or the scanner's own messages in BarcodeResultType
    /// ("RESET_BARCODE_SCANNER", "PAGE_CLOSING_MESSAGE"), and whether the scan page's continuous
    /// check box was checked.
    /// </summary>
    public class BarcodeZXingResult
    {
        public string BarcodeResultText { get; set; } = "";
        public string BarcodeResultType { get; set; } = "";
        public bool BarcodeCheckBoxChecked { get; set; }
    }
}
