/*
 * Code-behind for a delivery list page. The constructor builds a DeliveryListViewModel from the
 * given stop and binds it. Each time the page appears, that model reloads its order guide items.
 * Entry and combo box handlers write note text and an approval background colour onto the
 * ProductDetailDelList row bound to the sender, using vm.GetApproveBackColor. Choosing a price
 * list entry copies its price onto the order guide item that matches vm.SelectedProductId.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;

namespace GalreNix
{
    public partial class DeliveryListView : ContentPage
    {
        /// <summary>
        /// Assigned in the constructor and read by OnAppearing and most handlers below.
        /// </summary>
        DeliveryListViewModel vm;
        public DeliveryListView(StopListItem stopListItem)
        {
            // Any exception during setup is passed to AppErrorLogs and not rethrown, so the page
            // object is still returned to the caller.
            try
            {
                InitializeComponent();
                InitializePriceNoteTemplates();
                NavigationPage.SetHasBackButton(this, false);
                NavigationPage.SetHasNavigationBar(this, false);
                Logger.LogInfo("DeliveryListView", $"StopListItem Constructor complete.", Array.Empty<object>());
                // BindingContext is set only after the view model exists, so the XAML bindings
                // resolve against it.
                vm = new DeliveryListViewModel(stopListItem);
                BindingContext = vm;
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, GalreNix.RmErrorViews.vDeliveryListView, GalreNix.RmErrorViews.mDeliveryListView, "");
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // IsLoadingMoreItems is already true when the load call starts, because it is set
            // before the 10 ms delay. The load runs on every appearance, not only the first.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
            {
                vm.IsLoadingMoreItems = true;
                await Task.Delay(10);
                vm.InitOrderGuideItemsSelectorRM(vm.StopListItem);
            });
        }

        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // The entry's text is replaced with whatever ValidateIntNumber returns for this
                // change. The result always goes to entryIncrement, whichever entry raised the
                // event.
                entryIncrement.Text = Radius360XGlobal.ValidateIntNumber(e);
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, GalreNix.RmErrorViews.vDeliveryListView, GalreNix.RmErrorViews.mEntry_TextChanged, "");
            }
        }

        //When Delivery price changed
        private void EntryRquestPrice_TextChanged(object sender, FocusEventArgs e)
        {
            try
            {
                // Runs on a focus event, not on each keystroke. The row is taken from the entry's
                // BindingContext. A note that is empty or only whitespace gets the colour for
                // "blank" with false.
                var entry = sender as Entry;
                var item = entry.BindingContext as ProductDetailDelList;
                if (item != null)
                {
                    if (item != null && !string.IsNullOrWhiteSpace(item.DeliveryPriceNotes)) //ok set color
                        item.ApproveBackgroundColor = vm.GetApproveBackColor(item.DeliveryPriceNotes, true);
                    else
                        item.ApproveBackgroundColor = vm.GetApproveBackColor("blank", false);
                }

            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, GalreNix.RmErrorViews.vDeliveryListView, "EntryRwquest_TextChanged", "");
            }

        }
        //When Delivery Qty changed
        private void EntryRquestQty_TextChanged(object sender, FocusEventArgs e)
        {
            try
            {
                var entry = sender as Entry;
                var item = entry.BindingContext as ProductDetailDelList;
                if (item != null)
                {
                    // Uses IsNullOrEmpty, unlike the price handler. A whitespace-only quantity
                    // note therefore still takes the note colour path.
                    if (item != null && !string.IsNullOrEmpty(item.DeliveryQuantityNotes)) //ok set color
                        item.ApproveBackgroundColor = vm.GetApproveBackColor(item.DeliveryQuantityNotes, true);
                    else
                        item.ApproveBackgroundColor = vm.GetApproveBackColor("blank", false);
                }

            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, GalreNix.RmErrorViews.vDeliveryListView, "EntryRwquest_TextChanged", "");
            }
        }
        
        private void comboBoxProcessNote_SelectionChanged(object sender, ComboBoxSelectionChangedEventArgs e)
        {
            RadComboBox cb = sender as RadComboBox;
            var item = cb.BindingContext as ProductDetailDelList;
            // Senders not bound to a ProductDetailDelList row are ignored.
            if (item == null)
                return;
            if (item != null)
            {
                // The colour comes from the chosen text. That text then moves into
                // DeliveryQuantityNotes, and the separate DeliveryQuantityNote field is cleared.
                item.ApproveBackgroundColor = vm.GetApproveBackColor(cb.Text, true);
                item.DeliveryQuantityNotes = cb.Text;
                item.DeliveryQuantityNote = "";
            }

        }
        private void comboBoxPriceNote_SelectionChanged(object sender, ComboBoxSelectionChangedEventArgs e)
        {
            RadComboBox cb = sender as RadComboBox;
            var item = cb.BindingContext as ProductDetailDelList;
            if (item != null)
            {
                // The colour here is taken from the text just picked, before DeliveryPriceNote is
                // cleared on the next lines.
                item.ApproveBackgroundColor = vm.GetApproveBackColor(cb.Text, true);
                item.DeliveryPriceNotes = cb.Text;
                item.DeliveryPriceNote = "";
                // Only a price note copies its Note into DeliveryPriceNotes, and the row is then
                // coloured as when the price note entry loses focus; a cleared selection (null)
                // leaves the typed note unchanged.
                if (e.NewValue is ProcessNote priceNote)
                {
                    item.DeliveryPriceNotes = priceNote.Note;
                    item.ApproveBackgroundColor = vm.GetApproveBackColor(item.DeliveryPriceNotes, true);
                }
            }
            // Runs even when the combo box is not bound to a ProductDetailDelList row.
            cb.Unfocus();
        }
        private void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var listView = sender as ListView;
            if (listView != null)
            {
                // The row to update is looked up by vm.SelectedProductId, not taken from the list
                // view's item. If several rows share that id, only the first is changed. If none
                // match, nothing is copied.
                var productDeliListvar = vm.OrderGuideItems.Where(x => x.ProductId == vm.SelectedProductId).FirstOrDefault();
                if (productDeliListvar != null)
                {
                    var item = e.SelectedItem as PriceList;
                    if (item != null)
                    {
                        // Price, display text and price list id are copied together, so the row
                        // reflects the single chosen entry.
                        productDeliListvar.Price = Convert.ToDouble(item.Price);
                        productDeliListvar.PriceText = item.PriceCodeWithPrice;
                        productDeliListvar.PriceListId = item.PriceListId;
                    }
                }
                // The popup closes whenever the sender is a ListView, including when the selected
                // item is not a PriceList.
                vm.IsOpenPriceListPopup = false;
            }
        }

    }
}
