/*
 * Holds a flat set of internal, mutable static string fields whose values are the names of pages,
 * views, view models and their members, so other code in the assembly can refer to those names
 * through a field instead of a literal. Fields prefixed v carry a view or view-model name. Fields
 * prefixed m come in runs. Most runs open with such a name and continue with member names, often
 * with a short infix after the m that keeps the field names apart. The class has no methods and no
 * logic of its own: each field starts from a literal when the type initializes and is read
 * wherever it is referenced. Many values repeat across fields, so a value alone does not say which
 * run it came from. The using directive is what lets the String type name resolve.
 */
using System;

namespace GalreNix
{
    /// <summary>
    /// This file is intended to be compiled into another library that provides the error messages.  It will supply predefined strings
    /// so we do not run into string not found errors.  It should have no dependencies outside of this file so it can be easily compiled into any
    /// library.  Do not export this class out, we don't need a public class with public consts in this DLL.
    /// </summary>
    static class ErrorViews
    {
        /// <summary>
        /// Each v field holds its own name with the leading v dropped, as vBaseViewModel holds
        /// BaseViewModel. That pattern holds for every v field down to vTopInvoicesViewModel, so a
        /// new v entry should keep it. These are static fields, not const, so their values are read
        /// at run time. They therefore can't serve as switch case labels or attribute arguments,
        /// which need constant expressions.
        /// </summary>
        public static String vBaseViewModel = "BaseViewModel";
        public static String vAllProductViewModel = "AllProductViewModel";
        /// <summary>
        /// None of these fields is readonly, so any code in the assembly can assign them. A change
        /// made at run time is seen by every later read, because all readers share the one static
        /// field.
        /// </summary>
        public static String vCustomerAccountViewModel = "CustomerAccountViewModel";
        public static String vProductCatalogViewModel = "ProductCatalogViewModel";
        public static String vProductCatalogView = "ProductCatalogView";
        public static String vCallPlanViewModel = "CallPlanViewModel";
        /// <summary>
        /// DashBoardPage is spelled with an uppercase B, while vDashboardView further down uses a
        /// lowercase b. String equality with == is case-sensitive, so the two spellings never match
        /// each other.
        /// </summary>
        public static String vDashBoardPage = "DashBoardPage";
        public static String vDashBoardPageViewModel = "DashBoardPageViewModel";
        public static String vMenuBarViewModel = "MenuBarViewModel";
        public static String vOrderGuideView = "OrderGuideView";
        public static String vOrderGuideViewModel = "OrderGuideViewModel";
        /// <summary>
        /// APriceList appears only here. No m field in the class repeats it, unlike most v values,
        /// which recur in an m run below.
        /// </summary>
        public static String vAPriceList = "APriceList";
        public static String vUnsetOrderView = "UnsetOrderView";
        public static String vUnsetOrderViewModel = "UnsetOrderViewModel";
        public static String vSubmittedOrderViewModel = "SubmittedOrderViewModel";
        public static String vSubmittedOrderView = "SubmittedOrderView";
        public static String vOpenInvoiceViewModel = "OpenInvoiceViewModel";
        public static String vOpenInvoiceView = "OpenInvoiceView";
        public static String vInventoryView = "InventoryView";
        public static String vInventoryViewModel = "InventoryViewModel";
        /// <summary>
        /// DashboardView and DashboardViewModel use the lowercase-b spelling, which differs from
        /// DashBoardPage and DashBoardPageViewModel above.
        /// </summary>
        public static String vDashboardView = "DashboardView";
        public static String vDashboardViewModel = "DashboardViewModel";
        public static String vSampleOrderViewModel = "SampleOrderViewModel";
        public static String vTopSellingView = "TopSellingView";
        public static String vTopSellingViewModel = "TopSellingViewModel";

        /// <summary>
        /// The four numbered names are distinct strings, and NewOrderTemp1 through NewOrderTemp3
        /// differ only in their last digit. The same four values are held again by mNewOrderTemp1
        /// through mAfterSubmitView4 further down, so the v and m fields compare equal with ==.
        /// </summary>
        public static String vNewOrderTemp1 = "NewOrderTemp1";
        public static String vNewOrderTemp2 = "NewOrderTemp2";
        public static String vNewOrderTemp3 = "NewOrderTemp3";
        /// <summary>
        /// Static field initializers run in textual order before the type is first used. Every
        /// initializer in this class is a literal, so order has no effect now. A field set from
        /// another field declared further down, however, would read null.
        /// </summary>
        public static String vAfterSubmitView4 = "AfterSubmitView4";

        /// <summary>
        /// NewOrderViewModel is not the same string as NewOrderViewModel4, which
        /// mNewOrderViewModel4 holds; only mNewOrderViewModel repeats this value.
        /// </summary>
        public static String vNewOrderViewModel = "NewOrderViewModel";
        public static String vProductDetailsView = "ProductDetailsView";
        public static String vProductCartListView = "ProductCartListView";
        public static String vProductDetailsViewModel = "ProductDetailsViewModel";

        /// <summary>
        /// SubmittedOrderPdfViewModel differs from SubmittedOrderViewModel above only by the
        /// inserted Pdf. A StartsWith check on SubmittedOrder would match both, while exact
        /// equality keeps them apart.
        /// </summary>
        public static String vSubmittedOrderPdfView = "SubmittedOrderPdfView";
        public static String vSubmittedOrderPdfViewModel = "SubmittedOrderPdfViewModel";
        public static String vAfterSubmitViewSalesOrderEmailView = "AfterSubmitViewSalesOrderEmailView";

        /// <summary>
        /// The add and update customer views get their own v fields here. The plain
        /// CustomerAccountView name exists only in mCustomerAccountView, further down.
        /// </summary>
        public static String vAddProductView = "AddProductView";
        public static String vAddProductViewModel = "AddProductViewModel";
        public static String vInvoiceDocumentViewModel = "InvoiceDocumentViewModel";
        public static String vCustomerAccountAddView = "CustomerAccountAddView";
        public static String vCustomerAccountUpdateView = "CustomerAccountUpdateView";

        public static String vProductMasterSetupView = "ProductMasterSetupView";
        public static String vProductMasterSetupViewModel = "ProductMasterSetupViewModel";

        /// <summary>
        /// The login page and its view model are two distinct names. Their m run further down lists
        /// the page and view model first, then a long series of login member names, only some of
        /// which carry an L infix.
        /// </summary>
        public static String vLoginPage = "LoginPage";
        public static String vLoginViewModel = "LoginViewModel";

        /// <summary>
        /// SettingPage and SetupViewModel are paired here even though their names share no stem.
        /// The matching m fields sit at the start and the end of the settings run.
        /// </summary>
        public static String vSettingPage = "SettingPage";
        public static String vSetupViewModel = "SetupViewModel";

        /// <summary>
        /// From AboutPage on, the names cover the setup pages. Each Setup...Page value here has its
        /// own m run below, which repeats the page name before its lifecycle members.
        /// </summary>
        public static String vAboutPage = "AboutPage";
        public static String vEmailSetupView = "EmailSetupView";
        public static String vEmailSetupViewModel = "EmailSetupViewModel";
        public static String vExportDatabasePage = "ExportDatabasePage";
        public static String vImportDatabasePage = "ImportDatabasePage";
        public static String vSetupDrawDelayPage = "SetupDrawDelayPage";
        public static String vSetupNetRetryPage = "SetupNetRetryPage";
        public static String vSetupNetworkDelayPage = "SetupNetworkDelayPage";
        public static String vSetupUpdateFreqPage = "SetupUpdateFreqPage";
        public static String vSetupResetTransmitTimesPage = "SetupResetTransmitTimesPage";
        /// <summary>
        /// Four stepper names and CustomDecimalPrice follow. Each has an m run below whose members
        /// largely repeat the same handler names, so the run's leading field, not the member value,
        /// tells the controls apart.
        /// </summary>
        public static String vCustomStepper = "CustomStepper";
        public static String vCustomStepperTruck = "CustomStepperTruck";
        public static String vCustomStepperNewOrderCase = "CustomStepperNewOrderCase";
        public static String vCustomStepperNewOrderUnit = "CustomStepperNewOrderUnit";
        public static String vCustomDecimalPrice = "CustomDecimalPrice";

