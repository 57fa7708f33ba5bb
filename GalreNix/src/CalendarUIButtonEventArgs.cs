using System;

namespace GalreNix
{
    /// <summary>
    /// The day of the calendar button that was clicked.
    /// </summary>
    public class CalendarUIButtonEventArgs : EventArgs
    {
        public CalendarUIButtonEventArgs(DateTime date)
        {
            Date = date;
        }

        public DateTime Date { get; }
    }
}
