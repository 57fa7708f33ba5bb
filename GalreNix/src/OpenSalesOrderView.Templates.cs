/*
 * Three static factories each return a DataTemplate that builds a Grid holding one opaque gray,
 * start-aligned, wrapping Label with a 5-unit margin. Each Label is bound one-way to a single
 * property of the item it displays: Product_Name, Product_Description or BackQtyResposeNote. The
 * property names are plain strings resolved against whatever BindingContext the host assigns, so
 * nothing here checks that the item actually has them.
 */
namespace GalreNix
{
    using Xamarin.Essentials;
    using Telerik.XamarinForms.DataGrid;
    using Xamarin.Forms.Xaml;
    using Xamarin.Forms;
    
    using GalreNix.CustomControls;
    using System.Web;


    public partial class OpenSalesOrderView : ContentView
    {

        private static DataTemplate CreateProductNameTemplate()
        {
            // The lambda runs each time the template is inflated, so every cell gets its own Label
            // and Grid instead of sharing one view.
            return new DataTemplate(() =>
            {
                var label = new Label
                {
                    Margin=new Thickness(5,5,5,5),
                    WidthRequest=250,
                    TextColor = new Color(0.5176470875740051,0.5176470875740051,0.5176470875740051,1),
                    LineBreakMode=LineBreakMode.WordWrap,
                    VerticalOptions=LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment=(TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Start")
                };
                // OneWay means text flows from the item to the label only; if the item lacks this
                // property the binding does not throw and the text stays unset.
                label.SetBinding(Label.TextProperty, new Binding("Product_Name", BindingMode.OneWay));

                return new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Children =
                    {
                        label
                    }
                };
            });
        }

        private static DataTemplate CreateProductDescriptionTemplate()
        {
            return new DataTemplate(() =>
            {
                // On iOS, CharacterWrap may break inside a word, so a long unbroken description
                // wraps within the 250 width instead of overflowing; other platforms break at word
                // boundaries.
                var label = new Label
                {
                    Margin=new Thickness(5,5,5,5),
                    WidthRequest=250,
                    TextColor = new Color(0.5176470875740051,0.5176470875740051,0.5176470875740051,1),
                    LineBreakMode = Device.RuntimePlatform == Device.iOS
                        ? LineBreakMode.CharacterWrap
                        : LineBreakMode.WordWrap,
                    HorizontalTextAlignment=(TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Start"),
                    VerticalOptions=LayoutOptions.FillAndExpand,
                    FontSize =13
                };
                // Row 0 is the only row defined below.
                Grid.SetRow(label, 0);
                label.SetBinding(Label.TextProperty, new Binding("Product_Description", BindingMode.OneWay));

                return new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.Fill,
                    RowDefinitions =
                    {
                        new RowDefinition
                        {
                            // An Auto row takes the label's measured height, so a description that
                            // wraps to several lines makes the row taller instead of being
                            // clipped.
                            Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto")
                        }
                    },
                    Children =
                    {
                        label
                    }
                };
            });
        }

        private static DataTemplate CreateBackOrderNoteTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new Label
                {
                    Margin=new Thickness(5,5,5,5),
                    WidthRequest=100,
                    TextColor = new Color(0.5176470875740051,0.5176470875740051,0.5176470875740051,1),
                    LineBreakMode=LineBreakMode.WordWrap,
                    VerticalOptions=LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment=(TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Start")
                };
                // The binding path must match the item's property name exactly, spelling included,
                // or the note never appears; this label is 100 wide, narrower than the 250 used in
                // the other two templates.
                label.SetBinding(Label.TextProperty, new Binding("BackQtyResposeNote", BindingMode.OneWay));

                return new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Children =
                    {
                        label
                    }
                };
            });
        }
    }

}