        public static String vRouteViewModel = "RouteViewModel";
        public static String vRouteView = "RouteView";

        /// <summary>
        /// TopInvoicesViewModel has no m counterpart anywhere in the class.
        /// </summary>
        public static String vTopInvoicesViewModel = "TopInvoicesViewModel";

        /// <summary>
        /// The m fields start here. mRouteViewModel and mRouteView repeat the values of
        /// vRouteViewModel and vRouteView exactly. String equality compares content, and identical
        /// literals in one assembly share one interned instance, so either field gives the same
        /// comparison result as long as neither has been reassigned.
        /// </summary>
        public static String mRouteViewModel = "RouteViewModel";
        public static String mRouteView = "RouteView";
        /// <summary>
        /// GetAddress and the three Execute names belong to the route run only by position. Their
        /// field names carry no route infix, so their page is known only from the mRouteViewModel
        /// line above them.
        /// </summary>
        public static String mGetAddress = "GetAddress";
        public static String mCloseExecute = "CloseExecute";
        public static String mBillToExecute = "BillToExecute";
        public static String mShipToExecute = "ShipToExecute";


        /// <summary>
        /// CustomDecimalPrice has the shortest stepper-style run: three entry handlers under a DP
        /// infix and no minus or plus button names. Each of the three handler values is held by
        /// five fields in all, one each in the DP, NC, NU, T and unprefixed runs.
        /// </summary>
        public static String mCustomDecimalPrice = "CustomDecimalPrice";
        public static String mDPWhiteBGEntry_Focused = "WhiteBGEntry_Focused";
        public static String mDPEntry_Unfocused = "Entry_Unfocused";
        public static String mDPEntry_TextChanged = "Entry_TextChanged";

        /// <summary>
        /// The case stepper run adds MinusBtn_Clicked, PlusBtn_Clicked and GetSplitPrice to the
        /// three entry handlers. The unit stepper run below has the same six values under an NU
        /// infix, so only the run heading separates them.
        /// </summary>
        public static String mCustomStepperNewOrderCase = "CustomStepperNewOrderCase";
        public static String mNCWhiteBGEntry_Focused = "WhiteBGEntry_Focused";
        public static String mNCEntry_Unfocused = "Entry_Unfocused";
        public static String mNCEntry_TextChanged = "Entry_TextChanged";
        public static String mNCMinusBtn_Clicked = "MinusBtn_Clicked";
        public static String mNCPlusBtn_Clicked = "PlusBtn_Clicked";
        public static String mNCGetSplitPrice = "GetSplitPrice";

        public static String mCustomStepperNewOrderUnit = "CustomStepperNewOrderUnit";
        public static String mNUWhiteBGEntry_Focused = "WhiteBGEntry_Focused";
        public static String mNUEntry_Unfocused = "Entry_Unfocused";
        public static String mNUEntry_TextChanged = "Entry_TextChanged";
        public static String mNUMinusBtn_Clicked = "MinusBtn_Clicked";
        public static String mNUPlusBtn_Clicked = "PlusBtn_Clicked";
        public static String mNUGetSplitPrice = "GetSplitPrice";

        /// <summary>
        /// The truck stepper run has the five entry and button handlers but no GetSplitPrice,
        /// matching the unprefixed CustomStepper run that follows.
        /// </summary>
        public static String mCustomStepperTruck = "CustomStepperTruck";
        public static String mTWhiteBGEntry_Focused = "WhiteBGEntry_Focused";
        public static String mTEntry_Unfocused = "Entry_Unfocused";
        public static String mTEntry_TextChanged = "Entry_TextChanged";
        public static String mTMinusBtn_Clicked = "MinusBtn_Clicked";
        public static String mTPlusBtn_Clicked = "PlusBtn_Clicked";

        /// <summary>
        /// These stepper fields carry no infix, and that is what forces the other stepper runs to
        /// use one. Field names must be unique within the class, so a second field named
        /// mEntry_Unfocused would not compile even though its value could repeat.
        /// </summary>
        public static String mCustomStepper = "CustomStepper";
        public static String mWhiteBGEntry_Focused = "WhiteBGEntry_Focused";
        public static String mEntry_Unfocused = "Entry_Unfocused";
        public static String mEntry_TextChanged = "Entry_TextChanged";
        public static String mMinusBtn_Clicked = "MinusBtn_Clicked";
        public static String mPlusBtn_Clicked = "PlusBtn_Clicked";

        /// <summary>
        /// Each setup page run repeats the same lifecycle names, here under an RT infix. Beyond
        /// that shared set, this run adds only CallBackResetTransmitPageButton. The page name at
        /// the head equals vSetupResetTransmitTimesPage.
        /// </summary>
        public static String mSetupResetTransmitTimesPage = "SetupResetTransmitTimesPage";
        public static String mRTSubscribe = "Subscribe";
        public static String mRTSubscribeToMessages = "SubscribeToMessages";
        public static String mRTUnSubscribeFromMessages = "UnSubscribeFromMessages";
        public static String mRTWaitingProgressValue = "WaitingProgressValue";
        public static String mRTOnBackButtonPressed = "OnBackButtonPressed";
        public static String mRTOnAppearing = "OnAppearing";
        public static String mRTOnDisappearing = "OnDisappearing";
        public static String mRTBackPlatform_Clicked = "BackPlatform_Clicked";
        public static String mRTCallBackResetTransmitPageButton = "CallBackResetTransmitPageButton";

        /// <summary>
        /// The update-frequency run adds three picker and checkbox handler names after the shared
        /// lifecycle set. Its WaitingProgressValue sits after BackPlatform_Clicked rather than
        /// before OnBackButtonPressed. Field order here affects only initialization order, and
        /// every initializer is a literal, so the placement has no effect.
        /// </summary>
        public static String mSetupUpdateFreqPage = "SetupUpdateFreqPage";
        public static String mUFSubscribe = "Subscribe";
        public static String mUFSubscribeToMessages = "SubscribeToMessages";
        public static String mUFUnSubscribeFromMessages = "UnSubscribeFromMessages";
        public static String mUFOnBackButtonPressed = "OnBackButtonPressed";
        public static String mUFOnAppearing = "OnAppearing";
        public static String mUFOnDisappearing = "OnDisappearing";
        public static String mUFBackPlatform_Clicked = "BackPlatform_Clicked";
        public static String mUFWaitingProgressValue = "WaitingProgressValue";
        public static String mUFOnDropDownUpdateTimePickerSelected = "OnDropDownUpdateTimePickerSelected";
        public static String mUFCallBackCheckUpdateOnStartupBox = "CallBackCheckUpdateOnStartupBox";
        public static String mUFOnUpdateFrequencyPickerSelectedIndexChanged = "OnUpdateFrequencyPickerSelectedIndexChanged";

        /// <summary>
        /// The network-delay run keeps the full shared set, Subscribe included, and adds the update
        /// click and entry text-changed names.
        /// </summary>
        public static String mSetupNetworkDelayPage = "SetupNetworkDelayPage";
        public static String mNDSubscribe = "Subscribe";
        public static String mNDSubscribeToMessages = "SubscribeToMessages";
        public static String mNDUnSubscribeFromMessages = "UnSubscribeFromMessages";
        public static String mNDOnBackButtonPressed = "OnBackButtonPressed";
        public static String mNDOnAppearing = "OnAppearing";
        public static String mNDOnDisappearing = "OnDisappearing";
        public static String mNDBackPlatform_Clicked = "BackPlatform_Clicked";
        public static String mNDWaitingProgressValue = "WaitingProgressValue";
        public static String mNDUpdateNetworkDelayClicked = "UpdateNetworkDelayClicked";
        public static String mNDNetworkDelayEntryBox_TextChanged = "NetworkDelayEntryBox_TextChanged";

        /// <summary>
        /// Of the five Setup...Page runs, the network-retry run is the only one without a Subscribe
        /// entry. It still has SubscribeToMessages and UnSubscribeFromMessages.
        /// </summary>
        public static String mSetupNetRetryPage = "SetupNetRetryPage";
        public static String mNRSubscribeToMessages = "SubscribeToMessages";
        public static String mNRUnSubscribeFromMessages = "UnSubscribeFromMessages";
        public static String mNROnBackButtonPressed = "OnBackButtonPressed";
        public static String mNROnAppearing = "OnAppearing";
        public static String mNROnDisappearing = "OnDisappearing";
        public static String mNRBackPlatform_Clicked = "BackPlatform_Clicked";
        public static String mNRWaitingProgressValue = "WaitingProgressValue";
        public static String mNRUpdateNetworkRetryCountClicked = "UpdateNetworkRetryCountClicked";
        public static String mNRNetworkRetryCountEntryBox_TextChanged = "NetworkRetryCountEntryBox_TextChanged";

