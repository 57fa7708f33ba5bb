/*
 * Builds the view templates for a filter picker: two group-header templates that differ only in
 * background colour, and a word-wrapped product-name cell. Each group header is a borderless
 * RadBorder around a RadHighlightLabel. The label's text comes from the item's FilterColumnName,
 * and its highlighted part follows the comboBox's SearchText, so matching text is recoloured as
 * the user types.
 */
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;

namespace GalreNix
{
    public partial class TopSellingView : ContentView
    {
        private DataTemplate CreateGroupHeaderTemplate()
        {
            // The factory lambda runs for each realized item, so each header gets its own view
            // instance. Color.Default leaves the background to the platform default.
            return new DataTemplate(() => CreateGroupHeader(Color.Default));
        }

        private DataTemplate CreateHighlightedGroupHeaderTemplate()
        {
            return new DataTemplate(() => CreateGroupHeader(new Color(1.0, 247.0 / 255.0, 221.0 / 255.0, 1.0)));
        }

        private View CreateGroupHeader(Color backgroundColor)
        {
            var border = new RadBorder() { BorderThickness = new Thickness(0), BorderColor = Color.Transparent,
       BackgroundColor = backgroundColor};

            var highlightLabel = new RadHighlightLabel()
            {
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
                HighlightTextColor = new Color((66.0 / 255.0), (156.0 / 255.0), (227.0 / 255.0)),
                MinimumHeightRequest=30,
                Padding=new Thickness(10,6,0,6),
            };
            highlightLabel.SetBinding(RadHighlightLabel.UnformattedTextProperty, new Binding("FilterColumnName"));
            // The explicit source makes this binding ignore the header's BindingContext, so only
            // comboBox's SearchText drives the highlight.
            highlightLabel.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.OneWay, source: comboBox));
            border.Content = highlightLabel;
            return border;
        }

        private DataTemplate CreateProductNameCellTemplate()
        {
            return new DataTemplate(() =>
            {
                var layout = new Grid();
                layout.SetValue(VerticalOptionsProperty, LayoutOptions.FillAndExpand);

                // The 300 width request, combined with WordWrap, makes long product names break
                // across lines instead of widening the cell.
                var title = new Label() { Margin = new Thickness(5), WidthRequest = 300, TextColor = new Color(132.0 / 255.0, 132.0 / 255.0, 132.0 / 255.0, 1.0) };
                title.SetBinding(Label.TextProperty, new Binding("Product_Name", mode: BindingMode.OneWay));
                title.LineBreakMode = LineBreakMode.WordWrap;
                title.SetValue(VerticalOptionsProperty, LayoutOptions.FillAndExpand);
                title.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Start);
                layout.Children.Add(title);

                return layout;
            });
        }
    }
}
