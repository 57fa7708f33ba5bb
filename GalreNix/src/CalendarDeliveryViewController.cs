using System;

namespace GalreNix
{
    /// <summary>
    /// The Forms side of IUIViewElement for CalendarDeliveryBase. The calendar's buttons already
    /// stand in CalendarDeliveryView's page, so adding one only shows it; the callers run the
    /// loader themselves (ViewLoaderEvent) once the dates are set, so it is not kept.
    /// </summary>
    public class CalendarDeliveryViewController : IUIViewElement
    {
        public void AddImageView(ICalendarGUIButton view)
        {
            view.SetVisible();
        }

        public void AddButtonView(ICalendarGUIButton view)
        {
            view.SetVisible();
        }

        public void SetEventLoader(EventHandler viewLoader)
        {
        }
    }
}
