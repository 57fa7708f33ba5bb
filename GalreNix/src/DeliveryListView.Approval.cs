/*
 * Builds the code-defined templates for the delivery list: an approval cell for the order-guide
 * grid, and two label item templates that show a row's price-code text and sales-tax text. Each
 * template wraps a factory, so every call produces fresh views bound to whichever item the control
 * assigns. The approval button gets its colour through FindResource, which checks the page's
 * resources before the application's.
 */
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.DataGrid.Commands;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class DeliveryListView : ContentPage
    {
        private DataTemplate CreateApproveCellTemplate()
        {
            // The factory runs for each cell the grid realises, so rows never share a grid or
            // button instance.
            return new DataTemplate(() =>
            {
                var grid = new Grid();
                // The cell background follows the row's TruckQtyStatus through the converter, so
                // the colour updates when that property changes.
                grid.SetBinding(VisualElement.BackgroundColorProperty,
                    new Binding("TruckQtyStatus", converter: new TruckQtyStatusToColorConverter()));

                var btnApprove = new RadButton
                {
                    StyleId = "btnApprove",
                    HeightRequest = 35,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalContentAlignment = TextAlignment.Center,
                    HorizontalContentAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    BorderThickness = new Thickness(2),
                    CornerRadius = 6,
                    BackgroundColor = (Color)FindResource("GreenColorBtn"),
                    TextColor = Color.White,
                    WidthRequest = 110
                };
                btnApprove.SetBinding(VisualElement.IsEnabledProperty, "ApproveBackgroundColor");
                btnApprove.SetBinding(Button.TextProperty, "ApproveText");
                // The cell's binding context is the row item, so the command is read from
                // dgOrderGuideItems' BindingContext instead, reaching the grid's shared context.
                btnApprove.SetBinding(Button.CommandProperty,
                    new Binding("BindingContext.ApproveCommand", source: dgOrderGuideItems));
                // Passing the button itself lets the command handler read the button's
                // BindingContext to learn which row was approved.
                btnApprove.SetBinding(Button.CommandParameterProperty,
                    new Binding(".", source: btnApprove));

                grid.Children.Add(btnApprove);
                return grid;
            });
        }

        private DataTemplate CreatePriceCodeItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new Label();
                label.SetBinding(Label.TextProperty, "PriceCodeWithPrice");

                var stack = new StackLayout
                {
                    Padding = new Thickness(5, 5),
                    VerticalOptions = LayoutOptions.Center
                };
                stack.Children.Add(label);

                // The label is wrapped in a ViewCell because the template must return a cell
                // rather than a bare view.
                return new ViewCell { View = stack };
            });
        }

        private DataTemplate CreateSalesTaxItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new Label();
                label.SetBinding(Label.TextProperty, "SalesTaxDisplay");

                var stack = new StackLayout
                {
                    Padding = new Thickness(5, 5),
                    VerticalOptions = LayoutOptions.Center
                };
                stack.Children.Add(label);

                return new ViewCell { View = stack };
            });
        }

        private object FindResource(string key)
        {
            // Page-level entries win over application-level ones with the same key; when the page
            // has no match, the application dictionary's indexer is used.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
