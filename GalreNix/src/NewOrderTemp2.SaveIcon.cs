/*
 * Builds the data template for a save column: each cell is a grid tinted by the item's
 * TruckQtyColor, holding a small save image that shows only when IsSave is true. Tapping the image
 * runs SaveCommand from the binding context of the element named TOrderGridNew.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class NewOrderTemp2 : ContentPage
    {
        private DataTemplate CreateSaveOrderGuideItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var cellGrid = new Grid();
                cellGrid.SetBinding(VisualElement.BackgroundColorProperty, new Binding("TruckQtyColor"));

                var stackLayout = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    WidthRequest = 30,
                    HeightRequest = 50,
                    Spacing = 0
                };

                object saveIcon;
                // The page's own resources are checked first, then the application's; if neither
                // holds "save", saveIcon stays null and the image has no source.
                if (!Resources.TryGetValue("save", out saveIcon) && Application.Current != null)
                {
                    Application.Current.Resources.TryGetValue("save", out saveIcon);
                }

                var saveOrderGuideItem = new SoundImageA19
                {
                    StyleId = "SaveOrderGuideItem",
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill,
                    WidthRequest = 25,
                    HeightRequest = 20,
                    Margin = new Thickness(0),
                    Source = saveIcon as ImageSource
                };
                saveOrderGuideItem.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSave"));

                var saveTap = new TapGestureRecognizer();
                // The command comes from the named element's binding context, not from the row
                // item.
                saveTap.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.SaveCommand", source: this.FindByName<object>("TOrderGridNew")));
                // The "." path with an explicit source passes the image view itself as the
                // parameter, so the command receives the tapped view rather than the row item.
                saveTap.SetBinding(TapGestureRecognizer.CommandParameterProperty,
                    new Binding(".", source: saveOrderGuideItem));
                saveOrderGuideItem.GestureRecognizers.Add(saveTap);

                stackLayout.Children.Add(saveOrderGuideItem);
                cellGrid.Children.Add(stackLayout);
                return cellGrid;
            });
        }
    }
}
