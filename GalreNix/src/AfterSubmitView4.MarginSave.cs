/*
 * Builds the cell templates for an order grid: a tappable save icon and a price label whose color
 * marks customer prices. The save icon's visibility follows the row's IsSave, and a tap sends the
 * tapped image to the SaveCommand on TOrderGridNew3's binding context. Icon sources come from
 * resources looked up on the page first, then on the application. The nested converter maps a true
 * IsCustomerPrice to light green and anything else to black.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalreNix.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Common;

using Telerik.XamarinForms.DataGrid.Commands;
using Plugin.Media.Abstractions;
using Plugin.Media;
using Telerik.XamarinForms.ImageEditor;

namespace GalreNix
{
    public partial class AfterSubmitView4 : ContentPage
    {
        internal DataTemplate CreateSaveOrderGuideItemTemplate()
        {
            // The factory runs each time a cell is created, so every row gets its own layout,
            // image and tap recognizer.
            return new DataTemplate(() =>
            {
                var saveLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    WidthRequest = 30,
                    Spacing = 0
                };

                var saveImage = new SoundImageA19
                {
                    StyleId = "SaveOrderGuideItem3",
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill,
                    WidthRequest = 30,
                    HeightRequest = 30,
                    Margin = new Thickness(0)
                };
                // Throws KeyNotFoundException when neither the page nor the application defines
                // "save", and that error appears when a row is first built rather than when the
                // template is created.
                saveImage.Source = (ImageSource)FindStaticResource("save");
                saveImage.SetBinding(VisualElement.IsVisibleProperty, "IsSave");

                var saveTap = new TapGestureRecognizer();
                // Binds against TOrderGridNew3 rather than the cell's own context, which carries
                // row properties such as IsSave.
                saveTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SaveCommand", source: TOrderGridNew3));
                // The "." path passes the image itself, not its binding context, as the command
                // parameter.
                saveTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", source: saveImage));
                saveImage.GestureRecognizers.Add(saveTap);

                saveLayout.Children.Add(saveImage);
                return saveLayout;
            });
        }

        internal DataTemplate CreateCustomerPriceCellTemplate()
        {
            return new DataTemplate(() =>
            {
                var priceLabel = new Label();
                priceLabel.SetBinding(Label.TextProperty, "DisplayPriceText");
                priceLabel.SetBinding(Label.TextColorProperty, new Binding("IsCustomerPrice", converter: new CustomerPriceToColorConverter()));

                var priceLayout = new StackLayout
                {
                    Padding = new Thickness(5, 5),
                    VerticalOptions = LayoutOptions.Center
                };
                priceLayout.Children.Add(priceLabel);

                return new ViewCell { View = priceLayout };
            });
        }

        private object FindStaticResource(string key)
        {
            // Page resources take precedence over application resources with the same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            throw new KeyNotFoundException("StaticResource not found for key " + key);
        }

        public class CustomerPriceToColorConverter : IValueConverter
        {
            public object Convert(Object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Null or non-Boolean values fall through to black.
                if (value is Boolean && (Boolean)value == true)
                {

                    return Color.LightGreen;
                }
                return Color.Black;
            }

            public object ConvertBack(Object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Only exactly LightGreen converts back to true; any other color, or a non-Color
                // value, gives false.
                return (value is Color && (Color)value == Color.LightGreen);
            }
        }

    }

}
