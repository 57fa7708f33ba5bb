/*
 * Builds item templates for the page's combo boxes, each item a highlight label in a borderless
 * border that shows one property of the bound item and highlights text matching the owning combo
 * box's search text. The notes templates highlight against the comboBox field, the selected
 * variant adding a fixed background, while the names template finds its combo box by name.
 */
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalreNix.CustomControls;
using Telerik.XamarinForms.Primitives;
using Telerik.XamarinForms.Input;
using Xamarin.Essentials;

namespace GalreNix
{
    public partial class TodaysOrderDetailsView : ContentPage
    {
        #region COMBOBOX ITEM TEMPLATES
        private DataTemplate CreateNotesItemTemplate()
        {
            return new DataTemplate(() => CreateHighlightItem("Note", comboBox));
        }

        private DataTemplate CreateSelectedNotesItemTemplate()
        {
            return new DataTemplate(() =>
            {
                RadBorder border = CreateHighlightItem("Note", comboBox);
                // Each template call builds a new border, so this color affects only selected
                // items.
                border.BackgroundColor = Color.FromHex("#FFF7DD");
                return border;
            });
        }

        private DataTemplate CreateNamesItemTemplate()
        {
            // The lookup sits inside the lambda, so it runs each time an item view is created.
            return new DataTemplate(() => CreateHighlightItem("Name", this.FindByName<RadComboBox>("dcomboBox")));
        }

        private RadBorder CreateHighlightItem(string textPath, RadComboBox searchSource)
        {
            RadHighlightLabel label = new RadHighlightLabel();
            label.SetBinding(RadHighlightLabel.UnformattedTextProperty, textPath);
            // The explicit source makes this binding read the combo box instead of the item's
            // binding context.
            label.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.OneWay, source: searchSource));
            label.VerticalTextAlignment = TextAlignment.Center;
            label.TextColor = Color.Black;
            label.HighlightTextColor = Color.FromHex("#429CE3");
            label.MinimumHeightRequest = 30;
            label.Padding = new Thickness(10, 6, 0, 6);

            RadBorder border = new RadBorder();
            border.BorderColor = Color.Transparent;
            border.BorderThickness = new Thickness(0);
            border.Content = label;
            return border;
        }
        #endregion
    }


}
