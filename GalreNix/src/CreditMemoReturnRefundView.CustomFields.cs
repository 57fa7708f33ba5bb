/*
 * Builds the row template for the product custom field list. Each row shows an item's
 * ProductCustomFieldName in a label inside a fixed-height stack, and tapping the row runs a
 * command taken from the list's view model.
 */
using Xamarin.Forms;

namespace GalreNix
{
    public partial class CreditMemoReturnRefundView : ContentView
    {
        private DataTemplate CreateProductCustomFieldTemplate()
        {
            // The lambda creates new controls each time the template creates content, so rows
            // never share a label, gesture or stack.
            return new DataTemplate(() =>
            {
                var lblField = new Label
                {
                    Margin = new Thickness(10.0, 5.0),
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                lblField.SetBinding(Label.TextProperty, "ProductCustomFieldName");

                var tapGesture = new TapGestureRecognizer();
                // The row's BindingContext is its item, so the command is looked up on
                // rDGProductCustomFieldList's BindingContext instead.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.ProductCustomFieldListItemTapCommand", source: rDGProductCustomFieldList));
                // Binding "." with the label as source passes the Label control itself, not its
                // text.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty,
                    new Binding(".", source: lblField));

                var stack = new StackLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0.0, 2.0),
                    Spacing = 0.0,
                    HeightRequest = 30.0
                };
                // With the gesture on the stack, a tap anywhere in the 30-unit row counts, not
                // just on the text.
                stack.GestureRecognizers.Add(tapGesture);
                stack.Children.Add(lblField);
                return stack;
            });
        }
    }
}
