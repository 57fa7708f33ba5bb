/*
 * Builds the cell templates for the order grid's total, gross total, sync status, selection and
 * customer name columns. Each method returns a DataTemplate whose factory lambda runs for each
 * cell the grid creates, so every cell gets its own layout, label and converter instead of sharing
 * views. The total, gross total and sync cells bind their background to the row's
 * SalesOrderLocalStepStatus through OrderStatusToColorConverter, so those cells in one row share a
 * colour, while their text comes from the row item's own properties.
 */
using SQLite;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class TodaysOrderForDeliveryView : ContentView
    {
        private DataTemplate CreateTotalAmountCellTemplate()
        {
            // The lambda does not run here; the DataTemplate calls it whenever a cell needs a
            // view, and the grid then binds that view to the row's item.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // Because the colour is a binding rather than a fixed value, a change to the
                // item's step status can recolour the cell without rebuilding the template.
                grid.SetBinding(VisualElement.BackgroundColorProperty,
                    new Binding("SalesOrderLocalStepStatus", converter: new OrderStatusToColorConverter()));

                var label = new Label
                {
                    Padding = new Thickness(5),
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.End
                };
                // C2 formats the value as currency with two decimals in the current culture; for
                // example, 1234.5 shows as $1,234.50 under en-US.
                label.SetBinding(Label.TextProperty, new Binding("TotalAmount", stringFormat: "{0:C2}"));
                // Row 0 and column 0 are the grid defaults, so these calls only make the placement
                // explicit; the sync status label relies on the defaults instead.
                Grid.SetRow(label, 0);
                Grid.SetColumn(label, 0);

                grid.Children.Add(label);
                return grid;
            });
        }

        private DataTemplate CreateGrossTotalCellTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                grid.SetBinding(VisualElement.BackgroundColorProperty,
                    new Binding("SalesOrderLocalStepStatus", converter: new OrderStatusToColorConverter()));

                var label = new Label
                {
                    Padding = new Thickness(5),
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.End
                };
                // Uses the same currency format and end alignment as the total cell, so the two
                // amount columns line up with matching precision.
                label.SetBinding(Label.TextProperty, new Binding("GrossTotal", stringFormat: "{0:C2}"));
                Grid.SetRow(label, 0);
                Grid.SetColumn(label, 0);

                grid.Children.Add(label);
                return grid;
            });
        }

        private DataTemplate CreateSyncStatusCellTemplate()
        {
            return new DataTemplate(() =>
            {
                // The 40 height is only a request; with FillAndExpand the grid can still stretch
                // to a row made taller by other cells.
                var grid = new Grid
                {
                    HeightRequest = 40,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                grid.SetBinding(VisualElement.BackgroundColorProperty,
                    new Binding("SalesOrderLocalStepStatus", converter: new OrderStatusToColorConverter()));

                var label = new Label
                {
                    Padding = new Thickness(5),
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center
                };
                label.SetBinding(Label.TextProperty, new Binding("SyncStatus"));

                grid.Children.Add(label);
                return grid;
            });
        }

        private DataTemplate CreateSelectionCellTemplate()
        {
            return new DataTemplate(() =>
            {
                var stack = new StackLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 0
                };

                var checkBox = new CheckBox
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Color = Color.DarkBlue
                };
                // TwoWay writes each tick back to the item's IsChecked, so the selection is kept
                // on the row item rather than in the checkbox view.
                checkBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsChecked", BindingMode.TwoWay));

                stack.Children.Add(checkBox);
                return stack;
            });
        }

        private DataTemplate CreateCustomerNameCellTemplate()
        {
            return new DataTemplate(() =>
            {
                // The customer's cell takes the row's status colour like the address and PO number
                // cells, around the wrapping grey name.
                var grid = CreateStatusCellGrid();
                var stack = new StackLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 0
                };

                var label = new Label
                {
                    Padding = new Thickness(5),
                    WidthRequest = 150,
                    TextColor = Color.FromRgb(132, 132, 132),
                    LineBreakMode = LineBreakMode.WordWrap,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                label.SetBinding(Label.TextProperty, new Binding("CustomerName", BindingMode.TwoWay));

                stack.Children.Add(label);
                grid.Children.Add(stack);
                return grid;
            });
        }
    }
}
