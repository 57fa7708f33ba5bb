/*
 * A StackLayout control whose button opens a popup calendar and reports the delivery date picked
 * in it. The constructor seeds every date from one reading of the clock and wires the button click
 * to OpenCalendar. OpenCalendar builds a fresh CalendarDeliveryBase, wraps the view's buttons in
 * CalendarUIButton objects, hands over the current dates, loads the dialog and opens the popup.
 * When the dialog raises DeliveryDateSelected, the handler stores the date, forwards it to
 * subscribers, closes the popup, shows the date in the view and drops the dialog.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CalendarCustomImageControl : StackLayout
    {
        public enum DisplayType { MONTH, YEAR, DECADE, MESSAGE };

        /// <summary>
        /// Only this control holds this mode; OpenCalendar passes DisplayType.MONTH to the dialog
        /// whatever its value.
        /// </summary>
        private DisplayType m_dsCalendarType;
        private DateTime m_dtDate;
        /// <summary>
        /// The first day of the current month, e.g. a clock reading on the 17th gives the 1st of
        /// that month.
        /// </summary>
        private DateTime m_dtStartDate;
        private DateTime m_dtDeliveryDate;
        private DateTime m_dtInitialDate;
        private CalendarDeliveryBase<CalendarUIButton, CalendarUIButton, CalendarDeliveryViewController> mDialog;

        private DateTime m_dtSelectedDate;

        public event EventHandler<DateTime> DeliveryDateSelected;

        public DisplayType DisplayMode
        {
            get
            {
                return m_dsCalendarType;
            }
            set
            {
                m_dsCalendarType = value;
            }
        }

        public DateTime Date
        {
            get
            {
                return m_dtDate;
            }
            set
            {
                m_dtDate = value;
            }
        }

        public DateTime InitialDate
        {
            get
            {
                return m_dtInitialDate;
            }
            set
            {
                m_dtInitialDate = value;
            }
        }

        public DateTime DeliveryDate
        {
            get
            {
                return m_dtDeliveryDate;
            }
            set
            {
                m_dtDeliveryDate = value;
            }
        }

        public CalendarCustomImageControl()
        {
            // One reading of DateTime.Now is shared so the date fields below all start equal.
            m_dtSelectedDate = DateTime.Now;
            m_dtInitialDate = m_dtSelectedDate;
            m_dtStartDate = new DateTime(m_dtSelectedDate.Year, m_dtSelectedDate.Month, 1);

            m_dtDeliveryDate = m_dtSelectedDate;
            m_dtDate = m_dtSelectedDate;
            m_dtDeliveryDate = m_dtSelectedDate;
            this.DisplayMode = DisplayType.MONTH;

            // mCalButton is created here, so the click subscription below must follow this call.
            InitializeComponent();                    

            mCalButton.Clicked += CalendarCustomImageControl_Clicked;
        }

        private void CalendarCustomImageControl_Clicked(object sender, EventArgs e)
        {
            OpenCalendar();
        }

        /// <summary>
        /// Only the view's selected date changes; the DeliveryDate property keeps its value.
        /// </summary>
        public void ClearToDate(DateTime dtGiven)
        {
            mCalendarDeliveryView.SelectedDate = dtGiven;
        }

        public void OpenCalendar()
        {

            // A new dialog is built on every open, so earlier dialogs carry nothing over except
            // the three dates passed in below.
            mDialog = new CalendarDeliveryBase<CalendarUIButton, CalendarUIButton, CalendarDeliveryViewController>(DisplayType.MONTH, "", "");
            mDialog.SetCalendarCallPlan();

            CalendarUIButton calMonthView = new CalendarUIButton(mCalendarDeliveryView.GetMonthName());
            mDialog.SetMonthButtonView(calMonthView);

            CalendarUIButton calButtonUp = new CalendarUIButton(mCalendarDeliveryView.GetCalButtonUp());
            mDialog.SetCalButtonUpView(calButtonUp);

            CalendarUIButton calButtonDown = new CalendarUIButton(mCalendarDeliveryView.GetCalButtonDown());
            mDialog.SetCalButtonDownView(calButtonDown);

            CalendarUIButton calCancelButton = new CalendarUIButton(mCalendarDeliveryView.GetCancelButton());
            mDialog.SetCancelButtonView(calCancelButton);

            CalendarUIButton calOverrideButton = new CalendarUIButton(mCalendarDeliveryView.GetOverrideButton());
            mDialog.SetOverrideButtonView(calOverrideButton);

            // Create Dictionnary from sortedDictionnary of Button
            SortedDictionary<int, Button> calButtonsOriginDictionnary = mCalendarDeliveryView.GetButtons();
            // The loop below looks keys up as 0 to Count-1, so the view's keys must run from zero
            // with no gaps; with keys 0 to 41 it wraps 42 buttons in order, but a missing key
            // makes the indexer throw.
            SortedDictionary<int, CalendarUIButton> calButtonsDestinationDictionnary = new SortedDictionary<int, CalendarUIButton>();
            int iIndex = 0;
            int iCalButtonSize = calButtonsOriginDictionnary.Count;
            for (iIndex = 0; iIndex < iCalButtonSize; iIndex++)
            {
                Button mButton = calButtonsOriginDictionnary[iIndex];
                CalendarUIButton myButton = new CalendarUIButton(mButton);
                calButtonsDestinationDictionnary.Add(iIndex, myButton);
            }

            // The selected date comes back through this handler, which is attached before the
            // dialog is loaded.
            mDialog.DeliveryDateSelected += MCalendarDeliveryBase_DeliveryDateSelected;
            mDialog.SetButtonViews(calButtonsDestinationDictionnary);

            mDialog.SetParameters(this.m_dtDate, this.DeliveryDate, this.m_dtInitialDate);
            mDialog.SetPlatformNon_iOS();
            // Runs the dialog's load step directly, with null sender and arguments, before the
            // popup opens.
            mDialog.ViewLoaderEvent(null, null);

            mCalendarDeliveryView.popCalandarDelivery.IsOpen = true;
        }

        /// <summary>
        /// Subscribers are notified after DeliveryDate is updated, so reading the property from
        /// them gives the new date.
        /// </summary>
        private void MCalendarDeliveryBase_DeliveryDateSelected(object sender, DateTime e)
        {
            DeliveryDate = e;
            if (DeliveryDateSelected != null)
            {
                DeliveryDateSelected(this, DeliveryDate);
            }

            mCalendarDeliveryView.popCalandarDelivery.IsOpen = false;
            mCalendarDeliveryView.SelectedDate = DeliveryDate;
            // Releasing the dialog leaves the next OpenCalendar call to build a new one.
            mDialog = null;
        }
    }
}
