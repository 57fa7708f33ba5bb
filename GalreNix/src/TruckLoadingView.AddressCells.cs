/*
 * Builds the data templates that draw item cells for TruckLoadingView: one for search results,
 * which highlights the typed text in each item's Name, and three text cells for customer name,
 * main address and PO number. The three text templates pass their label to CreateStatusCell, so
 * each cell's background follows the row's SalesOrderLocalStepStatus through
 * OrderStatusToColorConverter. Each DataTemplate factory runs per realized item, so every cell
 * gets its own new controls.
 */
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class TruckLoadingView : ContentView
    {
        private DataTemplate CreateSearchItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new RadHighlightLabel();
                label.SetBinding(RadHighlightLabel.UnformattedTextProperty, new Binding("Name"));
                // HighlightText binds to dcomboBox rather than to the item, so every result label
                // picks up the SearchText held by dcomboBox. Only Name comes from the item's
                // binding context.
                label.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.OneWay, source: dcomboBox));
                label.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
                label.SetValue(Label.TextColorProperty, Color.Black);
                label.SetValue(RadHighlightLabel.HighlightTextColorProperty, Color.FromHex("#429CE3"));
                label.SetValue(VisualElement.MinimumHeightRequestProperty, 30d);
                label.SetValue(Label.PaddingProperty, new Thickness(10, 6, 0, 6));

                // The border gives each search result its background and holds the label as its
                // content. With zero thickness and a transparent color, no outline is drawn.
                var border = new RadBorder();
                border.SetValue(RadBorder.BorderColorProperty, Color.Transparent);
                border.SetValue(RadBorder.BorderThicknessProperty, new Thickness(0));
                border.SetValue(VisualElement.BackgroundColorProperty, Color.FromHex("#FFF7DD"));
                border.SetValue(ContentView.ContentProperty, label);
                return border;
            });
        }

        private DataTemplate CreateCustomerNameTemplate()
        {
            return new DataTemplate(() =>
            {
                // Word wrap inside a fixed 35-unit height lets a long customer name break across
                // lines instead of widening the column.
                var label = new Label
                {
                    Margin = new Thickness(0, 5),
                    LineBreakMode = LineBreakMode.WordWrap,
                    HeightRequest = 35,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                label.SetBinding(Label.TextProperty, new Binding("CustomerName"));
                return CreateStatusCell(label);
            });
        }

        private DataTemplate CreateMainAddressTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new Label
                {
                    Margin = new Thickness(0, 2),
                    HeightRequest = 35,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                label.SetBinding(Label.TextProperty, new Binding("MainAddress"));
                return CreateStatusCell(label);
            });
        }

        private DataTemplate CreatePONumberTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new Label
                {
                    Padding = new Thickness(5),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalTextAlignment = TextAlignment.End
                };
                // End alignment places the bound PONumber at the trailing edge of the cell.
                label.SetBinding(Label.TextProperty, new Binding("PONumber", BindingMode.TwoWay));
                return CreateStatusCell(label);
            });
        }

        /// <summary>
        /// The grid, not the label, carries the status colour, so the colour fills the whole cell
        /// (FillAndExpand) while the label keeps its own margins and alignment inside it.
        /// </summary>
        private static Grid CreateStatusCell(Label label)
        {
            var grid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // The binding names no source, so it reads SalesOrderLocalStepStatus from the same
            // binding context as the label's text, the row item.
            grid.SetBinding(VisualElement.BackgroundColorProperty, new Binding("SalesOrderLocalStepStatus", converter: new OrderStatusToColorConverter()));
            grid.Children.Add(label);
            return grid;
        }
    }
}
