/*
 * Builds the cell templates for a product grid on the order page. Each factory returns a
 * DataTemplate whose lambda creates a new Grid holding one Label every time a row is realised. The
 * product description, package and unit price labels bind to properties of the row's item. The
 * sample price and percentage labels carry fixed text instead. The factories share no state and
 * can be called in any order.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class NewOrderTemp3 : ContentPage
    {
        /// <summary>
        /// Description cell. Text wraps inside a label 250 units wide, with a requested height of
        /// 50 however long the description is.
        /// </summary>
        private DataTemplate CreateProductDescriptionTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                var label = new Label
                {
                    Margin = new Thickness(5),
                    WidthRequest = 250,
                    TextColor = Color.FromHex("#848484"),
                    LineBreakMode = LineBreakMode.WordWrap,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start,
                    HeightRequest = 50
                };
                // Resolves ProductDesc against the row item's binding context. The path is a plain
                // string, so a renamed property gives an empty label rather than a build error.
                label.SetBinding(Label.TextProperty, "ProductDesc", BindingMode.TwoWay);

                grid.Children.Add(label);
                return grid;
            });
        }

        private DataTemplate CreatePackageTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    ColumnSpacing = 0,
                    RowSpacing = 0,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // A single star column gives the label the full cell width, so its centred text is
                // centred across the whole cell.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var label = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    HeightRequest = 50
                };
                // Binds the Package property of the row item as-is, with no formatting.
                label.SetBinding(Label.TextProperty, "Package");
                Grid.SetRow(label, 0);
                Grid.SetColumn(label, 0);

                grid.Children.Add(label);
                return grid;
            });
        }

        private DataTemplate CreateUnitPriceTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.Center
                };
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                // Fixes the row at 32 units, which is slightly taller than the 30-unit rows of the
                // sample templates.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(32) });

                var label = new Label
                {
                    StyleId = "labelUnitPrice1",
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.End,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    TextColor = Color.Black
                };
                Grid.SetRow(label, 0);
                Grid.SetColumn(label, 0);

                var span = new Span();
                // The format string adds a leading space and rounds to two decimals. For example,
                // UnitPrice 12.5 shows as " 12.50", and 3.456 shows as " 3.46".
                span.SetBinding(Span.TextProperty, new Binding("UnitPrice", stringFormat: " {0:F2}"));
                var formattedText = new FormattedString();
                formattedText.Spans.Add(span);
                // The price reaches the screen through this one-span FormattedString, so the
                // label's Text property is left unset.
                label.FormattedText = formattedText;

                grid.Children.Add(label);
                return grid;
            });
        }

        /// <summary>
        /// The text is set directly rather than bound, so every row shows the same value whatever
        /// its item holds.
        /// </summary>
        private DataTemplate CreateSamplePriceTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.Center
                };
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });

                var label = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    Text = "1.99",
                    HorizontalTextAlignment = TextAlignment.End
                };
                Grid.SetColumn(label, 0);
                Grid.SetRow(label, 0);

                grid.Children.Add(label);
                return grid;
            });
        }

        /// <summary>
        /// Follows the same fixed-text layout as the sample price cell, right-aligned in a 30-unit
        /// row, with a percentage string as its text.
        /// </summary>
        private DataTemplate CreateSamplePercentageTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.Center
                };
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });

                var label = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    Text = "53.9%",
                    HorizontalTextAlignment = TextAlignment.End
                };
                Grid.SetColumn(label, 0);
                Grid.SetRow(label, 0);

                grid.Children.Add(label);
                return grid;
            });
        }
    }
}
