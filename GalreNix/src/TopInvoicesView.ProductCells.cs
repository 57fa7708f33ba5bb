/*
 * Supplies TopInvoicesView with four static DataTemplate factories that show a product's name or
 * description as a gray, 250-unit-wide label inside a Grid. Each template's lambda runs for every
 * item it renders, so each cell gets its own new grid and label. The label's Text is bound two-way
 * to the item's ProductName or ProductDescription. The description templates use a 13-point font
 * and fill-and-expand vertically, and they break lines by character on iOS and by word elsewhere.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Newtonsoft.Json;

namespace GalreNix
{
	public partial class TopInvoicesView : ContentView
	{
        private static DataTemplate CreateProductDescriptionTemplate()
        {
            // The factory lambda builds new views on each call, so no label instance is shared
            // between cells.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.Fill
                };
                // A single Auto row takes the label's measured height, so a long description that
                // wraps to several lines makes the row taller.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var label = new Label
                {
                    Margin = new Thickness(5),
                    WidthRequest = 250,
                    TextColor = Color.FromRgb(132, 132, 132),
                    LineBreakMode = Device.RuntimePlatform == Device.iOS ? LineBreakMode.CharacterWrap : LineBreakMode.WordWrap,
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    FontSize = 13
                };
                Grid.SetRow(label, 0);
                // The "ProductDescription" path is resolved against the BindingContext of the
                // cell, which is the item the template displays.
                label.SetBinding(Label.TextProperty, "ProductDescription", BindingMode.TwoWay);

                grid.Children.Add(label);
                return grid;
            });
        }

        /// <summary>
        /// Unlike the description templates, this one keeps the default font size, wraps by word on
        /// every platform, and uses Fill rather than FillAndExpand.
        /// </summary>
        private static DataTemplate CreateProductNameTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.Fill,
                    HorizontalOptions = LayoutOptions.Fill
                };
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var label = new Label
                {
                    Margin = new Thickness(5),
                    WidthRequest = 250,
                    TextColor = Color.FromRgb(132, 132, 132),
                    LineBreakMode = LineBreakMode.WordWrap,
                    VerticalOptions = LayoutOptions.Fill,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                Grid.SetRow(label, 0);
                label.SetBinding(Label.TextProperty, "ProductName", BindingMode.TwoWay);

                grid.Children.Add(label);
                return grid;
            });
        }

        /// <summary>
        /// Its body matches CreateProductDescriptionTemplate line for line, so an edit to one
        /// template does not change the other.
        /// </summary>
        private static DataTemplate CreateDetailProductDescriptionTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.Fill
                };
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var label = new Label
                {
                    Margin = new Thickness(5),
                    WidthRequest = 250,
                    TextColor = Color.FromRgb(132, 132, 132),
                    LineBreakMode = Device.RuntimePlatform == Device.iOS ? LineBreakMode.CharacterWrap : LineBreakMode.WordWrap,
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    FontSize = 13
                };
                Grid.SetRow(label, 0);
                label.SetBinding(Label.TextProperty, "ProductDescription", BindingMode.TwoWay);

                grid.Children.Add(label);
                return grid;
            });
        }

        /// <summary>
        /// No row definitions are added here, so the grid lays the label out in its implicit single
        /// row without a SetRow call, and the grid and label both expand vertically.
        /// </summary>
        private static DataTemplate CreateCompactProductNameTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                var label = new Label
                {
                    Margin = new Thickness(5),
                    WidthRequest = 250,
                    TextColor = Color.FromRgb(132, 132, 132),
                    LineBreakMode = LineBreakMode.WordWrap,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                label.SetBinding(Label.TextProperty, "ProductName", BindingMode.TwoWay);

                grid.Children.Add(label);
                return grid;
            });
        }
    }
}
