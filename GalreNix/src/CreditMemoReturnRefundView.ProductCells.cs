/*
 * Builds the cell templates for a product grid in this view. Each method returns a DataTemplate
 * whose factory creates new controls for every cell and binds them by name to the row's
 * Description, Quantity, AvailableQty or PrefVendorRefFullName property. Only the quantity cell
 * writes back to the row. FindTextMargin gives the available-quantity label its margin, looking in
 * the view's resources first and then the application's.
 */
using GalreNix.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Telerik.XamarinForms.DataGrid;

namespace GalreNix
{
    public partial class CreditMemoReturnRefundView : ContentView
    {
        /// <summary>
        /// Static so every description label shares one grey.
        /// </summary>
        private static readonly Color DescriptionTextColor = Color.FromHex("#848484");

        private DataTemplate CreateDescriptionCellTemplate()
        {
            // The factory runs once per cell, so no two cells share a label or layout.
            return new DataTemplate(() =>
            {
                var layout = new StackLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 0d,
                    Padding = new Thickness(0d, 2d)
                };

                var label = new Label
                {
                    Margin = new Thickness(5d, 5d, 10d, 5d),
                    WidthRequest = 250d,
                    TextColor = DescriptionTextColor,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                // OneWay binding, because the description is shown but never edited here.
                label.SetBinding(Label.TextProperty, new Binding("Description", BindingMode.OneWay));

                // iOS wraps by character and Android and UWP wrap by word. On any other platform
                // the label keeps its default line break mode.
                switch (Device.RuntimePlatform)
                {
                    case Device.iOS:
                        label.LineBreakMode = LineBreakMode.CharacterWrap;
                        break;
                    case Device.Android:
                    case Device.UWP:
                        label.LineBreakMode = LineBreakMode.WordWrap;
                        break;
                }

                layout.Children.Add(label);
                return layout;
            });
        }

        private DataTemplate CreateQuantityCellTemplate()
        {
            return new DataTemplate(() =>
            {
                // The grid centres the stepper inside the cell.
                var grid = new Grid
                {
                    Margin = new Thickness(2d),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.Center
                };

                var stepper = new CustomStepperCreditMemoAddProduct
                {
                    HeightRequest = 35d
                };
                // TwoWay binding: the stepper's edits are the quantity the product is added with.
                // The format pads a leading space and rounds to two decimals, so 3 shows as "
                // 3.00".
                stepper.SetBinding(CustomStepperCreditMemoAddProduct.TextProperty, new Binding("Quantity", BindingMode.TwoWay, stringFormat: " {0:F2}"));

                grid.Children.Add(stepper);
                return grid;
            });
        }

        private DataTemplate CreateAvailableQtyCellTemplate()
        {
            return new DataTemplate(() =>
            {
                // FindTextMargin runs each time a cell is built, not once when the template is
                // created.
                var label = new Label
                {
                    HorizontalTextAlignment = TextAlignment.End,
                    VerticalTextAlignment = TextAlignment.Center,
                    Margin = FindTextMargin()
                };
                // With F2, a value of 1.5 shows as "1.50". Unlike the quantity stepper, there is
                // no leading space.
                label.SetBinding(Label.TextProperty, new Binding("AvailableQty", stringFormat: "{0:F2}"));
                return label;
            });
        }

        private DataTemplate CreatePreferredVendorCellTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new Label
                {
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center
                };
                // No format string is given, so the vendor name is shown as it is.
                label.SetBinding(Label.TextProperty, new Binding("PrefVendorRefFullName"));
                return label;
            });
        }

        private Thickness FindTextMargin()
        {
            // If the view defines textMargin, its value overrides the application-wide one. In
            // either case the cast fails if the stored value isn't a Thickness.
            if (Resources != null && Resources.TryGetValue("textMargin", out var value))
            {
                return (Thickness)value;
            }
            return (Thickness)Application.Current.Resources["textMargin"];
        }
    }
}
