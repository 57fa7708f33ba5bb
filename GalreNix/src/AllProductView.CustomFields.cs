/*
 * Builds the row template for a product custom field list: each row is a horizontal layout holding
 * one label that shows the item's ProductCustomFieldName. A tap anywhere on the row runs a command
 * taken from rDGProductCustomFieldList's binding context, with the row's label passed as the
 * command parameter.
 */
using Plugin.Media;
using Plugin.Media.Abstractions;
using GalreNix.Models;
using Telerik.XamarinForms.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class AllProductView : ContentView
    {
        private DataTemplate CreateProductCustomFieldItemTemplate()
        {
            // The factory runs once per displayed row, so each row gets its own layout, label and
            // gesture recognizer.
            return new DataTemplate(() =>
            {
                var itemLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0, 2),
                    Spacing = 0,
                    HeightRequest = 30
                };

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
                // The source is the list control, so the command resolves against the list's
                // BindingContext rather than the row's item.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.ProductCustomFieldListItemTapCommand", source: rDGProductCustomFieldList));
                // Path "." on source lblField passes the Label element itself, not the bound item.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty,
                    new Binding(".", source: lblField));
                // The recognizer sits on the whole row layout rather than the label.
                itemLayout.GestureRecognizers.Add(tapGesture);

                itemLayout.Children.Add(lblField);
                return itemLayout;
            });
        }
    }
}
