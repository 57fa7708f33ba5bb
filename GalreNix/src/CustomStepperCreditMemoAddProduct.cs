/*
 * Runs a minus, entry and plus quantity stepper for a ProductMod row that only edits its own
 * bindable Text, writing no price or total back to the row. Text defaults to "0.00", is two-way
 * bound to the entry, and every change to the entry passes through ValidateNumber. Taps step Text
 * by the global quantity increment and focus loss reformats it to two decimals, with an emptied
 * field set back to "0.00". Each handler logs and swallows its own exceptions, so bad input or a
 * missing resource leaves the control as it was at that step.
 */
using System;
using System.Linq;
using Telerik.XamarinForms.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GalreNix
{
    public class CustomStepperCreditMemoAddProduct : StackLayout
    {
        Image PlusBtn;
        Image MinusBtn;
        WhiteBGEntry WhiteBGEntry;

        /// <summary>
        /// The "0.00" default is the value the focus handler clears, and TwoWay lets the page read
        /// the edited quantity back through its binding.
        /// </summary>
        public static readonly BindableProperty TextProperty =
          BindableProperty.Create("Text", typeof(string), typeof(CustomStepperCreditMemoAddProduct),
                                  "0.00", BindingMode.TwoWay);

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public CustomStepperCreditMemoAddProduct()
        {
            try
            {
                // A missing "plus" or "minus" resource throws here; the catch logs it before any
                // child is added, so the control stays empty.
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

                // Both branches make the images transparent; other platforms keep the default
                // background.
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

                // The images become buttons only through these tap recognizers, and their
                // inherited BindingContext is the same row item the entry sees.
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
                    HorizontalTextAlignment = TextAlignment.End,
                    VerticalTextAlignment = TextAlignment.Center,
                };

                // Two-way binding means each assignment to Text below refreshes the entry and
                // raises its TextChanged again.
                WhiteBGEntry.SetBinding(Entry.TextProperty, new Binding("Text", BindingMode.TwoWay, source: this));

                WhiteBGEntry.TextChanged += Entry_TextChanged;
                WhiteBGEntry.Unfocused += Entry_Unfocused;
                WhiteBGEntry.Focused += WhiteBGEntry_Focused;

                // The order of adding gives minus, entry, plus from left to right.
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
        /// Clears "0.00" or " 0.00" on focus so typing starts fresh, but only when the row is a
        /// CreditMemoProduct; for any other row the zero stays.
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

        private void Entry_Unfocused(object sender, FocusEventArgs e)
        {
            try
            {
                var context = ((WhiteBGEntry)sender).BindingContext as ProductMod;
                if (context != null)
                {
                    if (!string.IsNullOrEmpty(Text))
                    {
                        if (Convert.ToDouble(Text) > 0)
                        {
                            var nOQtyNumber = Convert.ToDouble(this.Text);
                            // Example: "3" becomes "3.00" and "2.345" is rounded to two places by
                            // the format.
                            this.Text = string.Format("{0:0.00}", nOQtyNumber);
                        }
                    }
                    else
                    {
                        // An emptied field is reset to "0.00" so the row never keeps an empty
                        // quantity.
                        var nOQtyNumber = (double)0;
                        this.Text = string.Format("{0:0.00}", nOQtyNumber);
                    }
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepperTruck, ErrorViews.mTEntry_Unfocused);
            }
        }

        /// <summary>
        /// Reaches the view model four parents up and sets TotalAmount to the sum of TotalPrice
        /// over CreditMemoItems, throwing NullReferenceException if that ancestor's context is not
        /// a CreditMemoReturnRefundViewModel.
        /// </summary>
        private static void SetTotalAmount(object sender)
        {
            CreditMemoReturnRefundViewModel vm = ((VisualElement)sender).Parent.Parent.Parent.Parent.BindingContext as CreditMemoReturnRefundViewModel;
            vm.TotalAmount = vm.CreditMemoItems.Sum(x => x.TotalPrice);
        }

        /// <summary>
        /// Every entry change goes through ValidateNumber and back into Text, and from there
        /// through the binding into the entry.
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
                var context = ((Image)sender).BindingContext as ProductMod;
                // Values of 0.99 or less, empty text, or a context that is not a ProductMod are
                // not decremented.
                if (context != null && !string.IsNullOrEmpty(Text) && Convert.ToDouble(Text) > 0.99)
                {
                    var nOQtyNumber = Convert.ToDouble(this.Text);
                    // Clamps at zero: with an increment of 1, 1.50 becomes 0.50; with an increment
                    // of 2, it becomes 0.
                    if (nOQtyNumber >= Radius360XGlobal.QtyIncrement)
                        nOQtyNumber -= Radius360XGlobal.QtyIncrement;
                    else
                        nOQtyNumber = 0;

                    this.Text = string.Format("{0:0.00}", nOQtyNumber);
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepperTruck, ErrorViews.mTMinusBtn_Clicked);
            }
        }

        private void PlusBtn_Clicked(object sender, EventArgs e)
        {
            try
            {
                var context = ((Image)sender).BindingContext as ProductMod;
                if (context != null)
                {
                    // A non-empty Text that fails to parse throws and is logged, so it is not
                    // stepped; empty text is treated as zero and steps to the increment.
                    if (!string.IsNullOrEmpty(Text))
                    {
                        var nOQtyNumber = Convert.ToDouble(this.Text);
                        nOQtyNumber += Radius360XGlobal.QtyIncrement;
                        this.Text = string.Format("{0:0.00}", nOQtyNumber);
                    }
                    else
                    {
                        var nOQtyNumber = Convert.ToDouble(0);
                        nOQtyNumber += Radius360XGlobal.QtyIncrement;
                        this.Text = string.Format("{0:0.00}", nOQtyNumber);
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
