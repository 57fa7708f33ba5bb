/*
 * Builds the cell views for the package, case quantity, unit quantity, price and unit price
 * columns of the order data grid. Each method returns a new Grid whose background binds to
 * TruckQtyColor, so all five cells of a row share one highlight colour, and places a single bound
 * control inside it. No binding sets a Source, so each resolves against the BindingContext that
 * the returned view receives.
 */
using GalreNix.CustomControls;
using System;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class NewOrderTemp2 : ContentPage
    {
        object LoadPackageCell()
        {
            // FillAndExpand stretches the grid to the full cell height, so the bound background
            // colour covers the whole cell and not just the label.
            var rootGrid = new Grid { VerticalOptions = LayoutOptions.FillAndExpand };
            rootGrid.SetBinding(VisualElement.BackgroundColorProperty, new Binding { Path = "TruckQtyColor" });
            var label = new Label
            {
                FontSize = 12,
                Margin = 5,
                TextColor = Color.FromHex("#848484"),
                LineBreakMode = LineBreakMode.WordWrap,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Start
            };
            // Word wrapping lets a long package description grow the row height rather than being
            // cut off.
            label.SetBinding(Label.TextProperty, new Binding { Path = "Package" });
            rootGrid.Children.Add(label);
            return rootGrid;
        }

        object LoadCaseQtyCell()
        {
            var rootGrid = new Grid
            {
                Margin = 2,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            rootGrid.SetBinding(VisualElement.BackgroundColorProperty, new Binding { Path = "TruckQtyColor" });

            var stepper = new CustomStepperNewOrderCase();
            // The format adds a leading space and two decimals, so a CaseQty of 3 shows as "
            // 3.00".
            stepper.SetBinding(CustomStepperNewOrderCase.TextProperty, new Binding { Path = "CaseQty", StringFormat = @" {0:F2}" });


            rootGrid.Children.Add(stepper);

            return rootGrid;
        }

        object LoadUnitQtyCell()
        {
            var rootGrid = new Grid { Margin = 4 };
            rootGrid.SetBinding(VisualElement.BackgroundColorProperty, new Binding { Path = "TruckQtyColor" });

            var stepper = new CustomStepperNewOrderUnit();
            // Uses the same format as the case stepper, so a UnitQty of 12.5 shows as " 12.50".
            stepper.SetBinding(CustomStepperNewOrderUnit.TextProperty, new Binding { Path = "UnitQty", StringFormat = @" {0:F2}" });

            rootGrid.Children.Add(stepper);

            return rootGrid;
        }

        object LoadPriceCell()
        {
            var rootGrid = new Grid { Margin = 4 };
            rootGrid.SetBinding(VisualElement.BackgroundColorProperty, new Binding { Path = "TruckQtyColor" });

            CustomDecimalPrice txtCustomPrice = new CustomDecimalPrice()
            {
                StyleId = "txtCustomPrice",
                VerticalOptions = LayoutOptions.Center,
            };
            // Unlike the quantity steppers, this format has no leading space, so a Price of 4.5
            // shows as "4.50".
            txtCustomPrice.SetBinding(CustomDecimalPrice.TextProperty, new Binding { Path = "Price", StringFormat = @"{0:F2}" });


            rootGrid.Children.Add(txtCustomPrice);

            return rootGrid;
        }

        object LoadUnitPriceCell()
        {
            var rootGrid = new Grid();
            rootGrid.SetBinding(VisualElement.BackgroundColorProperty, new Binding { Path = "TruckQtyColor" });

            Label labelUnitPrice1 = new Label()
            {
                StyleId = "labelUnitPrice1",
                HorizontalOptions = LayoutOptions.Fill,
                TextColor = Color.FromHex("#000000"),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start,
            };

            var span = new Span();
            span.FontSize = 12;
            // C2 formats with the current culture's currency symbol and two decimals, so 4.5 shows
            // as " $4.50" under en-US.
            span.SetBinding(Span.TextProperty, new Binding { Path = "UnitPrice", StringFormat = @" {0:C2}" });
            span.FontAttributes = FontAttributes.Bold;
            FormattedString formattedstring = new FormattedString();
            formattedstring.Spans.Add(span);

            labelUnitPrice1.FormattedText = formattedstring;

            rootGrid.Children.Add(labelUnitPrice1);

            return rootGrid;
        }
    }
}
