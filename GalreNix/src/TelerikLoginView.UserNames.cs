/*
 * Builds the combo box's item template for user names so that each suggestion row shows the item's
 * UserName and highlights whatever matches the combo box's current search text. The iOS and
 * non-iOS branches build the same label. Only the non-iOS border gets a light gray background.
 */
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;

namespace GalreNix
{
    public partial class TelerikLoginView
    {
        /// <summary>
        /// Replaces comboBox.ItemTemplate on every call. It dereferences this.comboBox, so the
        /// combo box must already exist when this runs.
        /// </summary>
        private void GetUserName()
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                // The factory lambda runs once per displayed item, so each row gets its own label
                // and border instances.
                this.comboBox.ItemTemplate = new DataTemplate(() =>
                {
                    RadHighlightLabel label = new RadHighlightLabel
                    {
                        VerticalTextAlignment = TextAlignment.Center,
                        TextColor = Color.Black,
                        HighlightTextColor = Color.FromRgb(38, 153, 251),
                        Padding = new Thickness(10, 6, 0, 6),
                        MinimumHeightRequest = 30,
                    };
                    // This path resolves against each item's binding context, so the items must
                    // expose a UserName property.
                    label.SetBinding(RadHighlightLabel.UnformattedTextProperty, new Binding("UserName"));
                    // The source is the combo box itself rather than the item, so every row tracks
                    // the same search text as the user types.
                    label.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.TwoWay, source: this.comboBox));

                    RadBorder border = new RadBorder
                    {
                        BorderThickness = 0,
                        BorderColor = Color.Transparent,
                        Content = label
                    };

                    return border;
                });

            }
            else
            {
                this.comboBox.ItemTemplate = new DataTemplate(() =>
                {
                    RadHighlightLabel label = new RadHighlightLabel
                    {
                        VerticalTextAlignment = TextAlignment.Center,
                        TextColor = Color.Black,
                        HighlightTextColor = Color.FromRgb(38, 153, 251),
                        Padding = new Thickness(10, 6, 0, 6),
                        MinimumHeightRequest = 30,
                    };
                    label.SetBinding(RadHighlightLabel.UnformattedTextProperty, new Binding("UserName"));
                    label.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.TwoWay, source: this.comboBox));

                    RadBorder border = new RadBorder
                    {
                        BorderThickness = 0,
                        BorderColor = Color.Transparent,
                        BackgroundColor = Color.LightGray,
                        Content = label
                    };

                    return border;
                });
            }
        }
    }
}
