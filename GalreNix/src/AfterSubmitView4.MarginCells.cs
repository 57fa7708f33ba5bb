/*
 * Builds the cell templates for an order grid, one static factory per column, each returning a
 * DataTemplate whose lambda constructs a new view tree for every cell. The case quantity, package
 * and unit price cells bind to the row item's CaseQty, Package and UnitPrice properties. The cost
 * and margin cells both go through CreateFixedValueTemplate and show constant text.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class AfterSubmitView4 : ContentPage
    {
        private static DataTemplate CreateCaseQtyTemplate()
        {
            // The lambda runs once for each cell the template creates, so every row gets its own
            // stepper and layout.
            return new DataTemplate(() =>
            {
                var stepper = new CustomStepperNewOrderCase
                {
                    VerticalOptions = LayoutOptions.Center
                };
                // TwoWay lets values entered through the stepper flow back into CaseQty. The
                // format gives two decimals with a leading space, so 3 shows as " 3.00".
                stepper.SetBinding(CustomStepperNewOrderCase.TextProperty,
                    new Binding("CaseQty", BindingMode.TwoWay, stringFormat: " {0:F2}"));

                var layout = new StackLayout
                {
                    VerticalOptions = LayoutOptions.Center
                };
                layout.Children.Add(stepper);
                return layout;
            });
        }

        private static DataTemplate CreatePackageTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    ColumnSpacing = 0d,
                    RowSpacing = 0d
                };
                // The single star column stretches across the cell, which lets the centered label
                // center within the full width.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var label = new Label
                {
                    HorizontalTextAlignment = TextAlignment.Center
                };
                label.SetBinding(Label.TextProperty, "Package");

                grid.Children.Add(label, 0, 0);
                return grid;
            });
        }

        private static DataTemplate CreateUnitPriceTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid();
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(32d) });

                var span = new Span();
                // The binding sits on the Span, not on Label.Text, and uses the same format, so
                // 12.5 shows as " 12.50".
                span.SetBinding(Span.TextProperty, new Binding("UnitPrice", stringFormat: " {0:F2}"));

                var formattedText = new FormattedString();
                formattedText.Spans.Add(span);

                var labelUnitPrice1 = new Label
                {
                    StyleId = "labelUnitPrice1",
                    HorizontalTextAlignment = TextAlignment.End,
                    HorizontalOptions = LayoutOptions.Fill,
                    TextColor = Color.Black,
                    FormattedText = formattedText
                };

                grid.Children.Add(labelUnitPrice1, 0, 0);
                return grid;
            });
        }

        private static DataTemplate CreateCostTemplate()
        {
            return CreateFixedValueTemplate("1.99");
        }

        private static DataTemplate CreateMarginTemplate()
        {
            return CreateFixedValueTemplate("53.9%");
        }

        /// <summary>
        /// The text is captured by the closure and is not bound to the row item, so every cell
        /// built from the returned template shows the same string.
        /// </summary>
        private static DataTemplate CreateFixedValueTemplate(string text)
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid();
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30d) });

                var label = new Label
                {
                    Text = text,
                    HorizontalTextAlignment = TextAlignment.End
                };

                grid.Children.Add(label, 0, 0);
                return grid;
            });
        }
    }
}
