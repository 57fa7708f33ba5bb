/*
 * Runs a quantity stepper for a credit memo line: a minus image, a numeric entry and a plus image
 * laid out left to right, all driven by one bindable Text string that defaults to "0.00" and is
 * two-way bound to the entry. Taps and focus loss parse Text, step it or reformat it to two
 * decimals, multiply it by the bound CreditMemoProduct's Price into TotalPrice, and then reach the
 * CreditMemoReturnRefundViewModel four parents up to resubscribe it and recalculate sales tax.
 * Every handler logs and swallows its own exceptions, so a parse failure or a wrong binding
 * context stops the update at that step without crashing the page.
 */
using System;
using Telerik.XamarinForms.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GalreNix
{
    public class CustomStepperCreditMemo : StackLayout
    {
        /// <summary>
        /// The two images act as buttons only through the tap gesture recognizers the constructor
        /// adds to them.
        /// </summary>
        Image PlusBtn;
        Image MinusBtn;
        WhiteBGEntry WhiteBGEntry;

        /// <summary>
        /// The "0.00" default matches the text the focus handler clears, so an untouched field
        /// empties when the user taps into it; TwoWay lets a page binding both push a quantity in
        /// and read an edited one back.
        /// </summary>
        public static readonly BindableProperty TextProperty =
          BindableProperty.Create("Text", typeof(string), typeof(CustomStepperCreditMemo),
                                  "0.00", BindingMode.TwoWay);

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public CustomStepperCreditMemo()
        {
            try
            {
                // The resource lookup by key throws if "plus" or "minus" is missing; the catch
                // then logs it, and because the children are added last the control stays empty.
                PlusBtn = new Image
                {
                    Source = Application.Current.Resources["plus"].ToString(),
                    WidthRequest = 25,
                    HeightRequest = 25,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                };
                MinusBtn = new Image
                {
                    Source = Application.Current.Resources["minus"].ToString(),
                    WidthRequest = 25,
                    HeightRequest = 25,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                };

                // Both branches set the same transparent background; any other platform keeps the
                // images' default background.
                switch (Device.RuntimePlatform)
                {
                    case Device.UWP:
                    case Device.Android:
                        PlusBtn.BackgroundColor = Color.Transparent;
                        MinusBtn.BackgroundColor = Color.Transparent;
                        break;

                    case Device.iOS:
                        PlusBtn.BackgroundColor = Color.Transparent;
                        MinusBtn.BackgroundColor = Color.Transparent;
                        break;
                }

                Orientation = StackOrientation.Horizontal;

                Margin = new Thickness(0);
                Padding = new Thickness(3);

                // Tap handlers get the Image as sender, and its BindingContext is inherited from
                // this layout, so the buttons see the same row item as the entry.
                var PlusImgBtnTapGestureRecognizer = new TapGestureRecognizer();
                PlusImgBtnTapGestureRecognizer.Tapped += PlusBtn_Clicked;
                PlusBtn.GestureRecognizers.Add(PlusImgBtnTapGestureRecognizer);

                var MinusImgBtnTapGestureRecognizer = new TapGestureRecognizer();
                MinusImgBtnTapGestureRecognizer.Tapped += MinusBtn_Clicked;
                MinusBtn.GestureRecognizers.Add(MinusImgBtnTapGestureRecognizer);

                WhiteBGEntry = new WhiteBGEntry
                {
                    PlaceholderColor = Color.Gray,
                    Keyboard = Keyboard.Numeric,
                    WidthRequest = 80,
                    BackgroundColor = Color.FromHex("#3FFF"),
                    MaxLength = 1000,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.End,
                };

                // The entry's Text mirrors this control's Text both ways, so every assignment to
                // Text in the handlers also refreshes the entry and raises its TextChanged.
                WhiteBGEntry.SetBinding(Entry.TextProperty, new Binding("Text", BindingMode.TwoWay, source: this));

                WhiteBGEntry.TextChanged += Entry_TextChanged;
                WhiteBGEntry.Unfocused += Entry_Unfocused;
                WhiteBGEntry.Focused += WhiteBGEntry_Focused;

                // Adding them in this order puts minus on the left, the entry in the middle and
                // plus on the right.
                Children.Add(MinusBtn);
                Children.Add(WhiteBGEntry);
                Children.Add(PlusBtn);
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepperTruck, ErrorViews.mCustomStepperTruck);
            }
        }

        /// <summary>
        /// Clears a zero value on focus so the user types over it rather than after "0.00"; this
        /// happens only for a CreditMemoProduct row, and any other text is kept as it is.
        /// </summary>
        private void WhiteBGEntry_Focused(object sender, FocusEventArgs e)
        {
            try
            {
                var context = ((WhiteBGEntry)sender).BindingContext;
                if (context is CreditMemoProduct)
                {
                    if (!string.IsNullOrEmpty(Text))
                    {
                        if (Text == " 0.00" || Text == "0.00")
                        {
                            Text = string.Empty;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepperTruck, ErrorViews.mTWhiteBGEntry_Focused);
            }
        }

        /// <summary>
        /// Updates TotalPrice and tax. An emptied field is reset to "0.00" and its TotalPrice to 0.
        /// </summary>
        private void Entry_Unfocused(object sender, FocusEventArgs e)
        {
            try
            {
                var context = ((WhiteBGEntry)sender).BindingContext as CreditMemoProduct;
                if (context != null)
                {
                    if (!string.IsNullOrEmpty(Text))
                    {
                        if (Convert.ToDouble(Text) >= 0)
                        {
                            var nOQtyNumber = Convert.ToDouble(this.Text);
                            // Example: "2.5" becomes "2.50", and with a Price of 4 TotalPrice
                            // becomes 10.
                            this.Text = string.Format("{0:0.00}", nOQtyNumber);
                            context.TotalPrice = nOQtyNumber * context.Price;
                            SetTotalAmount(sender);
                        }

                    }
                    else
                    {
                        var nOQtyNumber = (double)0;
                        this.Text = string.Format("{0:0.00}", nOQtyNumber);
                        context.TotalPrice = nOQtyNumber * context.Price;
                        SetTotalAmount(sender);
                    }
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepperTruck, ErrorViews.mTEntry_Unfocused);
            }
        }

        /// <summary>
        /// Walks four parents up from the entry or a button; both are direct children of this
        /// stepper, so they reach the same ancestor. A missing parent or a context that is not a
        /// CreditMemoReturnRefundViewModel throws NullReferenceException, which the calling handler
        /// catches after Text and TotalPrice were already set.
        /// </summary>
        private static void SetTotalAmount(object sender)
        {
            CreditMemoReturnRefundViewModel vm = ((VisualElement)sender).Parent.Parent.Parent.Parent.BindingContext as CreditMemoReturnRefundViewModel;
            vm.SubscribeCreditMemoReturnRefundViewModelMsg();
            vm.CalculateSalesTax();
        }

        /// <summary>
        /// Every change to the entry, whether typed or caused by the binding, passes through
        /// ValidateNumber and is written back to Text, which the binding then returns to the entry.
        /// </summary>
        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                Text = Radius360XGlobal.ValidateNumber(e);
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepperTruck, ErrorViews.mTEntry_TextChanged);
            }
        }

        private void MinusBtn_Clicked(object sender, EventArgs e)
        {
            try
            {
                var context = ((Image)sender).BindingContext as CreditMemoProduct;
                // Only values above 0.99 can be decremented, so 0.99 or less, empty text or a
                // context that is not a CreditMemoProduct leave Text and TotalPrice unchanged.
                if (context != null && !string.IsNullOrEmpty(Text) && Convert.ToDouble(Text) > 0.99)
                {
                    var nOQtyNumber = Convert.ToDouble(this.Text);
                    // Clamps at zero: with an increment of 1, 1.50 steps to 0.50, while with an
                    // increment of 2, 1.50 becomes 0.
                    if(nOQtyNumber >= Radius360XGlobal.QtyIncrement)
                        nOQtyNumber -= Radius360XGlobal.QtyIncrement;
                    else
                        nOQtyNumber = 0;

                    this.Text = string.Format("{0:0.00}", nOQtyNumber);
                    context.TotalPrice = nOQtyNumber * context.Price;
                    SetTotalAmount(sender);
                }

            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepperTruck, ErrorViews.mTMinusBtn_Clicked);
            }
        }

        /// <summary>
        /// An empty field steps to the increment.
        /// </summary>
        private void PlusBtn_Clicked(object sender, EventArgs e)
        {
            try
            {
                var context = ((Image)sender).BindingContext as CreditMemoProduct;
                if (context != null)
                {
                    if (!string.IsNullOrEmpty(Text))
                    {
                        // A parse failure throws before Text changes, so non-numeric text is not
                        // stepped and the total is not recalculated.
                        var nOQtyNumber = Convert.ToDouble(this.Text);
                        nOQtyNumber += Radius360XGlobal.QtyIncrement;
                        this.Text = string.Format("{0:0.00}", nOQtyNumber);
                        context.TotalPrice = nOQtyNumber * context.Price;
                        SetTotalAmount(sender);
                    }
                    else
                    {
                        var nOQtyNumber = Convert.ToDouble(0);
                        nOQtyNumber += Radius360XGlobal.QtyIncrement;
                        this.Text = string.Format("{0:0.00}", nOQtyNumber);
                        context.TotalPrice = nOQtyNumber * context.Price;
                        SetTotalAmount(sender);
                    }
                }

            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepperTruck, ErrorViews.mTPlusBtn_Clicked);
            }
        }
    }
}
