/*
 * Builds the cell templates for the rows of today's delivery orders. Each template makes a padded
 * label bound to one property of the row item. CreateStatusCell then wraps that label in a Grid
 * whose background follows SalesOrderLocalStepStatus, so every cell in a row shows the same status
 * color. The ship date, rep notes and two quantity columns all share this wrapper.
 */
using GalreNix.Models;
using System.Timers;
using Telerik.Windows.Data;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class TodaysOrderForDeliveryView : ContentView
    {
        private static IValueConverter CreateStatusColorConverter()
        {
            // Each call gets a new converter by asking the markup extension for its value, passing
            // no service provider.
            return (IValueConverter)((IMarkupExtension)new OrderStatusToColorConverter()).ProvideValue(null);
        }

        private static Grid CreateStatusCell(Label label)
        {
            var grid = new Grid { VerticalOptions = LayoutOptions.FillAndExpand };
            // The binding has no source, so it resolves against the cell's BindingContext, the
            // same row item the label is bound to.
            grid.SetBinding(VisualElement.BackgroundColorProperty,
                new Binding("SalesOrderLocalStepStatus", converter: CreateStatusColorConverter()));
            grid.Children.Add(label);
            return grid;
        }

        private DataTemplate CreateShipDateCellTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new Label
                {
                    Padding = new Thickness(5),
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                // Shows the date as a two-digit month, two-digit day and four-digit year, joined
                // by dashes.
                label.SetBinding(Label.TextProperty, new Binding("ShipDate", stringFormat: "{0:MM-dd-yyyy}"));
                // The grid defines no rows or columns, so row 0 and column 0 are its only cell.
                Grid.SetRow(label, 0);
                Grid.SetColumn(label, 0);
                return CreateStatusCell(label);
            });
        }

        private DataTemplate CreateRepNotesCellTemplate()
        {
            return new DataTemplate(() =>
            {
                // The fixed 200 width together with word wrap makes long notes wrap onto more
                // lines instead of widening the column.
                var label = new Label
                {
                    Padding = new Thickness(5),
                    WidthRequest = 200,
                    LineBreakMode = LineBreakMode.WordWrap,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                label.SetBinding(Label.TextProperty, new Binding("RepNotes", BindingMode.TwoWay));
                return CreateStatusCell(label);
            });
        }

        private DataTemplate CreateItemNumberCellTemplate()
        {
            return CreateQuantityCellTemplate("ItemNumber");
        }

        private DataTemplate CreateItemNumberTruckQtyCellTemplate()
        {
            return CreateQuantityCellTemplate("ItemNumberTruckQty");
        }

        /// <summary>
        /// Both item number columns use this template, and only the bound property path differs.
        /// </summary>
        private static DataTemplate CreateQuantityCellTemplate(string path)
        {
            return new DataTemplate(() =>
            {
                var label = new Label
                {
                    Padding = new Thickness(5),
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.End
                };
                // Formats to two decimals after a leading space, so 3.456 shows as " 3.46" and 5
                // as " 5.00", aligned right.
                label.SetBinding(Label.TextProperty, new Binding(path, stringFormat: " {0:F2}"));
                Grid.SetRow(label, 0);
                Grid.SetColumn(label, 0);
                return CreateStatusCell(label);
            });
        }
    }
}
