/*
 * Builds the cell templates for the order grid: two currency amount cells and two centred status
 * cells. Each factory starts from CreateColoredCell for the status-driven background, then adds
 * one label bound to the given property path. The templates are static, but each time one is used
 * its lambda builds a fresh grid and label.
 */
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Media;

namespace GalreNix
{
    public partial class TruckLoadingView : ContentView
    {
        // Cell templates of the order grid; every cell takes its background colour from the order's local step status.
        private static readonly DataTemplate TotalAmountCellTemplate =
            new DataTemplate(() => CreateAmountCell("TotalAmount", new Thickness(3d, 5d)));

        /// <summary>
        /// GrossTotal pads all sides by 5, while TotalAmount pads 3 horizontally and 5 vertically.
        /// </summary>
        private static readonly DataTemplate GrossTotalCellTemplate =
            new DataTemplate(() => CreateAmountCell("GrossTotal", new Thickness(5d)));

        private static readonly DataTemplate SyncStatusCellTemplate =
            new DataTemplate(() => CreateStatusCell("SyncStatus"));

        private static readonly DataTemplate PickingStatusCellTemplate =
            new DataTemplate(() => CreateStatusCell("PickingStatus"));

        private static Grid CreateColoredCell()
        {
            var grid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // The binding names no source, so it resolves against the cell's BindingContext, the
            // order shown in that row.
            grid.SetBinding(VisualElement.BackgroundColorProperty,
                new Binding("SalesOrderLocalStepStatus", converter: new OrderStatusToColorConverter()));
            return grid;
        }

        private static Grid CreateAmountCell(string path, Thickness padding)
        {
            var grid = CreateColoredCell();

            var label = new Label
            {
                Padding = padding,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.End
            };
            // C2 formats as currency with two decimals in the current culture, so 12.5 shows as
            // $12.50 under en-US.
            label.SetBinding(Label.TextProperty, new Binding(path, stringFormat: "{0:C2}"));
            Grid.SetRow(label, 0);
            Grid.SetColumn(label, 0);

            grid.Children.Add(label);
            return grid;
        }

        private static Grid CreateStatusCell(string path)
        {
            var grid = CreateColoredCell();
            // Status cells get a fixed 40 height; amount cells size to their label.
            grid.HeightRequest = 40d;

            var label = new Label
            {
                Padding = new Thickness(5d),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            // With no string format, the bound value's ToString text is shown.
            label.SetBinding(Label.TextProperty, new Binding(path));

            grid.Children.Add(label);
            return grid;
        }
    }
}