        /// <summary>
        /// The draw-delay run follows the same shared set as the network-delay run, with its own
        /// update click and entry text-changed names.
        /// </summary>
        public static String mSetupDrawDelayPage = "SetupDrawDelayPage";
        public static String mDDSubscribe = "Subscribe";
        public static String mDDSubscribeToMessages = "SubscribeToMessages";
        public static String mDDUnSubscribeFromMessages = "UnSubscribeFromMessages";
        public static String mDDOnBackButtonPressed = "OnBackButtonPressed";
        public static String mDDOnAppearing = "OnAppearing";
        public static String mDDOnDisappearing = "OnDisappearing";
        public static String mDDBackPlatform_Clicked = "BackPlatform_Clicked";
        public static String mDDWaitingProgressValue = "WaitingProgressValue";
        public static String mDDUpdateInvoiceRedrawDelayClicked = "UpdateInvoiceRedrawDelayClicked";
        public static String mDDInvoiceDrawDelayEntryBox_TextChanged = "InvoiceDrawDelayEntryBox_TextChanged";


        /// <summary>
        /// The import page run has the largest tail: button, importer event and database-processing
        /// names. mImSetLoginAppAndUserName and mImGetUserByName hold the same strings as
        /// mSetLoginAppAndUserName and mGetUserByName in the login run, so those values alone don't
        /// tell an import-page entry from a login one.
        /// </summary>
        public static String mImportDatabasePage = "ImportDatabasePage";
        public static String mImSubscribeToMessages = "SubscribeToMessages";
        public static String mImUnSubscribeFromMessages = "UnSubscribeFromMessages";
        public static String mImOnBackButtonPressed = "OnBackButtonPressed";
        public static String mImOnAppearing = "OnAppearing";
        public static String mImOnDisappearing = "OnDisappearing";
        public static String mImBackPlatform_Clicked = "BackPlatform_Clicked";
        public static String mImWaitingProgressValue = "WaitingProgressValue";
        public static String mImImportButton_Clicked = "ImportButton_Clicked";
        public static String mImRecoverButton_Clicked = "RecoverButton_Clicked";
        public static String mImM_importer_ProcessingError = "M_importer_ProcessingError";
        public static String mImM_importer_ProcessingFinished = "M_importer_ProcessingFinished";
        public static String mImSetLoginAppAndUserName = "SetLoginAppAndUserName";
        public static String mImGetUserByName = "GetUserByName";
        public static String mImSaveAsMasterDatabase = "SaveAsMasterDatabase";
        public static String mImProcessFullDatabaseSqliteFile = "ProcessFullDatabaseSqliteFile";
        public static String mImexs = "exs";

        /// <summary>
        /// The export run has the shared set without Subscribe, plus ExportButton_Clicked.
        /// </summary>
        public static String mExportDatabasePage = "ExportDatabasePage";
        public static String mExSubscribeToMessages = "SubscribeToMessages";
        public static String mExUnSubscribeFromMessages = "UnSubscribeFromMessages";
        public static String mExOnBackButtonPressed = "OnBackButtonPressed";
        public static String mExOnAppearing = "OnAppearing";
        public static String mExOnDisappearing = "OnDisappearing";
        public static String mExBackPlatform_Clicked = "BackPlatform_Clicked";
        public static String mExWaitingProgressValue = "WaitingProgressValue";
        public static String mExExportButton_Clicked = "ExportButton_Clicked";


        /// <summary>
        /// EmailSetupView gets a run of one member, its back-button handler. The view model run
        /// that follows holds the setup-list, reset and view-name members.
        /// </summary>
        public static String mEmailSetupView = "EmailSetupView";
        public static String mEBackPlatform_Clicked = "BackPlatform_Clicked";

        public static String mEmailSetupViewModel = "EmailSetupViewModel";
        public static String mGetSetupList = "GetSetupList";
        /// <summary>
        /// mEResetExecute and mResetExecute in the product master run both hold ResetExecute; the E
        /// infix only keeps the field names distinct.
        /// </summary>
        public static String mEResetExecute = "ResetExecute";
        public static String mEReset = "Reset";
        public static String mESaveExecute = "";
        public static String mEGetSFAViewName = "GetSFAViewName";
        public static String mEGetRMViewName = "GetRMViewName";
        
        /// <summary>
        /// The about page run uses unprefixed field names for its lifecycle members, except
        /// OnAppearing and OnDisappearing. The plain names mOnAppearing and mOnDisappearing belong
        /// to fields further down, so mAPOnAppearing and mAPOnDisappearing carry the same values
        /// under an AP infix.
        /// </summary>
        public static String mAboutPage = "AboutPage";
        public static String mSubscribeToMessages = "SubscribeToMessages";
        public static String mSubscribe = "Subscribe";
        public static String mUnSubscribeFromMessages = "UnSubscribeFromMessages";
        public static String mOnBackButtonPressed = "OnBackButtonPressed";
        public static String mAPOnAppearing = "OnAppearing";
        public static String mAPOnDisappearing = "OnDisappearing";
        public static String mBackPlatform_Clicked = "BackPlatform_Clicked";
        public static String mWaitingProgressValue = "WaitingProgressValue";

        public static String mSettingPage = "SettingPage";
        public static String mpageTitleButton_Clicked = "pageTitleButton_Clicked";
        public static String mlstSetting_ItemTapped = "lstSetting_ItemTapped";

        /// <summary>
        /// SettingTapped and the two update-now names have no infix. They sit between the page name
        /// and the S-infixed members, and only their position ties them to the settings run.
        /// </summary>
        public static String mSettingTapped = "SettingTapped";
        public static String mUpdateNowImgButton = "UpdateNowImgButton";
        public static String mUpdateNowButton = "UpdateNowButton";
        public static String mImageButton_Clicked = "ImageButton_Clicked";

        /// <summary>
        /// The S infix here marks settings members, and the submitted-order PDF run reuses it
        /// later, so an S field name alone doesn't identify its page. mSGetTitle and mSInitialize
        /// hold the same values as mGetTitle and mInitialize in the menu-bar run.
        /// </summary>
        public static String mSGetTitle = "GetTitle";
        public static String mSInitialize = "Initialize";
        public static String mMainSetupButton_Pressed = "MainSetupButton_Pressed";
        public static String mMainSetupLabel_Tapped = "MainSetupLabel_Tapped";
        public static String mProcessCurrentCell = "ProcessCurrentCell";
        /// <summary>
        /// Unlike the setup runs above it, this run ends with its view-model name instead of
        /// opening with it.
        /// </summary>
        public static String mSetupViewModel = "SetupViewModel";

        public static String mLoginPage = "LoginPage";
        public static String mLoginViewModel = "LoginViewModel";

        /// <summary>
        /// This value joins the page name and a member name into one string, so it does not equal a
        /// plain InitializeComponent string.
        /// </summary>
        public static String mLoginPageInitializeComponent = "LoginPageInitializeComponent";
        public static String mLOnAppearing = "OnAppearing";
        public static String mLOnDisappearing = "OnDisappearing";
        public static String mDemoUserLoginAsync = "DemoUserLoginAsync";
        public static String mStartDemoCommandAsync = "StartDemoCommandAsync";
        public static String mLValidate = "Validate";
        public static String mValidateEmail = "ValidateEmail";
        public static String mLoginCommandModuleAsync = "LoginCommandModuleAsync";
        /// <summary>
        /// This value extends LoginCommandModuleAsync from the line above. A StartsWith check on
        /// the shorter value matches both, while == keeps them apart.
        /// </summary>
        public static String mLoginCommandModuleAsyncFormattedZeroLength = "LoginCommandModuleAsyncFormattedZeroLength";

