/*
 * Sets up the page's startup state and builds its list item templates in code. The constructor
 * marks the shared globals as scanning, and shows the home label only when a main route is
 * selected. Text typed into the search bar is copied into the globals. Note rows are bordered
 * highlight labels whose highlighted text follows the combo box's SearchText, and the selected
 * template adds a pale background. Truck image rows place the product image in a grid whose color
 * comes from the item's quantity status.
 */
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Primitives;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class DeliveryListView : ContentPage
    {
        public DeliveryListView()
        {
            InitializeComponent();
            _globals.IsScanning = true;
            lblHome.IsVisible = _globals.IsMainRouteSelected;
        }

        private void SearchBar_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            _globals.SearchText = e.NewTextValue;
        }

        private DataTemplate CreateNoteItemTemplate()
        {
            return new DataTemplate(() => CreateNoteBorder(null));
        }

        private DataTemplate CreateSelectedNoteItemTemplate()
        {
            return new DataTemplate(() => CreateNoteBorder(Color.FromHex("#FFF7DD")));
        }

        /// <summary>
        /// Passing null keeps the border's default background, so the plain and selected note
        /// templates differ only in this color.
        /// </summary>
        private RadBorder CreateNoteBorder(Color? backgroundColor)
        {
            var label = new RadHighlightLabel
            {
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
                HighlightTextColor = Color.FromHex("#429CE3"),
                MinimumHeightRequest = 30,
                Padding = new Thickness(10, 6, 0, 6)
            };
            label.SetBinding(RadHighlightLabel.UnformattedTextProperty, "Note");
            // The highlight is bound one way to comboBox's SearchText, so matches of the current
            // search text are marked inside each note. comboBox is read each time a row is built.
            label.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.OneWay, source: comboBox));

            var border = new RadBorder
            {
                BorderColor = Color.Transparent,
                BorderThickness = new Thickness(0),
                Content = label
            };
            if (backgroundColor.HasValue)
            {
                border.BackgroundColor = backgroundColor.Value;
            }
            return border;
        }

        private DataTemplate CreateTruckItemImageTemplate()
        {
            return new DataTemplate(() =>
            {
                var itemOGImage = new Image
                {
                    StyleId = "ItemOGImage",
                    HeightRequest = 45,
                    WidthRequest = 45,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center
                };
                itemOGImage.SetBinding(Image.SourceProperty, "ProductImage");

                var grid = new Grid();
                // The converter turns TruckQtyStatus into the tile's background color, so a status
                // change recolors the area behind the 45 by 45 image.
                grid.SetBinding(VisualElement.BackgroundColorProperty, new Binding("TruckQtyStatus", converter: new TruckQtyStatusToColorConverter()));
                grid.Children.Add(itemOGImage);
                return grid;
            });
        }
    }
}
