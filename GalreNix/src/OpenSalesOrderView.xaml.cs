/*
 * Code-behind for a view of open sales orders: the constructor loads the XAML, gives three grid
 * columns their cell templates, then makes a new view model the binding context. Two calendar
 * handlers copy a picked date into the view model's from or to date and close that calendar. Each
 * step catches its own exceptions and passes them to BaseViewModel.AppErrorLogs.
 */
using System;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Input.Calendar;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OpenSalesOrderView : ContentView
    {

        /// <summary>
        /// Set only in the constructor; if construction fails before that, it stays null and the
        /// handlers' accesses throw into their own catch blocks.
        /// </summary>
        OpenSalesOrderViewModel vm;
        public OpenSalesOrderView()
        {
            try
            {
                InitializeComponent();
                // These assignments must follow InitializeComponent, because the named columns
                // exist only once the XAML has loaded.
                productNameColumn.CellContentTemplate = CreateProductNameTemplate();
                productDescriptionColumn.CellContentTemplate = CreateProductDescriptionTemplate();
                backOrderNoteColumn.CellContentTemplate = CreateBackOrderNoteTemplate();
                vm = new OpenSalesOrderViewModel();
                BindingContext = vm;
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, "OpenSalesOrderView", RmErrorViews.mTodaysOrderForDeliveryView, "");
            }
        }

        private void RadCalendar_SelectionChanged(object sender, CalendarSelectionChangedEventArgs<object> e)
        {
            try
            {
                // The as cast gives null for any sender that is not a RadCalendar, so such events
                // are ignored.
                var radcal = (View)sender as RadCalendar;

                if (radcal != null)
                {
                    if (radcal.SelectedDate != null && radcal.SelectedDate.HasValue)
                    {
                        // The date goes through a string and back, so both steps use the current
                        // culture's format.
                        vm.FromDate = Convert.ToDateTime(radcal.SelectedDate.Value.ToString());
                        vm.IsOpenFromDateCalander = false;
                    }

                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, "OpenSalesOrderView", RmErrorViews.mTodaysOrderForDeliveryView, "");
            }
        }

        private void ToCalendar_SelectionChanged(object sender, CalendarSelectionChangedEventArgs<object> e)
        {
            try
            {
                var radcal = (View)sender as RadCalendar;
                if (radcal != null)
                {
                    if (radcal.SelectedDate != null && radcal.SelectedDate.HasValue)
                    {
                        // Same as the from handler, but writes ToDate and closes the to-date
                        // calendar.
                        vm.ToDate = Convert.ToDateTime(radcal.SelectedDate.Value.ToString());
                        vm.IsOpenToDateCalander = false;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, "OpenSalesOrderView", RmErrorViews.mToCalendar_SelectionChanged, "");
            }
        }
    }
}
