/*
 * Builds the cell content for two columns of the item popup, product name and description. Each
 * template wraps one grey, wrapping label in a grid and binds it to a property of the row's
 * binding context. The Load methods build a new template and create content from it on every call.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class InvoiceView : ContentView
    {
        // The named views of the layout (InvoiceView.Layout.cs sets them).
        private Button BtnClear;
        private Span lblTotal;

        // The cells of the item popup's product-name (column 2) and description (column 3) columns.
        private static object LoadDetailColumn2Template() => CreateProductNameTemplate().CreateContent();

        private static object LoadDetailColumn3Template() => CreateDescriptionTemplate().CreateContent();

        // Cell template showing the product name
        private static DataTemplate CreateProductNameTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                // A fixed 250 width with word wrapping makes long names grow taller in extra lines
                // instead of widening the column.
                var label = new Label
                {
                    Margin = new Thickness(5),
                    WidthRequest = 250,
                    TextColor = Color.FromHex("#848484"),
                    LineBreakMode = LineBreakMode.WordWrap,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                // One-way binding: the label follows the row's ProductName, but nothing typed or
                // set on the label flows back.
                label.SetBinding(Label.TextProperty, new Binding("ProductName", BindingMode.OneWay));

                grid.Children.Add(label);
                return grid;
            });
        }

        // Cell template showing the product description
        private static DataTemplate CreateDescriptionTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                // On iOS the description breaks at any character, so one long unbroken word still
                // wraps within the 250 width. Other platforms break only between words.
                var label = new Label
                {
                    Margin = new Thickness(5),
                    WidthRequest = 250,
                    TextColor = Color.FromHex("#848484"),
                    LineBreakMode = Device.RuntimePlatform == Device.iOS
                        ? LineBreakMode.CharacterWrap
                        : LineBreakMode.WordWrap,
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center
                };
                label.SetBinding(Label.TextProperty, new Binding("Description", BindingMode.OneWay));

                grid.Children.Add(label);
                return grid;
            });
        }
    }
}
