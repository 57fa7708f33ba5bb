/*
 * Page that takes barcode results from platform code through BarCodeFound and republishes them
 * over MessagingCenter, picking the message key and Parameter code from the static
 * mg_btInventoryTypeScan. Callers set the static scan type and text to speak before the page
 * appears. OnAppearing subscribes to re-encode requests and raises the speech event, and
 * OnDisappearing unsubscribes. Two flags gate the flow: m_bBarcodeFound drops repeat results after
 * one is dispatched, and m_bReEncoding drops repeat re-encode requests until the next barcode
 * arrives.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Runtime.Versioning;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BarcodeScanView : ContentPage
    {
        /// <summary>
        /// Only the INVENTORY, ORDERGUIDE and CALL_PLAN values get their own branch in
        /// BarCodeFound; every other value, NONE included, takes the check-box path.
        /// </summary>
        public enum BarcodeScanType
        {
            BARCODE_SCAN_TYPE_CALL_PLAN,
            BARCODE_SCAN_TYPE_SALES_ORDER,
            BARCODE_SCAN_TYPE_INVENTORY,
            BARCODE_SCAN_TYPE_ORDERGUIDE,
            BARCODE_SCAN_TYPE_NONE,
            // The scans that offer the scanner's continuous box (CameraDroid, KitKatCameraControl).
            eBatchScan,
            eRequestAdditionalScans
        };

        #region Private Variables
        private string TAG = "BarcodeScanView";

        private static string mg_pageGUID = "1eeaef55-8c60-484b-ac59-a394ee8bb47a"; // use the same one as entry view

        // these static instances all get rewritten each time this page is used
        public static BarcodeScanType mg_btInventoryTypeScan = BarcodeScanType.BARCODE_SCAN_TYPE_NONE;
        /// <summary>
        /// Raised as-is through BarcodeScannerSendTextToSpeak each time the page appears.
        /// </summary>
        public static string mg_sInitialTextToSpeak = "";

        private int m_nPlatform = -1;
        /// <summary>
        /// True from an accepted re-encode request until the next barcode is dispatched; while it
        /// is true, further re-encode messages are ignored.
        /// </summary>
        private bool m_bReEncoding = false;
        /// <summary>
        /// True once a barcode has been dispatched; later results are dropped until a
        /// RESET_BARCODE_SCANNER result, a re-encode request or the no-more-items path clears it.
        /// </summary>
        private bool m_bBarcodeFound = false;

        /// <summary>
        /// Created in the constructor and never replaced here, so the null checks on it pass; its
        /// m_bNoMoreItems flag picks between the no-more-items path and the re-encode path.
        /// </summary>
        private RouteModel m_rmData;
        #endregion

        #region Events
        public event EventHandler<string> BarcodeScannerReEncode;
        public event EventHandler<int> BarcodeScannerNoMoreItems;
        public event EventHandler<string> BarcodeScannerSendTextToSpeak;
        #endregion

        #region Constructor/Setup
        public BarcodeScanView(int nPlatform)
        {
            m_nPlatform = nPlatform;
            m_bReEncoding = false;
            m_bBarcodeFound = false;

            NavigationPage.SetHasNavigationBar(this, false);

            m_rmData = new RouteModel();

            InitializeComponent();
        }

        private void SubscribeUnSubscribeMessages(bool bSubscribe)
        {
            if (bSubscribe)
            {
                // Registered with this page as subscriber, so the Unsubscribe call with the same
                // key removes exactly this handler.
                MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.BarcodeScannerReEncode.ToString(), navigationMessage =>
                {
                    try
                    {
                        // A null Parameter, a re-encode already pending or a missing model makes
                        // the message a no-op.
                        if ((navigationMessage.Parameter != null) && (!m_bReEncoding) && (m_rmData != null))
                        {
                            if (m_rmData.m_bNoMoreItems)
                            {
                                // With no handler attached, neither flag changes and nothing
                                // happens.
                                if (BarcodeScannerNoMoreItems != null)
                                {
                                    m_bBarcodeFound = false;
                                    BarcodeScannerNoMoreItems(this, 1); // We don't care what the number is we just need to know
                                }
                            }
                            else
                            {
                                if (BarcodeScannerReEncode != null)
                                {
                                    // The flag is set before the event, so a second request that
                                    // arrives while the first is being handled is ignored;
                                    // BarCodeFound clears it.
                                    m_bReEncoding = true;
                                    m_bBarcodeFound = false;
                                    // Parameter must be a string; any other type throws here and
                                    // lands in the catch below, which leaves m_bReEncoding true.
                                    BarcodeScannerReEncode(this, (string)navigationMessage.Parameter);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Errors are logged with the message key and swallowed, so the
                        // subscription stays in place.
                        Logger.LogError(TAG, "SourceView.NavMessage {0} from {1}",
                            e.Message, NavigationMessage.eNavigationMessage.BarcodeScannerReEncode.ToString());
                    }
                });
            }
            else
            {
                MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.BarcodeScannerReEncode.ToString());
            }
        }

        public static string GetPageGUID()
        {
            return (mg_pageGUID);
        }
        #endregion

        #region Life Cycle Callbacks
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Pairs with the unsubscribe in OnDisappearing, so re-encode requests are handled only
            // while the page is showing.
            SubscribeUnSubscribeMessages(true);

            // used for accessibility support
            if (BarcodeScannerSendTextToSpeak != null)
            {
                BarcodeScannerSendTextToSpeak(this, mg_sInitialTextToSpeak);
            }
        }

        protected override void OnDisappearing()
        {
            SubscribeUnSubscribeMessages(false);

            base.OnDisappearing();
        }
        #endregion

        #region Platform Callbacks
        /// <summary>
        /// Both result and its BarcodeResultType must be non-null, since Equals is called on that
        /// string first.
        /// </summary>
        public void BarCodeFound(BarcodeZXingResult result)
        {
            // A reset only re-arms the page; it dispatches nothing and leaves m_bReEncoding as it
            // was.
            if (result.BarcodeResultType.Equals("RESET_BARCODE_SCANNER"))
            {
                m_bBarcodeFound = false; // we reset when we go backwards to this page, threading might mess this up
            }
            else
            {
                if (!m_bBarcodeFound)
                {
                    m_bBarcodeFound = true;
                    m_bReEncoding = false;

                    // here we send our barcode data to the overridden function based on the BarcodeScanType                
                    if (mg_btInventoryTypeScan == BarcodeScanType.BARCODE_SCAN_TYPE_INVENTORY)
                    {
                        MessagingCenter.Send<NavigationMessage>(new NavigationMessage() { Parameter = 0, ParameterMessage = result },
                            NavigationMessage.eNavigationMessage.InventoryScannerDataAvailable.ToString());
                    }
                    else if (mg_btInventoryTypeScan == BarcodeScanType.BARCODE_SCAN_TYPE_ORDERGUIDE)
                    {
                        MessagingCenter.Send<NavigationMessage>(new NavigationMessage() { Parameter = 0, ParameterMessage = result },
                            NavigationMessage.eNavigationMessage.OrderGuideScannerDataAvailable.ToString());
                    }
                    else if (mg_btInventoryTypeScan == BarcodeScanType.BARCODE_SCAN_TYPE_CALL_PLAN)
                    {
                        // Call-plan scans go out under the OrderGuideScannerDataAvailable key, the
                        // same key order-guide scans use, with Parameter 0.
                        MessagingCenter.Send<NavigationMessage>(new NavigationMessage() { Parameter = 0, ParameterMessage = result },
                            NavigationMessage.eNavigationMessage.OrderGuideScannerDataAvailable.ToString());
                    }
                    else
                    {
                        // we need to determine if the "check box" is checked, or if it is the page closing message
                        if (result.BarcodeCheckBoxChecked)
                        {
                            // Example: with the scan type left at NONE and the box ticked, a
                            // normal scan sends Parameter 1 and returns, while
                            // PAGE_CLOSING_MESSAGE sends 2 with a null ParameterMessage.
                            if (result.BarcodeResultType.Equals("PAGE_CLOSING_MESSAGE"))
                            {
                                MessagingCenter.Send<NavigationMessage>(new NavigationMessage() { Parameter = 2, ParameterMessage = null },
                                    NavigationMessage.eNavigationMessage.OrderGuideScannerDataAvailable.ToString());
                            }
                            else
                            {
                                MessagingCenter.Send<NavigationMessage>(new NavigationMessage() { Parameter = 1, ParameterMessage = result },
                                    NavigationMessage.eNavigationMessage.OrderGuideScannerDataAvailable.ToString());
                                // Returning here skips the no-more-items check below and leaves
                                // m_bBarcodeFound true until a reset or a re-encode request.
                                return;
                            }
                        }
                        else
                        {
                            if (result.BarcodeResultType.Equals("PAGE_CLOSING_MESSAGE"))
                            {
                                MessagingCenter.Send<NavigationMessage>(new NavigationMessage() { Parameter = 2, ParameterMessage = null },
                                    NavigationMessage.eNavigationMessage.OrderGuideScannerDataAvailable.ToString());
                            }
                            else
                            {
                                // An unticked box sends an ordinary scan with Parameter 0, the
                                // same code the typed branches use.
                                MessagingCenter.Send<NavigationMessage>(new NavigationMessage() { Parameter = 0, ParameterMessage = result },
                                    NavigationMessage.eNavigationMessage.OrderGuideScannerDataAvailable.ToString());
                            }
                        }
                    }

                    // Reached after every dispatch except the ticked-box scan; when a handler is
                    // attached, clearing the found flag lets the next barcode through once no
                    // items remain.
                    if ((m_rmData != null) && (m_rmData.m_bNoMoreItems))
                    {
                        if (BarcodeScannerNoMoreItems != null)
                        {
                            m_bBarcodeFound = false;
                            BarcodeScannerNoMoreItems(this, 1); // We don't care what the number is we just need to know
                        }
                    }
                }
            }
        }
        #endregion


    }
}
