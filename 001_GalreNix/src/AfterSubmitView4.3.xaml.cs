using Telerik.XamarinForms.Primitives;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AfterSubmitView4 : ContentPage
    {
        private DataTemplate CreateSearchItemTemplate()
        {
            // The factory runs once per realized item, so every entry gets its own label and
            // border.
            return new DataTemplate(() =>
            {
                var label = new RadHighlightLabel
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = Color.Black,
                    HighlightTextColor = Color.FromHex("#429CE3"),
                    MinimumHeightRequest = 30d,
                    Padding = new Thickness(10d, 6d, 0d, 6d)
                };
                // Items are expected to expose Name as the text to match against.
                label.SetBinding(RadHighlightLabel.UnformattedTextProperty, "Name");
                // The highlighted substring follows the combo box's SearchText, so each entry
                // marks the typed text as the user types; scomboBox must exist before the template
                // is first expanded.
                label.SetBinding(RadHighlightLabel.HighlightTextProperty,
                    new Binding("SearchText", BindingMode.TwoWay, source: scomboBox));

                return new RadBorder
                {
                    BorderColor = Color.Transparent,
                    BorderThickness = new Thickness(0d),
                    BackgroundColor = Color.FromHex("#FFF7DD"),
                    Content = label
                };
            });
        }

        private DataTemplate CreateProductImageTemplate()
        {
            return new DataTemplate(() =>
            {
                var imageButton = new ImageButton
                {
                    WidthRequest = 50d,
                    HeightRequest = 50d,
                    BackgroundColor = Color.Transparent
                };
                // Each item must expose ProductImageFileSource; a missing property leaves the
                // picture blank rather than failing.
                imageButton.SetBinding(ImageButton.SourceProperty, "ProductImageFileSource");

                return new Frame
                {
                    Padding = new Thickness(2d, 2d, 2d, 2d),
                    BackgroundColor = Color.Transparent,
                    Content = imageButton
                };
            });
        }

        private DataTemplate CreateProductDescriptionTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new Label
                {
                    Margin = new Thickness(5d),
                    WidthRequest = 250d,
                    FontSize = 13d,
                    TextColor = Color.FromHex("#848484"),
                    LineBreakMode = Device.RuntimePlatform == Device.iOS
                        ? LineBreakMode.CharacterWrap
                        : LineBreakMode.WordWrap,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                label.SetBinding(Label.TextProperty, "ProductDesc", BindingMode.TwoWay);

                // The grid fills the row's height so the label can centre vertically within it.
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                grid.Children.Add(label);
                return grid;
            });
        }
    }
}
