/*
 * Builds, in code, the item templates StopsView uses: one for entries in the search picker and two
 * for the truck and customer cells of a stop row. Each template returns a factory that creates
 * fresh controls for every item it renders, bound to that item's properties. The one exception is
 * the highlight text, which binds to dcomboBox. Both row cells bind their background to
 * SalesOrderStatus through OrderStatusToColorConverter, so the two cells of a row share one
 * colour.
 */
using Telerik.XamarinForms.Common.Data;
using Telerik.XamarinForms.Primitives;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class StopsView : ContentView
    {
        // Picker entry: the item name with the picker's search text highlighted.
        private DataTemplate CreateSearchItemTemplate()
        {
            // The factory runs for each rendered entry, so every entry gets its own label and
            // border and shares only the dcomboBox binding source.
            return new DataTemplate(() =>
            {
                var label = new RadHighlightLabel();
                label.SetBinding(RadHighlightLabel.UnformattedTextProperty, "Name");
                // The highlight text comes from the combo box, not from the item, so typing
                // re-highlights the matching part of every visible Name; OneWay keeps the label
                // from writing SearchText back.
                label.SetBinding(RadHighlightLabel.HighlightTextProperty,
                    new Binding("SearchText", BindingMode.OneWay, source: dcomboBox));
                label.VerticalTextAlignment = TextAlignment.Center;
                label.TextColor = Color.Black;
                label.HighlightTextColor = Color.FromHex("#429CE3");
                label.MinimumHeightRequest = 30;
                label.Padding = new Thickness(10, 6, 0, 6);

                // The transparent, zero-width border gives the entry a fill colour with no visible
                // edge.
                return new RadBorder
                {
                    BorderColor = Color.Transparent,
                    BorderThickness = new Thickness(0),
                    BackgroundColor = Color.FromHex("#FFF7DD"),
                    Content = label
                };
            });
        }

        // Stop row cell: truck picture on a background coloured by the order status.
        private DataTemplate CreateTruckCellTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid();
                // The same status binding is used in the customer cell, so both cells of one row
                // always take the same colour.
                grid.SetBinding(VisualElement.BackgroundColorProperty,
                    new Binding("SalesOrderStatus", converter: new OrderStatusToColorConverter()));

                var truckImage = new Image
                {
                    StyleId = "TruckItemImage",
                    HeightRequest = 45,
                    WidthRequest = 45,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center
                };
                // The image's Center options keep the fixed 45 by 45 picture centred inside the
                // stack.
                truckImage.SetBinding(Image.SourceProperty, "TruckImage");

                var stack = new StackLayout();
                stack.Children.Add(truckImage);
                grid.Children.Add(stack);
                return grid;
            });
        }

        // Stop row cell: customer name on a background coloured by the order status.
        private DataTemplate CreateCustomerCellTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    Padding = new Thickness(10, 0, 0, 0)
                };
                grid.SetBinding(VisualElement.BackgroundColorProperty,
                    new Binding("SalesOrderStatus", converter: new OrderStatusToColorConverter()));

                var label = new Label
                {
                    TextColor = Color.White,
                    VerticalOptions = LayoutOptions.Fill,
                    FontAttributes = FontAttributes.Bold,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                // The white bold text sits over the status colour, and the grid's left padding of
                // 10 moves it off the cell edge.
                label.SetBinding(Label.TextProperty, "CustomerName");

                grid.Children.Add(label);
                return grid;
            });
        }
    }
}