        public static String mLaunchSetupWindow = "LaunchSetupWindow";
        public static String mForgotPasswordPopExcute = "ForgotPasswordPopExcute";
        public static String mNewUserPopExcute = "NewUserPopExcute";
        public static String mGetUserNameBind = "GetUserNameBind";

        public static String mL = "OnAppearing";
        /// <summary>
        /// This unprefixed OnDisappearing field sits in the login run, while the unprefixed
        /// mOnAppearing sits in the new-order template run much further down. The two generic names
        /// are therefore not a pair from one page.
        /// </summary>
        public static String mOnDisappearing = "OnDisappearing";
        public static String mInitializeAfterLogout = "InitializeAfterLogout";
        public static String mInitializeLogin = "InitializeLogin";
        public static String mSaveLocation = "SaveLocation";
        public static String mDefaultSettingsRoute = "DefaultSettingsRoute";
        /// <summary>
        /// GetUserByName is also held by mImGetUserByName in the import run.
        /// </summary>
        public static String mGetUserByName = "GetUserByName";
        
        public static String mSetUserNameAndPassword = "SetUserNameAndPassword";
        public static String mSetLoggedIn = "SetLoggedIn";
        public static String mGetUserIdComboEntryBox = "GetUserIdComboEntryBox";
        public static String mSaveSecurityTokenLogin = "SaveSecurityTokenLogin";
        public static String mParseJSONSecurityToken = "ParseJSONSecurityToken";

        /// <summary>
        /// The first three fields here start with a lowercase letter after the m, and their values
        /// keep that case. Because equality is case-sensitive, loginDoNothing does not equal
        /// LoginDoNothing.
        /// </summary>
        public static String mloginDoNothing = "loginDoNothing";
        public static String minvalidUsernamePassword = "invalidUsernamePassword";
        public static String mgetToken = "getToken";
        public static String mCreateRMSettingsFromConfig = "CreateRMSettingsFromConfig";
        public static String mCreateSFASettings = "CreateSFASettings";
        /// <summary>
        /// The two network-delay names differ by the CheckManagementLogin part, as do the two
        /// NextStepAsync names below. Each pair is two distinct strings.
        /// </summary>
        public static String mLoginCommandGetNetworkDelayCheckManagementLogin = "LoginCommandGetNetworkDelayCheckManagementLogin";
        public static String mLoginCommandGetNetworkDelay = "LoginCommandGetNetworkDelay";
        /// <summary>
        /// This field has the same value as mImSetLoginAppAndUserName. mSetDemoLoginAppAndUserName
        /// below is a separate string, with Demo inserted.
        /// </summary>
        public static String mSetLoginAppAndUserName = "SetLoginAppAndUserName";
        public static String mSetDemoLoginAppAndUserName = "SetDemoLoginAppAndUserName";
        public static String mLoginDemoUser = "LoginDemoUser";
        public static String mCreateDemoLoginUserDBEntry = "CreateDemoLoginUserDBEntry";
        public static String mLoginCommandModuleCheckManagementLoginNextStepAsync = "LoginCommandModuleCheckManagementLoginNextStepAsync";
        public static String mLoginCommandModuleNextStepAsync = "LoginCommandModuleNextStepAsync";
        /// <summary>
        /// The demo and regular GetTokenFinish names are separate values.
        /// CallBackViewGetTokenFinish further down is a third, longer one.
        /// </summary>
        public static String mDemoLoginGetTokenFinish = "DemoLoginGetTokenFinish";
        public static String mLoginGetTokenFinish = "LoginGetTokenFinish";
        
        public static String mClearMasterRouteModel = "ClearMasterRouteModel";

        
        /// <summary>
        /// Unlike most m fields, this value begins with the same m as the field name, so it equals
        /// the field name itself rather than the name with m removed. The same holds for
        /// mCallbackFinishHomeViewInit and mSignatureExecuteStk.
        /// </summary>
        public static String mPerformLogoutClearVariables = "mPerformLogoutClearVariables";



        public static String mCallbackFinishHomeViewInit = "mCallbackFinishHomeViewInit";
        public static String mSubscribeUnSubscribeMessages = "SubscribeUnSubscribeMessages";
        public static String mHttpClientControllerSuspectNoInternet = "HttpClientControllerSuspectNoInternet";
        /// <summary>
        /// The CallBackView values use an uppercase B, while mCallbackFinishHomeViewInit above uses
        /// a lowercase b. Values keep each spelling, and comparisons are case-sensitive.
        /// </summary>
        public static String mCallBackViewInitDSDDataFinished = "CallBackViewInitDSDDataFinished";
        public static String mCallBackViewGetTokenFinish = "CallBackViewGetTokenFinish";
        public static String mCallBackViewInitDemoLoginFinished = "CallBackViewInitDemoLoginFinished";
        public static String mCallBackViewInitDemoWait1LoginPreMid = "CallBackViewInitDemoWait1LoginPreMid";
        public static String mCallBackViewInitDemoLogin = "CallBackViewInitDemoLogin";


        /// <summary>
        /// GetPageGUID precedes the product master setup page and view model names. Nothing in the
        /// field name ties it to a page, so its run is a matter of position only.
        /// </summary>
        public static String mGetPageGUID = "GetPageGUID";
        public static String mProductMasterSetupView = "ProductMasterSetupView";
        public static String mProductMasterSetupViewModel = "ProductMasterSetupViewModel";
        /// <summary>
        /// The popup, add and blank Execute names for the master setup screen carry no infix. Any
        /// later field that needs the same name, such as another ResetExecute, has to take one.
        /// </summary>
        public static String mIsOpenPopup = "IsOpenPopup";
        public static String mMasterSetupExecute = "MasterSetupExecute";
        public static String mPopupView = "PopupView";
        public static String mAddProductCustomExecute = "AddProductCustomExecute";
        public static String mAddPriceListExecute = "AddPriceListExecute";
        public static String mBlankExecute = "BlankExecute";

        public static String mProductCustomFieldListItemTaped = "ProductCustomFieldListItemTaped";
        public static String mProductCustomInfoListItemTaped = "ProductCustomInfoListItemTaped";
        public static String mPriceCodeItemTaped = "PriceCodeItemTaped";
        public static String mProductCustomInfoFieldIdListTapped = "ProductCustomInfoFieldIdListTapped";
        public static String mSaveProductCustomInfoExecute = "SaveProductCustomInfoExecute";
        public static String mGetInitData = "GetInitData";
        public static String mGetUpdateInitData = "GetUpdateInitData";
        public static String mGetProductAddedData = "GetProductAddedData";
        public static String mGetProductCustomFields = "GetProductCustomFields";
        public static String mGetAddedPriceList = "GetAddedPriceList";
        /// <summary>
        /// These three grid selection names end with SelectionChangedExecute, like
        /// mSelectionChangedExecute and several infixed fields, but each is a longer, separate
        /// string.
        /// </summary>
        public static String mCustomGridInfoSelectionChangedExecute = "CustomGridInfoSelectionChangedExecute";
        public static String mCustomGridFieldSelectionChangedExecute = "CustomGridFieldSelectionChangedExecute";
        public static String mGridPriceListSelectionChangedExecute = "GridPriceListSelectionChangedExecute";
        public static String mAddPopup = "AddPopup";


        public static String mSaveProductCustomFieldExecute = "SaveProductCustomFieldExecute";
        public static String mMSBackNavigationExecute = "MSBackNavigationExecute";
        public static String mSavePriceExecute = "PSavePriceExecuterod";
        public static String mClearEntry = "ClearEntry";
        public static String mSaveMasterSetupExecute = "SaveMasterSetupExecute";
        public static String mResetExecute = "ResetExecute";

        public static String mEditProductCustomInfoExecute = "EditProductCustomInfoExecute";
        public static String mAddPriceExecute = "AddPriceExecute";
        public static String mAddCustomFieldExecute = "AddCustomFieldExecute";
        public static String mAddPriceListAddPriceList = "AddPriceListAddPriceList";
        public static String mGetProductCustomInfo = "GetProductCustomInfo";
        /// <summary>
        /// SetDynamicProperty is held by four fields, one per page run: this one,
        /// mCatalogSetDynamicProperty, mOSetDynamicProperty and mTSetDynamicProperty.
        /// </summary>
        public static String mSetDynamicProperty = "SetDynamicProperty";


