/*
 * Builds item views for combo box dropdowns, each a borderless RadBorder wrapping a highlight
 * label. The label binds its text to an item property and colors whatever matches the combo box's
 * SearchText. The three factory methods differ only in the bound property, the search source and
 * whether the pale background is applied.
 */
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class NewOrderTemp2 : ContentPage
    {
        private static readonly Color ItemHighlightBackgroundColor = Color.FromRgb(255, 247, 221);
        private static readonly Color SearchMatchColor = Color.FromRgb(66, 156, 227);

        private View CreateFilterColumnItemView()
        {
            return CreateHighlightItemView("FilterColumnName", comboBox, true);
        }

        /// <summary>
        /// Rep items share the rep highlight view's bindings but keep the default background.
        /// </summary>
        private View CreateRepItemView()
        {
            return CreateHighlightItemView("Name", RepComboBox, false);
        }

        private View CreateHighlightedRepItemView()
        {
            return CreateHighlightItemView("Name", RepComboBox, true);
        }

        /// <summary>
        /// textPath resolves against each item's binding context, while searchSource is bound
        /// explicitly so SearchText comes from the combo box, not the item.
        /// </summary>
        private static View CreateHighlightItemView(string textPath, object searchSource, bool highlightBackground)
        {
            var border = new RadBorder
            {
                BorderColor = Color.Transparent,
                BorderThickness = new Thickness(0)
            };
            if (highlightBackground)
                border.BackgroundColor = ItemHighlightBackgroundColor;

            var label = new RadHighlightLabel();
            label.SetBinding(RadHighlightLabel.UnformattedTextProperty, new Binding(textPath));
            label.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.OneWay, source: searchSource));
            label.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
            label.SetValue(Label.TextColorProperty, Color.Black);
            label.SetValue(RadHighlightLabel.HighlightTextColorProperty, SearchMatchColor);
            label.SetValue(VisualElement.MinimumHeightRequestProperty, 30d);
            label.SetValue(Label.PaddingProperty, new Thickness(10, 6, 0, 6));

            // The label becomes the border's content, so the border is the returned item view.
            border.SetValue(ContentView.ContentProperty, label);
            return border;
        }
    }
}
