/*
 * Builds a display template for two currency totals, one above the other, in a single-column grid
 * with two rows. Each total comes from a binding to the item's TotalPriceCase or TotalPriceUnit
 * property, right-aligned and centred vertically.
 */
using Xamarin.Forms;

namespace GalreNix
{
    public partial class AfterSubmitView4 : ContentPage
    {
        private DataTemplate LoadDataTemplate()
        {
            // The factory lambda runs once for each item the template is applied to, so every item
            // gets its own labels, and the bindings resolve against that item's BindingContext.
            return new DataTemplate(() =>
            {
                var totalPriceCaseLabel = new Label
                {
                    HorizontalTextAlignment = TextAlignment.End,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontSize = 12
                };
                // C2 formats the value as currency with two decimals in the current culture, so
                // 12.5 shows as " $12.50" under en-US, with a leading space from the format
                // string.
                totalPriceCaseLabel.SetBinding(Label.TextProperty, new Binding("TotalPriceCase", stringFormat: " {0:C2}"));
                Grid.SetRow(totalPriceCaseLabel, 0);
                Grid.SetColumn(totalPriceCaseLabel, 0);

                var totalPriceUnitLabel = new Label
                {
                    HorizontalTextAlignment = TextAlignment.End,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontSize = 12
                };
                totalPriceUnitLabel.SetBinding(Label.TextProperty, new Binding("TotalPriceUnit", stringFormat: " {0:C2}"));
                // Row 1 puts the unit total under the case total, and both rows are a fixed 30
                // units high.
                Grid.SetRow(totalPriceUnitLabel, 1);
                Grid.SetColumn(totalPriceUnitLabel, 0);

                return new Grid
                {
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star }
                    },

                    RowDefinitions =
                    {
                        new RowDefinition { Height = new GridLength(30) },
                        new RowDefinition { Height = new GridLength(30) }
                    },
                    Children =
                    {
                        totalPriceCaseLabel,
                        totalPriceUnitLabel
                    }
                };
            });
        }
    }
}
