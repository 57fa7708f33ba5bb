/*
 * Builds the rows shown in a Telerik combo box's drop-down list. Each row is a highlight label
 * that shows the item's Name and marks any part matching the combo box's current SearchText. The
 * label sits inside a border with no visible edge, which can carry a background colour.
 */
#pragma warning disable RECS0165 // Asynchronous methods should return a Task instead of void
using System.Threading.Tasks;
using Telerik.XamarinForms.DataControls.ListView;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
#pragma warning restore RECS0165 // Asynchronous methods should return a Task instead of void

namespace GalreNix
{
    public partial class TruckInventoryView : ContentView
    {
        /// <summary>
        /// Colour of the part of the name that matches the search text.
        /// </summary>
        static readonly Color HighlightColor = Color.FromHex("#429CE3");
        static readonly Color SelectedItemBackgroundColor = Color.FromHex("#FFF7DD");

        // Drop-down row showing the item's name with the combo box's search text highlighted.
        View CreateHighlightItem(RadComboBox searchSource, Color backgroundColor)
        {
            var label = new RadHighlightLabel
            {
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
                HighlightTextColor = HighlightColor,
                MinimumHeightRequest = 30d,
                Padding = new Thickness(10d, 6d, 0d, 6d)
            };
            // Has no explicit source, so it binds to the row's data item, which must expose a Name
            // property.
            label.SetBinding(RadHighlightLabel.UnformattedTextProperty, new Binding("Name"));
            // Uses the combo box as its source, so the highlight follows the text as it is typed;
            // OneWay means the label never writes back to SearchText.
            label.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.OneWay, source: searchSource));

            // A transparent edge of zero thickness leaves the border acting only as a background
            // layer behind the label.
            var border = new RadBorder
            {
                BorderColor = Color.Transparent,
                BorderThickness = new Thickness(0d),
                Content = label
            };
            // Color.Default means the caller passed no colour, so the border's own background is
            // left unset.
            if (backgroundColor != Color.Default)
                border.BackgroundColor = backgroundColor;

            return border;
        }
    }
}
