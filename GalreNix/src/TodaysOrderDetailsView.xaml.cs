/*
 * Shows one sales order's detail page, built on a view model created from the passed order and set
 * as the binding context. Each time the page appears, the view model's part data is refreshed
 * first and the order is then loaded again on the main thread. Per-line handlers keep each product
 * line's truck-quantity notes and approval colour in step with what the user picks or leaves
 * blank.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TodaysOrderDetailsView : ContentPage
    {
        public TodaysOrderDetailsViewModel vm { get; set; }

        public TodaysOrderDetailsView(SalesOrderLocalMod salesOrderLocalMod)
        {
            try
            {
                InitializeComponent();

                NavigationPage.SetHasBackButton(this, false);
                NavigationPage.SetHasNavigationBar(this, false);              

                // If any step here throws, the error is only logged, so the page can still be
                // shown without its view model.
                vm = new TodaysOrderDetailsViewModel(salesOrderLocalMod);

                BindingContext = vm;
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, RmErrorViews.vTodaysOrderDetailsView, RmErrorViews.mTodaysOrderDetailsView);
            }
        }

        protected override void OnAppearing()
        {
            // Reads the view model back from the binding context and shadows the vm property for
            // the rest of this method.
            var vm = this.BindingContext as TodaysOrderDetailsViewModel;
            // Runs on every appearance, not just the first, before the base handler: the lines'
            // status and totals are worked out again before the order data is read again below.
            vm.RefreshPart();

            base.OnAppearing();
            Device.BeginInvokeOnMainThread(async () =>
            {
                // The loading flag is set and the 10 ms await hands the UI thread back before
                // Initialize runs, so the loading state has a chance to show.
                vm.IsLoadingMoreItems = true;
                await Task.Delay(10);
                vm.Initialize(vm.SalesOrderLocal);
            });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Whichever entry raised the event, the result of ValidateIntNumber is written to
                // entryIncrement.
                entryIncrement.Text = Radius360XGlobal.ValidateIntNumber(e);
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, RmErrorViews.vTodaysOrderDetailsView, RmErrorViews.mEntry_TextChanged);
            }
        }        

        private void comboBoxProcessNote_SelectionChanged(object sender, Telerik.XamarinForms.Input.ComboBoxSelectionChangedEventArgs e)
        {
            try
            {                
                Telerik.XamarinForms.Input.RadComboBox comboBox = sender as Telerik.XamarinForms.Input.RadComboBox;
                // The combo box's binding context is the product line it belongs to; anything else
                // ends the handler.
                CustomerProductDetail order = comboBox.BindingContext as CustomerProductDetail;
                if (order == null)
                    return;

                if (order != null)
                {
                    order.ApproveBackgroundColor = vm.GetApproveBackColor(comboBox.Text, true);

                    order.TruckQuantityNotes = comboBox.Text;
                    // The picked text goes into TruckQuantityNotes, and TruckQuantityNote is
                    // emptied.
                    order.TruckQuantityNote = "";
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, RmErrorViews.vTodaysOrderDetailsView, RmErrorViews.mcomboBoxProcessNote_SelectionChanged);
            }
        }

        private void btnClearSinatureView_Clicked(object sender, EventArgs e)
        {
            TodaysOrderDetailsSignatureView.Clear();
        }

        private void RadEntry_Unfocused(object sender, FocusEventArgs e)
        {
            {
                CustomerProductDetail customerProductDetail = ((Xamarin.Forms.View)sender).BindingContext as CustomerProductDetail;

                if (customerProductDetail != null)
                {
                    // Leaving the entry sets the colour from the notes when they have text;
                    // otherwise the "blank" key is passed with false.
                    if (customerProductDetail != null && !string.IsNullOrWhiteSpace(customerProductDetail.TruckQuantityNotes))
                    {
                        customerProductDetail.ApproveBackgroundColor = vm.GetApproveBackColor(customerProductDetail.TruckQuantityNotes, true);
                    }
                    else
                    {
                        customerProductDetail.ApproveBackgroundColor = vm.GetApproveBackColor("blank", false);
                    }
                }
            }
        }
    }
}
