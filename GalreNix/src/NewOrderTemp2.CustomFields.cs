/*
 * Builds the cell template for the product custom field grid: each row is a 30-unit-high stack
 * holding a label bound to the item's ProductCustomFieldName, and tapping the row runs a command
 * taken from the grid's binding context.
 */
using Newtonsoft.Json;
using GalreNix.CustomControls;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.DataGrid.Commands;
using Telerik.XamarinForms.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class NewOrderTemp2 : ContentPage
    {
        private DataTemplate CreateProductCustomFieldTemplate()
        {
            // The factory runs once per realized cell, so each row gets its own label and gesture
            // instance.
            return new DataTemplate(() =>
            {
                var lblField = new Label
                {
                    Margin = new Thickness(5, 5),
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                lblField.SetBinding(Label.TextProperty, "ProductCustomFieldName");

                var tapGesture = new TapGestureRecognizer();
                // The source is the grid, not the row, so the command comes from the grid's
                // BindingContext rather than from the row item.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.ProductCustomFieldListItemTapCommand", source: rDGProductCustomFieldList));
                // The parameter is the Label itself, so the handler must read the Label's
                // BindingContext to get the tapped item.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty,
                    new Binding(".", source: lblField));

                var layout = new StackLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0, 2),
                    Spacing = 0,
                    HeightRequest = 30
                };
                // The gesture is attached to the stack rather than the label, so taps anywhere
                // inside the stack trigger it.
                layout.GestureRecognizers.Add(tapGesture);
                layout.Children.Add(lblField);
                return layout;
            });
        }
    }
}
