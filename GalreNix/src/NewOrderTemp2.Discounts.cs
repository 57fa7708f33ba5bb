/*
 * Builds the data-grid cell templates for the discount columns. Both properties call one shared
 * factory and differ only in the bound property and format string. Each cell is a right-aligned
 * label inside a grid whose background binds to the row's TruckQtyColor.
 */
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;

namespace GalreNix
{
    public partial class NewOrderTemp2 : ContentPage
    {
        private DataTemplate DiscountCellTemplate
        {
            // F2 formats the bound value as a plain number with two decimals, so 5 shows as "
            // 5.00", keeping the leading space.
            get { return CreateAmountCellTemplate("Discount", " {0:F2}"); }
        }

        private DataTemplate DiscountAmountCellTemplate
        {
            // C2 formats with the current culture's currency symbol and two decimals.
            get { return CreateAmountCellTemplate("DiscountAmount", " {0:C2}"); }
        }

        private DataTemplate CreateAmountCellTemplate(string path, string stringFormat)
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid();
                grid.SetBinding(VisualElement.BackgroundColorProperty, "TruckQtyColor");

                var label = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.End,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontSize = 12
                };
                label.SetBinding(Label.TextProperty, new Binding(path, stringFormat: stringFormat));
                Grid.SetRow(label, 0);
                Grid.SetColumn(label, 0);
                // The margin is set only when the resource exists and is a Thickness; otherwise
                // the label keeps its default margin.
                if (FindResource("textMargin") is Thickness margin)
                {
                    label.Margin = margin;
                }

                grid.Children.Add(label);
                return grid;
            });
        }

        private object FindResource(string key)
        {
            object value;
            // Page resources are checked before application resources, so a page-level key wins.
            // Null is returned when neither has the key.
            if (Resources != null && Resources.TryGetValue(key, out value))
            {
                return value;
            }
            if (Application.Current != null && Application.Current.Resources != null
                && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }
            return null;
        }
    }
}
