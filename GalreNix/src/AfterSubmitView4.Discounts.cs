/*
 * Builds the data templates for the two discount columns, each making a right-aligned 12-point
 * label bound to one item property and shown with a leading space and two decimals.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix {
    public partial class AfterSubmitView4 : ContentPage {

        private DataTemplate CreateDiscountTemplate () {
            // The F2 format turns a bound 0.5 into " 0.50".
            return new DataTemplate (() => CreateAmountLabel ("Discount", " {0:F2}"));
        }

        private DataTemplate CreateDiscountAmountTemplate () {
            // C2 shows the amount as currency with two decimals, using the current culture's
            // currency format.
            return new DataTemplate (() => CreateAmountLabel ("DiscountAmount", " {0:C2}"));
        }

        private Label CreateAmountLabel (string path, string stringFormat) {
            var label = new Label {
                VerticalOptions = LayoutOptions.Center,
                FontSize = 12,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.Center
            };
            label.SetBinding (Label.TextProperty, new Binding (path, stringFormat: stringFormat));
            Grid.SetRow (label, 0);
            Grid.SetColumn (label, 0);
            // The cast requires the "textMargin" resource to hold a Thickness.
            label.Margin = (Thickness)FindStaticResource ("textMargin");
            return label;
        }
    }
}
