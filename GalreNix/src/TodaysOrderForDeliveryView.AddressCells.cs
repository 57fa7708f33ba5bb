/*
 * Builds the per-item views for the delivery view's customer suggestions and its main-address and
 * PO-number cells. Each template wraps a factory, so a fresh view tree is built for every item
 * shown. Both cell templates start from the shared status grid, so their background color follows
 * the row's order status while a label shows the field's text.
 */
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class TodaysOrderForDeliveryView : ContentView
    {
        private DataTemplate CreateCustomerSuggestionTemplate()
        {
            // The factory runs once per realized item, so no label or border is shared between
            // items.
            return new DataTemplate(() =>
            {
                var label = new RadHighlightLabel
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = Color.Black,
                    HighlightTextColor = Color.FromHex("#429CE3"),
                    MinimumHeightRequest = 30,
                    Padding = new Thickness(10, 6, 0, 6)
                };
                label.SetBinding(RadHighlightLabel.UnformattedTextProperty, new Binding("Name"));
                // The source is the combo box rather than the item, so every suggestion highlights
                // the text currently typed into the box wherever it appears in that customer's
                // Name.
                label.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.OneWay, source: dcomboBox));

                return new RadBorder
                {
                    BorderColor = Color.Transparent,
                    BorderThickness = new Thickness(0),
                    BackgroundColor = Color.FromHex("#FFF7DD"),
                    Content = label
                };
            });
        }

        private DataTemplate CreateMainAddressCellTemplate()
        {
            return new DataTemplate(() =>
            {
                // The label is added as the grid's only child, so the status color shows behind
                // the address text.
                var grid = CreateStatusCellGrid();
                var label = new Label
                {
                    Padding = new Thickness(5),
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                label.SetBinding(Label.TextProperty, new Binding("MainAddress"));
                grid.Children.Add(label);
                return grid;
            });
        }

        private DataTemplate CreatePONumberCellTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = CreateStatusCellGrid();
                var label = new Label
                {
                    Padding = new Thickness(5),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                label.SetBinding(Label.TextProperty, new Binding("PONumber", BindingMode.TwoWay));
                grid.Children.Add(label);
                return grid;
            });
        }

        /// <summary>
        /// The grid is static and holds no state, so each call returns an independent grid for one
        /// cell.
        /// </summary>
        private static Grid CreateStatusCellGrid()
        {
            var grid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // The path resolves against the cell's binding context, so each row's status is mapped
            // to that row's background color.
            grid.SetBinding(VisualElement.BackgroundColorProperty, new Binding("SalesOrderLocalStepStatus", converter: new OrderStatusToColorConverter()));
            return grid;
        }
    }
}
