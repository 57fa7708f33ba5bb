/*
 * Builds the price cell for one order row: a grid holding a horizontal row with the selected price
 * text and a small down-arrow image. Row data comes from the cell's binding context, while the tap
 * command comes from TOrderGridNew's binding context, with the arrow image passed as the command
 * parameter.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class NewOrderTemp2 : ContentPage
    {
        // Row content of the price column: selected price with a drop-down arrow.
        private object LoadPriceCellTemplate()
        {
            var cellGrid = new Grid();
            // Each call creates its own name scope, so every cell can register "PriceButtonPopup"
            // without clashing with other rows.
            var nameScope = new NameScope();
            NameScope.SetNameScope(cellGrid, nameScope);

            var priceLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontSize = 12
            };
            var priceButtonPopup = new SoundImageA19
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 15,
                HeightRequest = 15,
                Margin = new Thickness(2)
            };
            ((INameScope)nameScope).RegisterName("PriceButtonPopup", priceButtonPopup);
            // An existing StyleId is kept; the name is only a fallback.
            if (priceButtonPopup.StyleId == null)
            {
                priceButtonPopup.StyleId = "PriceButtonPopup";
            }

            cellGrid.SetBinding(VisualElement.BackgroundColorProperty, "TruckQtyColor");

            var priceLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0
            };

            var layoutTap = new TapGestureRecognizer();
            // The path starts at BindingContext on TOrderGridNew, not on the row item, so the
            // command is found there. The "." binding on the image passes the image element
            // itself.
            layoutTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SaveCommandPrice", source: TOrderGridNew));
            layoutTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", source: priceButtonPopup));
            priceLayout.GestureRecognizers.Add(layoutTap);

            priceLabel.SetBinding(Label.TextProperty, "SelectedPrice.DisplayPriceText");
            priceLabel.SetBinding(Label.TextColorProperty, new Binding("SelectedPrice.IsCustomerPrice", converter: new CustomerPriceToColorConverter()));
            priceLayout.Children.Add(priceLabel);

            object downArrow;
            // The page's resources are searched first, then the application's. If neither has
            // "downarrow", Source ends up null; a non-ImageSource value makes the cast throw.
            if (!Resources.TryGetValue("downarrow", out downArrow) && Application.Current != null)
            {
                Application.Current.Resources.TryGetValue("downarrow", out downArrow);
            }
            priceButtonPopup.Source = (ImageSource)downArrow;

            // The image gets its own recognizer with the same command and parameter as the
            // surrounding row.
            var imageTap = new TapGestureRecognizer();
            imageTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SaveCommandPrice", source: TOrderGridNew));
            imageTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", source: priceButtonPopup));
            priceButtonPopup.GestureRecognizers.Add(imageTap);
            priceLayout.Children.Add(priceButtonPopup);

            cellGrid.Children.Add(priceLayout);
            return cellGrid;
        }
    }
}
