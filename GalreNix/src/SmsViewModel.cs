/*
 * Backs an SMS sending page with a title, a recipient list and Send/Retry button visibility, all
 * announced through INotifyPropertyChanged. The constructor fills recipients for the message type
 * and then checks SMS permission. On platform value 4 that check is a MessagingCenter round trip:
 * a handler subscribes to NAV_SmsPermissionState, a NAV_SmsCheckPermission request is sent, and
 * the handler removes itself and toggles the buttons. SendCommand picks a sender by the type
 * string, which either opens the device composer through Sms.ComposeAsync or, once permission is
 * granted, posts SmsSendParameters on NAV_SmsSendMessage. Every message is a link built with a
 * fresh GUID and a server indicator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace GalreNix
{
    /// <summary>
    /// Serves as a binding source: each property setter raises PropertyChanged so that bound
    /// controls refresh.
    /// </summary>
    public class SmsViewModel : INotifyPropertyChanged
    {
        #region Properties

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Bound to the Retry button, which the permission handlers show after a reply other than
        /// GRANTED.
        /// </summary>
        public Command RetryCommand { get; set; }
        /// <summary>
        /// Runs ExecuteSend, which chooses the sender from the type string given to the
        /// constructor.
        /// </summary>
        public Command SendCommand { get; set; }

        string m_sPageTitle;
        public string PageTitle
        {
            get => m_sPageTitle;
            // Setting the same text again raises no notice. The constructor builds the title in
            // four steps, so it raises up to four notices.
            set
            {
                if (m_sPageTitle == value)
                    return;

                m_sPageTitle = value;
                OnPropertyChanged("PageTitle");
            }
        }

        string m_sSmsPhoneNumber;
        /// <summary>
        /// Holds a number the user typed. Senders add it to the list, or on the MessagingCenter
        /// path they send it alone.
        /// </summary>
        public string SmsPhoneNumber
        {
            get => m_sSmsPhoneNumber;
            set
            {
                if (m_sSmsPhoneNumber == value)
                    return;
                m_sSmsPhoneNumber = value;
                OnPropertyChanged("SmsPhoneNumber");
            }
        }

        bool m_bSendButtonVisible;
        /// <summary>
        /// Starts hidden and is shown once permission is reported. On other platforms the local
        /// check shows it at once.
        /// </summary>
        public bool SendButtonVisible
        {
            get => m_bSendButtonVisible;
            set
            {
                if (m_bSendButtonVisible == value)
                    return;
                m_bSendButtonVisible = value;
                OnPropertyChanged("SendButtonVisible");
            }
        }

        bool m_bRetryButtonVisible;
        public bool RetryButtonVisible
        {
            get => m_bRetryButtonVisible;
            set
            {
                if (m_bRetryButtonVisible == value)
                    return;
                m_bRetryButtonVisible = value;
                OnPropertyChanged("RetryButtonVisible");
            }
        }

        const string TAG = "SmsViewModel";
        /// <summary>
        /// Value 4 selects the MessagingCenter permission and sending path; any other value takes
        /// the branches the code marks as iPhone.
        /// </summary>
        int m_nPlatform { get; set; }
        /// <summary>
        /// ExecuteSend acts only on "ORDERGUIDE", "SALESORDER", "TLA" and "DA"; any other value
        /// makes Send do nothing.
        /// </summary>
        string m_sSmsType { get; set; }
        RouteModel m_rmData;
        string phoneNumbers { get; set; }
        public string PhoneNumbers
        {
            get { return phoneNumbers; }
            // Unlike the setters above, this one raises PropertyChanged even when the value has
            // not changed.
            set
            {
                phoneNumbers = value;
                OnPropertyChanged("PhoneNumbers");
             }
        }
        
        List<string> phoneNumberList;

        /// <summary>
        /// Stays null for "SALESORDER" and for unknown types, because the constructor assigns it
        /// only for the other three types.
        /// </summary>
        public List<string> PhoneNumberList
        {
            get { return phoneNumberList; }
            set
            {
                phoneNumberList = value;
                OnPropertyChanged("PhoneNumberList");
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Order matters: CheckSmsPermission runs while SmsPhoneNumber is still empty, so on
        /// platform 4 the permission request carries an empty string.
        /// </summary>
        public SmsViewModel(RouteModel rmData, string sSmsType, int nPlatform)
        {
            m_rmData = rmData;
            m_sSmsType = sSmsType;
            m_nPlatform = nPlatform;
            RetryCommand = new Command(ExecuteRetry);
            SendCommand = new Command(ExecuteSend);
            PageTitle = "Radius360X ";
            PageTitle += MainLib.mg_sAppName;
            PageTitle += " - Send SMS - ";
            PageTitle += Radius360XGlobal.GetLoginUserName();
            SmsPhoneNumber = string.Empty;
            SendButtonVisible = false;
            RetryButtonVisible = false;
            
            CheckSmsPermission();


            if (m_rmData.m_sSelectCustomerGUID != null && m_rmData.m_sSelectCustomerGUID.Length > 0)
            {
                MainDefinitions.CustomerDB.GetItem(m_rmData.m_sSelectCustomerGUID);
            }

            // "ORDERGUIDE" reads the SFA view name. "TLA" and "DA" both read the TruckLoading RM
            // view name, combined with the selected customer GUID.
            if (m_sSmsType.Equals("ORDERGUIDE")){
                PhoneNumberList = Radius360XGlobal.CheckSetupSms(EmailSetupViewModel.GetSFAViewName(EnumSFAEmailScreens.OrderGuide.ToString()), m_rmData.m_sSelectCustomerGUID);
            }
            else if (m_sSmsType.Equals("TLA")){
                PhoneNumberList = Radius360XGlobal.CheckSetupSms(EmailSetupViewModel.GetRMViewName(EnumRMEmailScreens.TruckLoading.ToString()), m_rmData.m_sSelectCustomerGUID);
            }
            else if (m_sSmsType.Equals("DA")){
                PhoneNumberList = Radius360XGlobal.CheckSetupSms(EmailSetupViewModel.GetRMViewName(EnumRMEmailScreens.TruckLoading.ToString()), m_rmData.m_sSelectCustomerGUID);
            }

            // A null list is replaced by an empty one, so PhoneNumbers becomes "" instead of
            // throwing. For example, ["111","222"] gives "111, 222".
            PhoneNumbers = String.Join(", ", PhoneNumberList ?? new List<string>()).Remove(0,0);

            // Raises a notice for every bindable property, but only if a handler was already
            // attached when the constructor reached this point.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("PageTitle"));
                PropertyChanged(this, new PropertyChangedEventArgs("PhoneNumbers"));
                PropertyChanged(this, new PropertyChangedEventArgs("PhoneNumberList"));
                PropertyChanged(this, new PropertyChangedEventArgs("SmsPhoneNumber"));
                PropertyChanged(this, new PropertyChangedEventArgs("SendButtonVisible"));
                PropertyChanged(this, new PropertyChangedEventArgs("RetryButtonVisible"));
            }
        }

        #endregion

        #region EventHandlers
        protected virtual void OnPropertyChanged(string sPropertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(sPropertyName));
        }

        /// <summary>
        /// Raises a notice and returns true only when the value differs by the type's default
        /// equality. For an equal value it returns false and nothing fires.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion

        #region Commands

        /// <summary>
        /// The subscription is made before the request is sent. MessagingCenter.Send calls
        /// subscribers synchronously, so a platform reply given during the Send call is not missed.
        /// </summary>
        void CheckSmsPermission()
        {
            if (m_nPlatform == 4)   // Android
            {
                MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.NAV_SmsPermissionState.ToString(), (NavigationMessage navigationMessage) => {
                    try
                    {
                        // The handler removes itself first, so it reacts to one reply only. Each
                        // later check must subscribe again.
                        MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.NAV_SmsPermissionState.ToString());
                        // Only the exact string "GRANTED" shows Send. A null or any other
                        // parameter hides Send and shows Retry.
                        if (navigationMessage.Parameter != null && ((string)navigationMessage.Parameter).Equals("GRANTED"))
                        {
                            SendButtonVisible = true;
                            RetryButtonVisible = false;
                        }
                        else
                        {
                            SendButtonVisible = false;
                            RetryButtonVisible = true;
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(TAG, "SourceView.NavMessage {0} from {1}", ex.Message, NavigationMessage.eNavigationMessage.NAV_SmsPermissionState.ToString());
                    }
                }, null);
                MessagingCenter.Send(new NavigationMessage() { Parameter = SmsPhoneNumber }, NavigationMessage.eNavigationMessage.NAV_SmsCheckPermission.ToString());
            }
            else
            {
                // Without the MessagingCenter round trip, permission is assumed and only Send is
                // made visible. Retry keeps its current state.
                SendButtonVisible = true;
            }
        }

        /// <summary>
        /// The branches are tested in order against exact, case-sensitive strings.
        /// </summary>
        void ExecuteSend()
        {
            if (m_sSmsType.Equals("ORDERGUIDE"))
            {
                ExecuteOGuideSend();
            }
            else if (m_sSmsType.Equals("SALESORDER"))
            {
                ExecuteSalesOSend();
            }
            else if (m_sSmsType.Equals("TLA"))
            {
                ExecuteApproveMessage("TLA");
            }
            else if (m_sSmsType.Equals("DA"))
            {
                ExecuteApproveMessage("DA");
            }
        }

        /// <summary>
        /// The indicator is "apione" when SERVER_NAME contains "apione", and "apitwo" otherwise.
        /// Because a new GUID is drawn on each call, two calls never give the same text.
        /// </summary>
        string FormulateOrderGuideMessage()
        {
            var isApiTwo = Radius360XGlobal.SERVER_NAME;
            var indicator = "apitwo";
            if (isApiTwo.Contains("apione"))
            {
                indicator = "apione";
            }
            string emailMessage = "Click on the link to create a Sales Order from your Order Guide: ";
            emailMessage += "https://radius360xweb.example/SMSSalesOrder.aspx?SCID=" + m_rmData.m_sMDCalcOrderGUID;
            emailMessage += "&CID=" + MainLib.GetLoggedInClientId();
            emailMessage += "&UKey=" + Guid.NewGuid().ToString("D");
            emailMessage += "&SName=" + indicator;
            return emailMessage;
        }

        /// <summary>
        /// Being async void, this method catches its own errors and shows them in an alert, because
        /// no caller can await it.
        /// </summary>
        async void ExecuteApproveMessage(string rType)
        {
            try
            {
                if(!string.IsNullOrEmpty(SmsPhoneNumber))
                {
                    // An empty field adds nothing, so the recipients are then only the numbers
                    // loaded in the constructor.
                    PhoneNumberList.Add(SmsPhoneNumber);
                }
                string smsMessage = FormulateApproveMessage(rType);
                // The recipients are copied into a new list, so the composer gets the list as it
                // stands now. Sms.ComposeAsync only opens the composer; the user still sends the
                // message.
                var message = new SmsMessage
                {
                    Body = smsMessage,
                    Recipients = new List<string>(PhoneNumberList)
                };
                await Sms.ComposeAsync(message);
            }
            catch (System.Exception ex)
            {
                await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("SMS", ex.Message, "OK");
            }
        }
        
        /// <summary>
        /// Builds the approval link. An rType of "DA" names the template Warehouse Loading and any
        /// other value names it Truck Loading. rType itself is also passed as the RType query
        /// value.
        /// </summary>
        string FormulateApproveMessage(string rType)
        {
            var isApiTwo = Radius360XGlobal.SERVER_NAME;
            var indicator = "apitwo";
            if (isApiTwo.Contains("apione"))
            {
                indicator = "apione";
            }
            string templateName = "Truck Loading";
            if(rType == "DA")
            {
                templateName = "Warehouse Loading";
            }
            string emailMessage = "Click on the link to " + templateName + " request from your Driver App: ";
            emailMessage += "https://radius360xweb.example/DeliveryApproval.aspx?SOID=" + m_rmData.m_sMDCalcOrderGUID;
            emailMessage += "&CID=" + MainLib.GetLoggedInClientId();
            emailMessage += "&UKey=" + Guid.NewGuid().ToString("D");
            emailMessage += "&RType=" + rType;
            emailMessage += "&SName=" + indicator;
            return emailMessage;
        }

        async void ExecuteOGuideSend()
        {
            // Two sends are made in sequence. First the composer opens for the typed number and
            // the page switches to the dashboard. Then a separate permission round trip may post a
            // second, directly sent message.
            if (m_nPlatform == 4)   // Android
            {
                try
                {
                    string smsMessage = FormulateOrderGuideMessage();
                    var message = new SmsMessage
                    {
                        Body = smsMessage,
                        Recipients = new List<string>()
                        {
                            SmsPhoneNumber
                        }
                    };
                    await Sms.ComposeAsync(message);
                    // Runs only if ComposeAsync finished without throwing. Replacing MainPage
                    // drops the current navigation stack.
                    Application.Current.MainPage = new NavigationPage(new DashBoardPage());
                }
                catch (System.Exception ex)
                {
                    // Errors here are logged, not shown, and control still goes on to the
                    // permission subscription below.
                    Logger.LogInfo(TAG, $"ExecuteOGuideSend EXCEPTION: {ex.Message}");
                }

                MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.NAV_SmsPermissionState.ToString(), (NavigationMessage navigationMessage) => {
                    try
                    {
                        MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.NAV_SmsPermissionState.ToString());
                        if (navigationMessage.Parameter != null && ((string)navigationMessage.Parameter).Equals("GRANTED"))
                        {
                            SmsSendParameters smsParams = new SmsSendParameters();
                            // The text is built again, so it carries a different UKey from the
                            // message composed above.
                            smsParams.smsMessage = FormulateOrderGuideMessage();
                            // The sent and delivered names are passed on with the message so the
                            // platform side can tag its send results.
                            smsParams.smsSentIntent = "ORDERGUIDE_MSG_SENT";
                            smsParams.smsDeliveryIntent = "ORDERGUIDE_MSG_DELIVERED";
                            smsParams.smsSCAddress = null;
                            smsParams.smsPhoneNumber = SmsPhoneNumber;
                            MessagingCenter.Send<NavigationMessage>(new NavigationMessage() { Parameter = smsParams }, NavigationMessage.eNavigationMessage.NAV_SmsSendMessage.ToString());
                            Application.Current.MainPage = new NavigationPage(new DashBoardPage());
                        }
                        else
                        {
                            // On denial only Send is restored here. Retry keeps whatever state it
                            // had.
                            SendButtonVisible = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(TAG, "SourceView.NavMessage {0} from {1}", ex.Message, NavigationMessage.eNavigationMessage.NAV_SmsPermissionState.ToString());
                    }
                }, null);
                // The Parameter is null here, unlike the constructor check that passes
                // SmsPhoneNumber. The reply comes back on NAV_SmsPermissionState to the handler
                // above.
                MessagingCenter.Send(new NavigationMessage() { Parameter = null }, NavigationMessage.eNavigationMessage.NAV_SmsCheckPermission.ToString());
            }
            else    // iPhone
            {
                try
                {
                    // Unlike the branch above, this one sends to every loaded number plus the
                    // typed one, and it stays on the current page afterwards.
                    if (!string.IsNullOrEmpty(SmsPhoneNumber))
                    {
                        PhoneNumberList.Add(SmsPhoneNumber);
                    }
                    string smsMessage = FormulateOrderGuideMessage();
                    var message = new SmsMessage
                    {
                        Body = smsMessage,
                        Recipients = new List<string>(PhoneNumberList)
                    };
                    await Sms.ComposeAsync(message);
                }
                catch (System.Exception ex)
                {
                    await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("SMS", ex.Message, "OK");
                }
            }
        }

        /// <summary>
        /// Matches the order guide link in format and indicator rule, but with different wording
        /// and no RType value.
        /// </summary>
        string FormulateSMSSalesOrderMessage()
        {
            var isApiTwo = Radius360XGlobal.SERVER_NAME;
            var indicator = "apitwo";
            if (isApiTwo.Contains("apione"))
            {
                indicator = "apione";
            }
            string emailMessage = "Click on the link to view your Sales Order: ";
            emailMessage += "https://radius360xweb.example/SMSSalesOrder.aspx?SCID="  + m_rmData.m_sMDCalcOrderGUID;
            emailMessage += "&CID=" + MainLib.GetLoggedInClientId();
            emailMessage += "&UKey=" + Guid.NewGuid().ToString("D");
            emailMessage += "&SName=" + indicator;
            return emailMessage;
        }

        /// <summary>
        /// Acts only on platform 4. For other platform values, pressing Send for a sales order does
        /// nothing.
        /// </summary>
        void ExecuteSalesOSend()
        {
            if (m_nPlatform == 4)   // Android
            {
                MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.NAV_SmsPermissionState.ToString(), (NavigationMessage navigationMessage) => {
                    try
                    {
                        MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.NAV_SmsPermissionState.ToString());
                        if (navigationMessage.Parameter != null && ((string)navigationMessage.Parameter).Equals("GRANTED"))
                        {
                            SmsSendParameters smsParams = new SmsSendParameters();
                            smsParams.smsMessage = FormulateSMSSalesOrderMessage();
                            smsParams.smsSentIntent = "SALESORDER_MSG_SENT";
                            smsParams.smsDeliveryIntent = "SALESORDER_MSG_DELIVERED";
                            smsParams.smsSCAddress = null;
                            smsParams.smsPhoneNumber = SmsPhoneNumber;
                            MessagingCenter.Send<NavigationMessage>(new NavigationMessage() { Parameter = smsParams }, NavigationMessage.eNavigationMessage.NAV_SmsSendMessage.ToString());
                            Application.Current.MainPage = new NavigationPage(new DashBoardPage());
                        }
                        else
                        {
                            // A denial here, unlike in the constructor's check, shows Send again
                            // and hides Retry.
                            SendButtonVisible = true;
                            RetryButtonVisible = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(TAG, "SourceView.NavMessage {0} from {1}", ex.Message, NavigationMessage.eNavigationMessage.NAV_SmsPermissionState.ToString());
                    }
                }, null);
                MessagingCenter.Send(new NavigationMessage() { Parameter = null }, NavigationMessage.eNavigationMessage.NAV_SmsCheckPermission.ToString());
            }
        }

        /// <summary>
        /// Bound to RetryCommand.
        /// </summary>
        void ExecuteRetry()
        {
            if (m_nPlatform == 4)   // Android
            {
                // Android starts a separate retry request, and it is not paired with a new
                // NAV_SmsPermissionState subscription here. Other platforms simply rerun the local
                // check, which only shows Send.
                MessagingCenter.Send<NavigationMessage>(new NavigationMessage() { Parameter = null }, NavigationMessage.eNavigationMessage.NAV_SmsRetryCheckPermission.ToString());
            }
            else
            {
                CheckSmsPermission();
            }
        }


        #endregion
    }
    /// <summary>
    /// The payload placed in NavigationMessage.Parameter for NAV_SmsSendMessage. Both senders shown
    /// set smsSCAddress to null and put the typed number in smsPhoneNumber.
    /// </summary>
    public class SmsSendParameters
    {
        public string smsMessage { get; set; }
        public string smsSCAddress { get; set; }
        public string smsPhoneNumber { get; set; }
        public string smsSentIntent { get; set; }
        public string smsDeliveryIntent { get; set; }
 
        public SmsSendParameters()
        {
        }
    }
}
