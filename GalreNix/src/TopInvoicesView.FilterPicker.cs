/*
 * Builds the two item templates for a filter-column picker: each makes a borderless box holding a
 * label that shows the item's column name and highlights the text typed into comboBox. The
 * selected-item template differs only by its pale background fill.
 */
namespace GalreNix
{
    using Telerik.XamarinForms.Input;
    using Telerik.XamarinForms.Primitives;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class TopInvoicesView : ContentView
    {
        private DataTemplate CreateFilterColumnItemTemplate()
        {
            return new DataTemplate(() => CreateFilterColumnView(null));
        }

        private DataTemplate CreateSelectedFilterColumnItemTemplate()
        {
            return new DataTemplate(() => CreateFilterColumnView(Color.FromHex("#FFF7DD")));
        }

        private RadBorder CreateFilterColumnView(Color? backgroundColor)
        {
            var border = new RadBorder
            {
                BorderColor = Color.Transparent,
                BorderThickness = new Thickness(0)
            };
            // Null skips this assignment, so unselected items keep the border's default
            // background.
            if (backgroundColor.HasValue)
            {
                border.BackgroundColor = backgroundColor.Value;
            }

            var label = new RadHighlightLabel
            {
                MinimumHeightRequest = 30
            };
            label.SetBinding(RadHighlightLabel.UnformattedTextProperty, new Binding("FilterColumnName"));
            // The source is whatever comboBox holds when the template builds an item, and its
            // SearchText marks matches inside each column name as it changes.
            label.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.OneWay, source: comboBox));
            label.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
            label.SetValue(Label.TextColorProperty, Color.Black);
            label.SetValue(RadHighlightLabel.HighlightTextColorProperty, Color.FromHex("#429CE3"));
            label.SetValue(Label.PaddingProperty, new Thickness(10, 6, 0, 6));

            border.Content = label;
            return border;
        }
    }
}
