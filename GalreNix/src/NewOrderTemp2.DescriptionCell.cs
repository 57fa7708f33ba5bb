/*
 * Builds the view for a product-description cell: a one-row grid holding a grey label bound to
 * ProductDesc. Tapping the label runs ProductInfoCommand, which is taken from TOrderGridNew's
 * binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Telerik.XamarinForms.Primitives;
using GalreNix.CustomControls;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.DataControls.ListView;
using Plugin.Media;

namespace GalreNix
{
    public partial class NewOrderTemp2 : ContentPage
    {
        private object LoadProductDescriptionTemplate()
        {
            var grid = new Grid
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Fill
            };
            // The path is resolved against the row's data item, so each row can carry its own
            // background colour.
            grid.SetBinding(VisualElement.BackgroundColorProperty, "TruckQtyColor");
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // On iOS the text wraps by character, and on other platforms by word.
            var lblDes = new Label
            {
                StyleId = "lblDes",
                Margin = new Thickness(5),
                WidthRequest = 250,
                TextColor = Color.FromRgb(132, 132, 132),
                LineBreakMode = Device.RuntimePlatform == Device.iOS ? LineBreakMode.CharacterWrap : LineBreakMode.WordWrap,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                FontSize = 13
            };
            Grid.SetRow(lblDes, 0);
            lblDes.SetBinding(Label.TextProperty, "ProductDesc");

            var tapGesture = new TapGestureRecognizer();
            // The source is the grid control, so the command comes from the page-level context
            // rather than the row item.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ProductInfoCommand", source: TOrderGridNew));
            // "." binds the parameter to the Label object itself, not to a property value.
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", source: lblDes));
            lblDes.GestureRecognizers.Add(tapGesture);

            grid.Children.Add(lblDes);
            return grid;
        }
    }
}
