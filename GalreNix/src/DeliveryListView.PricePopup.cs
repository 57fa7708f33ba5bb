/*
 * Builds the price column's cell template for the order-guide grid, tinting each cell by the row's
 * TruckQtyStatus and showing its PriceText beside a down-arrow icon. Taps on the row area and on
 * the arrow both run the PriceListPopupCommand found on dgOrderGuideItems' BindingContext, passing
 * the arrow image as the parameter.
 */
using Xamarin.Forms;

namespace GalreNix
{
    public partial class DeliveryListView : ContentPage
    {
        private DataTemplate CreatePriceCellTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid();
                // Colour comes from the row item through the converter, so the whole cell
                // background reflects that row's status.
                grid.SetBinding(VisualElement.BackgroundColorProperty, new Binding("TruckQtyStatus", converter: new TruckQtyStatusToColorConverter()));

                var stack = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0d,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };

                var imgDownarrow = new Image
                {
                    StyleId = "imgDownarrow",
                    HeightRequest = 15d,
                    WidthRequest = 15d,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0d, 2d, 5d, 2d)
                };

                var stackTap = new TapGestureRecognizer();
                // The binding source is the grid, not the row item, so the command resolves on the
                // grid's context while the cell's own context stays the row.
                stackTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.PriceListPopupCommand", source: dgOrderGuideItems));
                // The parameter is the arrow Image element itself, not the row data.
                stackTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", source: imgDownarrow));
                stack.GestureRecognizers.Add(stackTap);

                var priceLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(5d, 2d)
                };
                priceLabel.SetBinding(Label.TextProperty, new Binding("PriceText"));
                stack.Children.Add(priceLabel);

                object downarrow;
                // Page resources win; application resources are searched only when the page lacks
                // the key and an application exists.
                if (!Resources.TryGetValue("downarrow", out downarrow) && Application.Current != null)
                {
                    Application.Current.Resources.TryGetValue("downarrow", out downarrow);
                }
                imgDownarrow.Source = (ImageSource)downarrow;

                var imageTap = new TapGestureRecognizer();
                imageTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.PriceListPopupCommand", source: dgOrderGuideItems));
                // Uses the same command and parameter as the stack's recognizer, so either tap
                // target raises an identical call.
                imageTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", source: imgDownarrow));
                imgDownarrow.GestureRecognizers.Add(imageTap);
                stack.Children.Add(imgDownarrow);

                grid.Children.Add(stack);
                return grid;
            });
        }
    }
}
