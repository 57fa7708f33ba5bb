/*
 * Builds the cell template for a product's description: a shared DataTemplate calls a factory that
 * makes a one-row grid holding a gray label bound to Product_Description, with wrapping chosen per
 * platform.
 */
using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace GalreNix
{
    public partial class TopSellingView : ContentView
    {
        /// <summary>
        /// Static, so every view shares one template, while the factory still runs for each new
        /// cell.
        /// </summary>
        private static readonly DataTemplate ProductDescriptionTemplate = new DataTemplate(CreateProductDescriptionCell);

        private static object CreateProductDescriptionCell()
        {
            var grid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.Fill
            };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var descriptionLabel = new Label
            {
                Margin = new Thickness(5),
                WidthRequest = 300,
                TextColor = Color.FromRgb(132, 132, 132),
                LineBreakMode = GetDescriptionLineBreakMode(),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                FontSize = 13
            };
            // The path is resolved against the cell's BindingContext, so the item type needs a
            // property with exactly this name.
            descriptionLabel.SetBinding(Label.TextProperty, "Product_Description", BindingMode.OneWay);

            grid.Children.Add(descriptionLabel);
            return grid;
        }

        private static LineBreakMode GetDescriptionLineBreakMode()
        {
            if (Device.RuntimePlatform == Device.iOS)
                return LineBreakMode.CharacterWrap;
            if (Device.RuntimePlatform == Device.Android || Device.RuntimePlatform == Device.UWP)
                return LineBreakMode.WordWrap;
            // Any other platform gets the enum's zero value, NoWrap, so the description stays on
            // one line.
            return default(LineBreakMode);
        }
    }
}
