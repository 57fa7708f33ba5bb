/*
 * Builds in code the Xamarin.Forms data templates for this partial view: the rows of the
 * representative combo box and a product-name cell for the order detail grid. The normal and
 * selected representative templates share one row builder and differ only in background color.
 * Each row highlights the part of the name that matches the combo box's current search text.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalreNix.Models;
using Telerik.XamarinForms.Primitives;

namespace GalreNix
{
    public partial class SubmittedOrderView : ContentView
    {
        // Item template of the representative list.
        DataTemplate CreateRepItemTemplate()
        {
            return new DataTemplate(() => CreateRepItemView(null));
        }

        // Template of the selected representative.
        DataTemplate CreateRepSelectedItemTemplate()
        {
            return new DataTemplate(() => CreateRepItemView(Color.FromHex("#FFF7DD")));
        }

        /// <summary>
        /// A null background leaves the border's default fill, which gives the unselected look; the
        /// selected template passes a pale fill.
        /// </summary>
        View CreateRepItemView(Color? background)
        {
            var label = new RadHighlightLabel();
            label.SetBinding(RadHighlightLabel.UnformattedTextProperty, "Name");
            // RepComboBox is read when the template creates a row, not when the template is built,
            // so the combo box must exist by then.
            label.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.TwoWay, source: RepComboBox));
            label.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
            label.SetValue(Label.TextColorProperty, Color.Black);
            label.SetValue(RadHighlightLabel.HighlightTextColorProperty, Color.FromHex("#429CE3"));
            label.SetValue(VisualElement.MinimumHeightRequestProperty, 30d);
            label.SetValue(Label.PaddingProperty, new Thickness(10, 6, 0, 6));

            var border = new RadBorder
            {
                BorderColor = Color.Transparent,
                BorderThickness = new Thickness(0)
            };
            if (background.HasValue)
                border.BackgroundColor = background.Value;
            border.Content = label;
            return border;
        }

        // Cell template showing the product name in the order detail grid.
        DataTemplate CreateProductNameCellTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid { VerticalOptions = LayoutOptions.FillAndExpand };
                // The fixed 250 width together with WordWrap makes long product names wrap onto
                // more lines instead of widening the cell.
                var label = new Label
                {
                    Margin = new Thickness(5),
                    WidthRequest = 250,
                    TextColor = Color.FromHex("#848484"),
                    LineBreakMode = LineBreakMode.WordWrap,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                label.SetBinding(Label.TextProperty, "Product_Name", BindingMode.TwoWay);
                grid.Children.Add(label);
                return grid;
            });
        }
    }

}
