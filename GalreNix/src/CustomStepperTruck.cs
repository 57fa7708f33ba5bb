/*
 * Runs a quantity stepper for a CustomerProductDetail order line whose screen view model, four
 * parents up, is a TodaysOrderDetailsViewModel. A minus image, a stretching numeric entry limited
 * to 15 characters and a plus image share one bindable Text string that defaults to "0.00" and is
 * two-way bound to the entry. Taps step Text by the global quantity increment and focus loss
 * reformats it to two decimals; after either, for a CustomerProductDetail row, the view model is
 * asked to recalculate sales tax with false, and in some branches the row's SalesOrderId is
 * reassigned to itself. Exceptions are logged and swallowed per handler.
 */
using System;
using Telerik.XamarinForms.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GalreNix
{
    public class CustomStepperTruck : StackLayout
    {
        Image PlusBtn;
        Image MinusBtn;
        WhiteBGEntry WhiteBGEntry;

        /// <summary>
        /// The "0.00" default is the value the focus handler clears, and TwoWay lets the page both
        /// set and read the quantity.
        /// </summary>
        public static readonly BindableProperty TextProperty =
          BindableProperty.Create("Text", typeof(string), typeof(CustomStepper),
                                  "0.00", BindingMode.TwoWay);

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public CustomStepperTruck()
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
                // Padding here is 1 on each side, tighter than the credit memo steppers' 3.
                Padding = new Thickness(1);

                var PlusImgBtnTapGestureRecognizer = new TapGestureRecognizer();
                PlusImgBtnTapGestureRecognizer.Tapped += PlusBtn_Clicked;
                PlusBtn.GestureRecognizers.Add(PlusImgBtnTapGestureRecognizer);

                var MinusImgBtnTapGestureRecognizer = new TapGestureRecognizer();
                MinusImgBtnTapGestureRecognizer.Tapped += MinusBtn_Clicked;
                MinusBtn.GestureRecognizers.Add(MinusImgBtnTapGestureRecognizer);

                // FillAndExpand lets the entry take the remaining width between the two images
                // instead of a fixed width, and MaxLength caps typed input at 15 characters.
                WhiteBGEntry = new WhiteBGEntry
                {
                    PlaceholderColor = Color.Gray,
                    Keyboard = Keyboard.Numeric,
                    BackgroundColor = Color.FromHex("#3FFF"),
                    MaxLength = 15,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.End,
                };

                // Two-way binding means each assignment to Text in the handlers refreshes the
                // entry and raises its TextChanged again.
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

        private void WhiteBGEntry_Focused(object sender, FocusEventArgs e)
        {
            try
            {
                var context = ((WhiteBGEntry)sender).BindingContext;
                if (context is CustomerProductDetail)
                {
                    if (!string.IsNullOrEmpty(Text))
                    {
                        // Clears either zero form on focus so typing replaces it, only for a
                        // CustomerProductDetail row; any other text is kept.
                        if(Text == " 0.00"|| Text == "0.00")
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
                // The view model is resolved before the row check; the entry and the buttons are
                // direct children of this stepper, so all three handlers reach the same ancestor.
                // If its context is not a TodaysOrderDetailsViewModel, vm is null and the tax call
                // throws after Text was reformatted, which the catch logs.
                TodaysOrderDetailsViewModel vm = ((VisualElement)sender).Parent.Parent.Parent.Parent.BindingContext as TodaysOrderDetailsViewModel;
                var context = ((WhiteBGEntry)sender).BindingContext as CustomerProductDetail;
                if (context != null)
                {
                    if (!string.IsNullOrEmpty(Text))
                    {
                        // Unparseable text throws and is logged; zero or a negative value keeps
                        // its text, but tax is still recalculated below.
                        if (Convert.ToDouble(Text) > 0)
                        {
                            var nOQtyNumber = Convert.ToDouble(this.Text);
                            this.Text = string.Format("{0:0.00}", nOQtyNumber);
                            // Reassigns SalesOrderId to its current value, so any effect comes
                            // from that property's setter.
                            context.SalesOrderId = context.SalesOrderId;
                        }

                    }
                    else
                    {
                        var nOQtyNumber = (double)0;
                        this.Text = string.Format("{0:0.00}", nOQtyNumber);
                    }
                    // Runs for every CustomerProductDetail row on focus loss, whichever branch
                    // above was taken.
                    vm.SalesTaxCalulation(false);


                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepperTruck, ErrorViews.mTEntry_Unfocused);
            }
        }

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
                TodaysOrderDetailsViewModel vm = ((VisualElement)sender).Parent.Parent.Parent.Parent.BindingContext as TodaysOrderDetailsViewModel;
                var context = ((Image)sender).BindingContext as CustomerProductDetail;
                if (context != null)
                {
                    // Empty text or a value of 0.99 or less is not stepped, yet tax is still
                    // recalculated below.
                    if (!string.IsNullOrEmpty(Text) && Convert.ToDouble(Text) > 0.99)
                    {
                        var nOQtyNumber = Convert.ToDouble(this.Text);

                        // Clamps at zero: with an increment of 1, 1.50 becomes 0.50; with an
                        // increment of 2, it becomes 0.
                        if(nOQtyNumber >= Radius360XGlobal.QtyIncrement)
                            nOQtyNumber -= Radius360XGlobal.QtyIncrement;
                        else
                            nOQtyNumber = 0;

                        this.Text = string.Format("{0:0.00}", nOQtyNumber);                        
                        context.SalesOrderId = context.SalesOrderId;
                    }
                    // Recalculates tax whenever the row is a CustomerProductDetail, even if the
                    // quantity did not change.
                    vm.SalesTaxCalulation(false);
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
                TodaysOrderDetailsViewModel vm = ((VisualElement)sender).Parent.Parent.Parent.Parent.BindingContext as TodaysOrderDetailsViewModel;
                var context = ((Image)sender).BindingContext as CustomerProductDetail;
                if (context != null)
                {
                    // A non-empty Text that fails to parse throws before tax is recalculated;
                    // empty text steps to the increment without reassigning SalesOrderId.
                    if (!string.IsNullOrEmpty(Text))
                    {
                        var nOQtyNumber = Convert.ToDouble(this.Text);
                        nOQtyNumber += Radius360XGlobal.QtyIncrement;
                        this.Text = string.Format("{0:0.00}", nOQtyNumber);
                        context.SalesOrderId = context.SalesOrderId;
                    }
                    else
                    {
                        var nOQtyNumber = Convert.ToDouble(0);
                        nOQtyNumber += Radius360XGlobal.QtyIncrement;
                        this.Text = string.Format("{0:0.00}", nOQtyNumber);
                    }
                    vm.SalesTaxCalulation(false);
                }

            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepperTruck, ErrorViews.mTPlusBtn_Clicked);
            }
        }
    }
}
