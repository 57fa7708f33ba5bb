/*
 * Code-behind for an order-entry page that builds its grid, hides the navigation bar and back
 * button, and binds a NewOrderViewModel for the given stop and template 1. Input handlers filter
 * the quantity and increment entries. A price combo box writes the chosen price and price-list
 * item id into its row's OrderGuideItem. A price list popup writes the chosen price into the first
 * stop item whose ProductId matches the view model's SelectedProductId, then closes the popup.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static GalreNix.Radius360XGlobal;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewOrderTemp1 : ContentPage
    {
        #region--Initialization--
        /// <summary>
        /// Runs the parameterless constructor first, then sets up the page. Any exception is logged
        /// rather than rethrown, so a failure leaves the page without its binding context.
        /// </summary>
        public NewOrderTemp1(salesCallsQueriedStops objsalesCallsQueriedStops, bool isOrderGuideOrBlank = false) : this()
        {
            try
            {
                LoadOrderGrid();
                NavigationPage.SetHasBackButton(this, false);
                NavigationPage.SetHasNavigationBar(this, false);
                BindingContext = new NewOrderViewModel(objsalesCallsQueriedStops, ETemplate.Template1, isOrderGuideOrBlank);
                Logger.LogInfo(nameof(NewOrderTemp1), "salesCallsQueriedStops Constructor complete.");
            }
            catch (Exception e)
            {
                BaseViewModel.AppErrorLogs(e, ErrorViews.vNewOrderTemp1, ErrorViews.mNewOrderTemp1, "");
            }
        }
        #endregion

        protected override void OnAppearing()
        {
            try
            {
                // Closes the progress dialog when the page is shown, before the base appearing
                // logic runs.
                DependencyService.Get<IRadius360XDialogs>().StopProgressDialog();
                base.OnAppearing();
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vNewOrderTemp1, ErrorViews.mOnAppearing, "");
            }
        }

        #region--Events--
        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Whichever entry raised the event, the filtered text is written to entryIncrement.
            entryIncrement.Text = Radius360XGlobal.ValidateIntNumber(e);
        }

        private void RadComboBox_SelectionChanged(object sender, Telerik.XamarinForms.Input.ComboBoxSelectionChangedEventArgs e)
        {
            var val = sender as View as Telerik.XamarinForms.Input.RadComboBox;
            var selectedItem = val.BindingContext as OrderGuideItem;

            if (selectedItem != null)
            {
                // Same rule as the list popup: the price is the text after the first '$', or the
                // whole text when there is no '$'. Unlike the constructor, this handler has no
                // try/catch; no text, or text without a number, leaves Price as it was.
                var amt = val.Text?.Substring(val.Text.IndexOf('$') + 1);
                if (double.TryParse(amt, out double parsedPrice))
                    selectedItem.Price = parsedPrice;
                // The price-list item id changes only when the event reports added items and the
                // selection is a PricePicker.
                if (e.AddedItems != null)
                {
                    PricePicker pricePicker = val.SelectedItem as PricePicker;
                    if (pricePicker != null)
                        selectedItem.PriceListItemId = pricePicker.PriceListItemId;
                }

            }
        }


        private void Entry_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            var entryQty = sender as View as Entry; //Required only the Entry text changed event
            // The sending entry's own text is replaced with the filtered value.
            entryQty.Text = Radius360XGlobal.ValidateNumber(e);
        }

        private void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var pickerSender = sender as View as ListView;
            if (pickerSender != null)
            {
                var viewModelobj = pickerSender.BindingContext as NewOrderViewModel;
                var getUpdateSalesCallsQueriedStops = viewModelobj.SalesCallsQueriedStopItems.Where(x => x.ProductId == viewModelobj.SelectedProductId);
                if (getUpdateSalesCallsQueriedStops != null)
                {
                    var selectedValue = e.SelectedItem as PricePicker;
                    if (selectedValue != null && getUpdateSalesCallsQueriedStops.Any())
                    {
                        // Only the first matching stop item gets the new selection and price.
                        getUpdateSalesCallsQueriedStops.FirstOrDefault().SelectedPrice = selectedValue;
                        var amt = selectedValue.DisplayPriceText;
                        var selectedPrice = amt.Substring(amt.IndexOf('$') + 1);
                        getUpdateSalesCallsQueriedStops.FirstOrDefault().Price = Convert.ToDouble(selectedPrice);
                    }
                    // The popup closes even when no PricePicker was selected.
                    viewModelobj.PricePopupIsOpen = false;
                }
            }
        }
        #endregion
    }
}
