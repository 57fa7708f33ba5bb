using Xamarin.Forms;

namespace GalreNix
{
    public partial class AllProductView : ContentView
    {
        /// <summary>
        /// Builds the row template for one product custom-information entry: a light-blue grid with
        /// a single fixed row holding a white strip and a label.
        /// </summary>
        private DataTemplate CreateProductCustomInfoTemplate()
        {
            // The factory runs once per realised row, so each row gets its own grid, stack and
            // label.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    BackgroundColor = new Color(0.7372549176216125, 0.8784313797950745, 0.9921568632125854, 1),
                    RowSpacing = 1
                };
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });

                // The uneven margin lets a thin line of the light-blue grid background show around
                // the white strip.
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
                // The path is resolved against each row's BindingContext, so the bound item needs
                // a ProductCustomInfoName property.
                label.SetBinding(Label.TextProperty, "ProductCustomInfoName");

                stack.Children.Add(label);
                grid.Children.Add(stack);
                return grid;
            });
        }
    }
}