        /// <summary>
        /// These two use the lowercase string keyword, an alias for System.String, so they are the
        /// same type as the String fields around them. Their values repeat vCustomerAccountAddView
        /// and vCustomerAccountUpdateView.
        /// </summary>
        public static string mCustomerAccountAddView = "CustomerAccountAddView";
        public static string mCustomerAccountUpdateView = "CustomerAccountUpdateView";


        /// <summary>
        /// The all-products view model run holds sorting, selection and search names.
        /// ProductSearchBarText is also held by mIProductSearchBarText in the inventory run.
        /// </summary>
        public static String mAllProductViewModel = "AllProductViewModel";
        public static String mOnSortingChanged = "OnSortingChanged";
        public static String mSelectionChangedExecute = "SelectionChangedExecute";
        public static String mProductSearchBarText = "ProductSearchBarText";
        public static String mGridSearchBarText = "GridSearchBarText";
        public static String mSearchedPList = "SearchedPList";
        public static String mProductListWildSearch = "ProductListWildSearch";

        /// <summary>
        /// No v field holds AllProductView. The two AP fields repeat the values of
        /// mLoadOrderGuidList and mLoadSearchedOrderGuidList in the new-order run; the AP infix
        /// only separates the field names.
        /// </summary>
        public static String mAllProductView = "AllProductView";
        public static String mAPLoadOrderGuidList = "LoadOrderGuidList";
        public static String mAPLoadSearchedOrderGuidList = "LoadSearchedOrderGuidList";

        /// <summary>
        /// The customer account run mixes command names with property-style names such as IsChecked
        /// and SelectedCustomer. NewOrderExecute and CallbackContinueNewOrderExecute are also held
        /// by mONewOrderExecute and mOCallbackContinueNewOrderExecute in the order guide run.
        /// </summary>
        public static String mCustomerAccountViewModel = "CustomerAccountViewModel";
        public static String mCustomerSelectionChangedExecute = "CustomerSelectionChangedExecute";
        public static String mAddSubmitExecute = "AddSubmitExecute";
        public static String mSaveShipingAddress = "SaveShipingAddress";
        public static String mSaveBillingAddress = "SaveBillingAddress";
        public static String mUpdateExecute = "UpdateExecute";
        public static String mUpdateSubmitExecute = "UpdateSubmitExecute";
        public static String mScheduledCallExecute = "ScheduledCallExecute";
        public static String mNewOrderExecute = "NewOrderExecute";
        public static String mCallbackContinueNewOrderExecute = "CallbackContinueNewOrderExecute";
        public static String mCustomerOnSortingChanged = "CustomerOnSortingChanged";
        public static String mLoadCustomers = "LoadCustomers";
        /// <summary>
        /// This field is declared with the lowercase string alias. No v field holds
        /// CustomerAccountView, only the add and update variants.
        /// </summary>
        public static string mCustomerAccountView = "CustomerAccountView";
        
        public static String mIsChecked = "IsChecked";
        public static String mSelectedCustShipAddress = "SelectedCustShipAddress";
        public static String mSelectedCustBillAddress = "SelectedCustBillAddress";
        public static String mSelectedCustomer = "SelectedCustomer";
        public static String mCustomerSearchBarText = "CustomerSearchBarText";



        /// <summary>
        /// The product catalog run covers list, save, PDF, mail and cell-building names. Several of
        /// its values recur in the submitted-order PDF run under an S infix:
        /// GenerateExportAndViewDocument, GenerateSampleDocument, AddBlockImage, GetImagePathName,
        /// GetBase64String, PrintExecute and SetPdfDynamicText.
        /// </summary>
        public static String mProductCatalogViewModel = "ProductCatalogViewModel";
        public static String mProductCatalogView = "ProductCatalogView";
        public static String mCatalogSetDynamicProperty = "SetDynamicProperty";
        public static String mBtnActionExecute = "BtnActionExecute";
        public static String mbtnCatalogProductExecute = "btnCatalogProductExecute";
        public static String mAddToProductCatalog = "AddToProductCatalog";
        public static String mCatalogActionExecute = "CatalogActionExecute";
        public static String mGetCatalogList = "GetCatalogList";
        public static String mResetCatalogExecute = "ResetCatalogExecute";
        public static String mSaveCatalogExecute = "SaveCatalogExecute";
        public static String mSaveCatalogField = "SaveCatalogField";
        public static String mSaveCatalogPrice = "SaveCatalogPrice";
        public static String mSaveCatalogPackage = "SaveCatalogPackage";
        public static String mSaveExistingCalientCatalog = "SaveExistingCalientCatalog";
        public static String mPrintExecute = "PrintExecute";
        public static String mEmailProductCatalog = "EmailProductCatalog";
        public static String mCreatePdf = "CreatePdf";
        public static String mGetBase64String = "GetBase64String";
        public static String mSendPdfMail = "SendPdfMail";
        public static String mProductSetUpCatalog = "ProductSetUpCatalog";
        public static String mGetProducts = "GetProducts";
        public static String mGetCatalogs = "GetCatalogs";
        public static String mGenerateExportAndViewDocument = "GenerateExportAndViewDocument";
        public static String mSaveToByteArray = "SaveToByteArray";
        public static String mGetCatalogPackages = "GetCatalogPackages";
        public static String mCatalogProductListhtml = "CatalogProductListhtml";
        public static String mGenerateSampleDocument = "GenerateSampleDocument";
        public static String mGetImagePathName = "GetImagePathName";
        public static String mGenrateHader = "GenrateHader";
        public static String mGetSampleImageStream = "GetSampleImageStream";
        public static String mGetResourceStream = "GetResourceStream";
        public static String mGetHeaderTable = "GetHeaderTable";
        public static String mCompanyAddressCell = "CompanyAddressCell";
        public static String mPopulateClientColumnCell = "PopulateClientColumnCell";
        public static String mPopulateClientImgColumnCell = "PopulateClientImgColumnCell";
        public static String mPopulateColumnImgCell = "PopulateColumnImgCell";
        public static String mAddBlockImage = "AddBlockImage";
        public static String mPopulateColumnSpannedCell = "PopulateColumnSpannedCell";
        public static String mAddCustomNameCell = "AddCustomNameCell";
        public static String mAddCustomValueCell = "AddCustomValueCell";
        public static String mAddPriceValueCell = "AddPriceValueCell";
        public static String mAddBrowseCell = "AddBrowseCell";
        public static String mAddGroupCell = "AddGroupCell";
        public static String mGetDemoFonts = "AddGroupCell";
        public static String mApproveExecute = "ApproveExecute";
        public static String mGetClients = "GetClients";
        public static String mGetClientCatalogs = "GetClientCatalogs";
        public static String mCatalogGridSelectionChangedExecute = "CatalogGridSelectionChangedExecute";
        public static String mProductGridSelectionChangedExecute = "ProductGridSelectionChangedExecute";
        public static String mSaveAndClose = "SaveAndClose";
        public static String mCustomCatalogExecute = "CustomCatalogExecute";
        public static String mSaveUpdateCustomField = "SaveUpdateCustomField";
        public static String mGetCustomField = "GetCustomField";
        public static String mGetCatalogField = "GetCatalogField";
        public static String mGetCatalogPriceList = "GetCatalogPriceList";
        public static String mGetCatalogPackageList = "GetCatalogPackageList";
        public static String mDeleteCatalog = "DeleteCatalog";
        public static String mSetPdfDynamicText = "SetPdfDynamicText";

        /// <summary>
        /// PC marks three control handlers for the catalog view.
        /// AutoComplete_SuggestionItemSelected is also held by mAutoComplete_SuggestionItemSelected
        /// in the product details run.
        /// </summary>
        public static String mPCAutoComplete_SuggestionItemSelected = "AutoComplete_SuggestionItemSelected";
        public static String mPCRadEntry_Focused = "RadEntry_Focused";
        public static String mPCRadEntry_Unfocused = "RadEntry_Unfocused";

