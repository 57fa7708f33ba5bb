/*
 * A date picker built on a Grid that shows a date as text and opens a month calendar popup when
 * its title, text or button is tapped. OpenCalendar wraps the views taken from mCalendarPicker in
 * CalendarUIButton objects and passes them to a new CalendarDeliveryBase dialog, along with Date,
 * DeliveryDate and the initial date. When the dialog reports a date, the handler stores it, raises
 * both events, refreshes the text, closes the popup and drops the dialog.
 */
using System;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static GalreNix.CalendarCustomImageControl;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CallPlanCalendarPicker : Grid
    {
        CalendarCustomImageControl.DisplayType m_dsCalendarType;
        DateTime m_dtDate;
        DateTime m_dtStartDate;
        DateTime m_dtDeliveryDate;
        DateTime m_dtInitialDate;
        string m_sHeaderTitle;
        /// <summary>
        /// Holds the dialog only while the popup is open. A new one is built on each open, and it
        /// is set to null after a date is chosen.
        /// </summary>
        CalendarDeliveryBase<CalendarUIButton,CalendarUIButton, CalendarDeliveryViewController> mDialog;
        DateTime m_dtSelectedDate;
        public CalendarCustomImageControl.DisplayType DisplayMode
        {
            get => m_dsCalendarType; set => m_dsCalendarType = value;
        }

        public DateTime Date { get => m_dtDate; set => m_dtDate = value; }
        public DateTime InitialDate { get => m_dtInitialDate; set => m_dtInitialDate = value; }
        public string Header { get => m_sHeaderTitle; set => m_sHeaderTitle = value; }
        public DateTime DeliveryDate { get => m_dtDeliveryDate; set => m_dtDeliveryDate = value; }

        public event EventHandler<DateTime> DeliveryDateSelected;

        /// <summary>
        /// Lets outside code raise NewDateSelectedEvent. With no subscribers, the null check makes
        /// this do nothing.
        /// </summary>
        public void NotifyNewDateSelectedEvent(DateTime dtSelectedDate)
        {
            if (NewDateSelectedEvent != null)
                NewDateSelectedEvent(this, dtSelectedDate);
        }
        public event EventHandler<DateTime> NewDateSelectedEvent;
        public DateTime SelectedDate { get => m_dtSelectedDate; set => m_dtSelectedDate = value; }

        DateTime dtSelectedDate;

        public CallPlanCalendarPicker()
        {
            InitializeComponent();
            // Every date starts from the same local "now", so Date, DeliveryDate, InitialDate and
            // SelectedDate stay equal until the user picks a date.
            m_dtSelectedDate = System.DateTime.Now;
            m_dtInitialDate = m_dtSelectedDate;
            // Keeps the year and month and resets the day to 1 at midnight, so the 17th of a month
            // becomes the 1st.
            m_dtStartDate = new DateTime(m_dtSelectedDate.Year, m_dtSelectedDate.Month, 1);
            m_dtDeliveryDate = m_dtSelectedDate;
            m_sHeaderTitle = "";
            Date = m_dtSelectedDate;
            DeliveryDate = m_dtSelectedDate;

            DisplayMode = DisplayType.MONTH;

            // This check runs once, in the constructor. The title is hidden only when the header
            // is null, and setting Header later does not update this label.
            if (m_sHeaderTitle == null)
            {
                mCalUpperTitle.IsVisible = false;
            }
            else
            {
                mCalUpperTitle.Text = m_sHeaderTitle;
                Logger.LogInfo("CalendarDeliveryControl", "createCalendarLayout HeaderTitle: {0}", m_sHeaderTitle);
            }
            // The "d" format is the current culture's short date pattern, so the displayed text
            // varies by locale.
            mCalDisplayText.Text = Date.ToString("d"); ;

            // All three tap targets lead to the same OpenCalendar call.
            var tapTitleGestureRecognizer = new TapGestureRecognizer();
            tapTitleGestureRecognizer.Tapped += TapTitle_Tapped;
            mCalUpperTitle.GestureRecognizers.Add(tapTitleGestureRecognizer);

            var tapTextGestureRecognizer = new TapGestureRecognizer();
            tapTextGestureRecognizer.Tapped += TapText_Tapped;
            mCalDisplayText.GestureRecognizers.Add(tapTextGestureRecognizer);

            var tapImageGestureRecognizer = new TapGestureRecognizer();
            tapImageGestureRecognizer.Tapped += TapImage_Tapped;
            mCalButton.GestureRecognizers.Add(tapImageGestureRecognizer);
        }
        void TapTitle_Tapped(object sender, EventArgs e)
        {
            OpenCalendar();
        }
        void TapText_Tapped(object sender, EventArgs e)
        {
            OpenCalendar();
        }
        void TapImage_Tapped(object sender, EventArgs e)
        {
            OpenCalendar();
        }
        /// <summary>
        /// Updates only the text and SelectedDate. Date and DeliveryDate stay as they were, so the
        /// next open still passes the older DeliveryDate to the dialog.
        /// </summary>
        public void ClearToDate(DateTime dtGiven)
        { 
            mCalDisplayText.Text = dtGiven.ToString("d");
            SelectedDate = dtGiven;
        }
        public void OpenCalendar()
        {
            // Only MONTH mode builds and opens a dialog. In any other mode, a tap does nothing.
            if (m_dsCalendarType == DisplayType.MONTH)
            {
                mDialog = new CalendarDeliveryBase<CalendarUIButton, CalendarUIButton, CalendarDeliveryViewController>(DisplayType.MONTH,"","");
                CalendarUIButton monthButton = new CalendarUIButton(mCalendarPicker.GetMonthName());
                mDialog.SetMonthButtonView(monthButton);

                CalendarUIButton buttonCalUp = new CalendarUIButton(mCalendarPicker.GetCalButtonUp());
                mDialog.SetCalButtonUpView(buttonCalUp);

                CalendarUIButton buttonCalDown = new CalendarUIButton(mCalendarPicker.GetCalButtonDown());
                mDialog.SetCalButtonDownView(buttonCalDown);

                CalendarUIButton buttonCancel = new CalendarUIButton(mCalendarPicker.GetCancelButton());
                mDialog.SetCancelButtonView(buttonCancel);

                CalendarUIButton buttonOverride = new CalendarUIButton(mCalendarPicker.GetOverrideButton());
                mDialog.SetOverrideButtonView(buttonOverride);
                
                var listCalendarButtons = mCalendarPicker.GetButtons();
                // Keys are the source indexes 0 to nCount-1, so the sorted order matches the order
                // of mCalendarPicker's buttons.
                var listConvertButtons = new System.Collections.Generic.SortedDictionary<int, CalendarUIButton>();
                int j = 0;
                int nCount = listCalendarButtons.Count;
                for (j = 0; j < nCount; j++)
                {
                    CalendarUIButton buttonNew = new CalendarUIButton(listCalendarButtons[j]);
                    listConvertButtons.Add(j, buttonNew);
                }
                // The handler is attached to each newly built dialog, so each open has exactly one
                // subscription to the current instance.
                mDialog.DeliveryDateSelected += MCalendarDeliveryBase_DeliveryDateSelected;
                mDialog.SetButtonViews(listConvertButtons);
                mDialog.SetParameters(Date, DeliveryDate, m_dtInitialDate);
                mDialog.SetPlatformNon_iOS();
                // The load handler is called directly with null sender and args, so the dialog is
                // prepared before the popup is shown.
                mDialog.ViewLoaderEvent(null, null);
                mCalendarPicker.popCalandarDelivery.IsOpen = true;

            }
        }

        /// <summary>
        /// Copies the chosen date into both DeliveryDate and SelectedDate before raising events, so
        /// subscribers that read these properties see the new value.
        /// </summary>
        private void MCalendarDeliveryBase_DeliveryDateSelected(object sender, DateTime e)
        {
            DeliveryDate = e;
            SelectedDate = e;
  
            if (DeliveryDateSelected != null)
                DeliveryDateSelected(this, DeliveryDate);

            if (NewDateSelectedEvent != null)
                NewDateSelectedEvent(this, DeliveryDate);
            mCalDisplayText.Text = DeliveryDate.ToString("d"); ;
            mCalendarPicker.popCalandarDelivery.IsOpen = false;
            // Keeps the inner picker's selection in step with the date just chosen.
            mCalendarPicker.SelectedDate = DeliveryDate;
            mDialog = null;
            
        }
	}
}
