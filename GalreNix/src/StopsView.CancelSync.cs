/*
 * Builds two cell templates for the stops list. Each template is a one-cell grid whose background
 * follows the row's SalesOrderStatus through the status color converter. The cancel template holds
 * a white bold button that shows CloseImage, hides once the row is delivered, and sends taps to
 * CancelStopCommand on TStopsListGrid's binding context. The sync template shows the row's
 * SyncStatus as centered white bold text.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class StopsView : ContentView
    {
        private static IValueConverter CreateStatusColorConverter()
        {
            // The converter is used as a markup extension: ProvideValue is called with a null
            // service provider, and its result is cast to IValueConverter.
            return (IValueConverter)((IMarkupExtension)new OrderStatusToColorConverter()).ProvideValue(null);
        }

        private DataTemplate CreateCancelStopTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid();
                // The factory lambda runs once per created cell, so each cell gets its own
                // converter from CreateStatusColorConverter.
                grid.SetBinding(VisualElement.BackgroundColorProperty, new Binding("SalesOrderStatus", converter: CreateStatusColorConverter()));

                var btnCancelStop = new Button
                {
                    StyleId = "btnCancelStop"
                };
                Grid.SetRow(btnCancelStop, 0);
                Grid.SetColumn(btnCancelStop, 0);
                btnCancelStop.SetBinding(Button.TextProperty, new Binding("CloseImage", BindingMode.TwoWay));
                btnCancelStop.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsDelivered", converter: new InverseBoolConverter()));
                btnCancelStop.BackgroundColor = Color.Transparent;
                btnCancelStop.TextColor = Color.White;
                btnCancelStop.FontAttributes = FontAttributes.Bold;
                // The source is TStopsListGrid rather than the row, because the row's binding
                // context is the stop item, which does not carry the command.
                btnCancelStop.SetBinding(Button.CommandProperty, new Binding("BindingContext.CancelStopCommand", source: TStopsListGrid));
                // "." with the button as source passes the Button itself as the command parameter,
                // not the stop item.
                btnCancelStop.SetBinding(Button.CommandParameterProperty, new Binding(".", source: btnCancelStop));

                grid.Children.Add(btnCancelStop);
                return grid;
            });
        }

        private DataTemplate CreateSyncStatusTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid();
                grid.SetBinding(VisualElement.BackgroundColorProperty, new Binding("SalesOrderStatus", converter: CreateStatusColorConverter()));

                var label = new Label();
                Grid.SetRow(label, 0);
                Grid.SetColumn(label, 0);
                label.TextColor = Color.White;
                label.SetBinding(Label.TextProperty, new Binding("SyncStatus"));
                label.FontAttributes = FontAttributes.Bold;
                label.VerticalTextAlignment = TextAlignment.Center;
                label.HorizontalTextAlignment = TextAlignment.Center;

                grid.Children.Add(label);
                return grid;
            });
        }
    }
}
