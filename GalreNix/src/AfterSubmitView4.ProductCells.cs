/*
 * Builds the Xamarin.Forms cell templates for a product row: the vendor name, a product image, and
 * a product description whose wrapping depends on the platform. Each method returns a DataTemplate
 * whose factory builds new views for every cell, and each view binds by property name to the
 * cell's item. The description template calls GetDescriptionLineBreakMode each time it builds a
 * cell. No state is shared between the methods.
 */
using GalreNix.Views;
using System.Transactions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class AfterSubmitView4 : ContentPage
    {
        private static DataTemplate CreateVendorNameTemplate()
        {
            return new DataTemplate(() =>
            {
                var vendorLabel = new Label
                {
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontSize = 12
                };
                // The binding path is a plain string, so renaming the property on the item type
                // leaves the label empty instead of raising an error.
                vendorLabel.SetBinding(Label.TextProperty, "PrefVendorRefFullName");
                return vendorLabel;
            });
        }

        private static DataTemplate CreateProductImageTemplate()
        {
            return new DataTemplate(() =>
            {
                var imageButton = new ImageButton
                {
                    BackgroundColor = Color.Transparent,
                    WidthRequest = 50,
                    HeightRequest = 50
                };
                // The source comes from the item's ProductImageFileSource, and the 2-unit frame
                // padding keeps the 50x50 button off the frame's edge.
                imageButton.SetBinding(ImageButton.SourceProperty, "ProductImageFileSource");

                return new Frame
                {
                    Padding = new Thickness(2, 2, 2, 2),
                    BackgroundColor = Color.Transparent,
                    Content = imageButton
                };
            });
        }

        private static DataTemplate CreateProductDescriptionTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.Fill
                };
                // The single Auto row takes the label's height, so wrapped description text makes
                // the cell taller.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var descriptionLabel = new Label
                {
                    Margin = new Thickness(5),
                    WidthRequest = 250,
                    FontSize = 13,
                    TextColor = Color.FromRgb(132, 132, 132),
                    LineBreakMode = GetDescriptionLineBreakMode(),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.Fill,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                Grid.SetRow(descriptionLabel, 0);
                descriptionLabel.SetBinding(Label.TextProperty, "ProductDesc");

                grid.Children.Add(descriptionLabel);
                return grid;
            });
        }

        private static LineBreakMode GetDescriptionLineBreakMode()
        {
            // Android and UWP wrap at word boundaries and iOS wraps at characters. Any other
            // platform string falls to NoWrap, which keeps the description on one line.
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                case Device.UWP:
                    return LineBreakMode.WordWrap;
                case Device.iOS:
                    return LineBreakMode.CharacterWrap;
                default:
                    return LineBreakMode.NoWrap;
            }
        }
    }
}
