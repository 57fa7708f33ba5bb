/*
 * Builds the cell views for the order grid's columns. Each nested class's LoadDataTemplate creates
 * a new view on every call, binds it to a property of the row's binding context and returns it as
 * object. Quantity is an editable stepper, available quantity and preferred vendor are read-only
 * labels, and product info is a button. Only the product info template reads the page through
 * root.
 */
using Telerik.XamarinForms.Input;
using Xamarin.Forms;

namespace GalreNix
{
    public partial class NewOrderTemp2 : ContentPage
    {
        private sealed class QuantityCellTemplate
        {
            internal object LoadDataTemplate()
            {
                Grid grid = new Grid
                {
                    Margin = new Thickness(2d),
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                CustomStepperAddProductCase customStepperAddProductCase = new CustomStepperAddProductCase();
                // Two-way, so stepper edits write back to the row's Quantity; F2 shows a value of
                // 3 as "3.00".
                customStepperAddProductCase.SetBinding(CustomStepperAddProductCase.TextProperty,
                    new Binding("Quantity", BindingMode.TwoWay, stringFormat: "{0:F2}"));
                grid.Children.Add(customStepperAddProductCase);
                return grid;
            }
        }

        private sealed class AvailableQuantityCellTemplate
        {
            internal object LoadDataTemplate()
            {
                Label label = new Label
                {
                    HorizontalTextAlignment = TextAlignment.End,
                    VerticalTextAlignment = TextAlignment.Center,
                    Margin = new Thickness(5d)
                };
                // No mode is given, so the label's default one-way mode applies; an AvailableQty
                // of 12.5 displays as "12.50".
                label.SetBinding(Label.TextProperty, new Binding("AvailableQty", stringFormat: "{0:F2}"));
                return label;
            }
        }

        private sealed class PreferredVendorCellTemplate
        {
            internal object LoadDataTemplate()
            {
                Label label = new Label
                {
                    Margin = new Thickness(5d),
                    FontSize = 12d,
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Start
                };
                label.SetBinding(Label.TextProperty, new Binding("PrefVendorRefFullName"));
                return label;
            }
        }

        private sealed class ProductInfoCellTemplate
        {
            /// <summary>
            /// Must be assigned before LoadDataTemplate runs, because the command binding
            /// dereferences root.productGridFromPriceList.
            /// </summary>
            internal NewOrderTemp2 root;

            internal object LoadDataTemplate()
            {
                Grid grid = new Grid
                {
                    Margin = new Thickness(4d, 2d, 4d, 2d),
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                RadButton radButton = new RadButton
                {
                    StyleId = "priceListproductinfo",
                    HorizontalOptions = LayoutOptions.Start,
                    Text = "Product Info",
                    BackgroundColor = new Color(1d, 1d, 1d, 0.20000000298023224),
                    WidthRequest = 95d,
                    BorderColor = Color.Gray,
                    BorderWidth = 1d,
                    HeightRequest = 35d,
                    CornerRadius = 5
                };
                // The path is resolved against the price-list grid's BindingContext rather than
                // the row item, so every row's button binds the same ProductInfoCommand.
                radButton.SetBinding(Button.CommandProperty,
                    new Binding("BindingContext.ProductInfoCommand", source: root.productGridFromPriceList));
                // The "." path with the button as source passes the button itself as the
                // parameter, so the command can reach the row item through the button's
                // BindingContext.
                radButton.SetBinding(Button.CommandParameterProperty, new Binding(".", source: radButton));
                grid.Children.Add(radButton);
                return grid;
            }
        }
    }
}
