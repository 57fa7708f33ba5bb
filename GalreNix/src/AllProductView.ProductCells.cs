/*
 * Builds the cell templates for warehouse items, product names and product descriptions, each a
 * DataTemplate whose lambda creates a new view tree every time a cell is inflated. Each label
 * binds to a property of the cell's item, so items must expose WareHouseName, Product_Name or
 * Product_Discription. The warehouse template also reads the search text of cmbWarehouse.
 */
using Telerik.XamarinForms.DataControls.ListView;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Primitives;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;
namespace GalreNix
{
    public partial class AllProductView : ContentView
    {
        private DataTemplate CreateWarehouseItemTemplate()
        {
            // The lambda runs once per created cell, so no view is shared between cells.
            return new DataTemplate(() =>
            {
                var label = new RadHighlightLabel
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = Color.Black,
                    HighlightTextColor = Color.FromHex("#429CE3"),
                    MinimumHeightRequest = 30d,
                    Padding = new Thickness(10d, 6d, 0d, 6d)
                };
                label.SetBinding(RadHighlightLabel.UnformattedTextProperty, new Binding("WareHouseName"));
                // The characters typed into cmbWarehouse's SearchText are drawn in the highlight
                // color inside each warehouse name; the source is whatever cmbWarehouse holds when
                // the cell is built.
                label.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.TwoWay, source: cmbWarehouse));

                // The border only paints the pale item background; its transparent, zero-thickness
                // edge is invisible.
                var border = new RadBorder
                {
                    BorderColor = Color.Transparent,
                    BorderThickness = new Thickness(0d),
                    BackgroundColor = Color.FromHex("#FFF7DD"),
                    Content = label
                };
                return border;
            });
        }

        private DataTemplate CreateProductNameTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new Label
                {
                    Margin = new Thickness(5d),
                    WidthRequest = 300d,
                    TextColor = Color.FromHex("#848484"),
                    LineBreakMode = LineBreakMode.WordWrap,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center
                };
                label.SetBinding(Label.TextProperty, new Binding("Product_Name", BindingMode.TwoWay));

                // The grid is the cell root holding the fixed-width, word-wrapped name label.
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.Fill
                };
                grid.Children.Add(label);
                return grid;
            });
        }

        private DataTemplate CreateProductDescriptionTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.Fill
                };
                // One auto-height row lets the cell grow with as many lines as the wrapped
                // description takes.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                // iOS wraps the description per character, other platforms per word.
                var label = new Label
                {
                    Margin = new Thickness(5d),
                    WidthRequest = 250d,
                    TextColor = Color.FromHex("#848484"),
                    LineBreakMode = Device.RuntimePlatform == Device.iOS ? LineBreakMode.CharacterWrap : LineBreakMode.WordWrap,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start,
                    FontSize = 13d
                };
                Grid.SetRow(label, 0);
                label.SetBinding(Label.TextProperty, new Binding("Product_Discription", BindingMode.TwoWay));

                grid.Children.Add(label);
                return grid;
            });
        }
    }
}
