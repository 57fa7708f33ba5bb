/*
 * Defines the payload that MessagingCenter messages carry across the app, and the enum whose
 * member names serve as the message keys. Senders call ToString() on an eNavigationMessage member
 * to get the key and put data in the two untyped properties. Subscribers register under the same
 * string and cast the properties back. In BarcodeScanView, for example, BarCodeFound sends a boxed
 * int in Parameter and a BarcodeZXingResult in ParameterMessage, and the re-encode handler casts
 * Parameter to string.
 */
namespace GalreNix
{
    /// <summary>
    /// There is no constructor and no validation; both properties start null, and their meaning
    /// depends on the message key, so the sender and the receiver must agree on it key by key.
    /// </summary>
    public class NavigationMessage
    {
        /// <summary>
        /// Typed as object, so ints are boxed; a receiver must unbox to the exact type that was
        /// sent, because an int unboxed as long, for example, throws.
        /// </summary>
        public object Parameter
        {
            get; set;
        }
        /// <summary>
        /// The second payload slot; BarCodeFound leaves it null for the page-closing case
        /// (Parameter 2), so receivers should check for null before using it.
        /// </summary>
        public object ParameterMessage
        {
            get; set;
        }

        // to facilitate mentioning the Messages needed by messaging in an enum
        // particularly important when sharing with UI with all of the possible messages
        // this was moved out of MessageUtilities so it could be used at compile time in annotations
        public enum eNavigationMessage
        {
            /// <summary>
            /// Members take implicit values from 0 in declaration order, but keys are built with
            /// ToString(), which returns the member name, so renaming a member changes the key
            /// string for every sender and subscriber at once.
            /// </summary>
            AppCopyAAssetsComplete,
            AppCopyMasterCompleted,
            AppCopyProgramCompleted,
            AppPreInitializeMainLib,

            MainPageResetUpdateTimer,
            MainPageSetOneTimeUpdateTimer,
            MainPageSetUpdateTimer,
            MainPageResetUpdatePollingTimer,

            LoginViewShowTabOne,
            SetupViewShowTabOne,
            StopsViewShowTabOne,
            CallPlanViewShowTabOne,
            OrderGuideViewShowTabOne,
            OrderViewShowTabOne,
            PreOrderedViewShowTabOne,
            DashboardViewShowTabOne,
            CustomerDetailsViewShowTabOne,
            OrdersSFAViewShowTabOne,

            ViewSetProgressValue,
            CallBackViewInitDSDDataFinished,
            CallBackViewGetTokenFinish,
            CallBackViewInvalidToken,
            CallBackViewInternetNotWorking,
            /// <summary>
            /// BarcodeScanView sends this key for inventory scans, with Parameter 0 and the scan
            /// result in ParameterMessage.
            /// </summary>
            InventoryScannerDataAvailable,
            CheckCaptureDataAvailable,
            /// <summary>
            /// BarcodeScanView subscribes to this key only while it is on screen; Parameter must be
            /// a non-null string, or the message is ignored (null) or the cast fails and is logged.
            /// </summary>
            BarcodeScannerReEncode,

            StopsViewGridTruckClick,
            StopsViewGridStopClick,
            StopsViewGridCustomerClick,
            StopsViewGridAddressClick,
            StopsViewGridAccountClick,
            StopsViewGridOpenClick,

            MapStopsDelayFinish,
            CalendarViewDelayFinish,
            DashboardViewDelayFinish,
            LoginViewShowDrawer,

            StopsViewShowTabTwo,
            StopsViewShowTabThree,
            StopsViewShowTabFour,
            StopsViewShowTabFive,
            StopsViewShowTabSix,
            StopsViewShowTabSeven,

            StopInvoiceViewShowTabOne,
            StopInvoiceViewShowTabTwo,
            StopInvoiceViewShowTabThree,
            StopInvoiceViewShowTabFour,

            CallPlanViewShowTabTwo,
            CallPlanViewShowTabThree,
            CallPlanViewShowTabFour,
            CallPlanViewShowTabFive,

            DashboardViewShowTabTwo,
            DashboardViewShowTabThree,
            DashboardViewShowTabFour,
            DashboardViewShowTabFive,

            CustomerDetailsViewShowTabTwo,
            CustomerDetailsViewShowTabThree,
            CustomerDetailsViewShowTabFour,
            CustomerDetailsViewShowTabFive,

            OrdersSFAViewShowTabTwo,
            OrdersSFAViewShowTabThree,
            OrdersSFAViewShowTabFour,
            OrdersSFAViewShowTabFive,

            OrderGuideBarCodeButtonClick,

            OrderGuideCallbackEntryFinish,
            /// <summary>
            /// BarcodeScanView sends order-guide, call-plan and all other non-inventory scans under
            /// this key: Parameter 0 is a normal scan, 1 is a scan with the scanner's check box
            /// ticked, and 2 is the page-closing message with a null ParameterMessage.
            /// </summary>
            OrderGuideScannerDataAvailable,
            OrderGuideSaveDiskClick,

            HomeViewCopyAssetsComplete,

            RadioButtonTapped,

            AddPaymentCheckBoxChecked,
            AddPaymentNotationTapped,
            AddPaymentAmountTapped,

            PaymentViewCheckBoxChecked,
            PaymentViewDateLabelPressed,
            PaymentViewTotalLabelPressed,
            PaymentViewDueLabelPressed,
            PaymentViewPaidLabelPressed,
            PaymentViewOpenImagePressed,

            MapStopOnAppearing,
            StopsViewOnAppearing,
            StopInvoiceViewOnAppearing,
            InventoryViewOnAppearing,
            OrderGuideViewOnAppearing,
            OGSummaryViewOnAppearing,
            AddPaymentViewOnAppearing,
            PaymentViewOnAppearing,
            InvoiceFormViewOnAppearing,
            OrderViewOnAppearing,
            SubmitSFAViewOnAppearing,

