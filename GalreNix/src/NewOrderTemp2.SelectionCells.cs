/*
 * Builds the row templates for the order page's product grid: a sales tax text row, a centered
 * checkbox column and a SKU label column. Each method returns a DataTemplate whose factory creates
 * new views for every row, so bindings resolve against that row's item. The checkbox writes its
 * state back to the item and also calls the page's CheckedChanged handler, while tapping a SKU
 * runs the view model's ProductInfoCommand through productGrid.
 */
using Newtonsoft.Json;
using GalreNix.Models;
using Xamarin.Forms;

namespace GalreNix
{
    public partial class NewOrderTemp2 : ContentPage
    {
        /// <summary>
        /// Backing field for ViewModel; the property raises no change notification, so assigning it
        /// does not refresh any binding.
        /// </summary>
        NewOrderViewModel _viewModel;

        public NewOrderViewModel ViewModel
        {
            get { return _viewModel; }
            set { _viewModel = value; }
        }
        DataTemplate CreateSalesTaxTemplate()
        {
            return new DataTemplate(() =>
            {
                var salesTaxLabel = new Label();
                // Text comes from SalesTaxDisplay on the row's item, with no converter or format
                // applied here.
                salesTaxLabel.SetBinding(Label.TextProperty, "SalesTaxDisplay");

                var layout = new StackLayout
                {
                    Padding = new Thickness(5, 5),
                    VerticalOptions = LayoutOptions.Center
                };
                layout.Children.Add(salesTaxLabel);

                // Only this template wraps its layout in a ViewCell; the other two return the
                // StackLayout itself.
                return new ViewCell { View = layout };
            });
        }

        DataTemplate CreateSelectionTemplate()
        {
            return new DataTemplate(() =>
            {
                var layout = new StackLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 0,
                    Padding = new Thickness(0, 2)
                };

                var checkBox = new CheckBox();
                checkBox.SetBinding(CheckBox.IsCheckedProperty, "IsChecked", BindingMode.TwoWay);
                // Because IsChecked is bound, this handler also runs when a row item with
                // IsChecked true is bound to the cell, not only on user taps.
                checkBox.CheckedChanged += CheckBox_CheckedChanged;
                checkBox.HorizontalOptions = LayoutOptions.Center;
                checkBox.VerticalOptions = LayoutOptions.Center;
                checkBox.Color = Color.DarkBlue;

                layout.Children.Add(checkBox);
                return layout;
            });
        }

        DataTemplate CreateSkuTemplate()
        {
            return new DataTemplate(() =>
            {
                var layout = new StackLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 0,
                    Padding = new Thickness(0, 2)
                };

                var skuLabel = new Label
                {
                    StyleId = "lblPSku",
                    Margin = new Thickness(5),
                    WidthRequest = 120
                };
                skuLabel.SetBinding(Label.TextProperty, "Sku", BindingMode.TwoWay);
                skuLabel.FontSize = 12;
                skuLabel.TextColor = Color.FromRgb(132, 132, 132);
                // With WidthRequest fixed at 120, long SKUs wrap onto more lines instead of
                // widening the column.
                skuLabel.LineBreakMode = LineBreakMode.WordWrap;
                skuLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
                skuLabel.VerticalTextAlignment = TextAlignment.Center;
                skuLabel.HorizontalTextAlignment = TextAlignment.Start;

                var skuTap = new TapGestureRecognizer();
                // The row's BindingContext is the product item, so the command is looked up on the
                // grid's BindingContext, the page's NewOrderViewModel, via the productGrid source.
                skuTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ProductInfoCommand", source: productGrid));
                // The "." path on skuLabel makes the parameter the Label itself, so the command
                // must read the product from that label's BindingContext.
                skuTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", source: skuLabel));
                skuLabel.GestureRecognizers.Add(skuTap);

                layout.Children.Add(skuLabel);
                return layout;
            });
        }
        
    }
}
