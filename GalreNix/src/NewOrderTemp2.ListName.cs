/*
 * Builds the cell template for the price-list grid's product-name column: a stack holding one
 * wrapped grey label that shows the item's Name, where tapping the label invokes the grid's
 * ProductInfoCommand.
 */
using GalreNix.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class NewOrderTemp2 : ContentPage
    {
        private DataTemplate CreatePriceListProductNameTemplate()
        {
            // The factory lambda runs for each cell it creates, so no cell shares its layout,
            // label or recognizer with another.
            return new DataTemplate(() =>
            {
                var layout = new StackLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 0,
                    Padding = new Thickness(0, 2)
                };

                var lblPPName = new Label
                {
                    StyleId = "lblPPName",
                    Margin = new Thickness(5, 5, 10, 5),
                    WidthRequest = 220,
                    FontSize = 13,
                    TextColor = Color.FromRgb(132, 132, 132),
                    LineBreakMode = LineBreakMode.WordWrap,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                lblPPName.SetBinding(Label.TextProperty, "Name", BindingMode.TwoWay);

                var tap = new TapGestureRecognizer();
                // With productGridFromPriceList as the source, the command comes from the grid's
                // binding context, not from the row item the label shows.
                tap.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.ProductInfoCommand", source: productGridFromPriceList));
                // The path "." with the label as source passes the Label object itself, so the
                // command reaches the row item through its BindingContext.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty,
                    new Binding(".", source: lblPPName));
                lblPPName.GestureRecognizers.Add(tap);

                layout.Children.Add(lblPPName);
                return layout;
            });
        }
    }
}