        public static String mCallPlanViewModel = "CallPlanViewModel";
        /// <summary>
        /// SelectionChangedExecute is held by five fields: this one, mSelectionChangedExecute,
        /// mUSelectionChangedExecute, mOISelectionChangedExecute and mNSelectionChangedExecute.
        /// mCLoadCustomers likewise repeats mLoadCustomers.
        /// </summary>
        public static String mCSelectionChangedExecute = "SelectionChangedExecute";
        public static String mCallbackContinueChooseTemplate = "CallbackContinueChooseTemplate";
        public static String mChoosTemplate = "ChoosTemplate";
        public static String mCLoadCustomers = "LoadCustomers";
        public static String mButtonCallPlanExecute = "ButtonCallPlanExecute";
        public static String mGetDatabaseItems = "GetDatabaseItems";
        /// <summary>
        /// The day-range customer loaders are separate names. THIS_WEEK keeps its uppercase letters
        /// and underscore in both the field name and the value.
        /// </summary>
        public static String mGetTodayCustomer = "GetTodayCustomer";
        public static String mGetTomorrowCustomer = "GetTomorrowCustomer";
        public static String mGetTHIS_WEEKCustomer = "GetTHIS_WEEKCustomer";
        public static String mGetForCustomer = "GetForCustomer";
        /// <summary>
        /// This value is also held by mNCallBackBarCodeScannerResult in the new-order run.
        /// </summary>
        public static String mCallBackBarCodeScannerResult = "CallBackBarCodeScannerResult";

        /// <summary>
        /// The dashboard page run has only its page name and two handlers before the menu-bar view
        /// model run begins. mDOnAppearing holds the shared OnAppearing value.
        /// </summary>
        public static String mDashBoardPage = "DashBoardPage";
        public static String mDOnAppearing = "OnAppearing";
        public static String mDListView_ItemSelected = "ListView_ItemSelected";
        /// <summary>
        /// The menu-bar run names app choice, logout, chat, setup and the three Bind...Menu
        /// members. The cycle-count and quantity names below it start lowercase after the m and
        /// keep that case in their values.
        /// </summary>
        public static String mMenuBarViewModel = "MenuBarViewModel";
        public static String mSetDefaultEmailSetup = "SetDefaultEmailSetup";
        public static String mSetApp = "SetApp";
        public static String mChooseAppExecute = "ChooseAppExecute";
        public static String mLogoutExecute = "LogoutExecute";
        public static String mChatExecute = "ChatExecute";
        public static String mSetupExecute = "SetupExecute";
        public static String mCloseRouteExecute = "CloseRouteExecute";
        public static String mUpdateShowButton = "UpdateShowButton";
        public static String mBindRMMenu = "BindRMMenu";
        public static String mBindSFAMenu = "BindSFAMenu";
        public static String mBindDSDMenu = "BindDSDMenu";
        public static String minitializeFromCycleCount = "initializeFromCycleCount";
        public static String maddQuantities = "addQuantities";
        public static String mInitializeWithSync = "InitializeWithSync";
        /// <summary>
        /// mInitialize and mGetTitle hold the same strings as mSInitialize and mSGetTitle in the
        /// settings run. mOInitialize and mNInitialize also hold Initialize.
        /// </summary>
        public static String mInitialize = "Initialize";
        public static String mGetTitle = "GetTitle";
        public static String mGetApps = "GetApps";
        public static String mGetValueFromDescription = "GetValueFromDescription";

        public static String mDrawerIsOpenExecute = "DrawerIsOpenExecute";

        /// <summary>
        /// Some fields in the order guide run carry an O infix because their unprefixed names
        /// belong to other fields, such as mOSetDynamicProperty, mOInitialize and
        /// mONewOrderExecute. Others, such as mODeleteProductFromOrderGuideExecute, carry it with
        /// no plain counterpart.
        /// </summary>
        public static String mOrderGuideView = "OrderGuideView";
        public static String mOrderGuideViewModel = "OrderGuideViewModel";
        public static String mEmailExecute = "EmailExecute";
        
        public static String mSendToEmailExecute = "SendToEmailExecute";
        public static String mFormulateOrderGuideMessage = "FormulateOrderGuideMessage";
        public static String mOSetDynamicProperty = "SetDynamicProperty";
        public static String mOInitialize = "Initialize";
        public static String mLoadOrderGuide = "LoadOrderGuide";
        public static String mLoadPrductNotInOrderGuide = "LoadPrductNotInOrderGuide";
        public static String mGetSelectedPriceFormatted = "GetSelectedPriceFormatted";
        /// <summary>
        /// CompareTo is also held by mNCompareTo in the new-order run.
        /// </summary>
        public static String mCompareTo = "CompareTo";

        public static String mCustomerSortingChanged = "CustomerSortingChanged";
        public static String mPrductNotInOrderGuideSortingChanged = "PrductNotInOrderGuideSortingChanged";
        public static String mOrderGuideDetailSortingChanged = "OrderGuideDetailSortingChanged";
        public static String mOrderGuidToAddProductSortingChanged = "OrderGuidToAddProductSortingChanged";
        public static String mOrderGuideGrid_SelectionChangedExecute = "OrderGuideGrid_SelectionChangedExecute";
        public static String mProductNotInOrderGuid = "ProductNotInOrderGuid";
        public static String mAddProductinOrderGuideExecuteAsync = "AddProductinOrderGuideExecuteAsync";
        public static String mOrderGuideDetailGrid_SelectionChangedExecute = "OrderGuideDetailGrid_SelectionChangedExecute";
        public static String mONewOrderExecute = "NewOrderExecute";
        public static String mOCallbackContinueNewOrderExecute = "CallbackContinueNewOrderExecute";
        public static String mODeleteProductFromOrderGuideExecute = "DeleteProductFromOrderGuideExecute";
        public static String mOProductNotInOrderGuideGrid_SelectionChangedExecute = "ProductNotInOrderGuideGrid_SelectionChangedExecute";
        public static String mOOrderProductGuideSMSExecute = "OrderProductGuideSMSExecute";
        public static String mOOrderProductGuidePExecute = "OrderProductGuidePExecute";
        public static String mOOrderGuideDetailPExecute = "OrderGuideDetailPExecute";
        public static String mOOrderGuidToAddProductGridSelectionChangedExecute = "OrderGuidToAddProductGridSelectionChangedExecute";

        
        /// <summary>
        /// The unset and submitted order names share one run. The U and S infixes keep the repeated
        /// OnSortingChanged and SelectionChangedExecute field names apart, and mUSaveOrderExecute
        /// holds the same SaveOrderExecute as mSaveOrderExecute.
        /// </summary>
        public static String mUnsetOrderView = "UnsetOrderView";
        public static String mUnsetOrderViewModel = "UnsetOrderViewModel";
        public static String mCallbackContinueChangedExecute = "CallbackContinueChangedExecute";
        public static String mUOnSortingChanged = "OnSortingChanged";
        public static String mLoadMoreOrderHistory = "LoadMoreOrderHistory";
        public static String mUSelectionChangedExecute = "SelectionChangedExecute";
        public static String mSubmittedOrderView = "SubmittedOrderView";
        public static String mSubmittedOrderViewModel = "SubmittedOrderViewModel";
        public static String mLoadOrderHistoryList = "LoadOrderHistoryList";
        public static String mViewPdfExecute = "ViewPdfExecute";
        public static String mOrderHistoryGrid_SelectionChangedExecute = "OrderHistoryGrid_SelectionChangedExecute";
        public static String mSOnSortingChanged = "OnSortingChanged";
        public static String mOrderList = "OrderList";
        public static String mEditOrderIsOpenExecute = "EditOrderIsOpenExecute";
        public static String mUSaveOrderExecute = "SaveOrderExecute";
        public static String mGetSubmittedOrder = "GetSubmittedOrder";

        /// <summary>
        /// OI is a two-letter infix, separate from the single O of the order guide run. Both member
        /// values here repeat ones held elsewhere.
        /// </summary>
        public static String mOpenInvoiceView = "OpenInvoiceView";
        public static String mOpenInvoiceViewModel = "OpenInvoiceViewModel";
        public static String mOIOnSortingChanged = "OnSortingChanged";
        public static String mOISelectionChangedExecute = "SelectionChangedExecute";
        public static String mOIViewPdfCommandExecute = "ViewPdfCommandExecute";

        /// <summary>
        /// mIProductSearchBarText holds the same value as mProductSearchBarText. The two inventory
        /// loaders are distinct names.
        /// </summary>
        public static String mInventoryView = "InventoryView";
        public static String mInventoryViewModel = "InventoryViewModel";
        public static String mIProductSearchBarText = "ProductSearchBarText";
        public static String mIOnSortingChanged = "OnSortingChanged";
        public static String mLoadproductInventory = "LoadproductInventory";
        public static String mLoadSearchedProductInventory = "LoadSearchedProductInventory";

