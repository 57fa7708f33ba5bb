/*
 * Gives the price-note combo box its two row templates, one for list items and one for the
 * selected item. Each is a borderless RadBorder wrapping a RadHighlightLabel that shows the row's
 * Note and highlights the combo box's current search text.
 */
using Telerik.XamarinForms.DataGrid;
using GalreNix.CustomControls;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class DeliveryListView : ContentPage
    {
        private void InitializePriceNoteTemplates()
        {
            // The factory runs for each rendered row, so every row gets its own border and label,
            // and "Note" resolves against that row's item.
            comboBoxPriceNote.ItemTemplate = new DataTemplate(() =>
            {
                var grid = new RadBorder();
                grid.BorderColor = Color.Transparent;
                grid.BorderThickness = 0;
                var nameText = new RadHighlightLabel()
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = Color.Black,
                    HighlightTextColor = Color.FromRgb(66, 156, 227),
                    LineBreakMode = LineBreakMode.NoWrap,
                    MinimumHeightRequest = 30,
                    Margin = new Thickness(5, 5, 0, 0)
                };
                nameText.SetBinding(RadHighlightLabel.UnformattedTextProperty, new Binding("Note"));
                // The source is set to the combo box rather than the row item, so all rows
                // highlight the same SearchText; OneWay keeps the label from writing back.
                nameText.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.OneWay, source: comboBoxPriceNote));
                grid.Content = nameText;
                return grid;
            });

            comboBoxPriceNote.SelectedItemTemplate = new DataTemplate(() =>
            {
                var grid = new RadBorder();
                grid.BorderColor = Color.Transparent;
                grid.BorderThickness = 0;
                // Only the selected-item template has this fill, which sets the chosen note apart
                // from the list rows.
                grid.BackgroundColor = Color.FromHex("#FFF7DD");
                // Unlike the item template, this label uses Padding instead of Margin, so the
                // 5-unit inset sits inside the label.
                var nameText = new RadHighlightLabel()
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = Color.Black,
                    HighlightTextColor = Color.FromRgb(66, 156, 227),
                    LineBreakMode = LineBreakMode.NoWrap,
                    MinimumHeightRequest = 30,
                    Padding = new Thickness(5, 5, 0, 0)
                };
                nameText.SetBinding(RadHighlightLabel.UnformattedTextProperty, new Binding("Note"));
                nameText.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.OneWay, source: comboBoxPriceNote));
                grid.Content = nameText;
                return grid;
            });
        }
    }
}
