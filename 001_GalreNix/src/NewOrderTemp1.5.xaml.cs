using Newtonsoft.Json;
using GalreNix.Services;
using Telerik.XamarinForms.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewOrderTemp1 : ContentPage
    {
        public NewOrderTemp1()
        {
            InitializeComponent();
        }

        private DataTemplate CreatePriceTemplate()
        {
            return new DataTemplate(() =>
            {
                var layout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0
                };

                var priceButtonPopup = new SoundImageA19
                {
                    StyleId = "PriceButtonPopup",
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = 15,
                    HeightRequest = 15,
                    Margin = new Thickness(0)
                };

                // A new recognizer is built for each view rather than shared, so the row and the
                // arrow each hold their own; both send the same command and parameter.
                TapGestureRecognizer CreatePriceTap()
                {
                    var tap = new TapGestureRecognizer();
                    // The cell's binding context is the row item, so the command is read from the
                    // grid's context instead.
                    tap.SetBinding(TapGestureRecognizer.CommandProperty,
                        new Binding("BindingContext.SaveCommandPrice", source: TOrderGridNew));
                    // The parameter is always the arrow view, even when the tap lands on the label
                    // or the gap.
                    tap.SetBinding(TapGestureRecognizer.CommandParameterProperty,
                        new Binding(".", source: priceButtonPopup));
                    return tap;
                }

                layout.GestureRecognizers.Add(CreatePriceTap());

                var priceLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.StartAndExpand
                };
                priceLabel.SetBinding(Label.TextProperty, "SelectedPrice.DisplayPriceText");
                layout.Children.Add(priceLabel);

                object arrow;
                // Page resources take precedence over application ones; if neither holds the key,
                // the application lookup throws.
                if (!Resources.TryGetValue("downarrow", out arrow))
                {
                    arrow = Application.Current.Resources["downarrow"];
                }
                // The cast fails if the resource is not an ImageSource.
                priceButtonPopup.Source = (ImageSource)arrow;
                priceButtonPopup.GestureRecognizers.Add(CreatePriceTap());
                layout.Children.Add(priceButtonPopup);

                return layout;
            });
        }
    }
}
