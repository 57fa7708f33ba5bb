/*
 * Code-behind for an order entry page that wires its controls to view models and the REST client.
 * The customer entry looks up matching notes as the user types, the scan entry sends barcodes to
 * the grid model's scan command, and the delivery button chooses between two delivery pages.
 * SaveData either saves the order for later, clearing the page's fields and the locator's
 * selections, or pauses tip and tax and refreshes the order status. Other members place popup
 * grids and build the quantity cell template.
 */
using System;
using System.Linq;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.DataGrid.Commands;
using TelerikCommon = Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class NewOrderTemp2 : ContentPage
    {
        DataGridViewModel _dataGridViewModel;
        /// <summary>
        /// Handlers are hooked up before the model exists, but both only run on user input, after
        /// the field is set here.
        /// </summary>
        public NewOrderTemp2()
        {
            InitializeComponent();
            scanCode.Returned += ScanCode_Returned;
            Customerfield.TextChanged += Customerfield_TextChanged;
            _dataGridViewModel = new DataGridViewModel();
        }

        private void Customerfield_TextChanged(object sender, TextChangedEventArgs e)
        {
            ViewModelLocator locator = (ViewModelLocator)App.Current.Resources["Locator"];
            NewOrderViewModel vm = locator.NewOrder;
            string val = ((CustomEntry)sender).Text;
            // Each text change makes one call with the current text and the view model's tenant,
            // so every keystroke makes a request.
            var items = vm._restClient.PostNotes(val, vm.OriginalTenant);
            // The expander is toggled only when the text is non-empty and at least one note came
            // back; the list gets its source either way, so an empty result clears it.
            if (items.Count > 0 && val != "")
            {
                bunifuExpander1.toggle();
            }
            lvParentNotesList.ItemsSource = items;
        }

        private void GoDelivery_Clicked(object sender, EventArgs e)
        {
            var Appdata = (App)App.Current;

            CommonViewModelCore commonViewModelCore = new CommonViewModelCore();

            if (commonViewModelCore._restClient.GetExternalDeliveryID(Appdata.LoggedInUserEntity.EmployeeID).Count > 0)
            {
                // FirstOrDefault on the selected bool gives false when no entry has
                // ExternalDeliveryID 7, so only an enabled entry with that ID opens the web page.
                if (commonViewModelCore._restClient.GetExternalDeliveryID(Appdata.LoggedInUserEntity.EmployeeID).Where(w => w.ExternalDeliveryID == 7).Select(s => s.IsEnabled).FirstOrDefault())
                {
                    Navigation.PushAsync(new ExternalDeliveryWeb());
                }
                else
                {
                    Navigation.PushAsync(new ExternalDelivery());
                }
            }
            else
            {
                Navigation.PushAsync(new ExternalDelivery());
            }
        }

        private void ScanCode_Returned(object sender, EventArgs e)
        {
            try
            {
                // Null and empty text both lead to the toast, so the command never runs without a
                // barcode.
                if (string.IsNullOrEmpty(scanCode.Text))
                {
                    vm.DisplayToastAlert("Please enter barcode first!");
                }
                else
                {
                    // The command gets a null parameter, and focus returns to the sender so the
                    // next barcode can be entered without tapping the field.
                    _dataGridViewModel.ScanProductCommand.Execute(null);
                    ((Entry)sender).Focus();
                }

            }
            catch (Exception)
            {
            }
        }

        protected override void OnBindingContextChanged()
        {
            // This replaces the instance made in the constructor with the one bound to the view,
            // so ScanCode_Returned and SaveData run on the view's own model.
            _dataGridViewModel = DependencyService.Get<DataGridViewModel>();
            BindingContext = _dataGridViewModel;
            // Assigning BindingContext here raises this override again, which assigns the same
            // instance and so raises it no further.
            base.OnBindingContextChanged();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
        }

        public void SaveData(bool fromLevelChange)
        {
            // The checked branch clears the page for a new order; the other branch leaves the
            // fields as they are.
            if (bunifuCheckbox9.IsChecked == true)
            {
                MessagingCenter.Send(this, "SaveForLater");
                scanCode.Text = "";
                Customerfield.Text = "";
                cbPrivateNotes.Text = "";
                // Totals are reset as the string "0", not left empty.
                lblTotalAmount.Text = "0";
                lblTotalItemsPrice.Text = "0";
                lblTaxAmount.Text = "0";
                tvTipTaxTotal.Text = "0";
                lblTotalShipping.Text = "0";
                lblTotalDiscount.Text = "0";

                // These resets go through the locator's DataGridViewModel, not through the
                // _dataGridViewModel field.
                ViewModelLocator locator = (ViewModelLocator)App.Current.Resources["Locator"];
                locator.DataGridViewModel.SelectedTaxes1 = null;
                locator.DataGridViewModel.NewOrder.SelectedTaxes2 = null;
                locator.DataGridViewModel.NewOrder.SelectedCustomer = null;
                locator.DataGridViewModel.NewOrder.MiscAmount = 0;
                locator.DataGridViewModel.NewOrder.ShippingAmount = 0;
                locator.DataGridViewModel.NewOrder.RequestFulfilment = 0;
            }
            else
            {
                MessagingCenter.Send(this, "PauseTipTax");
                _dataGridViewModel.GetOrderStatus();
            }
        }

        public void PopUpHide(Grid _Grid)
        {
            try
            {
                // A zero width and height leave the grid with no visible area; how x and y are
                // read depends on the layout flags set on the grid.
                AbsoluteLayout.SetLayoutBounds(_Grid, new Rectangle(0.5, 1.0, 0.0, 0.0));
            }
            catch (Exception e)
            {
                Console.WriteLine($"ERROR: {e}");
            }
        }

        public void PopUpShow(Grid _Grid)
        {
            try
            {
                // Width and height of 1.0 here, against 0.0 in PopUpHide, are what make the grid
                // show again.
                AbsoluteLayout.SetLayoutBounds(_Grid, new Rectangle(10.0, 0.0, 1.0, 1.0));
            }
            catch (Exception e)
            {
                Console.WriteLine($"ERROR: {e}");
            }
        }

        private DataTemplate CreateQuantityTemplate()
        {
            // The factory runs once per cell, so each row gets its own grid and stepper.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    Margin = new Thickness(4, 2, 4, 2),
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };

                var quantityStepper = new CustomStepperAddProductCase();
                // Two-way binding writes stepper changes back to the row's Quantity, and the F2
                // format shows a quantity of 3 as "3.00".
                quantityStepper.SetBinding(CustomStepperAddProductCase.TextProperty, new Binding("Quantity", BindingMode.TwoWay, stringFormat: "{0:F2}"));

                grid.Children.Add(quantityStepper);
                return grid;
            });
        }
    }
}
