/*
 * Builds the item template for a search list, where each item shows its data's Name in a highlight
 * label that marks the combo box's current search text, inside a borderless pale-yellow border.
 */
using Telerik.XamarinForms.Primitives;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class AfterSubmitView4 : ContentPage
    {
        private DataTemplate CreateSearchItemTemplate()
        {
            // The factory runs once per displayed item, so each item gets its own label and
            // border.
            return new DataTemplate(() =>
            {
                var label = new RadHighlightLabel
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = Color.Black,
                    HighlightTextColor = Color.FromHex("#429CE3"),
                    MinimumHeightRequest = 30d,
                    Padding = new Thickness(10d, 6d, 0d, 6d)
                };
                label.SetBinding(RadHighlightLabel.UnformattedTextProperty, "Name");
                // The explicit source is read when each item is built, so scomboBox must already
                // be assigned by then.
                label.SetBinding(RadHighlightLabel.HighlightTextProperty,
                    new Binding("SearchText", BindingMode.TwoWay, source: scomboBox));

                return new RadBorder
                {
                    BorderColor = Color.Transparent,
                    BorderThickness = new Thickness(0d),
                    BackgroundColor = Color.FromHex("#FFF7DD"),
                    Content = label
                };
            });
        }
    }
}
