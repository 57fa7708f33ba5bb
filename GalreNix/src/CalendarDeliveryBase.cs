using System;
using System.Collections.Generic;
using System.Globalization;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The month calendar behind the date controls (CalendarCustomImageControl,
    /// CallPlanCalendarPicker), over platform buttons: the month title, the buttons to the month
    /// before (up) and after (down), Cancel, Override, and the grid of SetButtonViews, whose first
    /// seven are the weekday headers and the rest the days, six weeks from the Sunday on or before
    /// the first of the month. A delivery date can't be before the initial date unless Override
    /// is pressed; a call plan (SetCalendarCallPlan) takes any day. A chosen day, or Cancel with
    /// the date it had, raises DeliveryDateSelected.
    /// </summary>
    public class CalendarDeliveryBase<TButton, TImage, TController>
        where TButton : ICalendarGUIButton
        where TImage : ICalendarGUIButton
        where TController : IUIViewElement, new()
    {
        const int DAYS_IN_WEEK = 7;
        const int BUTTON_SIZE = 40;

        readonly CalendarCustomImageControl.DisplayType m_dsCalendarType;
        readonly TController m_controller = new TController();
        SortedDictionary<int, TButton> m_dictButtons = new SortedDictionary<int, TButton>();
        TImage m_monthView;
        TButton m_overrideButton;
        DateTime m_dtMonth;
        DateTime m_dtDeliveryDate;
        DateTime m_dtInitialDate;
        bool m_bCallPlan;
        bool m_bOverride;
        bool m_bIOS = Device.RuntimePlatform == Device.iOS;

        public event EventHandler<DateTime> DeliveryDateSelected;

        /// <summary>
        /// Only the MONTH display is drawn; sTitle and sMessage are the title and text of the
        /// MESSAGE display.
        /// </summary>
        public CalendarDeliveryBase(CalendarCustomImageControl.DisplayType dsCalendarType, string sTitle, string sMessage)
        {
            m_dsCalendarType = dsCalendarType;
            m_controller.SetEventLoader(ViewLoaderEvent);
        }

        public void SetCalendarCallPlan()
        {
            m_bCallPlan = true;
        }

        public void SetPlatformNon_iOS()
        {
            m_bIOS = false;
        }

        public void SetMonthButtonView(TImage view)
        {
            m_monthView = view;
            m_controller.AddImageView(view);
        }

        public void SetCalButtonUpView(TButton view)
        {
            AddButton(view, (s, e) => ShowMonth(m_dtMonth.AddMonths(-1)));
        }

        public void SetCalButtonDownView(TButton view)
        {
            AddButton(view, (s, e) => ShowMonth(m_dtMonth.AddMonths(1)));
        }

        public void SetCancelButtonView(TButton view)
        {
            AddButton(view, (s, e) => DeliveryDateSelected?.Invoke(this, m_dtDeliveryDate));
        }

        public void SetOverrideButtonView(TButton view)
        {
            m_overrideButton = view;
            AddButton(view, (s, e) =>
            {
                m_bOverride = true;
                ShowMonth(m_dtMonth);
            });
        }

        public void SetButtonViews(SortedDictionary<int, TButton> dictButtons)
        {
            m_dictButtons = dictButtons;
            foreach (KeyValuePair<int, TButton> pair in dictButtons)
            {
                if (pair.Key < DAYS_IN_WEEK)
                {
                    pair.Value.SetIsHeaderButton();
                    pair.Value.SetBorderHeader();
                    pair.Value.SetFontBold();
                    pair.Value.SetTitle(CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames[pair.Key]);
                }
                else
                {
                    pair.Value.SetEventClicked(DayClicked);
                    pair.Value.SetEventInternal();
                }
                pair.Value.SetHorizontalAlignmentCenter();
                m_controller.AddButtonView(pair.Value);
            }
        }

        /// <summary>
        /// dtDate's month is shown, dtDeliveryDate is the chosen day and dtInitialDate the
        /// earliest day a delivery may take.
        /// </summary>
        public void SetParameters(DateTime dtDate, DateTime dtDeliveryDate, DateTime dtInitialDate)
        {
            m_dtMonth = new DateTime(dtDate.Year, dtDate.Month, 1);
            m_dtDeliveryDate = dtDeliveryDate.Date;
            m_dtInitialDate = dtInitialDate.Date;
        }

        public void ViewLoaderEvent(object sender, EventArgs e)
        {
            if (m_bCallPlan)
                m_overrideButton?.SetHidden();
            if (m_dsCalendarType == CalendarCustomImageControl.DisplayType.MONTH)
                ShowMonth(m_dtMonth);
        }

        void AddButton(TButton view, EventHandler click)
        {
            view.SetEventPressed(click);
            m_controller.AddButtonView(view);
        }

        void ShowMonth(DateTime dtMonth)
        {
            m_dtMonth = dtMonth;
            m_monthView?.SetTitle(dtMonth.ToString("MMMM yyyy"));
            DateTime dtFirst = dtMonth.AddDays(-(int)dtMonth.DayOfWeek);
            foreach (KeyValuePair<int, TButton> pair in m_dictButtons)
            {
                if (m_bIOS)
                    pair.Value.SetFrame(pair.Key % DAYS_IN_WEEK * BUTTON_SIZE, pair.Key / DAYS_IN_WEEK * BUTTON_SIZE, BUTTON_SIZE, BUTTON_SIZE);
                if (pair.Value.IsButtonHeader())
                    continue;
                DateTime dtDay = dtFirst.AddDays(pair.Key - DAYS_IN_WEEK);
                bool bIsInsideMonth = dtDay.Month == dtMonth.Month;
                pair.Value.SetDate(dtDay);
                pair.Value.SetTitle(dtDay.Day.ToString());
                if (!m_bCallPlan && !m_bOverride && dtDay < m_dtInitialDate)
                    pair.Value.SetButtonDisabled();
                else if (dtDay == m_dtDeliveryDate)
                    pair.Value.SetButtonSelected(bIsInsideMonth);
                else
                    pair.Value.SetButtonNormal(bIsInsideMonth);
            }
        }

        void DayClicked(object sender, CalendarUIButtonEventArgs e)
        {
            m_dtDeliveryDate = e.Date;
            DeliveryDateSelected?.Invoke(this, e.Date);
        }
    }
}
