/*
 * Builds the per-row cell that shows a row's selected warehouse name followed by a small
 * down-arrow image, on a grid whose background is bound to the row's TruckQtyColor. Tapping either
 * the row or the arrow runs SelectWarehouseCommand from grdCreditMemo's binding context, with the
 * arrow image as the parameter. The arrow's image is looked up in this view's resources first,
 * then in the application's.
 */
using Xamarin.Forms;

namespace GalreNix
{
    public partial class CreditMemoReturnRefundView : ContentView
    {
        /// <summary>
        /// Builds the template that shows the selected warehouse name with a drop-down arrow.
        /// </summary>
        private DataTemplate CreateWarehouseTemplate()
        {
            // The factory runs for each realized cell, so every cell gets its own controls and
            // recognizers, and path bindings resolve against that row's item.
            return new DataTemplate(() =>
            {
                var grid = new Grid();
                grid.SetBinding(VisualElement.BackgroundColorProperty, "TruckQtyColor");

                var stackLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0d
                };

                var warehouseImage = new SoundImageA19
                {
                    StyleId = "wareHousePopup",
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = 15d,
                    HeightRequest = 15d,
                    Margin = new Thickness(2d)
                };

                var stackTap = new TapGestureRecognizer();
                // Sourcing from grdCreditMemo makes the command come from the grid's binding
                // context, not from the row item.
                stackTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SelectWarehouseCommand", source: grdCreditMemo));
                // The "." path binds the image element itself, so the command receives the view
                // rather than row data.
                stackTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", source: warehouseImage));
                stackLayout.GestureRecognizers.Add(stackTap);

                var warehouseLabel = new Label
                {
                    Padding = new Thickness(5d, 0d),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = 12d
                };
                warehouseLabel.SetBinding(Label.TextProperty, "SelectedWarehouse.WareHouseName");
                stackLayout.Children.Add(warehouseLabel);

                // The cast throws if the resource found under this key is not an ImageSource.
                warehouseImage.Source = (ImageSource)GetStaticResource("downarrow");

                var imageTap = new TapGestureRecognizer();
                imageTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SelectWarehouseCommand", source: grdCreditMemo));
                imageTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", source: warehouseImage));
                warehouseImage.GestureRecognizers.Add(imageTap);

                stackLayout.Children.Add(warehouseImage);
                grid.Children.Add(stackLayout);
                return grid;
            });
        }

        private object GetStaticResource(string key)
        {
            // A local match wins; otherwise the application indexer is used, which throws when the
            // key is absent there too.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            return Application.Current.Resources[key];
        }
    }
}
