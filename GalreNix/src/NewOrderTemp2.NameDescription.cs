/*
 * Builds the cells for the product name and product description columns. Each factory returns a
 * Grid holding one gray Label whose text is bound one-way to a property of the grid's binding
 * context. The name cell centers word-wrapped text at width 300, while the description cell
 * left-aligns smaller text at width 250 in an auto-height row.
 */
using Telerik.XamarinForms.DataGrid;

using Telerik.XamarinForms.Input;

using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Diagnostics;

namespace GalreNix {
    public partial class NewOrderTemp2 : ContentPage {
        /// <summary>
        /// Shared by both cells so that name and description text keep the same gray.
        /// </summary>
        private static readonly Color ProductTextColor = Color.FromRgb(0x84, 0x84, 0x84);

        private static object CreateProductNameCell() {
            var grid = new Grid {
                VerticalOptions = LayoutOptions.Fill
            };
            var label = new Label {
                Margin = new Thickness(5),
                WidthRequest = 300,
                TextColor = ProductTextColor,
                LineBreakMode = LineBreakMode.WordWrap,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center
            };
            // The path is resolved at runtime against the grid's binding context, which the label
            // inherits.
            label.SetBinding(Label.TextProperty, "Product_Name", BindingMode.OneWay);
            grid.Children.Add(label);
            return grid;
        }

        private static object CreateProductDescriptionCell() {
            var grid = new Grid {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.Fill
            };
            // An Auto row takes the label's measured height, so a longer description makes a
            // taller row.
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            var label = new Label {
                Margin = new Thickness(5),
                WidthRequest = 250,
                TextColor = ProductTextColor,
                LineBreakMode = Device.RuntimePlatform == Device.iOS
                    ? LineBreakMode.CharacterWrap
                    : LineBreakMode.WordWrap,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                FontSize = 13
            };
            Grid.SetRow(label, 0);
            // This path has to match the source property's name exactly, spelling included.
            label.SetBinding(Label.TextProperty, "Product_Discription", BindingMode.OneWay);
            grid.Children.Add(label);
            return grid;
        }
    }
}
