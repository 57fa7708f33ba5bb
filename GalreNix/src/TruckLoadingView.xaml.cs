/*
 * Hosts the truck loading screen by building a TruckLoadingViewModel from an optional date range
 * and back-navigation flag, giving it the menu grid, and binding to it. The two calendar handlers
 * write a picked date into the view model's from or to date and close the matching calendar.
 * Exceptions are logged through BaseViewModel.AppErrorLogs instead of propagating.
 */
#region Using directives
using System;
using Telerik.XamarinForms.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
#endregion

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TruckLoadingView : ContentView
    {
        /// <summary>
        /// Set only by the constructor; if construction fails before it is assigned, the handlers'
        /// use of it throws and that exception is caught and logged.
        /// </summary>
        TruckLoadingViewModel vm;
        string viewModelName = "";
        public TruckLoadingView(Grid menuGrid, string fDate = "", string toDate = "", bool isBackFromDetails = false)
        {
            try
            {
                InitializeComponent();
                // Assigned after InitializeComponent, so a failure there is logged with an empty
                // view name.
                viewModelName = "TruckLoadingView";
                vm = new TruckLoadingViewModel(fDate, toDate, isBackFromDetails);
                vm.MenuGrid = menuGrid;
                BindingContext = vm;
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, viewModelName, "TruckLoadingView", "");
            }
        }

        private void RadCalendar_SelectionChanged(object sender, Telerik.XamarinForms.Input.Calendar.CalendarSelectionChangedEventArgs<object> e)
        {
            try
            {
                // The `as` cast yields null for a sender that is not a RadCalendar, and the
                // handler then does nothing.
                var calendar = (View)sender as RadCalendar;
                if (calendar != null)
                {
                    if (calendar.SelectedDate.HasValue)
                    {
                        // The date is turned into text and parsed back, so the round trip depends
                        // on the current culture's date format.
                        vm.FromDate = Convert.ToDateTime(calendar.SelectedDate.Value.ToString());
                        // The calendar closes only when a date is selected; a cleared selection
                        // leaves it open.
                        vm.IsOpenFromDateCalander = false;
                    }
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, viewModelName, RmErrorViews.mTodaysOrderForDeliveryView, "");
            }
        }

        private void ToCalendar_SelectionChanged(object sender, Telerik.XamarinForms.Input.Calendar.CalendarSelectionChangedEventArgs<object> e)
        {
            try
            {
                var calendar = (View)sender as RadCalendar;
                if (calendar != null)
                {
                    if (calendar.SelectedDate.HasValue)
                    {
                        vm.ToDate = Convert.ToDateTime(calendar.SelectedDate.Value.ToString());
                        vm.IsOpenToDateCalander = false;
                    }
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, viewModelName, RmErrorViews.mToCalendar_SelectionChanged, "");
            }
        }

    }
}