            OrderGuideViewOnDisappearing,
            OGSummaryViewOnDisappearing,
            DeliveryViewOnDisappearing,
            DiscountsViewOnDisappearing,
            StopsViewOnDisappearing,
            AddPaymentViewOnDisappearing,
            MapStopOnDisappearing,
            StopInvoiceViewOnDisappearing,
            CallPlanViewOnDisappearing,
            DashboardViewOnDisappearing,
            OrdersSFAViewOnDisappearing,
            NeedLocatedViewOnDisappearing,
            TopSalesViewOnDisappearing,
            SubmitSFAViewOnDisappearing,
            CustomerDetailsViewOnDisappearing,

            StopsViewCalendarClicked,

            StopsViewCalendarButtonA19Clicked,
            StopsViewItemChanged,

            OGViewShowTabOne,
            OGViewShowTabTwo,
            OGViewShowTabThree,
            OGViewShowTabFour,
            OGViewShowTabFive,
            OGViewShowTabSix,
            OGViewShowTabSeven,

            OGViewShowSaveTab,
            OrderGuideViewRedraw,
            OrderGuideViewRedrawSFAPages,
            OrderGuideViewProcessScans,

            PreOrderedViewShowTabTwo,
            PreOrderedViewGridItemClick,
            PreOrderedViewGridSkuClick,
            PreOrderedViewGridProductClick,
            PreOrderedViewGridDateClick,
            PreOrderedViewGridQuantityClick,
            PreOrderedViewGridOpenClick,

            OrderViewCalendarClicked,

            StopInvoiceViewGridStopClick,
            StopInvoiceViewGridCustomerClick,
            StopInvoiceViewGridOpenClick,

            AddPaymentViewOnPaymentReturn,
            AddProductSkuGridClick,
            AddProductDescriptionGridClick,
            AddProductPackageGridClick,

            CallPlanViewGridResumeClick,
            CallPlanViewGridCreateClick,
            CallPlanViewGridCustomerClick,

            DeliveryOrderViewCalendarClicked,

            OrdersSFAViewCalendarClicked,

            DashboardCustomerClicked,

            CustomerDetailsWeek1ImageClicked,
            CustomerDetailsWeek2ImageClicked,
            CustomerDetailsWeek3ImageClicked,
            CustomerDetailsWeek4ImageClicked,
            CustomerDetailsDaysImageClicked,
            OrdersSFAViewGridDeleteClick,

            OrdersSFAViewGridEditClick,

            OrdersSFAViewGridSubmitClick,

            OrdersSFAViewGridCustomerClick,
            OrdersSFAViewGridReviewClick,

            OrderViewClearActivityIndicator,

            SubmitSFAViewShowTabOne,
            SubmitSFAViewShowTabTwo,
            SubmitSFAViewShowTabThree,
            SubmitSFAViewRedraw,
            SubmitSFAViewEditPressed,
            SubmitSFAViewSendPressed,

            Radius360XDialogIntegerCancel,
            Radius360XDialogIntegerDone,

            Radius360XDialogCustomDone,
            Radius360XDialogCustomDoneCancel,
            Radius360XDialogCustomDoneOk,

            OrderGuideGetDeviceDimStore,

            Radius360XDialogProgressStop,

            MainPageInitUpdateTimers,

            MainApplicationFiredExit,

            HttpClientControllerSuspectNoInternet,

            ServerUpdateNow,

            OGViewUndoReturn,

            CheckCaptureAppearing,
            CheckCaptureDisappearing,

            EquipmentCheckBoxClick,
            EquipmentSkuClick,
            EquipmentAuditIdClick,
            EquipmentDescriptionClick,

            Radius360XDialogIntegerSignalled,

            CallPlanTelerikDataReady,
            OrderGuideTelerikDataPreset,
            OrderGuideTelerikDataReady,

            Radius360XDialogNumericStop,
            Radius360XDialogCustomStop,
            Radius360XDialogEditStop,
            Radius360XDialogServerProgressStop,
            MainPageSetInternetTimer,

            SmsPermissionGranted,
            SmsCheckPermission,
            SmsMessageSend,
            SmsRetryCheckPermission,
            SendSmsRetryPermissionGranted,

            GetPlatformTypeFromPlatform,
            SendPlatformTypeFromPlatform,

            MainPageStopServerProgress,

            CallBackViewCheckManagementInvalidToken,
            CallBackViewCheckManagementTokenGood,

            ManualUpdate,

            ConfirmUpdate,

            AlertUpdate,

            // Messages between the shared code and the Android activity.
            NAV_InitializeUpdateOneTimeData,
            /// <summary>
            /// The NAV_ prefix is part of the member name, so it is also part of the key text that
            /// ToString() produces.
            /// </summary>
            NAV_InitializeModelData,
            NAV_ResetClock,
            NAV_InitializeUpdateTimer,
            NAV_UpdateData,
            NAV_SetInternetTimer,
            NAV_SmsGoPressed,
            NAV_SmsRetryDone,
            NAV_SmsSendMessage,
            NAV_SmsCheckPermission,
            NAV_SmsRetryCheckPermission,
            NAV_SmsSendState,
            NAV_SmsPermissionState,
            NAV_SmsRetryPermissionState,
            ClosingApplication,
            eNotifyNavigationBackMessage,
            /// <summary>
            /// Adding a member at the end leaves the numeric values of all existing members
            /// unchanged, while inserting one in the middle shifts every member after it.
            /// </summary>
            RefreshImportProgress
        };
    }
}
