/*
 * Builds the cell views for the truck-loading grid: a checkbox cell bound to IsChecked, and
 * wrapped text cells bound to CustomerName, ClientOrderNumber and ShipMethod. Each nested template
 * class exposes LoadDataTemplate, and the text templates all delegate to CreateTextCell, so their
 * styling changes in one place. Binding paths resolve against the cell's BindingContext.
 */
namespace GalreNix
{
    using Xamarin.Forms;

    public partial class TruckLoadingView : ContentView
    {
        /// <summary>
        /// Static, so every text cell shares the same gray.
        /// </summary>
        private static readonly Color CellTextColor = Color.FromRgb(132, 132, 132);

        // Builds a grid cell holding a read-only style label bound to the given path
        private static View CreateTextCell(string bindingPath)
        {
            // The fixed 150 width with word wrap makes long values grow the cell taller rather
            // than wider.
            var label = new Label
            {
                Padding = new Thickness(5),
                WidthRequest = 150,
                TextColor = CellTextColor,
                LineBreakMode = LineBreakMode.WordWrap,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start
            };
            label.SetBinding(Label.TextProperty, new Binding(bindingPath, BindingMode.TwoWay));

            // The wrapper fills the row height, so the label's CenterAndExpand centers it
            // vertically within the row.
            return new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                Children = { label }
            };
        }

        private sealed class CheckedCellTemplate
        {
            /// <summary>
            /// Builds a new view on each call, so no two rows share a control.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var checkBox = new CheckBox
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Color = Color.DarkBlue
                };
                // TwoWay, so ticking the box writes back to the row item's IsChecked.
                checkBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsChecked", BindingMode.TwoWay));

                return new StackLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 0,
                    Children = { checkBox }
                };
            }
        }

        private sealed class CustomerNameCellTemplate
        {
            internal object LoadDataTemplate()
            {
                return CreateTextCell("CustomerName");
            }
        }

        private sealed class ClientOrderNumberCellTemplate
        {
            internal object LoadDataTemplate()
            {
                return CreateTextCell("ClientOrderNumber");
            }
        }

        private sealed class ShipMethodCellTemplate
        {
            internal object LoadDataTemplate()
            {
                return CreateTextCell("ShipMethod");
            }
        }
    }
}
