/*
 * Builds two row templates for lists of product custom fields, each a 30-unit-high stack holding
 * one label bound to ProductCustomFieldName. The select variant adds a tap gesture whose command
 * comes from the BindingContext of aDGProductCustomFieldList, not from the row's own item, and it
 * passes the tapped label as the parameter.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class AddtoCartView : ContentView
    {
        private DataTemplate CreateProductCustomFieldTemplate()
        {
            // The factory lambda runs once for each realized row, so every row gets its own label
            // and layout instead of sharing view instances.
            return new DataTemplate(() =>
            {
                var lblField = new Label
                {
                    StyleId = "lblField",
                    Margin = new Thickness(10, 5),
                    FontSize = 13,
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // The path resolves against each row's item, so items need a
                // ProductCustomFieldName property for the label to show text.
                lblField.SetBinding(Label.TextProperty, "ProductCustomFieldName");

                var layout = new StackLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0, 2),
                    Spacing = 0,
                    HeightRequest = 30
                };
                layout.Children.Add(lblField);
                return layout;
            });
        }

        private DataTemplate CreateProductCustomFieldSelectTemplate()
        {
            return new DataTemplate(() =>
            {
                var lblField = new Label
                {
                    StyleId = "lblField",
                    Margin = new Thickness(5, 5),
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                lblField.SetBinding(Label.TextProperty, "ProductCustomFieldName");

                var tapGesture = new TapGestureRecognizer();
                // The source is the field aDGProductCustomFieldList, read when each row is built,
                // so the command is looked up on that control's BindingContext, typically the page
                // model.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.ProductCustomFieldListItemTapCommand", source: aDGProductCustomFieldList));
                // Binding "." with the label as source passes the Label object itself; the handler
                // reaches the row item through that label's BindingContext.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty,
                    new Binding(".", source: lblField));

                var layout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0, 2),
                    Spacing = 0,
                    HeightRequest = 30
                };
                // The gesture sits on the layout, not the label, so a tap anywhere in the row
                // fires the command.
                layout.GestureRecognizers.Add(tapGesture);
                layout.Children.Add(lblField);
                return layout;
            });
        }
    }
}
