/*
 * Builds the item template for a combo box, where each item shows its Name with the part matching
 * the combo box's search text highlighted, inside a pale-yellow border.
 */
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class TruckInventoryView : ContentView
    {
        private DataTemplate CreateComboBoxItemTemplate()
        {
            // The factory runs for each item it realizes, so each item gets its own label and
            // border.
            return new DataTemplate(() =>
            {
                var label = new RadHighlightLabel
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = Color.Black,
                    HighlightTextColor = Color.FromHex("#429CE3"),
                    MinimumHeightRequest = 30,
                    Padding = new Thickness(10, 6, 0, 6)
                };
                label.SetBinding(RadHighlightLabel.UnformattedTextProperty, "Name");
                // The source is dcomboBox, not the item, so the highlight follows what the user
                // types while Name still comes from each item.
                label.SetBinding(RadHighlightLabel.HighlightTextProperty,
                    new Binding("SearchText", BindingMode.OneWay, source: dcomboBox));

                return new RadBorder
                {
                    BorderColor = Color.Transparent,
                    BorderThickness = new Thickness(0),
                    BackgroundColor = Color.FromHex("#FFF7DD"),
                    Content = label
                };
            });
        }
    }
}
