/*
 * Builds list and grid cell layouts in code, each showing one Label whose text is bound by
 * property name to the row's data item. The two methods returning Grid give bare layouts, while
 * the other two wrap their layout in a ViewCell. The methods share no state and can be called in
 * any order; each call makes a fresh tree.
 */
using GalreNix.CustomControls;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.DataControls.ListView;
using Telerik.XamarinForms.DataControls;

namespace GalreNix
{
    public partial class CreditMemoReturnRefundView : ContentView
    {
        private Grid CreateProductCustomInfoCell()
        {
            // The light blue grid background shows through the white stack's margin. With 0.5 at
            // left and top, 1 at right and 0 at bottom, this draws thin border lines on three
            // sides.
            var grid = new Grid
            {
                BackgroundColor = Color.FromHex("#BCE0FD"),
                RowSpacing = 1
            };
            // Only one row of fixed height 30, so every instance is this tall whatever the label
            // text.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });

            var stack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0.5, 0.5, 1, 0),
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetColumn(stack, 0);

            var label = new Label
            {
                Margin = new Thickness(10, 0),
                BackgroundColor = Color.White,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = 14,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // The path is resolved against the BindingContext inherited from the grid, so the
            // label stays blank until a data item is assigned.
            label.SetBinding(Label.TextProperty, "ProductCustomInfoName");

            stack.Children.Add(label);
            grid.Children.Add(stack);
            return grid;
        }

        private ViewCell CreateDisplayPriceCell()
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, "DisplayPriceText");

            // The transparent Frame is used for its 5-unit padding around the text and for
            // vertical centring.
            var frame = new Frame
            {
                Padding = new Thickness(5, 5),
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Color.Transparent,
                Content = label
            };

            // The label's binding picks up the cell's BindingContext, which is why it is bound by
            // name and never set directly.
            return new ViewCell { View = frame };
        }

        private ViewCell CreateSalesTaxCell()
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, "SalesTaxDisplay");

            var stack = new StackLayout
            {
                Padding = new Thickness(5, 5),
                VerticalOptions = LayoutOptions.Center
            };
            stack.Children.Add(label);

            return new ViewCell { View = stack };
        }

        private Grid CreateWarehouseCell()
        {
            var grid = new Grid();

            var label = new Label
            {
                Padding = new Thickness(5, 0),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                FontSize = 12
            };
            // The binding path is case-sensitive, so it must match the item's property spelling
            // exactly, including the capital H.
            label.SetBinding(Label.TextProperty, "WareHouseName");

            grid.Children.Add(label);
            return grid;
        }
    }
}
