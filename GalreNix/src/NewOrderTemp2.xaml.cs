/*
 * Sets up a new-order page on Template2 for a queried sales stop, with the navigation bar and back
 * button hidden, and binds it to a NewOrderViewModel. The first OnAppearing refreshes the view
 * model's master table because the constructor sets IsLoadedView to false. Text-entry handlers
 * pass each change through shared validators and write the result back into the entry. Tap, focus
 * and check handlers change view-model flags or toggle radio-button visibility. Errors in the
 * try-wrapped handlers are logged through AppErrorLogs, not rethrown.
 */
using System;
using System.Linq;

using GalreNix.CustomControls;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewOrderTemp2 : ContentPage
    {
        /// <summary>
        /// Created in the constructor and read by OnAppearing and the focus and check handlers.
        /// </summary>
        NewOrderViewModel vm;

        public NewOrderTemp2(salesCallsQueriedStops objsalesCallsQueriedStops, bool isOrderGuideOrBlank = false)
        {
            try
            {
                InitializeComponent();
                // Runs after InitializeComponent but before the view model exists and
                // BindingContext is set.
                LoadOrderGrid();
                NavigationPage.SetHasBackButton(this, false);
                NavigationPage.SetHasNavigationBar(this, false);
                Logger.LogInfo(nameof(NewOrderTemp2), "salesCallsQueriedStops called constroctor");
                // The Template2 value picks this page's template, and the flag is passed through
                // unchanged.
                vm = new NewOrderViewModel(objsalesCallsQueriedStops, ETemplate.Template2, isOrderGuideOrBlank);
                // Set to false so that the first OnAppearing calls UpdateMasterTable.
                vm.IsLoadedView = false;
                BindingContext = vm;
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vNewOrderTemp2, ErrorViews.mNewOrderTemp2);
            }
        }

        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                // Closes any progress dialog left open while this page was being opened.
                DependencyService.Get<IRadius360XDialogs>().StopProgressDialog();
                // The refresh is skipped once IsLoadedView is true, so returning to the page does
                // not reload the table.
                if (!vm.IsLoadedView)
                {
                    vm.UpdateMasterTable();
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vNewOrderTemp2, ErrorViews.mT2OnAppearing);
            }
        }

        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Validate value
                entryIncrement.Text = Radius360XGlobal.ValidateIntNumber(e);
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vNewOrderTemp2, nameof(this.Entry_TextChanged));
            }
        }

        private void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                var objsender = sender as ListView;
                if (objsender != null)
                {
                    // The ListView's BindingContext is taken to be the page's view model.
                    var brind = objsender.BindingContext as NewOrderViewModel;
                    // Finds the stop item whose ProductId matches the selected product; if none
                    // matches, the price pick is ignored.
                    var orderGuideItem = brind.SalesCallsQueriedStopItems.Where(x => x.ProductId == brind.SelectedProductId).FirstOrDefault();
                    if (orderGuideItem != null)
                    {
                        // This is null when the selected item is not a PricePicker, and it is
                        // passed on as null.
                        var currentItem = e.SelectedItem as PricePicker;
                        brind.SetSelectedPrice(currentItem, orderGuideItem);
                    }
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vNewOrderTemp2, nameof(this.ListView_ItemSelected));
            }
        }

        private void Entry_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            try
            {
                var objsender = sender as Entry;
                // Validate value
                objsender.Text = Radius360XGlobal.ValidateNumber(e);
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vNewOrderTemp2, nameof(this.Entry_TextChanged_1));
            }
        }

        private void Quantity_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                var objsender = sender as Entry;

                // Validate value
                objsender.Text = Radius360XGlobal.ValidateNumber(e);
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vNewOrderTemp2, nameof(this.Quantity_TextChanged));
            }
        }

        private void QuantityEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                var objsender = sender as Entry;

                // Validate value
                objsender.Text = Radius360XGlobal.ValidateNumber(e);
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vNewOrderTemp2, nameof(this.Quantity_TextChanged));
            }
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            try
            {
                // Expects the tapped button to sit in a Grid whose first two children are radio
                // buttons; any other layout throws and is logged.
                var temp = (sender as RadioButton).Parent;
                var x = (temp as Grid).Children[0] as RadioButton;
                var y = (temp as Grid).Children[1] as RadioButton;
                // Shows the second button, hides the first and unchecks both, so neither choice is
                // left selected.
                y.IsVisible = true;
                x.IsVisible = false;
                y.IsChecked = false;
                x.IsChecked = false;
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vNewOrderTemp2, nameof(this.TapGestureRecognizer_Tapped));
            }
        }

        private void TapGestureRecognizer2_Tapped(object sender, EventArgs e)
        {
            try
            {
                var temp = (sender as RadioButton).Parent;
                var x = (temp as Grid).Children[0] as RadioButton;
                var y = (temp as Grid).Children[1] as RadioButton;
                // The reverse of the handler above: shows the first button, hides the second and
                // unchecks both.
                y.IsVisible = false;
                x.IsVisible = true;
                x.IsChecked = false;
                y.IsChecked = false;
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vNewOrderTemp2, nameof(this.TapGestureRecognizer2_Tapped));
            }
        }

        private void Editor_Unfocused(object sender, FocusEventArgs e)
        {
            // Only OrderGuideItem rows are flagged for saving when the editor loses focus; other
            // binding contexts are ignored.
            var obj = ((View)sender).BindingContext as OrderGuideItem;
            if (obj != null) obj.IsSave = true;
        }

        private void RepComboBox_Focused(object sender, FocusEventArgs e)
        {
            // Focusing the rep picker switches the view model into rep-editing mode.
            vm.IsEditableRep = true;
        }

        private void CheckBox_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (((View)sender).BindingContext is ProductMod)
            {
                // For example, if one product in the search list is checked, IsEnabled becomes
                // false; when none are checked it goes back to true.
                if (vm.ProductListSearch.Any(x => x.IsChecked))
                    vm.IsEnabled = false;
                else
                    vm.IsEnabled = true;
            }
        }

        private void RadioButton_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (((View)sender).BindingContext is ProductMod)
            {
                // Same rule as the checkbox handler, applied to PProductListSearch.
                if (vm.PProductListSearch.Any(x => x.IsChecked))
                    vm.IsEnabled = false;
                else
                    vm.IsEnabled = true;
            }
        }
    }
}
