/*
 * Code-behind for a page that shows an order built from order-guide items, a sales-call stop, a
 * template and a territory. The four-argument constructor builds a NewOrderViewModel from these,
 * loads the order grid from the template, and then binds the page to that view model with the
 * navigation bar and back button hidden. The event handlers then pass user input to the shared
 * view model: a calendar pick sets its date, a focus loss marks an item for saving, and a list
 * pick applies a price.
 */
using System;
using System.Linq;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Input.Calendar;
using Telerik.XamarinForms.Common.Data;
using Telerik.XamarinForms.DataGrid.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Telerik.XamarinForms.DataControls.ListView;
using SQLite;
using Newtonsoft.Json;

using SQLitePCL;
using System.Collections.ObjectModel;
using Xamarin.Essentials;
using static Xamarin.Essentials.Permissions;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.Input.AutoCompleteView;

using Plugin.Media;
using Plugin.Media.Abstractions;
using Telerik.XamarinForms.PdfViewer;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AfterSubmitView4 : ContentPage
    {
        /// <summary>
        /// Source name written with every log entry from this page.
        /// </summary>
        private string TAG;
        /// <summary>
        /// Only the four-argument constructor sets this; after the parameterless constructor it
        /// stays null.
        /// </summary>
        NewOrderViewModel vm;
        public AfterSubmitView4()
        {
            TAG = "AfterSubmitView4";
            InitializeComponent();
            Logger.LogInfo(TAG, "Constructor complete.");
        }

        public AfterSubmitView4(ObservableCollection<OrderGuideItem> orderGuideItems, salesCallsQueriedStops salesCallsQueriedStops, ETemplate eTemplate, Territory tSeletedRep)
        {
            try
            {
                TAG = "AfterSubmitView4";
                InitializeComponent();
                NavigationPage.SetHasBackButton(this, false);
                NavigationPage.SetHasNavigationBar(this, false);

                vm = new NewOrderViewModel(orderGuideItems, salesCallsQueriedStops, eTemplate, tSeletedRep);
                LoadOrderGrid(eTemplate);
                this.BindingContext = vm;
               
                Logger.LogInfo(TAG, "salesCallsQueriedStops NewOrderTemp3 Constructor complete.");
            }
            catch(Exception ex)
            {
                // Any failure during setup is logged and not rethrown, so the page may still be
                // shown without a view model or binding.
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vAfterSubmitView4, ErrorViews.mAfterSubmitView4, "");
            }
        }       

        void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
                        
           // Each change replaces the increment entry's text with the result of ValidateIntNumber
           // for that change.
           entryIncrement.Text = Radius360XGlobal.ValidateIntNumber(e); 
        }

        void RadCalendar_SelectionChanged(object sender, Telerik.XamarinForms.Input.Calendar.CalendarSelectionChangedEventArgs<object> e)
        {
            var picker = sender as View;
            var hh = picker as RadCalendar;
            if(hh!=null)
            {
                if(hh.SelectedDate.HasValue)
                {
                    // The date is converted to a string and back into a DateTime, and the calendar
                    // is closed before the accept command runs.
                    vm.SelectedDate = Convert.ToDateTime(hh.SelectedDate.Value.ToString());
                    vm.IsOpenCalander = false;
                    vm.DatePickerAccept.Execute(null);
                }
            }
        }

        void Editor_Unfocused(object sender, FocusEventArgs e)
        {
            // Only an editor bound to an OrderGuideItem is flagged for saving; any other binding
            // context is ignored.
            var ord = (sender as View).BindingContext as OrderGuideItem;
            if(ord!=null)
            {
                ord.IsSave = true;
            }            
        }

        void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                var picker = sender as View;
                var hh = picker as ListView;
                if (hh != null)
                {
                    // The list uses the page's view model as its binding context, and the first
                    // stop item whose ProductId equals SelectedProductId receives the price; if
                    // none matches, nothing changes.
                    var bb = hh.BindingContext as NewOrderViewModel;
                    var orderGuide = bb.SalesCallsQueriedStopItems.Where(x => x.ProductId == bb.SelectedProductId).FirstOrDefault();
                    if (orderGuide != null)
                    {
                        // If the selected item is not a PricePicker, null is passed to
                        // SetSelectedPrice.
                        var p = e.SelectedItem as PricePicker;
                        bb.SetSelectedPrice(p, orderGuide);
                    }
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vAfterSubmitView4, "ListView_ItemSelected", "");
            }
        }
    }
}
