/*
 * Builds, in code, the item templates for the combo boxes and item rows. Each combo template wraps
 * a highlight label whose text comes from a property of the row item and whose highlighted part
 * follows the owning combo box's search text, so typed text is colored inside every matching
 * entry. Selected-item variants differ only by a pale background. The product template shows the
 * item's image in a small padded frame.
 */
using Plugin.Media;
using GalreNix.Models;
using System.Timers;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.DataControls.ListView;
using Telerik.XamarinForms.DataControls.ListView.Commands;
using Telerik.XamarinForms.Primitives;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Application = Xamarin.Forms.Application;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreditMemoReturnRefundView : ContentView
    {
        /// <summary>
        /// Shared by both selected-item templates so the filter and warehouse selections look
        /// alike.
        /// </summary>
        private static readonly Color SelectedItemBackgroundColor = Color.FromHex("#FFF7DD");
        /// <summary>
        /// Color of the substring that matches the typed search text.
        /// </summary>
        private static readonly Color SearchHighlightColor = Color.FromHex("#429CE3");

        // Selected item of the filter column combo box.
        private DataTemplate CreateFilterColumnSelectedItemTemplate()
        {
            // The lambda runs once per realized item, so each entry gets its own border and label
            // instead of sharing one view that can have only one parent.
            return new DataTemplate(() => new RadBorder
            {
                BorderColor = Color.Transparent,
                BorderThickness = new Thickness(0),
                BackgroundColor = SelectedItemBackgroundColor,
                Content = CreateHighlightLabel("FilterColumnName", comboBox)
            });
        }

        // Drop-down item of the warehouse combo box.
        private DataTemplate CreateWarehouseItemTemplate()
        {
            // No background here, unlike the selected-item template, so drop-down rows stay plain.
            return new DataTemplate(() => new RadBorder
            {
                BorderColor = Color.Transparent,
                BorderThickness = new Thickness(0),
                Content = CreateHighlightLabel("WareHouseName", cmbWarehouse)
            });
        }

        // Selected item of the warehouse combo box.
        private DataTemplate CreateWarehouseSelectedItemTemplate()
        {
            return new DataTemplate(() => new RadBorder
            {
                BorderColor = Color.Transparent,
                BorderThickness = new Thickness(0),
                BackgroundColor = SelectedItemBackgroundColor,
                Content = CreateHighlightLabel("WareHouseName", cmbWarehouse)
            });
        }

        // Product image shown in the item rows.
        private DataTemplate CreateProductImageTemplate()
        {
            return new DataTemplate(() =>
            {
                var imageButton = new ImageButton
                {
                    BackgroundColor = Color.Transparent,
                    WidthRequest = 50,
                    HeightRequest = 50
                };
                // The binding context is the row item, so each button shows that item's own image.
                imageButton.SetBinding(ImageButton.SourceProperty, new Binding("ProductImageFileSource"));

                return new Frame
                {
                    Padding = new Thickness(2, 2, 2, 2),
                    BackgroundColor = Color.Transparent,
                    Content = imageButton
                };
            });
        }

        /// <summary>
        /// textPath names a property on the row item, while searchSource is the combo box supplying
        /// the search text.
        /// </summary>
        private static RadHighlightLabel CreateHighlightLabel(string textPath, object searchSource)
        {
            var label = new RadHighlightLabel
            {
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
                HighlightTextColor = SearchHighlightColor,
                MinimumHeightRequest = 30,
                Padding = new Thickness(10, 6, 0, 6)
            };
            // For example, with "Warehouse A" as the text and "Ware" typed, only "Ware" is drawn
            // in the highlight color.
            label.SetBinding(RadHighlightLabel.UnformattedTextProperty, new Binding(textPath));
            // The explicit source overrides the row's binding context, so the highlight tracks the
            // combo box rather than the item.
            label.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.TwoWay, source: searchSource));
            return label;
        }
    }
}
