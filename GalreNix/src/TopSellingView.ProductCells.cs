/*
 * Builds the cell templates for product names and descriptions in a top-selling list, each as a
 * grid holding one grey label. Four static factories return DataTemplates. Each label binds by
 * property name, Product_Name or Product_Description, to the item in the cell's binding context.
 * All four labels share one text colour, and the two description templates take their wrapping
 * from a per-platform helper.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace GalreNix
{
    public partial class TopSellingView : ContentView
    {
        /// <summary>
        /// Shared by every label these templates create, so changing it recolours names and
        /// descriptions alike.
        /// </summary>
        static readonly Color ProductTextColor = Color.FromHex("#848484");

        /// <summary>
        /// Android and UWP wrap at word boundaries, while iOS wraps at any character, so a long
        /// word can split mid-word there; any other platform falls to the enum's zero value.
        /// </summary>
        static LineBreakMode DescriptionLineBreakMode()
        {
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    return LineBreakMode.WordWrap;
                case Device.iOS:
                    return LineBreakMode.CharacterWrap;
                case Device.UWP:
                    return LineBreakMode.WordWrap;
                default:
                    return default(LineBreakMode);
            }
        }

        /// <summary>
        /// The lambda runs each time the template is instantiated, so every cell gets its own grid
        /// and label instead of sharing one view.
        /// </summary>
        static DataTemplate CreateProductDescriptionTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.Fill
                };
                // A single auto-height row lets the grid grow to the height of the wrapped
                // description text.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var label = new Label
                {
                    Margin = new Thickness(5),
                    WidthRequest = 250,
                    TextColor = ProductTextColor,
                    LineBreakMode = DescriptionLineBreakMode(),
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    FontSize = 13
                };
                Grid.SetRow(label, 0);
                // The path is matched by name against the bound item, so renaming the item's
                // property silently breaks this binding.
                label.SetBinding(Label.TextProperty, "Product_Description", BindingMode.TwoWay);

                grid.Children.Add(label);
                return grid;
            });
        }

        /// <summary>
        /// Unlike the description templates, this one sets no row or font size, so the label keeps
        /// the default size and always wraps at words.
        /// </summary>
        static DataTemplate CreateProductNameTemplate()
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
                    TextColor = ProductTextColor,
                    LineBreakMode = LineBreakMode.WordWrap,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                label.SetBinding(Label.TextProperty, "Product_Name", BindingMode.TwoWay);

                grid.Children.Add(label);
                return grid;
            });
        }

        /// <summary>
        /// Matches the primary description template except that vertical text alignment is left at
        /// its default instead of centred.
        /// </summary>
        static DataTemplate CreateSecondaryProductDescriptionTemplate()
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
                    TextColor = ProductTextColor,
                    LineBreakMode = DescriptionLineBreakMode(),
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    FontSize = 13
                };
                Grid.SetRow(label, 0);
                label.SetBinding(Label.TextProperty, "Product_Description", BindingMode.TwoWay);

                grid.Children.Add(label);
                return grid;
            });
        }

        /// <summary>
        /// Its settings are identical to the primary name template, but the two are built
        /// separately, so an edit to one does not carry over to the other.
        /// </summary>
        static DataTemplate CreateSecondaryProductNameTemplate()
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
                    TextColor = ProductTextColor,
                    LineBreakMode = LineBreakMode.WordWrap,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                // This binds to the same Product_Name path as the primary name template, so both
                // show the same item property.
                label.SetBinding(Label.TextProperty, "Product_Name", BindingMode.TwoWay);

                grid.Children.Add(label);
                return grid;
            });
        }
    }
}
