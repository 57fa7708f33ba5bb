using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace GalreNix
{
    public partial class AfterSubmitView4 : ContentPage
    {
        private sealed partial class PriceTemplateLoader
        {
            internal object LoadDataTemplate()
            {
                var priceStack = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0,
                    Margin = new Thickness(2)
                };
                var priceButtonPopup = new SoundImageA19();

                var nameScope = new NameScope();
                NameScope.SetNameScope(priceStack, nameScope);
                ((INameScope)nameScope).RegisterName("PriceButtonPopup", priceButtonPopup);
                if (priceButtonPopup.StyleId == null)
                {
                    priceButtonPopup.StyleId = "PriceButtonPopup";
                }

                var stackTap = new TapGestureRecognizer();
                stackTap.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.SaveCommandPrice", source: FindByName(nameScope, "TOrderGridNew2")));
                stackTap.SetBinding(TapGestureRecognizer.CommandParameterProperty,
                    new Binding(".", source: FindByName(nameScope, "PriceButtonPopup")));
                priceStack.GestureRecognizers.Add(stackTap);

                var priceLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.StartAndExpand
                };
                priceLabel.SetBinding(Label.TextProperty, "SelectedPrice.DisplayPriceText");
                priceLabel.FontSize = 12;
                priceStack.Children.Add(priceLabel);

                priceButtonPopup.HorizontalOptions = LayoutOptions.End;
                priceButtonPopup.VerticalOptions = LayoutOptions.Center;
                priceButtonPopup.WidthRequest = 15;
                priceButtonPopup.HeightRequest = 15;
                priceButtonPopup.Margin = new Thickness(0);
                priceButtonPopup.Source = (ImageSource)FindResource("downarrow");

                var popupTap = new TapGestureRecognizer();
                popupTap.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.SaveCommandPrice", source: FindByName(nameScope, "TOrderGridNew2")));
                popupTap.SetBinding(TapGestureRecognizer.CommandParameterProperty,
                    new Binding(".", source: FindByName(nameScope, "PriceButtonPopup")));
                priceButtonPopup.GestureRecognizers.Add(popupTap);
                priceStack.Children.Add(priceButtonPopup);

                return priceStack;
            }

            private object FindByName(INameScope localScope, string name)
            {
                var found = localScope.FindByName(name);
                if (found != null)
                {
                    return found;
                }
                foreach (var parent in parentValues.OfType<BindableObject>())
                {
                    found = NameScope.GetNameScope(parent)?.FindByName(name);
                    if (found != null)
                    {
                        return found;
                    }
                }
                return null;
            }

            private object FindResource(string key)
            {
                foreach (var element in parentValues.OfType<VisualElement>())
                {
                    if (element.Resources != null && element.Resources.TryGetValue(key, out var value))
                    {
                        return value;
                    }
                }
                var appResources = Application.Current?.Resources;
                if (appResources != null && appResources.TryGetValue(key, out var appValue))
                {
                    return appValue;
                }
                return null;
            }
        }
    }
}