        /// <summary>
        /// The dashboard and sample order names have no member entries in this class.
        /// </summary>
        public static String mDashboardView = "DashboardView";
        public static String mDashboardViewModel = "DashboardViewModel";
        public static String mSampleOrderViewModel = "SampleOrderViewModel";

        /// <summary>
        /// The top-selling run uses a T infix for SetDynamicProperty and OnSortingChanged, whose
        /// plain field names belong to other runs. Its customer-wise and company-wide names are
        /// unique to it.
        /// </summary>
        public static String mTopSellingView = "TopSellingView";
        public static String mTopSellingViewModel = "TopSellingViewModel";
        public static String mTSetDynamicProperty = "SetDynamicProperty";
        public static String mTOnSortingChanged = "OnSortingChanged";
        public static String mTopSellingItemCustomerWisePCExecute = "TopSellingItemCustomerWisePCExecute";
        public static String mTopSellingCompanyWidePExecute = "TopSellingCompanyWidePExecute";
        public static String mTopSellingCCustomerGrid_SelectionChangedExecute = "TopSellingCCustomerGrid_SelectionChangedExecute";
        public static String mLoadTopSelling = "LoadTopSelling";
        public static String mLoadTopSellingCompanyWide = "LoadTopSellingCompanyWide";
        
        public static String mNewOrderTemp1 = "NewOrderTemp1";
        public static String mNewOrderTemp2 = "NewOrderTemp2";
        public static String mNewOrderTemp3 = "NewOrderTemp3";
        public static String mAfterSubmitView4 = "AfterSubmitView4";
        /// <summary>
        /// These three fields, mOnAppearing, mT2OnAppearing and mT3OnAppearing, compare equal to
        /// each other and to every other OnAppearing field, so only the field name tells which
        /// template is meant.
        /// </summary>
        public static String mOnAppearing = "OnAppearing";
        public static String mT2OnAppearing = "OnAppearing";
        public static String mT3OnAppearing = "OnAppearing";

        public static String mNewOrderViewModel = "NewOrderViewModel";
        public static String mBackNavigationExecute = "BackNavigationExecute";
        
        /// <summary>
        /// NewOrderViewModel4 is a value of its own. No v field holds it, and it differs from
        /// mNewOrderViewModel by the trailing digit.
        /// </summary>
        public static String mNewOrderViewModel4 = "NewOrderViewModel4";
        public static String mAddToOrderExecute = "AddToOrderExecute";
        public static String mScanItemsExecute = "ScanItemsExecute";
        public static String mQtyIncrement = "QtyIncrement";
        public static String mNCallBackBarCodeScannerResult = "CallBackBarCodeScannerResult";
        public static String mEmailOrderExecute = "EmailOrderExecute";
        public static String mSignatureExecuteStk = "mSignatureExecuteStk";
        public static String mSignatureExecute = "SignatureExecute";
        public static String mNInitialize = "Initialize";

        /// <summary>
        /// Load and sorting names for the new-order product lists follow. LoadOrderGuidList and
        /// LoadSearchedOrderGuidList further down are also held by the AP fields in the
        /// all-products run.
        /// </summary>
        public static String mLoadSalesCallsQueriedStopItems = "LoadSalesCallsQueriedStopItems";
        public static String mLoadOrderGuideItem = "LoadOrderGuideItem";
        public static String mLoadProducts = "LoadProducts";
        public static String mProductGridViewSortingChanged = "ProductGridViewSortingChanged";
        public static String mOrderGuideItemsSortingChanged = "OrderGuideItemsSortingChanged";
        public static String mNSelectionChangedExecute = "SelectionChangedExecute";
        public static String mCalendarButton_DeliveryDateSelected = "CalendarButton_DeliveryDateSelected";
        
        public static String mInitTemplate = "InitTemplate";
        public static String mGeterateSpreadsheet = "GeterateSpreadsheet";
        
        public static String mGetAllProductGroup = "GetAllProductGroup";
        public static String mGetAllProductBrand = "GetAllProductBrand";
        public static String mGetAllProductType = "GetAllProductType";
        public static String mNCompareTo = "CompareTo";
        public static String mFilterListItems = "FilterListItems";
        public static String mUpdateTotalInView = "UpdateTotalInView";
        public static String mFilterOpenCloseExecute = "FilterOpenCloseExecute";
        public static String mSaveAllExecute = "SaveAllExecute";
        public static String mShowHideHadderExecute = "ShowHideHadderExecute";
        public static String mResetFilterExecute = "ResetFilterExecute";
        public static String mFilterExecute = "FilterExecute";
        /// <summary>
        /// SaveOrderExecute is also held by mUSaveOrderExecute. InsertSalesOrderAndItem and
        /// SaveSalesOrderDocument recur under the A infix in the product details view model run.
        /// </summary>
        public static String mSaveOrderExecute = "SaveOrderExecute";
        public static String mUpdateSalesOrderLocal = "UpdateSalesOrderLocal";
        public static String mFinalSubmitAddInstructionExecute = "FinalSubmitAddInstructionExecute";
        public static String mInsertSalesOrderAndItem = "InsertSalesOrderAndItem";

        public static String mSaveSalesOrderDocument = "SaveSalesOrderDocument";
        public static String mGetSalesOrderLocalDetail = "GetSalesOrderLocalDetail";
        
        /// <summary>
        /// DeleteExecute and CallbackContinueDeleteExecute are distinct values. SaveAll and
        /// SaveAllGetTotal are likewise distinct from SaveAllExecute, which mSaveAllExecute and
        /// mASaveAllExecute hold.
        /// </summary>
        public static String mNewItemAddCloseExecute = "NewItemAddCloseExecute";
        public static String mAllProductExecute = "AllProductExecute";
        public static String mPoductFromPriceListExecute = "PoductFromPriceListExecute";
        public static String mClearExecute = "ClearExecute";
        public static String mDeleteExecute = "DeleteExecute";
        public static String mCallbackContinueDeleteExecute = "CallbackContinueDeleteExecute";
        public static String mSaveExecute = "SaveExecute";
        public static String mIsPriceZero = "IsPriceZero";
        public static String mConfirmExecute = "ConfirmExecute";
        public static String mSaveAll = "SaveAll";
        public static String mSaveAllGetTotal = "SaveAllGetTotal";
        public static String mCalculateInitailTotal = "CalculateInitailTotal";
        public static String mGetOrderGuide = "GetOrderGuide";
        public static String mLoadOrderGuidList = "LoadOrderGuidList";
        public static String mLoadSearchedOrderGuidList = "LoadSearchedOrderGuidList";
        public static String mLoadSearchedProductListFromPriceList = "LoadSearchedProductListFromPriceList";
        public static String mDeleteOrderFromLocal = "DeleteOrderFromLocal";
        public static String mGetPriceBy = "GetPriceBy";
        public static String mGetPriceList = "GetPriceList";
        /// <summary>
        /// GetProductPrice is also held by mAGetProductPrice.
        /// </summary>
        public static String mGetProductPrice = "GetProductPrice";
        public static String mUpdateSalesOrderItemsLocal = "UpdateSalesOrderItemsLocal";
        
        /// <summary>
        /// The product details view and cart list view runs share handler names. PlusFram_Tapped,
        /// MinusFram_Tapped and entryQty_Unfocused appear in both, with a C infix in the cart list
        /// run.
        /// </summary>
        public static String mProductDetailsView = "ProductDetailsView";
        public static String mPlusFram_Tapped = "PlusFram_Tapped";
        public static String mMinusFram_Tapped = "MinusFram_Tapped";
        public static String mentryQty_Unfocused = "entryQty_Unfocused";
        public static String mProductDetails_Tapped = "ProductDetails_Tapped";
        public static String mMakeCustomGrid = "MakeCustomGrid";
        public static String mAddToCart_Tapped = "AddToCart_Tapped";
        public static String mAutoComplete_SuggestionItemSelected = "AutoComplete_SuggestionItemSelected";
        public static String mGetProduct = "GetProduct";
        public static String mStackLayout_SizeChanged = "StackLayout_SizeChanged";
        public static String mentryQty_Focused = "entryQty_Focused";
        
