/*
 * Builds the add-to-cart screen for a customer order and handles its touch and text events, with
 * state and data held by an AddtoCartViewModel that becomes the binding context. The constructor
 * creates the view model from the source page and optional customer id, marks whether the source
 * is the unsent-orders menu, and preselects a matching customer. A pan gesture lets the bill
 * summary panel be dragged, which is shown on every idiom except phone. Tap handlers open a
 * product's detail popup and toggle grids inside it, while a size handler picks the grid span
 * count from the view width on UWP or from the device idiom.
 */
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;
namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddtoCartView : ContentView
    {
        private AddtoCartViewModel vm;
        /// <summary>
        /// Offset of the bill summary left by earlier finished drags, so a new drag starts where
        /// the last one ended.
        /// </summary>
        double x, y;
        /// <summary>
        /// Get-only property assigned once in the constructor; the recognizer that actually moves
        /// the panel is the one added to billSummary.
        /// </summary>
        public object GestureRecognizers { get; }
        public AddtoCartView(string sourcePage, Grid menuGrid, string customerId = "")
        {
            InitializeComponent();
            SetTemplates();
            if (Device.Idiom == TargetIdiom.Phone)
            {
                billSummary.IsVisible = false;
            }
            else
            {
                billSummary.IsVisible = true;
            }
            var panGesture = new PanGestureRecognizer();
            panGesture.PanUpdated += PanGestureRecognizer_PanUpdated;
            this.GestureRecognizers = panGesture;
            billSummary.GestureRecognizers.Add(panGesture);
            vm = new AddtoCartViewModel(sourcePage, customerId);
            vm.SetSpanCount();
            vm.MenuGrid = menuGrid;
            if (sourcePage == EnumMenu.UnsentOrders.ToString())
            {
                vm.IsUnsetOrderView = true;
            }
            else {
                vm.IsUnsetOrderView = false;
            }
            this.BindingContext = vm;
            // Set before the customer lookup, so the customer popup is flagged visible whether or
            // not a customer id was passed.
            vm.IsVisibleCustomerPopup = true;
            if (!string.IsNullOrEmpty(customerId))
            {
                DependencyService.Get<IRadius360XDialogs>().StopProgressDialog();
                // Takes the first account with a matching id; if none matches, CustomerModel keeps
                // whatever the view model gave it.
                var objCustomer = vm.CustomerAccountsDB.Where(x => x.Customer_Id == customerId).FirstOrDefault();
                if (objCustomer != null)
                {
                    vm.CustomerModel = objCustomer;
                }
            }
        }

        public void PanGestureRecognizer_PanUpdated(object sender, PanUpdatedEventArgs e)
        {
            switch (e.StatusType)
            {
                case GestureStatus.Running:
                    // TotalX/TotalY are cumulative for the current drag, so they are added to the
                    // saved offset: a panel left at 20 and dragged 30 further sits at 50.
                    billSummary.TranslationX = x + e.TotalX;
                    billSummary.TranslationY = y + e.TotalY;
                    break;
                case GestureStatus.Completed:
                    // Stores the final position so the next drag adds to it rather than jumping
                    // back.
                    x = billSummary.TranslationX;
                    y = billSummary.TranslationY;
                    break;
            }
        }
        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            ((Entry)sender as Entry).Text = Radius360XGlobal.ValidateIntNumber(e);
        }
       
        private void entryQty_TextChanged(object sender, TextChangedEventArgs e)
        {
            Entry field = (Entry)sender as Entry;
            // Validation and reassignment run only when the text actually changed.
            if (e != null && e.NewTextValue != e.OldTextValue)
            {
                field.Text = Radius360XGlobal.ValidateNumber(e);
            }
        }
        #region GestureTapped

        /// <summary>
        /// Method to open product details popup when user tap on the item
        /// </summary>
        private void ProductDetails_Tapped(object sender, System.EventArgs e)
        {
            try
            {
                var objProduct = (sender as View).BindingContext as OrderGuideItem;
                if (objProduct != null)
                {
                    // The update is queued to the UI thread, so exceptions raised inside it are
                    // not caught by this try block.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        vm.ProductDetail = objProduct;
                        vm.IsVisibleProductDetail = true;
                        // Loads the custom fields for the shown product after the popup is made
                        // visible.
                        vm.GetProductCustomFieldList(objProduct.ProductId);
                    });
                }

            }
            catch (System.Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vProductDetailsView, ErrorViews.mProductDetails_Tapped, "");
            }
        }

        /// <summary>
        /// Method to switch the add to cart and qty grids in product details popup when user click on add to cart button
        /// </summary>
        private async void AddToCart_Tapped(object sender, System.EventArgs e)
        {
            try
            {
                // Without a selected customer id the tap only shows an alert and leaves the grids
                // unchanged.
                if (vm.CustomerModel == null || string.IsNullOrEmpty(vm.CustomerModel.Customer_Id))
                {
                    await Application.Current.MainPage.DisplayAlert("", "Please select a customer.", "Ok");
                }
                else
                {
                    if (vm.ProductDetail != null)
                    {
                        var objProduct = (sender as Frame).BindingContext;
                        var frContainer = (sender as Frame);
                        var gdMainGrid = frContainer.Parent as Grid;
                        // Relies on the tapped frame's parent grid holding the add-to-cart grid as
                        // child 0 and the quantity grid as child 1; a different layout makes these
                        // casts null and the error is logged.
                        var gdAddToCart = gdMainGrid.Children[0] as Grid;
                        var gdQty = gdMainGrid.Children[1] as Grid;
                        gdQty.IsVisible = false;
                        gdAddToCart.IsVisible = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vProductDetailsView, ErrorViews.mAddToCart_Tapped, "");
            }
        }
        #endregion
        private void StackLayout_SizeChanged(object sender, System.EventArgs e)
        {

            try
            {
                // Defaults to one column, which stays in effect for phones on platforms other than
                // UWP.
                int SpanValue = 1;
                if (Device.RuntimePlatform == "UWP")
                {
                    var dchHeight = this.Width;

                    // Width bands map to columns, e.g. a width of 900 gives 2 and 1200 gives 3;
                    // widths under 400 or at 3000 and above fall back to 1.
                    if (dchHeight >= 400 && dchHeight <= 750)
                    {
                        SpanValue = 1;
                    }
                    else if (dchHeight >= 751 && dchHeight <= 1050)
                    {
                        SpanValue = 2;
                    }
                    else if (dchHeight >= 1051 && dchHeight <= 1350)
                    {
                        SpanValue = 3;
                    }
                    else if (dchHeight >= 1351 && dchHeight < 3000)
                    {
                        SpanValue = 4;
                    }
                    else
                    {
                        SpanValue = 1;
                    }
                }
                else if (Device.Idiom == TargetIdiom.Tablet)
                {
                    SpanValue = 2;
                }
                // Written on every size change, so the span follows window resizes.
                vm.SpanCount = SpanValue;
            }
            catch (System.Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vProductDetailsView, ErrorViews.mStackLayout_SizeChanged, "");
            }
        }
    }
}
