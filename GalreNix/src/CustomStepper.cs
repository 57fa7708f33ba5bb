using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GalreNix
{
    public class CustomStepper : StackLayout
    {
        /// <summary>
        /// Binding property for assigning value.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
        propertyName: "Text",
        returnType: typeof(string),
        declaringType: typeof(CustomStepper),
        defaultValue: "0.00",
        defaultBindingMode: BindingMode.TwoWay);

        Image PlusBtn;
        Image MinusBtn;
        WhiteBGEntry WhiteBGEntry;
        private EventHandler onValueChangedEvent;

        /// <summary>
        /// Gets or sets the Text property.
        /// </summary>
        public string Text
        {
            get
            {
                return (string)GetValue(TextProperty);
            }
            set
            {
                SetValue(TextProperty, value);
            }
        }

        /// <summary>
        ///Occurs when the stepper value has been changed. 
        /// </summary>
        public event EventHandler OnValueChanged
        {
            // Only one handler is ever kept: adding replaces any earlier handler, and removing
            // clears it whatever handler is passed.
            add
            {
                this.onValueChangedEvent = null;
                this.onValueChangedEvent = value;
            }
            remove
            {
                this.onValueChangedEvent = null;
            }
        }

        /// <summary>
        /// Initializes a new instance of the CustomStepper class.
        /// </summary>
        public CustomStepper()
        {
            // Any failure while building the control, such as a missing "plus" or "minus"
            // resource, is logged and leaves the stepper partly built.
            try
            {
                // Add the Plus button
                this.PlusBtn = new Image
                {
                    Source = Application.Current.Resources["plus"].ToString(),
                    WidthRequest = 25,
                    HeightRequest = 25,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                };

                // Add the minus button
                this.MinusBtn = new Image
                {
                    Source = Application.Current.Resources["minus"].ToString(),
                    WidthRequest = 25,
                    HeightRequest = 25,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                };

                switch (Device.RuntimePlatform)
                {
                    case Device.UWP:
                        this.PlusBtn.BackgroundColor = Color.Transparent;
                        this.MinusBtn.BackgroundColor = Color.Transparent;
                        break;
                    case Device.Android:
                        this.PlusBtn.BackgroundColor = Color.Transparent;
                        this.MinusBtn.BackgroundColor = Color.Transparent;
                        break;
                    case Device.iOS:
                        this.PlusBtn.BackgroundColor = Color.Transparent;
                        this.MinusBtn.BackgroundColor = Color.Transparent;
                        break;
                    default:
                        break;
                }

                // Set the Stepper Layout properties
                this.Orientation = StackOrientation.Horizontal;
                this.Margin = new Thickness(0);
                this.Padding = new Thickness(1);

                // Create tap gesture to plus button for adding to the quantity.
                var PlustapGestureRecognizer = new TapGestureRecognizer();

                // Handle the plus button tap.
                PlustapGestureRecognizer.Tapped += this.PlusBtn_Clicked;

                // Add tap gesture to plus button. 
                this.PlusBtn.GestureRecognizers.Add(PlustapGestureRecognizer);

                // Create tap gesture to minus button for subtract the quantiy.
                var MinustapGestureRecognizer = new TapGestureRecognizer();

                // Handle the minus button tap.
                MinustapGestureRecognizer.Tapped += this.MinusBtn_Clicked;

                // Add tap gesture to minus button.
                this.MinusBtn.GestureRecognizers.Add(MinustapGestureRecognizer);

                // Create an entry showing the value
                this.WhiteBGEntry = new WhiteBGEntry()
                {
                    PlaceholderColor = Color.Gray,
                    Keyboard = Keyboard.Numeric,
                    WidthRequest = 90,
                    BackgroundColor = Color.FromHex("#3FFF"),
                    MaxLength = 15,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.End
                };
                // The entry text is bound two-way to this control's Text, so both stay in step.
                this.WhiteBGEntry.SetBinding(Entry.TextProperty, new Binding("Text", BindingMode.TwoWay, source: this));
                this.WhiteBGEntry.TextChanged += this.Entry_TextChanged;  
                this.WhiteBGEntry.Unfocused += this.Entry_Unfocused;
                this.WhiteBGEntry.Focused += this.WhiteBGEntry_Focused;

                // Child order gives the layout minus, value, plus from left to right.
                this.Children.Add(this.MinusBtn);
                this.Children.Add(this.WhiteBGEntry);
                this.Children.Add(this.PlusBtn);
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepper, ErrorViews.mCustomStepper,"");
            }
        }

        /// <summary>
        /// Method for the event of entry focused.
        /// </summary>
        /// <param name="sender">Gets the sender view.</param>
        /// <param name="e">Holds the event arguments.</param>
        private void WhiteBGEntry_Focused(object sender, FocusEventArgs e)
        {
            try
            {
                var view = sender as WhiteBGEntry;

                // Only for product rows does a zero value clear on focus, so the user can type a
                // new number without deleting "0.00".
                if ((view.BindingContext is ProductDetailDelList) && 
                    Text != string.Empty)
                {
                    if (this.Text == " 0.00" || this.Text == "0.00")
                     this.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepper, ErrorViews.mWhiteBGEntry_Focused,"");
            }
        }

        /// <summary>
        /// Method for completing the when text was completed or not.
        /// </summary>
        /// <param name="sender">Gets the sender view.</param>
        /// <param name="e">Holds the event arguments.</param>
        private void Entry_Unfocused(object sender, FocusEventArgs e)
        {
            try
            {
                // The view model is reached four parents up; a different nesting of this control
                // breaks that lookup and the error is only logged.
                var delViewModel = ((sender as View).Parent.Parent.Parent.Parent).BindingContext as DeliveryListViewModel;
                var productList = (sender as WhiteBGEntry).BindingContext as ProductDetailDelList;
                if (productList != null)
                {
                    if (!string.IsNullOrEmpty(Text))
                    {
                        // Zero or negative input is left as typed; only positive values are
                        // reformatted to two decimals.
                        if(Convert.ToDouble(Text) > 0)
                        {
                            var number = Convert.ToDouble(Text);
                            Text = string.Format("{0:0.00}", number);
                        }
                    }
                    else
                    {
                        // An empty entry is reset to "0.00".
                        var number = 0.0;
                        Text = string.Format("{0:0.00}", number);
                    }
                    // The total uses Quantity from the bound item, which relies on the Text
                    // binding having already updated it.
                    productList.TotalPrice = productList.Price * productList.Quantity;
                    // Tax is recalculated on every unfocus of a product row, whatever branch ran.
                    delViewModel.TaxCalculation(false);
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepper, ErrorViews.mEntry_Unfocused,"");
            }
        } 

        /// <summary>
        /// Method for the event when text is changing.
        /// </summary>
        /// <param name="sender">Gets the sender view.</param>
        /// <param name="e">Holds the event arguments.</param>
        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Each keystroke is passed through validation, and the result is written back to
                // Text.
                Text = Radius360XGlobal.ValidateNumber(e);
            }
            catch (Exception ex) 
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepper, ErrorViews.mEntry_TextChanged, "");
            }
        }

        /// <summary>
        /// Method for the event when clicked the minus button.
        /// </summary>
        /// <param name="sender">Gets the sender view.</param>
        /// <param name="e">Holds the event arguments.</param>
        private void MinusBtn_Clicked(object sender, EventArgs e)
        {
            try
            {
                var delViewModel = ((sender as View).Parent.Parent.Parent.Parent).BindingContext as DeliveryListViewModel;
                var productList = (sender as View).BindingContext as ProductDetailDelList;

                if (productList != null)
                {
                    if (Text != string.Empty)
                    {
                        // Values of 0.99 or less are not decremented at all.
                        if (Convert.ToDouble(Text) > 0.99)
                        {
                            var number = Convert.ToDouble(Text);
                            // Values below one increment drop to zero instead of going negative;
                            // e.g. an increment of 1 and a value of 0.5 give 0.00.
                            if (number >= Radius360XGlobal.QtyIncrement)
                            {
                                number = number - Radius360XGlobal.QtyIncrement;
                            }
                            else
                            {
                                number = 0;
                            }
                            // Reformatting always keeps two decimals, e.g. 3 becomes "3.00".
                            Text = string.Format("{0:0.00}", number);
                            productList.TotalPrice = productList.Price * productList.Quantity;
                        }
                    }
                    delViewModel.TaxCalculation(false);
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepper, ErrorViews.mMinusBtn_Clicked, "");
            }
        }

        /// <summary>
        /// Method for the event when clicked the plus button.
        /// </summary>
        /// <param name="sender">Gets the sender view.</param>
        /// <param name="e">Holds the event arguments.</param>
        private void PlusBtn_Clicked(object sender, EventArgs e)
        {
            try
            {
                var delViewModel = ((sender as View).Parent.Parent.Parent.Parent).BindingContext as DeliveryListViewModel;
                var productList = (sender as View).BindingContext as ProductDetailDelList;
                if (productList != null)
                {
                    if (!string.IsNullOrEmpty(Text))
                    {
                        // A value that cannot be parsed throws here, and the error is only logged.
                        var number = Convert.ToDouble(Text);

                        number = number + Radius360XGlobal.QtyIncrement;
                        Text = string.Format("{0:0.00}", number);
                    }
                    else
                    {
                        // An empty value starts from zero, so the first tap gives one increment.
                        var number = Convert.ToDouble(0);
                        number = number + Radius360XGlobal.QtyIncrement;
                        Text = string.Format("{0:0.00}", number);
                    }
                    productList.TotalPrice = productList.Price * productList.Quantity;
                    // Tax is recalculated after every plus tap on a product row.
                    delViewModel.TaxCalculation(false);
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepper, ErrorViews.mPlusBtn_Clicked, "");
            }
        }
    }
}
