/*
 * Builds two row templates for bound item lists: a product custom-info row and a warehouse row.
 * Each template's factory lambda creates a new grid and label per realized item. The labels bind
 * by property name to each item's BindingContext, so a row shows whatever item the owning list
 * assigns to it.
 */
using GalreNix;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Telerik.XamarinForms.Common.Data;
using GalreNix.CustomControls;

namespace GalreNix {
    public partial class NewOrderTemp2 : ContentPage {
        DataTemplate CreateProductCustomInfoTemplate() {
            // Views are built inside the factory so each row gets its own instances, since a view
            // can belong to only one parent.
            return new DataTemplate(() => {
                var grid = new Grid {
                    BackgroundColor = Color.FromRgb(188, 224, 253),
                    RowSpacing = 1
                };
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });

                // The white stack is inset by 0.5 on the left and top and 1 on the right, so the
                // grid's blue background shows as thin divider lines.
                var stack = new StackLayout {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(0.5, 0.5, 1, 0),
                    BackgroundColor = Color.White,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetColumn(stack, 0);

                var label = new Label {
                    Margin = new Thickness(10, 0),
                    BackgroundColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontSize = 14,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // The path is resolved against the row item; if the item has no such property, the
                // label stays blank.
                label.SetBinding(Label.TextProperty, "ProductCustomInfoName");

                stack.Children.Add(label);
                grid.Children.Add(stack);
                return grid;
            });
        }

        DataTemplate CreateWareHouseTemplate() {
            return new DataTemplate(() => {
                var grid = new Grid();
                var label = new Label {
                    Padding = new Thickness(5, 0),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = 12
                };
                // This also binds to the row item's BindingContext, so the item needs a
                // WareHouseName property for the label to show text.
                label.SetBinding(Label.TextProperty, "WareHouseName");
                grid.Children.Add(label);
                return grid;
            });
        }
    }
}
