/*
 * Hosts a stops screen whose view model is built from optional from/to date strings and a menu
 * grid, then bound as the binding context. Two calendar handlers copy a picked date into the view
 * model and close the matching calendar. Exceptions in setup and handlers are logged instead of
 * thrown.
 */
using System;
using Telerik.XamarinForms.DataControls.GridView.Commands;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Input.Calendar;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StopsView : ContentView
    {
        /// <summary>
        /// Set once in the constructor and shared by both calendar handlers.
        /// </summary>
        StopsViewModel vm;

        public StopsView(Grid menuGrid, string fDate = "", string toDate = "")
        {
            try
            {
                InitializeComponent();
                // The date strings default to empty, and the view model interprets them.
                vm = new StopsViewModel(fDate, toDate);
                vm.MenuGrid = menuGrid;
                // XAML bindings resolve against the view model from here on.
                BindingContext = vm;
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, RmErrorViews.vStopsView,
                    RmErrorViews.mStopsView, "");
            }
        }

        private void RadCalendar_SelectionChanged(object sender,
            CalendarSelectionChangedEventArgs<object> e)
        {
            try
            {
                RadCalendar rd = sender as RadCalendar;
                if (rd != null)
                {
                    // A cleared selection leaves the from date unchanged and the calendar open.
                    if (rd.SelectedDate != null)
                    {
                        // The selected value is turned into text and parsed back using the current
                        // culture.
                        vm.FromDate = Convert.ToDateTime(rd.SelectedDate.Value.ToString());
                        vm.IsOpenFromDateCalander = false;
                    }
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, RmErrorViews.vStopsView,
                    RmErrorViews.mTodaysOrderForDeliveryView, "");
            }
        }

        private void ToCalendar_SelectionChanged(object sender,
            CalendarSelectionChangedEventArgs<object> e)
        {
            try
            {
                RadCalendar rd = sender as RadCalendar;
                if (rd != null)
                {
                    // As with the from calendar, a null selection changes nothing.
                    if (rd.SelectedDate != null)
                    {
                        vm.ToDate = Convert.ToDateTime(rd.SelectedDate.Value.ToString());
                        vm.IsOpenToDateCalander = false;
                    }
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, RmErrorViews.vStopsView,
                    RmErrorViews.mToCalendar_SelectionChanged, "");
            }
        }
    }
}
