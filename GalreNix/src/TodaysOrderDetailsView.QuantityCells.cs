/*
 * Builds the cell templates for two quantity columns of the order list. Each template creates a
 * grid whose background colour comes from the row's TruckQtyStatus through
 * TruckQtyStatusToColorConverter. The picked-quantity cell shows PickedQuantity beside an info
 * image, and tapping the image runs PickedQtyInfoCommand. The found-quantity cell holds a
 * CustomStepperTruck that shows QuantityFound. Image resources are looked up on the page first and
 * then on the application.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class TodaysOrderDetailsView : ContentPage
    {
        DataTemplate CreatePickedQuantityTemplate()
        {
            // The factory runs once for each cell it creates, so every row gets its own controls
            // and converter instance.
            return new DataTemplate(() =>
            {
                var grid = new Grid();
                grid.SetBinding(VisualElement.BackgroundColorProperty,
                    new Binding("TruckQtyStatus", converter: new TruckQtyStatusToColorConverter()));

                var stack = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(5, 0),
                    HorizontalOptions = LayoutOptions.End
                };

                var imgPickedQty = new Image
                {
                    StyleId = "imgPickedQty",
                    WidthRequest = 20,
                    HeightRequest = 20,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    Source = (ImageSource)FindStaticResource("information"),
                    BackgroundColor = Color.Transparent
                };

                var tap = new TapGestureRecognizer();
                // The cell's BindingContext is the row item, so the command is read from
                // listView's BindingContext instead.
                tap.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.PickedQtyInfoCommand", source: listView));
                // The parameter is the tapped Image itself, not the row data. The Image inherits
                // the row item as its BindingContext, so the handler can reach the row from it.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty,
                    new Binding(".", source: imgPickedQty));
                imgPickedQty.GestureRecognizers.Add(tap);
                stack.Children.Add(imgPickedQty);

                var label = new Label
                {
                    Padding = new Thickness(5),
                    TextColor = Color.Black,
                    LineBreakMode = LineBreakMode.WordWrap,
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.End,
                    VerticalTextAlignment = TextAlignment.Center
                };
                // F2 always shows two decimals, so 3 displays as "3.00".
                label.SetBinding(Label.TextProperty, new Binding("PickedQuantity", stringFormat: "{0:F2}"));
                stack.Children.Add(label);

                grid.Children.Add(stack);
                return grid;
            });
        }

        DataTemplate CreateQuantityFoundTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Margin = new Thickness(2)
                };
                grid.SetBinding(VisualElement.BackgroundColorProperty,
                    new Binding("TruckQtyStatus", converter: new TruckQtyStatusToColorConverter()));

                var stepper = new CustomStepperTruck();
                // QuantityFound is bound to the stepper's Text with the same two-decimal format as
                // the picked column.
                stepper.SetBinding(CustomStepperTruck.TextProperty, new Binding("QuantityFound", stringFormat: "{0:F2}"));

                grid.Children.Add(stepper);
                return grid;
            });
        }

        object FindStaticResource(string key)
        {
            // Page Resources may be null, so it is checked before the lookup. If the key is
            // missing here too, the application indexer below throws.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
