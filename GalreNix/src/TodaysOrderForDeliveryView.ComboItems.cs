/*
 * Builds combo box item templates for the delivery view, each making a borderless label that shows
 * an item's Name and highlights the part matching its own combo box's SearchText, with the
 * selected-item variant adding a pale background.
 */
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;

namespace GalreNix
{
    public partial class TodaysOrderForDeliveryView : ContentView
    {
        private DataTemplate ComboBoxItemTemplate
        {
            // The factory lambda runs once for each item the combo box shows, so every item gets
            // its own label and border.
            get { return new DataTemplate(() => CreateHighlightItem(comboBox, null)); }
        }

        private DataTemplate ComboBoxSelectedItemTemplate
        {
            get { return new DataTemplate(() => CreateHighlightItem(comboBox, Color.FromHex("#FFF7DD"))); }
        }

        private DataTemplate DComboBoxItemTemplate
        {
            get { return new DataTemplate(() => CreateHighlightItem(dcomboBox, null)); }
        }

        private View CreateHighlightItem(RadComboBox owner, Color? background)
        {
            var label = new RadHighlightLabel
            {
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
                MinimumHeightRequest = 30,
                Padding = new Thickness(10, 6, 0, 6)
            };
            // The path "Name" resolves against each item's binding context.
            label.SetBinding(RadHighlightLabel.UnformattedTextProperty, "Name");
            // The source is the owning combo box rather than the item, so typing in that box
            // updates the highlight on every item.
            label.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.OneWay, source: owner));
            label.SetValue(RadHighlightLabel.HighlightTextColorProperty, Color.FromHex("#429CE3"));

            var border = new RadBorder();
            border.SetValue(RadBorder.BorderColorProperty, Color.Transparent);
            border.SetValue(RadBorder.BorderThicknessProperty, new Thickness(0));
            // With a null background the border keeps its default background.
            if (background.HasValue)
                border.BackgroundColor = background.Value;
            border.Content = label;
            return border;
        }
    }
}
