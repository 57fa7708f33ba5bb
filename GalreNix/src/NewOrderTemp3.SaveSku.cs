/*
 * Builds the cell templates for the order grid: a save icon, a preferred-vendor name, a display
 * price, a check box and a SKU label. Each factory returns a DataTemplate whose lambda makes a
 * fresh view tree every time a row is created, so controls are never shared between rows. Each
 * control binds to a property of the row's item by name. The save icon is the only one that
 * reaches outside its row: it takes its command from the grid TOrderGridNew3.
 */
using Telerik.Windows.Documents.Fixed.Model.ColorSpaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class NewOrderTemp3 : ContentPage
    {
        /// <summary>
        /// The icon is shown only for rows whose IsSave is true, and tapping it runs the grid-level
        /// save command.
        /// </summary>
        private DataTemplate CreateSaveOrderGuideItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var layout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = 30d,
                    Spacing = 0d
                };

                var saveOrderGuideItem3 = new SoundImageA19
                {
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill,
                    WidthRequest = 30d,
                    HeightRequest = 30d,
                    Margin = new Thickness(0d)
                };
                saveOrderGuideItem3.Source = (ImageSource)FindStaticResource("save");
                saveOrderGuideItem3.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSave"));

                var tap = new TapGestureRecognizer();
                // The row's BindingContext is the item, so the path is resolved against the grid
                // element instead: "BindingContext.SaveCommand" reads the command from the grid's
                // own context.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SaveCommand", source: TOrderGridNew3));
                // The "." path on the image passes the tapped image view itself as the command
                // parameter, so the save handler gets a view and must read its BindingContext to
                // find the row.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", source: saveOrderGuideItem3));
                saveOrderGuideItem3.GestureRecognizers.Add(tap);

                layout.Children.Add(saveOrderGuideItem3);
                return layout;
            });
        }

        /// <summary>
        /// The vendor cell is a bare label with left, vertically centred text bound to
        /// PrefVendorRefFullName.
        /// </summary>
        private static DataTemplate CreatePrefVendorTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new Label
                {
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center
                };
                label.SetBinding(Label.TextProperty, new Binding("PrefVendorRefFullName"));
                return label;
            });
        }

        private static DataTemplate CreateDisplayPriceTemplate()
        {
            return new DataTemplate(() =>
            {
                var layout = new StackLayout
                {
                    Padding = new Thickness(5d, 5d),
                    VerticalOptions = LayoutOptions.Center
                };

                var label = new Label();
                label.SetBinding(Label.TextProperty, new Binding("DisplayPriceText"));
                layout.Children.Add(label);

                // This factory wraps its layout in a ViewCell, while the other factories return
                // plain views, so whatever consumes this template must accept a cell.
                return new ViewCell { View = layout };
            });
        }

        private static DataTemplate CreateIsCheckedTemplate()
        {
            return new DataTemplate(() =>
            {
                var layout = new StackLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 0d,
                    Padding = new Thickness(0d, 2d)
                };

                var checkBox = new CheckBox
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Color = Color.DarkBlue
                };
                // TwoWay writes each user toggle back to the item's IsChecked, so the item holds
                // the current selection.
                checkBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsChecked", BindingMode.TwoWay));
                layout.Children.Add(checkBox);

                return layout;
            });
        }

        private static DataTemplate CreateSkuTemplate()
        {
            return new DataTemplate(() =>
            {
                var layout = new StackLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 0d,
                    Padding = new Thickness(0d, 2d)
                };

                // The fixed 120 width together with WordWrap makes a long SKU break onto more
                // lines rather than widen the column.
                var label = new Label
                {
                    Margin = new Thickness(5d),
                    WidthRequest = 120d,
                    TextColor = Color.FromHex("#848484"),
                    LineBreakMode = LineBreakMode.WordWrap,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                label.SetBinding(Label.TextProperty, new Binding("Sku", BindingMode.TwoWay));
                layout.Children.Add(label);

                return layout;
            });
        }
    }
}
