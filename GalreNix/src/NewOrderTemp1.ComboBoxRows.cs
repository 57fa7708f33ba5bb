/*
 * Builds the row views for the product search combo box's item, selected-item and drop-down
 * templates. Each template's factory calls one row builder, so every row gets its own label inside
 * a border. Only the selected-item row gets a coloured background.
 */
using SignaturePad.Forms;
using System.Net.NetworkInformation;
using Telerik.XamarinForms.DataGrid;
using GalreNix.Models;
using Telerik.XamarinForms.DataControls.ListView;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.NetworkInformation;
using Xamarin.Essentials;
using Xamarin.Forms;
using System.Web;
using Telerik.XamarinForms.Common.Data;
using Telerik.XamarinForms.Primitives;

namespace GalreNix
{
    public partial class NewOrderTemp1 : ContentPage
    {
        // Drop-down row layouts for the product search combo box.
        DataTemplate ComboBoxItemTemplate => new DataTemplate(() => CreateComboBoxRow(null));

        /// <summary>
        /// The pale fill is the only difference from the other two templates.
        /// </summary>
        DataTemplate ComboBoxSelectedItemTemplate => new DataTemplate(() => CreateComboBoxRow(Color.FromRgb(255, 247, 221)));

        DataTemplate ComboBoxDropDownItemTemplate => new DataTemplate(() => CreateComboBoxRow(null));

        /// <summary>
        /// Builds a new view on every call, so rows never share a view.
        /// </summary>
        View CreateComboBoxRow(Color? backgroundColor)
        {
            var label = new RadHighlightLabel();
            // With no source given, this binds to the row's item, which must expose
            // FilterColumnName.
            label.SetBinding(RadHighlightLabel.UnformattedTextProperty, new Binding("FilterColumnName"));
            // Follows the combo box's current search text, so typed characters are highlighted in
            // each row.
            label.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.OneWay, source: comboBox));
            label.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
            label.SetValue(Label.TextColorProperty, Color.Black);
            label.SetValue(RadHighlightLabel.HighlightTextColorProperty, Color.FromRgb(66, 156, 227));
            label.MinimumHeightRequest = 30;
            label.SetValue(Label.PaddingProperty, new Thickness(10, 6, 0, 6));

            var border = new RadBorder();
            border.SetValue(RadBorder.BorderColorProperty, Color.Transparent);
            border.SetValue(RadBorder.BorderThicknessProperty, new Thickness(0));
            // When the colour is null, the border keeps its default background.
            if (backgroundColor.HasValue)
                border.BackgroundColor = backgroundColor.Value;
            border.Content = label;
            return border;
        }
    }
}
