/*
 * Builds a list-row template in which each item shows as one gray label with its
 * ClientOrderNumber, wrapped within a 150-unit width.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalreNix;

namespace GalreNix
{
    public partial class TodaysOrderForDeliveryView : ContentView
    {
        public DataTemplate LoadDataTemplate()
        {
            // The factory runs for each row, so every item gets its own layout and label.
            return new DataTemplate(() =>
            {

                var stackLayout = new StackLayout { VerticalOptions = LayoutOptions.FillAndExpand, Spacing = 0 };
                var ClientOrderNumberLabel = new Label() { WidthRequest = 150, Padding = 5, TextColor = Color.FromHex("848484"), VerticalOptions = LayoutOptions.CenterAndExpand, LineBreakMode = LineBreakMode.WordWrap, VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Start };
                // The path resolves against each row's item, which must expose ClientOrderNumber.
                ClientOrderNumberLabel.SetBinding(Label.TextProperty, new Binding("ClientOrderNumber", BindingMode.OneWay));
                stackLayout.Children.Add(ClientOrderNumberLabel);

               return stackLayout;
            });
        }
    }
}
