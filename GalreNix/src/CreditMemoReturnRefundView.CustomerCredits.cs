/*
 * Builds the credit memo return and refund view. The constructor copies the selected debit memo's
 * notes and trade id into two labels. It then sets up three lists: the customer credits list is
 * bound to the stored RMA customer credits and shows each entry's description, the search list
 * shows each item's quantity in a stepper, and the second credits list shows each item's price.
 * Each list's DataTemplate factory runs once for every row the list creates.
 */
using Newtonsoft.Json;
using GalreNix.CustomControls;
using Telerik.XamarinForms.DataControls.ListView;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using static GalreNix.CustomControls.StickyHeaderUWPListView;

namespace GalreNix
{
    public partial class CreditMemoReturnRefundView : ContentView
    {
        public CreditMemoReturnRefundView()
        {
            // Both values are read before InitializeComponent, so a missing selected debit memo
            // fails before any UI is built; the labels are only assigned after InitializeComponent
            // has created them.
            string DebitMemoNotes = global::GalreNix.LocalDataOnline.DebitMemo.SelectedDebitMemo.Notes;
            string DebitMemoTradeId = global::GalreNix.LocalDataOnline.DebitMemo.SelectedDebitMemo.TradeId.ToString();
            InitializeComponent();
            DebitMemoLbl.Text = DebitMemoNotes;
            DebitMemoTrdId.Text = DebitMemoTradeId;
            SetCustomerCreditsModelBinding();
        }

        void SetCustomerCreditsModelBinding()
        {
            // Only this list gets its items here; the other two lists only get templates in this
            // method.
            this.lstCustomerCredits.ItemsSource = global::GalreNix.LocalDataOnline.DebitMemo.RMACustCredits.RMACustomerCredits;
            this.lstCustomerCredits.ItemTemplate = new DataTemplate(() =>
            {
                #region Grid Structure

                // A single auto-height row sizes the row to the wrapped description text.
                Grid grid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.Fill,
                    RowDefinitions = {
                        new RowDefinition { Height = GridLength.Auto }
                    }
                };
                Label NameLabel = new Label();
                NameLabel.Margin = new Thickness(5);
                Grid.SetRow(NameLabel, 0);
                NameLabel.WidthRequest = 250;
                // The binding path resolves against each credit entry, so entries need a
                // Description property.
                NameLabel.SetBinding(Label.TextProperty, new Binding("Description", BindingMode.TwoWay));
                NameLabel.TextColor = Color.FromRgb(132, 132, 132);
                // Only iOS breaks text at any character; Android, UWP and every other platform
                // wrap at word boundaries.
                NameLabel.LineBreakMode = Device.RuntimePlatform == Device.Android
                                  ? LineBreakMode.WordWrap
                                  : Device.RuntimePlatform == Device.iOS
                                      ? LineBreakMode.CharacterWrap
                                      : Device.RuntimePlatform == Device.UWP
                                          ? LineBreakMode.WordWrap
                                          : LineBreakMode.WordWrap;
                NameLabel.VerticalOptions = LayoutOptions.FillAndExpand;
                NameLabel.HorizontalTextAlignment = TextAlignment.Start;
                NameLabel.FontSize = 13;
                grid.Children.Add(NameLabel);
                #endregion

                return grid;
            });

            this.SearchItemsList.ItemTemplate = new DataTemplate(() =>
            {
                #region Grid Structure

                Grid grid = new Grid
                {
                    Margin = 2,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.Center
                };

                CustomStepperCreditMemo customStepper = new CustomStepperCreditMemo();
                // The F2 format with a leading space shows a Quantity of 3 as " 3.00".
                customStepper.SetBinding(CustomStepperCreditMemo.TextProperty, new Binding("Quantity", BindingMode.TwoWay, stringFormat: " {0:F2}"));
                customStepper.HeightRequest = 35;
                grid.Children.Add(customStepper);

                #endregion

                return grid;
            });

            this.lstCustomerCreditsList.ItemTemplate = new DataTemplate(() =>
            {
                Label txtCustPrice = new Label();
                // A fresh name scope per created label keeps the repeated "txtCustomPrice"
                // registration from colliding across rows.
                NameScope nameScope = new NameScope();
                NameScope.SetNameScope(txtCustPrice, nameScope);
                ((INameScope)nameScope).RegisterName("txtCustomPrice", txtCustPrice);
                txtCustPrice.StyleId = "txtCustomPrice";
                txtCustPrice.Margin = 2;
                txtCustPrice.VerticalTextAlignment = TextAlignment.Center;
                txtCustPrice.HorizontalTextAlignment = TextAlignment.End;
                // Price is shown the same way as Quantity, so 12.5 appears as " 12.50" at the
                // label's right edge.
                txtCustPrice.SetBinding(Label.TextProperty, new Binding("Price", BindingMode.TwoWay, stringFormat: " {0:F2}"));

                return txtCustPrice;
            });
        }
    }
}
