/*
 * Two near-identical horizontal layouts each wrap one WhiteBGEntry. The entry's text is bound
 * two-way to the layout's own Text property, so a host binds Text and the entry edits it. Every
 * keystroke passes through Radius360XGlobal.ValidateNumber, and the result is written back to
 * Text. On focus, a zero value is cleared so typing starts empty. On losing focus, the text is
 * reformatted as a number with two decimals. The focus handlers act only when the inherited
 * binding context has the expected type, and every handler logs exceptions instead of rethrowing
 * them.
 */
using System;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// Delivery-list variant: the focus handling applies only when the binding context is a
    /// ProductDetailDelList.
    /// </summary>
    public class DCustomDecimalPrice : StackLayout
    {
        /// <summary>
        /// Defaults to "0.00" and binds two-way by default, so edits flow back to the bound source
        /// without the host asking for TwoWay.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(DCustomDecimalPrice), defaultValue: "0.00", defaultBindingMode: BindingMode.TwoWay);
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// The only child; it is created in the constructor and never replaced.
        /// </summary>
        WhiteBGEntry WhiteBGEntry;

        public DCustomDecimalPrice()
        {
            try
            {
                this.Orientation = StackOrientation.Horizontal;
                this.Margin = new Thickness(0);
                Padding = new Thickness(0);

                WhiteBGEntry = new WhiteBGEntry
                {
                    PlaceholderColor = Color.Gray,
                    Keyboard = Keyboard.Numeric,
                    WidthRequest = 100,
                    BackgroundColor = Color.FromHex("#3FFF"),
                    MaxLength = 1000,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.End,

                };
                // The source is this layout, not the binding context, so the entry mirrors Text
                // while BindingContext stays free for the type checks in the focus handlers.
                WhiteBGEntry.SetBinding(Entry.TextProperty, new Binding("Text", BindingMode.TwoWay, source: this));
                WhiteBGEntry.TextChanged += Entry_TextChanged;
                WhiteBGEntry.Unfocused += Entry_Unfocused;
                WhiteBGEntry.Focused += WhiteBGEntry_Focused;

                Children.Add(WhiteBGEntry);
            }
            catch (Exception ex)
            {
                // Construction failures are logged and swallowed, which can leave a layout without
                // its entry.
                BaseViewModel.AppErrorLogs(ex, RmErrorViews.vDeliveryListViewModel, ErrorViews.mCustomDecimalPrice, "");
            }
        }

        private void WhiteBGEntry_Focused(object sender, FocusEventArgs e)
        {
            try
            {
                var Entry = (WhiteBGEntry)sender;
                // Both spellings of zero are cleared, with and without a leading space; any other
                // value, or a null or empty one, is left as typed.
                if (Entry.BindingContext is ProductDetailDelList && !String.IsNullOrEmpty(Text))
                {
                    if (Text == " 0.00" || Text == "0.00")
                    {
                        Text = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, RmErrorViews.vDeliveryListViewModel, ErrorViews.mDPWhiteBGEntry_Focused, "");
            }
        }

        private void Entry_Unfocused(object sender, FocusEventArgs e)
        {
            try
            {
                var Entry = (WhiteBGEntry)sender;
                // Under any other binding context, the typed text is kept unformatted.
                if (Entry.BindingContext is ProductDetailDelList)
                {
                    if (!String.IsNullOrEmpty(Text))
                    {
                        // Parses with the current culture; non-numeric text throws, is caught
                        // below, and stays unchanged.
                        var Val = Convert.ToDouble(Text);
                        // Under a culture using '.', "5" becomes "5.00" and "3.456" becomes
                        // "3.46". Assigning Text pushes the value through the binding to the
                        // entry, which raises TextChanged again.
                        Text = string.Format("{0:0.00}", Val);
                    }
                    else
                    {
                        // Empty input is restored to the zero text rather than left blank.
                        Text = string.Format("{0:0.00}", 0);
                    }
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, RmErrorViews.vDeliveryListViewModel, ErrorViews.mDPEntry_Unfocused, "");
            }
        }

        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Runs on every change, including changes caused by the focus handlers setting
                // Text; whatever ValidateNumber returns replaces the bound value.
                Text = Radius360XGlobal.ValidateNumber(e);
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, RmErrorViews.vDeliveryListViewModel, ErrorViews.mDPEntry_TextChanged, "");
            }
        }
    }

    /// <summary>
    /// Payment variant: checks for PaymentViewModel, uses font size 16 with no width or length
    /// limit, and formats with group separators on blur.
    /// </summary>
    public class CustomDecimalPricePayment : StackLayout
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(CustomDecimalPricePayment), defaultValue: "0.00", defaultBindingMode: BindingMode.TwoWay);
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        WhiteBGEntry WhiteBGEntry;

        public CustomDecimalPricePayment()
        {
            try
            {
                this.Orientation = StackOrientation.Horizontal;
                this.Margin = new Thickness(0);
                Padding = new Thickness(0);

                WhiteBGEntry = new WhiteBGEntry
                {
                    PlaceholderColor = Color.Gray,
                    Keyboard = Keyboard.Numeric,
                    BackgroundColor = Color.FromHex("#3FFF"),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.End,
                    FontSize = 16,

                };
                WhiteBGEntry.SetBinding(Entry.TextProperty, new Binding("Text", BindingMode.TwoWay, source: this));
                WhiteBGEntry.TextChanged += Entry_TextChanged;
                WhiteBGEntry.Unfocused += Entry_Unfocused;
                WhiteBGEntry.Focused += WhiteBGEntry_Focused;
                Children.Add(WhiteBGEntry);
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, RmErrorViews.vPaymentViewModel, ErrorViews.mCustomDecimalPrice, "");
            }
        }

        private void WhiteBGEntry_Focused(object sender, FocusEventArgs e)
        {
            try
            {
                var Entry = (WhiteBGEntry)sender;
                // Here the binding context must be a PaymentViewModel itself, not a row item.
                if (Entry.BindingContext is PaymentViewModel && !String.IsNullOrEmpty(Text))
                {
                    if (Text == " 0.00" || Text == "0.00")
                    {
                        Text = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, RmErrorViews.vPaymentViewModel, ErrorViews.mDPWhiteBGEntry_Focused, "");
            }
        }

        private void Entry_Unfocused(object sender, FocusEventArgs e)
        {
            try
            {
                var Entry = (WhiteBGEntry)sender;
                if (Entry.BindingContext is PaymentViewModel)
                {
                    if (!String.IsNullOrEmpty(Text))
                    {
                        var Val = Convert.ToDouble(Text);
                        // The "N" format adds group separators, so under an en-US culture 1234.5
                        // becomes "1,234.50", unlike the "0.00" format of the delivery variant.
                        Text = string.Format("{0:N}", Val);
                    }
                    else
                    {
                        // Empty input falls back to the plain zero text with no group separator.
                        Text = string.Format("{0:0.00}", 0);
                    }
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, RmErrorViews.vPaymentViewModel, ErrorViews.mDPEntry_Unfocused, "");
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
                BaseViewModel.AppErrorLogs(ex, RmErrorViews.vPaymentViewModel, ErrorViews.mDPEntry_TextChanged, "");
            }
        }
    }
}
