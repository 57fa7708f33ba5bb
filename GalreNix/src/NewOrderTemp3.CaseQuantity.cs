/*
 * Builds the cell templates for a filter column, a product image and a case quantity. Each method
 * returns a DataTemplate whose lambda builds new controls every time a cell is created, and binds
 * them to the row item's properties. The filter template also binds to the page's comboBox, so
 * comboBox must be set before any filter cell is created.
 */
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;

namespace GalreNix
{
    public partial class NewOrderTemp3 : ContentPage
    {
        private DataTemplate CreateFilterColumnTemplate(bool shaded)
        {
            return new DataTemplate(() =>
            {
                var label = new RadHighlightLabel();
                label.SetBinding(RadHighlightLabel.UnformattedTextProperty, "FilterColumnName");
                // The two-way binding to comboBox.SearchText highlights whatever the user has
                // typed wherever it appears inside FilterColumnName.
                label.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.TwoWay, source: comboBox));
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
                // Only shaded templates get the pale fill; unshaded ones keep the border's default
                // background.
                if (shaded)
                {
                    border.BackgroundColor = Color.FromHex("#FFF7DD");
                }
                border.Content = label;
                return border;
            });
        }

        private DataTemplate CreateProductImageTemplate()
        {
            return new DataTemplate(() =>
            {
                var button = new ImageButton
                {
                    WidthRequest = 50,
                    HeightRequest = 50
                };
                button.SetBinding(ImageButton.SourceProperty, "ProductImageFileSource");

                return new Frame
                {
                    Padding = new Thickness(2, 2, 2, 2),
                    Content = button
                };
            });
        }

        private DataTemplate CreateCaseQuantityTemplate()
        {
            return new DataTemplate(() =>
            {
                var stepper = new CustomStepperNewOrderCase
                {
                    VerticalOptions = LayoutOptions.Center
                };
                // The string format applies when the value is shown: a CaseQty of 3 displays as "
                // 3.00" (leading space, two decimals). Because the binding is two-way, edits in
                // the stepper are written back to CaseQty.
                stepper.SetBinding(CustomStepperNewOrderCase.TextProperty, new Binding("CaseQty", BindingMode.TwoWay, stringFormat: " {0:F2}"));
                stepper.HeightRequest = 35;

                // The filling StackLayout gives the 35-high, centred stepper the full cell height
                // to sit in, so it appears vertically centred in the row.
                var layout = new StackLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(2)
                };
                layout.Children.Add(stepper);
                return layout;
            });
        }
    }
}
