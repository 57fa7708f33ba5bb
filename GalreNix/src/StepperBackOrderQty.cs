/*
 * Provides a back-order quantity stepper for an OrderGuideItem, laid out as a minus image, a
 * numeric entry and a plus image, with the entry's text bound both ways to Text. Taps change the
 * value by Radius360XGlobal.QtyIncrement, focusing clears the zero default, and losing focus
 * reformats to two decimals. No stock or allocation limits apply; a change only flags the item
 * with IsSave.
 */
using System;
using Xamarin.Forms;

namespace GalreNix
{
    public class StepperBackOrderQty : StackLayout
    {
        Image PlusBtn;
        Image MinusBtn;
        WhiteBGEntry WhiteBGEntry;
        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
        /// <summary>
        /// The default "0.00" is one of the exact strings the focus handler clears.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text",
            typeof(string),
            typeof(StepperBackOrderQty),
            "0.00",
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldvalue, newvalue) => { });
        /// <summary>
        /// The view name passed to the error log by the focus, unfocus, text-change and plus
        /// handlers; the constructor and minus handler pass an ErrorViews constant instead.
        /// </summary>
        private string modelName = "";
        public StepperBackOrderQty()
        {
            try
            {
                modelName = "StepperBackOrderQty";
                // The resource lookups under "plus" and "minus" come first, so a missing key sends
                // construction into the catch before any child is added.
                PlusBtn = new Image
                {
                    Source = Application.Current.Resources["plus"].ToString(),
                    WidthRequest = 25.0,
                    HeightRequest = 25.0,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center
                };
                MinusBtn = new Image
                {
                    Source = Application.Current.Resources["minus"].ToString(),
                    WidthRequest = 25.0,
                    HeightRequest = 25.0,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center
                };
                switch (Device.RuntimePlatform)
                {
                    case Device.Android:
                    case Device.UWP:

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
                Padding = new Thickness(1);
                // Each image gets its own tap recognizer, since images raise no click events.
                var tapGestureRecognizer = new TapGestureRecognizer();
                tapGestureRecognizer.Tapped += PlusBtn_Clicked;
                PlusBtn.GestureRecognizers.Add(tapGestureRecognizer);
                var tapGestureRecognizer2 = new TapGestureRecognizer();
                tapGestureRecognizer2.Tapped += MinusBtn_Clicked;
                MinusBtn.GestureRecognizers.Add(tapGestureRecognizer2);

                WhiteBGEntry = new WhiteBGEntry
                {
                    PlaceholderColor = Color.Gray,
                    Keyboard = Keyboard.Numeric,
                    WidthRequest = 90,
                    BackgroundColor = Color.FromHex("#3FFF"),
                    MaxLength = 1000,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.End
                };
              
                // This control is the source, so typed text flows into Text and every write to
                // Text shows in the entry.
                WhiteBGEntry.SetBinding(Entry.TextProperty, new Binding("Text", BindingMode.TwoWay, null, null, null, this));
                WhiteBGEntry.TextChanged += Entry_TextChanged;
                WhiteBGEntry.Unfocused += Entry_Unfocused;
                WhiteBGEntry.Focused += WhiteBGEntry_Focused;

                Children.Add(MinusBtn);
                Children.Add(WhiteBGEntry);
                Children.Add(PlusBtn);
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepperNewOrderUnit, ErrorViews.mCustomStepperNewOrderUnit);
            }
        }

        private void WhiteBGEntry_Focused(object sender, FocusEventArgs e)
        {
            try
            {
                var entry = sender as WhiteBGEntry;
                // Clearing happens only with an OrderGuideItem context, so the user types into an
                // empty box rather than after "0.00".
                if(entry.BindingContext is OrderGuideItem x)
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
            catch(Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, modelName, ErrorViews.mNUWhiteBGEntry_Focused);
            }

           
        }

        private void Entry_Unfocused(object sender, FocusEventArgs e)
        {
            try
            {
                var item = (((sender as WhiteBGEntry).BindingContext)) as OrderGuideItem;
                if (item != null)
                {
                    if (!string.IsNullOrEmpty(Text))
                    {
                        var val = Convert.ToDouble(Text);
                        Text = string.Format("{0:0.00}", val);

                    }
                    else
                    {
                        double val = 0;
                        Text = string.Format("{0:0.00}", val);
                    }
                    // Set on both branches, so even blanking the entry, which then shows "0.00",
                    // marks the item for saving.
                    item.IsSave = true;
                }
                
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, modelName, ErrorViews.mNUEntry_Unfocused);
            }
        }

        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Each keystroke's text is replaced with the validated result; the write-back to
                // the bound entry raises this event again until a write leaves the value
                // unchanged.
                Text = Radius360XGlobal.ValidateNumber(e);
            }
            catch(Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, modelName, ErrorViews.mNUEntry_TextChanged);
            }
            
        }

        private void MinusBtn_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The item is read from the tapped image's inherited binding context; with no
                // OrderGuideItem bound, the tap does nothing.
                var item = ((sender as View).BindingContext) as OrderGuideItem;
            
                if (item != null)
                {
                    // Any non-empty value can be decremented; a value below the increment drops to
                    // 0 rather than going negative, so 0.50 with an increment of 1 becomes 0.00.
                    if (!string.IsNullOrEmpty(Text))
                    {
                        var val = Convert.ToDouble(Text);
                       
                        if (val >= Radius360XGlobal.QtyIncrement)
                        {
                            val -= Radius360XGlobal.QtyIncrement;
                        }
                        else
                        {
                            val = 0;
                        }
                        Text = string.Format("{0:0.00}", val);
                        item.IsSave = true;
                    }
                   
                }

                
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepperNewOrderUnit, ErrorViews.mNUMinusBtn_Clicked);
            }
        }

        private void PlusBtn_Clicked(object sender, EventArgs e)
        {
            try
            {
                var item = ((sender as View).BindingContext) as OrderGuideItem;
                if (item != null)
                {
                    // Empty text counts as 0, so one tap shows just the increment; both branches
                    // flag the item for saving.
                    if (!string.IsNullOrEmpty(Text))
                    {
                        var val = Convert.ToDouble(Text);
                        val += Radius360XGlobal.QtyIncrement;
                        Text = string.Format("{0:0.00}", val);
                    }
                    else
                    {
                        var val = Convert.ToDouble(0);
                        val += Radius360XGlobal.QtyIncrement;
                        Text = string.Format("{0:0.00}", val);
                    }
                    item.IsSave = true;
                }
            }

            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, modelName, ErrorViews.mNUPlusBtn_Clicked);
            }
            
        }
    }
}
