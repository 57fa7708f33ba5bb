/*
 * Wraps one Xamarin.Forms Button so CalendarDeliveryBase can drive it through ICalendarGUIButton.
 * The style and enable setters change the Button directly, and a little state stays here. The
 * header flag tells ShowMonth to skip the weekday cells, the stored date is what a day click
 * reports, and the single-line flag changes later titles. SetEventClicked collects handlers and
 * SetEventInternal hooks them to Clicked, so a day click reaches DayClicked only after both are
 * called.
 */
using System;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The Forms side of ICalendarGUIButton: one Button of CalendarDeliveryView (a day, a weekday
    /// header, the month title or one of the popup's buttons), set up by CalendarDeliveryBase.
    /// </summary>
    public class CalendarUIButton : ICalendarGUIButton
    {
        readonly Button m_button;
        /// <summary>
        /// Set only by SetIsHeaderButton and never cleared. ShowMonth reads it through
        /// IsButtonHeader and leaves those cells' titles and states alone.
        /// </summary>
        bool m_bHeader;
        bool m_bSingleLine;
        /// <summary>
        /// Rewritten by SetDate on each ShowMonth.
        /// </summary>
        DateTime m_dtDate;
        EventHandler<CalendarUIButtonEventArgs> m_evClicked;

        public CalendarUIButton(Button button)
        {
            m_button = button;
        }

        public void SetIsHeaderButton()
        {
            m_bHeader = true;
            // ShowMonth skips headers, so nothing here enables them again, and a header never
            // raises Clicked.
            m_button.IsEnabled = false;
        }

        public bool IsButtonHeader()
        {
            return m_bHeader;
        }

        public void SetBorderHeader()
        {
            m_button.BorderColor = Color.Black;
            m_button.BorderWidth = 1;
        }

        public void SetButtonDisabled()
        {
            // ShowMonth chooses this state before the selected one, so a day before the initial
            // date can't be picked.
            m_button.IsEnabled = false;
            m_button.BackgroundColor = Color.LightGray;
            m_button.TextColor = Color.Gray;
        }

        public void SetButtonNormal(bool bIsInsideMonth)
        {
            m_button.IsEnabled = true;
            m_button.BackgroundColor = Color.White;
            // Days from the neighbouring months in the six-week grid still take clicks but are
            // grayed, such as March 30 in an April view.
            m_button.TextColor = bIsInsideMonth ? Color.Black : Color.Gray;
        }

        public void SetButtonSelected(bool bIsInsideMonth)
        {
            m_button.IsEnabled = true;
            m_button.BackgroundColor = Color.DarkBlue;
            m_button.TextColor = bIsInsideMonth ? Color.White : Color.LightGray;
        }

        public void SetHorizontalAlignmentCenter()
        {
            m_button.HorizontalOptions = LayoutOptions.Center;
        }

        public void SetEventPressed(EventHandler click)
        {
            m_button.Clicked += click;
        }

        public void SetEventClicked(EventHandler<CalendarUIButtonEventArgs> click)
        {
            m_evClicked += click;
        }

        /// <summary>
        /// Passes the button's clicks on to the SetEventClicked handlers, with the button's day.
        /// </summary>
        public void SetEventInternal()
        {
            // m_dtDate is read at click time, so the click reports the day shown now, not the day
            // shown when the handler was hooked.
            m_button.Clicked += (sender, e) => m_evClicked?.Invoke(this, new CalendarUIButtonEventArgs(m_dtDate));
        }

        public void SetDate(DateTime date)
        {
            m_dtDate = date;
        }

        public void SetImage(string sImageName)
        {
            m_button.ImageSource = sImageName;
        }

        public void SetTitle(string sTitle)
        {
            // With m_bSingleLine set, "Mon\nday" becomes "Mon day". A null title stays null either
            // way.
            m_button.Text = m_bSingleLine ? sTitle?.Replace('\n', ' ') : sTitle;
        }

        public void SetTitleColor(bool bBlack)
        {
            m_button.TextColor = bBlack ? Color.Black : Color.White;
        }

        public void SetGrayBorder(float fGray, float fThickness)
        {
            // Forms colour parts run from 0 to 1, so an fGray of 0.5 gives a mid gray.
            m_button.BorderColor = new Color(fGray, fGray, fGray);
            m_button.BorderWidth = fThickness;
        }

        public void SetFontNormal()
        {
            m_button.FontAttributes = FontAttributes.None;
        }

        public void SetFontBold()
        {
            m_button.FontAttributes = FontAttributes.Bold;
        }

        /// <summary>
        /// Places the button in an AbsoluteLayout, in device-independent units.
        /// </summary>
        public void SetFrame(int x, int y, int width, int height)
        {
            // On iOS, CalendarDeliveryBase passes column and row times 40, so cell 9 lands at x
            // 80, y 40.
            AbsoluteLayout.SetLayoutBounds(m_button, new Rectangle(x, y, width, height));
        }

        public void SetVisible()
        {
            m_button.IsVisible = true;
        }

        public void SetHidden()
        {
            m_button.IsVisible = false;
        }

        /// <summary>
        /// A Forms button has no line-break mode: a single-line button's later titles show their
        /// line breaks as spaces.
        /// </summary>
        public void SetSingleLine()
        {
            m_bSingleLine = true;
        }

        public void SetMultiLine()
        {
            m_bSingleLine = false;
        }
    }
}
