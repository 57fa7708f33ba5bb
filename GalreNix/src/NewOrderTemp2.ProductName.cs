/*
 * Builds the cell template for product names: each row shows its item's Name in a wrapped gray
 * label, and a tap runs a command found through productGrid.
 */
using Telerik.XamarinForms.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class NewOrderTemp2 : ContentPage
    {
        private DataTemplate CreateProductNameTemplate()
        {
            // The factory runs for each realized row, so every row gets its own label, gesture and
            // layout.
            return new DataTemplate(() =>
            {
                var lblPName = new Label
                {
                    StyleId = "lblPName",
                    Margin = new Thickness(5, 5, 10, 5),
                    WidthRequest = 220,
                    FontSize = 12,
                    TextColor = Color.FromRgb(132, 132, 132),
                    LineBreakMode = LineBreakMode.WordWrap,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                // "Name" resolves against the row's own binding context.
                lblPName.SetBinding(Label.TextProperty, new Binding("Name", BindingMode.TwoWay));

                var tapGesture = new TapGestureRecognizer();
                // Using productGrid as the source resolves the command from the grid's
                // BindingContext rather than the row item.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ProductInfoCommand", source: productGrid));
                // Path "." on the label passes the Label view itself as the command parameter.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", source: lblPName));
                lblPName.GestureRecognizers.Add(tapGesture);

                var layout = new StackLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 0,
                    Padding = new Thickness(0, 2)
                };
                layout.Children.Add(lblPName);
                return layout;
            });
        }
    }
}
