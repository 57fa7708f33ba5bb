/*
 * Builds the cell views for two price columns of the credit memo grid and looks up shared
 * resources for them. The price cell shows the row's price text beside a small down-arrow image.
 * Tapping either the row layout or the arrow runs the PricePopupCommand of the grid's own binding
 * context, passing the arrow image as the parameter. The total cell shows the row's total as
 * currency. FindResource looks in this view's resources first and then in the application's
 * resources.
 */
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace GalreNix
{
    public partial class CreditMemoReturnRefundView : ContentView
    {
        /// <summary>
        /// The label expands to fill the row, so the fixed 15x15 arrow sits at the right edge.
        /// </summary>
        private View CreatePriceCellTemplate()
        {
            var priceButtonPopup = new Image
            {
                StyleId = "PriceButtonPopup",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 15d,
                HeightRequest = 15d,
                Margin = new Thickness(0d),
                Source = FindResource("downarrow") as ImageSource
            };

            var priceLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0d
            };

            var layoutTap = new TapGestureRecognizer();
            // The source is grdCreditMemo, so the command comes from the grid's context rather
            // than from the row item that the cell binds to.
            layoutTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.PricePopupCommand", source: grdCreditMemo));
            // The "." path passes the arrow image itself as the parameter, whichever part is
            // tapped.
            layoutTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", source: priceButtonPopup));
            priceLayout.GestureRecognizers.Add(layoutTap);

            var priceLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            priceLabel.SetBinding(Label.TextProperty, "PriceText", BindingMode.TwoWay);
            priceLayout.Children.Add(priceLabel);

            // The arrow gets its own recognizer with the same bindings, so a tap on it raises the
            // same command.
            var imageTap = new TapGestureRecognizer();
            imageTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.PricePopupCommand", source: grdCreditMemo));
            imageTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", source: priceButtonPopup));
            priceButtonPopup.GestureRecognizers.Add(imageTap);

            priceLayout.Children.Add(priceButtonPopup);
            return priceLayout;
        }

        private View CreateTotalPriceCellTemplate()
        {
            var totalPriceLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(2d),
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.Center
            };
            // With "{0:C2}", a total of 12.5 shows as "$12.50" under an en-US culture.
            totalPriceLabel.SetBinding(Label.TextProperty, "TotalPrice", BindingMode.TwoWay, stringFormat: "{0:C2}");
            return totalPriceLabel;
        }

        /// <summary>
        /// Returns null when neither dictionary has the key, so the image Source above is then
        /// null.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return value;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
