using System;
using Android.Bluetooth;
using Android.Graphics;
using Java.Util;

namespace GalreNix.Droid
{
    /// <summary>
    /// The O'Neil printer, bonded over Bluetooth: a page is coded by ONeilPrinterImage and written
    /// to a socket of the printer's serial port profile, which is closed once the page is sent.
    /// </summary>
    public class ONeilPrinter_Android : IONeilPrinter
    {
        private const string TAG = "ONeilPrinter_Android";
        private const string SERIAL_PORT_PROFILE_UUID = "00001101-0000-1000-8000-00805F9B34FB";
        private const int TEST_PAGE_HEIGHT = 200;
        private const int TEST_PAGE_SQUARE = 16;

        /// <summary>
        /// An address that is not set or not valid, a device without Bluetooth or a printer out of
        /// reach is logged; nothing is printed then.
        /// </summary>
        public void PrintTestPage(string sPrinterAddress)
        {
            try
            {
                BluetoothDevice bdPrinter = BluetoothAdapter.DefaultAdapter.GetRemoteDevice(sPrinterAddress);
                BluetoothSocket bsSocket = bdPrinter.CreateRfcommSocketToServiceRecord(UUID.FromString(SERIAL_PORT_PROFILE_UUID));

                try
                {
                    bsSocket.Connect();

                    byte[] vbPage = new ONeilPrinterImage(CreateTestPage()).GetPrinterCodingArray();
                    bsSocket.OutputStream.Write(vbPage, 0, vbPage.Length);
                    bsSocket.OutputStream.Flush();
                }
                finally
                {
                    bsSocket.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(TAG, "PrintTestPage \"{0}\": {1}", sPrinterAddress, ex.Message);
            }
        }

        /// <summary>
        /// The test page: a checkerboard of 16-dot squares across the print head's width.
        /// </summary>
        Bitmap CreateTestPage()
        {
            int nWidth = new ONeilMicroflash4teImage().PrintHeadBitsWidth;
            int[] vnPixels = new int[nWidth * TEST_PAGE_HEIGHT];

            for (int i = 0; i < vnPixels.Length; i++)
            {
                bool bBlack = ((i % nWidth) / TEST_PAGE_SQUARE + (i / nWidth) / TEST_PAGE_SQUARE) % 2 == 0;
                vnPixels[i] = bBlack ? Color.Black : Color.White;
            }

            return Bitmap.CreateBitmap(vnPixels, nWidth, TEST_PAGE_HEIGHT, Bitmap.Config.Argb8888);
        }

        public void ClearPrinter() => throw new NotImplementedException();

        public void SendReportPrintToPrinter() => throw new NotImplementedException();

        public void SendPrinterImageToPrinter(string sPrinterAddress, string sHTML, int nImagePrintType, bool bPrinterImageVoid) => throw new NotImplementedException();

        public string GetBase64SignatureDataFromHTML(string sHTMLPrint) => throw new NotImplementedException();

        public string GetBase64Prefix() => throw new NotImplementedException();

        public void NextPrinterState() => throw new NotImplementedException();
    }
}
