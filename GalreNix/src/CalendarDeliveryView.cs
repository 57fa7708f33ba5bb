using System;
using System.Collections.Generic;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The view of the date controls (CalendarCustomImageControl, CallPlanCalendarPicker): the
    /// selected date, and the calendar's popup with the month title between the up and down
    /// buttons, the weekday headers over six weeks of days, and Cancel and Override. The popup's
    /// buttons are made anew each time it closes, so a calendar opened again (a new
    /// CalendarDeliveryBase) gets buttons without the last one's handlers.
    /// </summary>
    public class CalendarDeliveryView : ContentView
    {
        const int DAYS_IN_WEEK = 7;
        const int WEEKS = 6;

        public readonly RadPopup popCalandarDelivery = new RadPopup { IsModal = true, Placement = PlacementMode.Center };
        readonly Label m_lblDate = new Label { TextColor = Color.Black, VerticalOptions = LayoutOptions.Center };
        readonly SortedDictionary<int, Button> m_dictButtons = new SortedDictionary<int, Button>();
        Button m_btnMonth, m_btnUp, m_btnDown, m_btnCancel, m_btnOverride;
        DateTime m_dtSelectedDate;

        public CalendarDeliveryView()
        {
            BuildPopup();
            popCalandarDelivery.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(RadPopup.IsOpen) && !popCalandarDelivery.IsOpen)
                    BuildPopup();
            };
            RadPopup.SetPopup(this, popCalandarDelivery);
            Content = m_lblDate;
            SelectedDate = DateTime.Now;
        }

        public DateTime SelectedDate
        {
            get => m_dtSelectedDate;
            set
            {
                m_dtSelectedDate = value;
                m_lblDate.Text = value.ToString("d");
            }
        }

        public Button GetMonthName() => m_btnMonth;
        public Button GetCalButtonUp() => m_btnUp;
        public Button GetCalButtonDown() => m_btnDown;
        public Button GetCancelButton() => m_btnCancel;
        public Button GetOverrideButton() => m_btnOverride;

        /// <summary>
        /// The weekday headers, then the days, keyed 0, 1, 2... row by row.
        /// </summary>
        public SortedDictionary<int, Button> GetButtons() => m_dictButtons;

        void BuildPopup()
        {
            m_btnMonth = new Button { IsEnabled = false };
            m_btnUp = new Button { Text = "<" };
            m_btnDown = new Button { Text = ">" };
            m_btnCancel = new Button { Text = "Cancel" };
            m_btnOverride = new Button { Text = "Override" };
            var gridDays = new Grid();
            m_dictButtons.Clear();
            for (int i = 0; i < DAYS_IN_WEEK * (WEEKS + 1); i++)
            {
                m_dictButtons.Add(i, new Button());
                gridDays.Children.Add(m_dictButtons[i], i % DAYS_IN_WEEK, i / DAYS_IN_WEEK);
            }
            popCalandarDelivery.Content = new StackLayout
            {
                BackgroundColor = Color.White,
                Children =
                {
                    new StackLayout { Orientation = StackOrientation.Horizontal, Children = { m_btnUp, m_btnMonth, m_btnDown } },
                    gridDays,
                    new StackLayout { Orientation = StackOrientation.Horizontal, Children = { m_btnCancel, m_btnOverride } }
                }
            };
        }
    }
}