        public static String mProductCartListView = "ProductCartListView";
        /// <summary>
        /// This value adds a pair of parentheses to the view name, so it does not equal
        /// mProductCartListView or vProductCartListView under ==.
        /// </summary>
        public static String mCProductCartListView = "ProductCartListView()";
        public static String mCPlusFram_Tapped = "PlusFram_Tapped";
        public static String mCMinusFram_Tapped = "MinusFram_Tapped";
        public static String mCentryQty_Unfocused = "entryQty_Unfocused";
        
        /// <summary>
        /// The A infix covers most of this view model's members. A few, such as mSortExecute,
        /// mFilterAppyExecute and mGetFilterExploreProductList, go without it.
        /// </summary>
        public static String mProductDetailsViewModel = "ProductDetailsViewModel";
        public static String mABackExecute = "BackExecute";
        public static String mABackNavigationExecute = "BackNavigationExecute";
        public static String mABackPress = "BackPress";
        /// <summary>
        /// mADeleteExecute, mAClearExecute and mAFilterExecute hold the same values as
        /// mDeleteExecute, mClearExecute and mFilterExecute in the new-order run.
        /// </summary>
        public static String mADeleteExecute = "DeleteExecute";
        public static String mAClearAllExecute = "ClearAllExecute";
        public static String mAClearExecute = "ClearExecute";
        public static String mSortExecute = "SortExecute";
        public static String mFilterAppyExecute = "FilterAppyExecute";
        public static String mGetFilterExploreProductList = "GetFilterExploreProductList";
        public static String mGetOrderQty = "GetOrderQty";
        public static String mAFilterExecute = "FilterExecute";
        public static String mASignatureDoneExecute = "SignatureDoneExecute";
        public static String mAddtoCartExecute = "AddtoCartExecute";
        public static String mASignatureExecute = "SignatureExecute";
        public static String mAViewExecute = "ViewExecute";
        public static String mASaveAllExecute = "SaveAllExecute";
        public static String mASaveDataExecute = "SaveDataExecute";
        public static String mASubmitExecute = "SubmitExecute";
        public static String mAInsertSalesOrderAndItem = "InsertSalesOrderAndItem";
        public static String mASaveSalesOrderDocument = "SaveSalesOrderDocument";
        public static String mAGetProductCustomFieldList = "GetProductCustomFieldList";
        public static String mAShipDateTapExecute = "ShipDateTapExecute";
        public static String mAProductCartListExecute = "ProductCartListExecute";
        public static String mAGetProduct = "GetProduct";
        public static String mAClear = "Clear";
        public static String mACheckUnsentSalesOrderLocal = "CheckUnsentSalesOrderLocal";
        public static String mAGetProductList = "GetProductList";
        public static String mADeleteUnsentLocal = "DeleteUnsentLocal";
        public static String mADeleteUnsentLocalOrder = "DeleteUnsentLocalOrder";
        public static String mARefresListAfterDelete = "RefresListAfterDelete";
        public static String mAUpdateUnsentLocal = "UpdateUnsentLocal";
        public static String mAGetProductPrice = "GetProductPrice";
        public static String mAGetProductPriceCode = "GetProductPriceCode";
        public static String mAGetProductPackageName = "GetProductPackageName";
        public static String mAIsSignatureTypedInAlso = "IsSignatureTypedInAlso";
        public static String mASaveProductDetail = "SaveProductDetail";

        /// <summary>
        /// The S infix here marks submitted-order PDF members. Its values for document generation,
        /// images, Base64 and printing repeat those in the product catalog run.
        /// </summary>
        public static String mSubmittedOrderPdfView = "SubmittedOrderPdfView";
        public static String mSubmittedOrderPdfViewModel = "SubmittedOrderPdfViewModel";
        public static String mSSetPdfDynamicText = "SetPdfDynamicText";
        public static String mSInitCommand = "InitCommand";
        public static String mSEmailExecute = "EmailExecute";
        public static String mSBackExecute = "BackExecute";
        public static String mSCancelExecute = "CancelExecute";
        public static String mSSendToEmailExecute = "SendToEmailExecute";
        public static String mSGenerateExportAndViewDocument = "GenerateExportAndViewDocument";
        public static String mSGenerateSampleDocument = "GenerateSampleDocument";
        public static String mSAddBlockImage = "AddBlockImage";
        /// <summary>
        /// Most Get...Table names here are followed by one or more Populate...Cell names that hold
        /// the cell-level counterparts.
        /// </summary>
        public static String mSGetCompanyLogoTable = "GetCompanyLogoTable";
        public static String mSPopulateLogoColumnCell = "PopulateLogoColumnCell";
        public static String mSGetImagePathName = "GetImagePathName";
        public static String mSGetComapnyAddressTable = "GetComapnyAddressTable";
        public static String mSPopulateCompanyAddressBlankCell = "PopulateCompanyAddressBlankCell";
        public static String mSGetAddressTable = "GetAddressTable";
        public static String mSGetInvoiceTable = "GetInvoiceTable";
        public static String mSGetHeaderDesTable = "GetHeaderDesTable";
        public static String mSPopulateHeaderDesCell = "PopulateHeaderDesCell";
        public static String mSGetHeaderValueTable = "GetHeaderValueTable";
        public static String mSPopulateHeaderValueCell = "PopulateHeaderValueCell";
        public static String mSGetTotalTable = "GetTotalTable";
        public static String mSPopulateTotalCell = "PopulateTotalCell";
        public static String mSGetSignatureWithCompanyInfoTable = "GetSignatureWithCompanyInfoTable";
        public static String mSPopulateCompanyAddressCell = "PopulateCompanyAddressCell";
        public static String mSPopulateAddressCell = "PopulateAddressCell";
        public static String mSPopulateInvoiceHeaderCell = "PopulateInvoiceHeaderCell";
        public static String mSPopulateAddressValueCell = "PopulateAddressValueCell";
        public static String mSPopulateCompanyInfoCell = "PopulateCompanyInfoCell";
        public static String mSPopulateSignatureCell = "PopulateSignatureCell";
        public static String mSPopulateTotalValueCell = "PopulateTotalValueCell";
        public static String mSPopulateInvoiceHeaderValueCell = "PopulateInvoiceHeaderValueCell";
        public static String mSPopulatePdfTitleCell = "PopulatePdfTitleCell";
        public static String mSPopulateInvoiceCell = "PopulateInvoiceCell";
        public static String mSGetBase64String = "GetBase64String";
        public static String mSPrintExecute = "PrintExecute";

        public static String mAfterSubmitViewSalesOrderEmailView = "AfterSubmitViewSalesOrderEmailView";

        /// <summary>
        /// mPOnBackButtonPressed and mPGetImagePathName hold values also held by
        /// mOnBackButtonPressed and mGetImagePathName. The P infix only keeps the field names
        /// unique.
        /// </summary>
        public static String mAddProductView = "AddProductView";
        public static String mPOnBackButtonPressed = "OnBackButtonPressed";
        public static String mAddProductViewModel = "AddProductViewModel";
        public static String mTakePhotoExecute = "TakePhotoExecute";
        public static String mPickPhotoExecute = "PickPhotoExecute";
        public static String mSaveUpdateProductExecute = "SaveUpdateProductExecute";
        public static String mGetfinalPath = "GetfinalPath";
        public static String mAdditionalInfoExecute = "AdditionalInfoExecute";
        public static String mGetImageBase64 = "GetImageBase64";
        public static String mPGetImagePathName = "GetImagePathName";
        public static String mPIsValid = "IsValid";
        public static String mCaptureDocumentsView = "TakePhototExecute";
        public static String mUploadDocumentsView = "UploadDocumentExecute";
        /// <summary>
        /// The storage names pair a local folder or file with FTP. The two Get fields use Doc in
        /// the field name but Document in the value, so their values are not the field name with
        /// the m removed.
        /// </summary>
        public static String mSaveInFolder = "SaveInFolder";
        public static String mSaveInFTP = "SaveInFTP";
        public static String mGetDocFromFTP = "GetDocumentFromFTP";
        public static String mGetDocFromFile = "GetDocumentFromFile";
    }
}
