/*
 * Builds the two item templates for the comboBoxProcessNote control's entries. Each template shows
 * an item's Note in a single-line label inside a borderless RadBorder. The label highlights the
 * part that matches the control's SearchText. The highlighted template differs only by a pale
 * background fill and by insetting the text with Padding rather than Margin.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Internals;
using Newtonsoft.Json;
using Telerik.XamarinForms.DataControls.ListView;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Primitives;

namespace GalreNix
{
    public partial class TodaysOrderDetailsView : ContentPage
    {
        /// <summary>
        /// DataTemplate runs this factory once per realized item, so every entry gets its own label
        /// and bindings.
        /// </summary>
        private DataTemplate CreateProcessNoteItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new RadHighlightLabel
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = Color.Black,
                    HighlightTextColor = Color.FromHex("#429CE3"),
                    LineBreakMode = LineBreakMode.NoWrap,
                    MinimumHeightRequest = 30,
                    Margin = new Thickness(5, 5, 0, 0)
                };
                // "Note" resolves against each item's BindingContext, so items need a Note
                // property.
                label.SetBinding(RadHighlightLabel.UnformattedTextProperty, "Note");
                // OneWay from comboBoxProcessNote means the highlight follows typing, and the
                // label never writes back to the search text.
                label.SetBinding(RadHighlightLabel.HighlightTextProperty,
                    new Binding("SearchText", BindingMode.OneWay, source: comboBoxProcessNote));

                return new RadBorder
                {
                    BorderColor = Color.Transparent,
                    BorderThickness = new Thickness(0),
                    Content = label
                };
            });
        }

        /// <summary>
        /// Same label and bindings as the normal template, so both states show identical text and
        /// highlighting.
        /// </summary>
        private DataTemplate CreateProcessNoteHighlightedItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new RadHighlightLabel
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = Color.Black,
                    HighlightTextColor = Color.FromHex("#429CE3"),
                    LineBreakMode = LineBreakMode.NoWrap,
                    MinimumHeightRequest = 30,
                    Padding = new Thickness(5, 5, 0, 0)
                };
                label.SetBinding(RadHighlightLabel.UnformattedTextProperty, "Note");
                label.SetBinding(RadHighlightLabel.HighlightTextProperty,
                    new Binding("SearchText", BindingMode.OneWay, source: comboBoxProcessNote));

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
