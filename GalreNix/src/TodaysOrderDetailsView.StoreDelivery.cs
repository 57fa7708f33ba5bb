/*
 * Shows one store delivery's details, with one list row per distinct product in the delivery. The
 * constructor builds those rows, binds them, fills the page from the delivery, loads the reason
 * choices and the sidebar, then sets the page to read-only when the truck load status is nonzero
 * or the store is checked in. Tapping a grid cell cancels the edit and shows the cell's value in a
 * popover. The template factories build the product-search items and the SKU and name grid cells,
 * colouring cell backgrounds from each row's TruckQtyStatus.
 */
using System.Collections.ObjectModel;
using System.Linq;
using GalreNix.Models;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Primitives;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class TodaysOrderDetailsView : ContentPage
    {
        /// <summary>
        /// Delivery passed to the constructor; the read-only check below reads its TruckLoadStatus
        /// and checkin flag.
        /// </summary>
        private DeliveryModel _deliveryModel;
        /// <summary>
        /// Rows bound to the list view; this page creates and owns them, one per distinct
        /// ProductID.
        /// </summary>
        private ObservableCollection<LaneStockInformationModel> _laneStockInformationModels =
            new ObservableCollection<LaneStockInformationModel>();
        public Sidebaritems SelectedItem { get; set; }
        public TodaysOrderDetailsView(DeliveryModel pDeliveryModel)
        {
            InitializeComponent();

            // GroupBy keeps groups in order of first appearance, and First takes that group's
            // first detail. For details with ProductIDs A, B, A, this gives rows A and B, and row
            // A takes its SKU and Name from the first A entry.
            var Grouped_ByProds = pDeliveryModel.lstProductDetails.GroupBy(grp => grp.ProductID).Select(x => x.First()).ToList();
            foreach(var product in Grouped_ByProds)
            {
                // Only ProductID, SKU and Name are copied; the row's other properties keep their
                // default values.
                LaneStockInformationModel laneStockInformationModel = new LaneStockInformationModel();
                laneStockInformationModel.ProductID = product.ProductID;
                laneStockInformationModel.SKU = product.SKU;
                laneStockInformationModel.Name = product.Name;
                _laneStockInformationModels.Add(laneStockInformationModel);
            }
            
            // The delivery is stored before PopulateDetails and before the status check at the end
            // of the constructor.
            this._deliveryModel = pDeliveryModel;
            // The qty capture views and the reason popup start hidden, so they appear only when
            // other code on this page shows them.
            this.CaptureQtyview.IsVisible = false;
            this.CaptureCompleteqtyview.IsVisible = false;
            this.Reasonpopup.IsVisible = false;
            this._salesDarftsDetailslistview.ItemsSource = this._laneStockInformationModels;
            this.PopulateDetails(pDeliveryModel);
            this._AddPaymentDetailsList = this.AddPaymentDetails();
            this._reasons.ItemsSource = new string[]
            {
                "Damaged",
                "Quantity Over",
                "Quantity Short",
                "Other"
            };
            this.DialogPopupViewer.owner = this;
            this.slideMenu.HeaderText = "Store Details";
            // First throws InvalidOperationException if no sidebar item is named "DELIVERY", so
            // the app's sidebar list must contain that entry before this page is built.
            this.SelectedItem = ((App)Application.Current).sidebaritems
                .Where(i => i.MenuItemName == "DELIVERY").First();
            this.slideMenu.MenuItemList = ((App)Application.Current).sidebaritems;
            this.slideMenu.CurrentItem = this.SelectedItem;
            // The sidebar gets the full item list before the current item is set and marked
            // selected.
            this.slideMenu.SetItemSelected(this.SelectedItem);


            // The page turns read-only when either condition holds. For example, TruckLoadStatus 2
            // with checkin false still disables the buttons and hides payment, while status 0 with
            // checkin false keeps the page editable and shows the top frame.
            if (_deliveryModel.TruckLoadStatus != 0 || _deliveryModel.checkin)
            {
                this._cancelButton.IsEnabled = false;
                this._cancelButton.BackgroundColor = Color.LightGray;
                this._checkInBtn.IsEnabled = false;
                this._checkInBtn.BackgroundColor = Color.LightGray;
                this._mapNavigation.IsEnabled = false;
                this._mapNavigation.BackgroundColor = Color.LightGray;
                this._PaymentDetailsView.IsVisible = false;
                this._Paymentframe.IsEnabled = false;
                this._PaidLabel.IsVisible = false;
                this._CheckinLabel.IsVisible = false;
                this._CompletedLabel.IsVisible = false;
                // The signature area starts visible here, with the toggle text set to match.
                this._showHideSignatureState.Text = "Show";
                this._signatureAndAdEdView.IsVisible = true;
                // In read-only mode the total caption reads "Qty Carried".
                this._totalTxt.Text = "Qty Carried";
                this._storeName.IsEnabled = false;
                this._addressPopup.IsEnabled = false;
                this._reasons.IsEnabled = false;
                this._deliveredImages.IsEnabled = false;
                this._signImage.IsEnabled = false;
                this._SignatureFrame.IsEnabled = false;
                this.Headerview.IsVisible = true;
                this.topframe.IsVisible = false;
                this.DollarAmountframe.IsVisible = false;
                this.DollarAmountContainer.IsVisible = false;
                this._SubTotallayout.IsEnabled = false;
                this._SubTotalframe.IsEnabled = false;


            }
            else
            {
                // In editable mode only the header and top frame change; every other control keeps
                // the state set above or in the XAML.
                this.Headerview.IsVisible = false;
                this.topframe.IsVisible = true;
            }
            

            // The handler is attached after the constructor's setup is done.
            _deliveredImages.OnImageDelete += _deliveredImages_OnImageDelete;
           
        }

        private void _deliveredImages_OnImageDelete(object sender, int e)
        {
            
        }

        private void DataGrid_CellEditStarting(object sender, DataGridCellEditEventArgs e)
        {
            // Any open popover is dismissed before its content is replaced, so only one value
            // shows at a time.
            _popover.Dismiss();
            // Cancelling the edit keeps the grid cell read-only; tapping a cell only shows its
            // value.
            e.Cancel = true;
            _popover.Content = new Label()
            {
                Margin = 20,
                Text = $"{e.Cell.EditValue?.ToString()}",
                TextColor = Color.Black
            };
            _popover.ShowToast(e.Cell.EditValue);

        }

        private DataTemplate CreateProductSearchItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new RadHighlightLabel();
                label.SetBinding(RadHighlightLabel.UnformattedTextProperty, "Name");
                // One-way binding to the combo box's SearchText, so the part of each name that
                // matches what the user typed is highlighted as they type.
                label.SetBinding(RadHighlightLabel.HighlightTextProperty,
                    new Binding("SearchText", BindingMode.OneWay, source: this.dcomboBox));
                label.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
                label.SetValue(Label.TextColorProperty, Color.Black);
                label.SetValue(RadHighlightLabel.HighlightTextColorProperty, Color.FromRgb(66, 156, 227));
                // A 30-unit minimum height keeps short names tall enough to tap.
                label.SetValue(VisualElement.MinimumHeightRequestProperty, 30d);
                label.SetValue(Label.PaddingProperty, new Thickness(10, 6, 0, 6));

                return new RadBorder
                {
                    BorderColor = Color.Transparent,
                    BorderThickness = new Thickness(0),
                    BackgroundColor = Color.FromRgb(255, 247, 221),
                    Content = label
                };
            });
        }

        private DataTemplate CreateSkuCellTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // The converter turns each row's TruckQtyStatus into the cell's background colour;
                // the name-cell template uses the same binding so both columns match.
                grid.SetBinding(VisualElement.BackgroundColorProperty,
                    new Binding("TruckQtyStatus", converter: new TruckQtyStatusToColorConverter()));

                var label = new Label
                {
                    Padding = new Thickness(5),
                    WidthRequest = 200,
                    TextColor = Color.Black,
                    HeightRequest = 50,
                    LineBreakMode = LineBreakMode.WordWrap,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center
                };
                // Two-way binding, so a change made through the label's Text is written back to
                // the row's SKU.
                label.SetBinding(Label.TextProperty, new Binding("SKU", BindingMode.TwoWay));

                grid.Children.Add(label);
                return grid;
            });
        }

        private DataTemplate CreateProductNameCellTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                grid.SetBinding(VisualElement.BackgroundColorProperty,
                    new Binding("TruckQtyStatus", converter: new TruckQtyStatusToColorConverter()));
                // One auto-height row, so wrapped product names make the cell taller instead of
                // being cut off.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var label = new Label
                {
                    Padding = new Thickness(5),
                    WidthRequest = 250,
                    TextColor = Color.Black,
                    LineBreakMode = LineBreakMode.WordWrap,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                Grid.SetRow(label, 0);
                // The label's text binds to the row's ProductName property.
                label.SetBinding(Label.TextProperty, new Binding("ProductName", BindingMode.TwoWay));

                grid.Children.Add(label);
                return grid;
            });
        }
    }
}
