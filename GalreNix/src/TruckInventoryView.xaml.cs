/*
 * Code-behind for a truck inventory view: the constructor loads the XAML, gives two combo boxes
 * their item templates, then creates a TruckInventoryViewModel and makes it the binding context.
 * The event handlers copy UI actions into that view model: the picked customer, suggestion-list
 * visibility, the from and to dates, and per-row process notes. If the constructor throws, the
 * error is only logged, and vm may still be null when the handlers run.
 */
using GalreNix.CustomControls;
using GalreNix.Models;
using System;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TruckInventoryView : ContentView
    {
        /// <summary>
        /// Created once in the constructor and shared by the XAML bindings and every handler below.
        /// </summary>
        public TruckInventoryViewModel vm { get; set; }
        private string TAG = "TruckInventoryView";
        public TruckInventoryView()
        {
            try
            {
                Logger.LogInfo(TAG, "{0}", "Telerik Truck Invenrory View Costructor Start");
                this.InitializeComponent();

                // Each template is built by a factory for every item; the selected-item template
                // differs only in using SelectedItemBackgroundColor instead of Color.Default.
                comboBox.ItemTemplate = new DataTemplate(() => CreateHighlightItem(comboBox, Color.Default));
                comboBox.SelectedItemTemplate = new DataTemplate(() => CreateHighlightItem(comboBox, SelectedItemBackgroundColor));
                dcomboBox.ItemTemplate = new DataTemplate(() => CreateHighlightItem(dcomboBox, Color.Default));

                // The view model is created after InitializeComponent, so the bindings resolve
                // once BindingContext is assigned on the next line.
                vm = new TruckInventoryViewModel();
                this.BindingContext = vm;
                Logger.LogInfo(TAG, "{0}", "Telerik Truck Invenrory View Costructor Complete");
            }
            catch (Exception ex)
            {
                // The exception is logged but not rethrown, so the view still exists even though
                // its setup is incomplete.
                System.Diagnostics.Debug.WriteLine("XXX Error InitTruckInventory  " + ex.Message);
                BaseViewModel.AppErrorLogs(ex, RmErrorViews.vTruckInventoryView, RmErrorViews.mTruckInventoryView, "");
            }
        }

        private void AutoComplete_SuggestionItemSelected(object sender, Telerik.XamarinForms.Input.AutoComplete.SuggestionItemSelectedEventArgs e)
        {
            try
            {
                // The 'as' cast gives null for any item that isn't a Customer, so CustomerModel is
                // cleared instead of an exception being thrown.
                vm.CustomerModel = e.DataItem as Customer;
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, RmErrorViews.vTruckInventoryView, RmErrorViews.mAutoComplete_SuggestionItemSelected, "");
            }
        }

        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The entry's text is replaced with whatever ValidateIntNumber returns for this
            // change.
            entryIncrement.Text = Radius360XGlobal.ValidateIntNumber(e);
        }
        private void AutoComplete_Focused(object sender, FocusEventArgs e)
        {
            // The suggestion view is shown while the box has focus; the unfocus handler hides it
            // again.
            vm.IsShowSuggestionView = true;
        }
        private void AutoComplete_Unfocused(object sender, FocusEventArgs e)
        {
            vm.IsShowSuggestionView = false;
        }
        private void comboBoxProcessNote_SelectionChanged(object sender, ComboBoxSelectionChangedEventArgs e)
        {
            RadComboBox stackLayout = sender as View as RadComboBox;
            // Inside a templated row, the binding context is that row's item; the note is written
            // only when the item is a CustomerProductDetail.
            CustomerProductDetail customerinventory = stackLayout.BindingContext as CustomerProductDetail;
            if (customerinventory != null)
            {
                customerinventory.TruckQuantityNote = stackLayout.Text;
            }
        }
        private void RadCalendar_SelectionChanged(object sender, Telerik.XamarinForms.Input.Calendar.CalendarSelectionChangedEventArgs<object> e)
        {
            RadCalendar dateCalendar = sender as View as RadCalendar;
            if (dateCalendar != null)
            {
                // If the selection was cleared, FromDate keeps its old value and the popup stays
                // open.
                if (dateCalendar.SelectedDate.HasValue)
                {
                    vm.FromDate = Convert.ToDateTime(dateCalendar.SelectedDate.Value.ToString());
                    vm.IsOpenFromDateCalander = false;
                }
            }
        }
        private void ToCalendar_SelectionChanged(object sender, Telerik.XamarinForms.Input.Calendar.CalendarSelectionChangedEventArgs<object> e)
        {
            RadCalendar dateCalendar = sender as View as RadCalendar;
            if (dateCalendar != null)
            {
                if (dateCalendar.SelectedDate.HasValue)
                {
                    // Mirrors the from-date handler, setting ToDate and then closing the to-date
                    // popup.
                    vm.ToDate = Convert.ToDateTime(dateCalendar.SelectedDate.Value.ToString());
                    vm.IsOpenToDateCalander = false;
                }
            }
        }
    }
}
