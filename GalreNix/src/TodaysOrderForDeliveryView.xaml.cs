/*
 * Code-behind that builds its view model, passes it the caller's menu grid and binds it, then
 * feeds dates picked in two calendars into it. Each calendar handler copies its selected date into
 * the view model's from or to date and clears the flag for that calendar. Exceptions in the
 * constructor and the handlers are logged instead of thrown.
 */
using System;
using GalreNix;

using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Input.Calendar;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TodaysOrderForDeliveryView : ContentView
    {
        /// <summary>
        /// Created in the constructor and shared by both calendar handlers; it stays null if
        /// construction fails before it is assigned.
        /// </summary>
        TodaysOrderForDeliveryViewModel vm;
        string viewModelName = "";
        public TodaysOrderForDeliveryView(Grid menuGrid)
        {
            try
            {
                InitializeComponent();
                // Assigned after InitializeComponent, so a failure there is logged with the empty
                // name.
                viewModelName = "TodaysOrderForDeliveryView";
                vm = new TodaysOrderForDeliveryViewModel();
                vm.MenuGrid = menuGrid;
                this.BindingContext = vm;          
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, viewModelName, RmErrorViews.mTodaysOrderForDeliveryView);
               
            }
        }

        private void RadCalendar_SelectionChanged(object sender, CalendarSelectionChangedEventArgs<object> e)
        {
            try
            {
                var btn = sender as View as RadCalendar;
                if (btn != null)
                {
                    if (btn.SelectedDate.HasValue)
                    {
                        // The date is formatted as text and parsed back with the current culture;
                        // the calendar flag is cleared only once a date is set.
                        vm.FromDate = Convert.ToDateTime(btn.SelectedDate.Value.ToString());
                        vm.IsOpenFromDateCalander = false;
                    }
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, viewModelName, RmErrorViews.mTodaysOrderForDeliveryView);
        
            }
        }

        private void ToCalendar_SelectionChanged(object sender, CalendarSelectionChangedEventArgs<object> e)
        {
            try
            {
                var btn = sender as View as RadCalendar;
                if (btn != null)
                {
                    if (btn.SelectedDate.HasValue)
                    {
                        vm.ToDate = Convert.ToDateTime(btn.SelectedDate.Value.ToString());
                        vm.IsOpenToDateCalander = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here are logged under a different view code than the from-date handler
                // uses.
                BaseViewModel.AppErrorLogs(ex, viewModelName, RmErrorViews.mToCalendar_SelectionChanged);
      
            }
        }
    }
}
