/*
 * Builds the combo box's item templates for the order page. One shared factory produces a
 * borderless highlight label: its text binds to each item's FilterColumnName, and its highlighted
 * part follows the combo box's SearchText. Two thin wrappers choose a plain variant for normal
 * items and a tinted one for selected items.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

using Telerik.XamarinForms.Primitives;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Common.Data;
using Telerik.XamarinForms.Input;
using Xamarin.Forms.Internals;



using Xamarin.Essentials;
using Telerik.XamarinForms.DataGrid.BatchEditing;
using Telerik.XamarinForms.Input.CollectionPickers;

using Newtonsoft.Json;

using Telerik.XamarinForms.Chart;
using Telerik.XamarinForms.DataVisualization.Commands;
using Xamarin.Forms.Xaml.Diagnostics;
using System.Net.Mail;
using Telerik.XamarinForms.PdfViewer;
using SixLabors.ImageSharp;
using SignaturePad.Forms;



namespace GalreNix
{
    public partial class NewOrderTemp3 : ContentPage
    {
        // Combo box entry: the item name with the current search text highlighted.
        private DataTemplate CreateHighlightItemTemplate(Xamarin.Forms.Color? backgroundColor)
        {
            // The lambda runs once for each item it builds, so every item gets its own border and
            // label, and reads the comboBox field at that moment.
            return new DataTemplate(() =>
            {
                var border = new RadBorder
                {
                    BorderColor = Xamarin.Forms.Color.Transparent,
                    BorderThickness = new Thickness(0)
                };
                // A null color leaves the border's default background, which the normal item
                // template relies on.
                if (backgroundColor.HasValue)
                {
                    border.BackgroundColor = backgroundColor.Value;
                }

                var label = new RadHighlightLabel
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = Xamarin.Forms.Color.Black,
                    HighlightTextColor = Xamarin.Forms.Color.FromRgb(66, 156, 227),
                    MinimumHeightRequest = 30,
                    Padding = new Thickness(10, 6, 0, 6)
                };
                label.SetBinding(RadHighlightLabel.UnformattedTextProperty, "FilterColumnName");
                // The source is the combo box, not the item's binding context, so every item
                // highlights the same typed search text.
                label.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.TwoWay, source: comboBox));

                border.Content = label;
                return border;
            });
        }

        private DataTemplate CreateComboBoxItemTemplate()
        {
            return CreateHighlightItemTemplate(null);
        }

        private DataTemplate CreateComboBoxSelectedItemTemplate()
        {
            // Selected items differ from normal ones only by this pale background tint.
            return CreateHighlightItemTemplate(Xamarin.Forms.Color.FromRgb(255, 247, 221));
        }
    }
}
