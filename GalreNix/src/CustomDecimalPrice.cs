/*
 * Edits a price for an OrderGuideItem bound as the entry's context. The entry's text is bound both
 * ways to Text, and each keystroke passes through number validation. Focusing clears the "0.00"
 * default. Losing focus writes the parsed price into the item, recomputes its unit price and line
 * totals, and marks it for saving. When the current territory record disallows price override, the
 * whole control is disabled and read-only.
 */
using System;
using Xamarin.Forms;

namespace GalreNix{
    public class CustomDecimalPrice : StackLayout
    {
    
        /// <summary>
        /// The only child; its Text is kept in step with this control's Text by the two-way binding
        /// set up in the constructor.
        /// </summary>
        WhiteBGEntry WhiteBGEntry;
 
        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
   
        /// <summary>
        /// The default "0.00" is also one of the exact strings the focus handler clears; the empty
        /// change callback means changes are handled only through the entry's events.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text",
            typeof(string),
            typeof(CustomDecimalPrice),
            "0.00",
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldvalue, newvalue) => { });
        public CustomDecimalPrice()
        {
            try
            {
                Orientation = StackOrientation.Horizontal;
                Margin = new Thickness(0);
                Padding = new Thickness(1);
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
                // Using this control as the source makes the entry show Text and write typed text
                // back into it, so the handlers below read and set Text rather than the entry.
                WhiteBGEntry.SetBinding(Entry.TextProperty, new Binding("Text", BindingMode.TwoWay, null, null, null, this));
                WhiteBGEntry.TextChanged += Entry_TextChanged;
                WhiteBGEntry.Unfocused += Entry_Unfocused;
                WhiteBGEntry.Focused += WhiteBGEntry_Focused;
                Children.Add(WhiteBGEntry);
                // A territory record with PriceOveride of 0 locks editing; when no record is
                // found, the control stays editable.
                var territoryLis = MainDefinitions.TerritoryDB.GetItem(Radius360XGlobal.GetTerryToryId());
                if (territoryLis != null && territoryLis.PriceOveride == 0)
                {
                    this.IsEnabled = false;
                    this.WhiteBGEntry.IsReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomDecimalPrice, ErrorViews.mCustomDecimalPrice);
            }
        }

        private void WhiteBGEntry_Focused(object sender, FocusEventArgs e)
        {
            try
            {
                var entry = sender as WhiteBGEntry;
                // Clearing happens only for an OrderGuideItem context, so the user types into an
                // empty box instead of after "0.00".
                if (entry.BindingContext is OrderGuideItem x)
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
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomDecimalPrice, ErrorViews.mDPWhiteBGEntry_Focused);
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
                        item.ChangedPrice = val;
                        item.Price = item.GetSplitPrice(item.CaseQty + item.UnitQty, item);
                        if (item.UnitCount <= 0)
                        {
                            item.UnitPrice = item.Price;

                        }
                        else
                        {
                            // The unit price comes from the typed case price split across
                            // UnitCount, not from the recomputed Price: 12.00 over a UnitCount of
                            // 5 gives 2.40.
                            item.UnitPrice = Math.Round(Convert.ToDouble(Text) / item.UnitCount, 2);
                        }
                        // Both factors are rounded to two places before multiplying, so UnitQty 3
                        // and UnitPrice 2.40 give 7.20; the case total is CaseQty times Price,
                        // unrounded.
                        item.TotalPriceUnit = Math.Round(item.UnitQty, 2) * Math.Round(item.UnitPrice, 2);
                        item.TotalPriceCase = item.CaseQty * item.Price;
                        item.IsSave = true;
                    }
                    else
                    {
                        Text = string.Format("{0:0.00}", 0);
                        // An empty price is stored as a changed price of zero and Price is
                        // recomputed; a UnitCount of zero or less makes the unit price equal the
                        // case price.
                        item.ChangedPrice = 0;
                        item.Price = item.GetSplitPrice(item.CaseQty + item.UnitQty, item);
                        item.UnitPrice = item.UnitCount <= 0 ? item.Price : Math.Round(Convert.ToDouble(Text) / item.UnitCount, 2);
                        item.TotalPriceUnit = Math.Round(item.UnitQty, 2) * Math.Round(item.UnitPrice, 2);
                        item.TotalPriceCase = item.CaseQty * item.Price;
                        item.IsSave = true;

                    }
                }


            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomDecimalPrice, ErrorViews.mDPEntry_Unfocused);
            }
        }

        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Each keystroke's text is replaced by the validated result; writing it back to
                // the bound entry raises this event again, until a write leaves the value
                // unchanged.
                Text = Radius360XGlobal.ValidateNumber(e);
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomDecimalPrice, ErrorViews.mDPEntry_TextChanged);
            }
        }
    }
}
