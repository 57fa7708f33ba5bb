/*
 * Three static factories that each build a fresh view tree in code and bind it to the current
 * binding context. The quantity grid pairs case and unit steppers with CaseQty and UnitQty. The
 * price grid shows an editable Price above a read-only UnitPrice. The picker offers Prices and
 * tracks SelectedPrice. Each grid gets its own name scope, so named children stay local to that
 * instance.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class AfterSubmitView4 : ContentPage
    {
        private static View CreateQuantityTemplate()
        {
            var grid = new Grid { RowSpacing = 1d };
            // The new scope keeps any name lookups inside this grid, although nothing is
            // registered in it here.
            NameScope.SetNameScope(grid, new NameScope());

            grid.RowDefinitions.Add(new RowDefinition { Height = 32 });
            grid.RowDefinitions.Add(new RowDefinition { Height = 32 });
            // The narrow 10-unit first column holds only the one-letter row labels. The star
            // column gives the steppers all remaining width.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 10 });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var caseLabel = new Label
            {
                Text = "C",
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(caseLabel, 0);
            Grid.SetRow(caseLabel, 0);
            grid.Children.Add(caseLabel);

            var unitLabel = new Label
            {
                Text = "U",
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(unitLabel, 0);
            Grid.SetRow(unitLabel, 1);
            grid.Children.Add(unitLabel);

            var caseStepper = new CustomStepperNewOrderCase();
            Grid.SetRow(caseStepper, 0);
            Grid.SetColumn(caseStepper, 1);
            // The format shows the bound value with a leading space and two decimals, so 3
            // displays as " 3.00". Two-way binding writes stepper changes back to CaseQty.
            caseStepper.SetBinding(CustomStepperNewOrderCase.TextProperty, new Binding("CaseQty", BindingMode.TwoWay, stringFormat: " {0:F2}"));
            grid.Children.Add(caseStepper);

            var unitStepper = new CustomStepperNewOrderUnit();
            Grid.SetRow(unitStepper, 1);
            Grid.SetColumn(unitStepper, 1);
            // Same pattern as the case row, but it binds the second stepper to UnitQty.
            unitStepper.SetBinding(CustomStepperNewOrderUnit.TextProperty, new Binding("UnitQty", BindingMode.TwoWay, stringFormat: " {0:F2}"));
            grid.Children.Add(unitStepper);

            return grid;
        }

        private static View CreatePriceTemplate()
        {
            var grid = new Grid { RowSpacing = 1d };
            var scope = new NameScope();
            // A new scope per call lets every instance register the same names. A shared scope
            // would reject a name registered twice.
            NameScope.SetNameScope(grid, scope);

            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 70 });
            grid.RowDefinitions.Add(new RowDefinition { Height = 32 });

            var txtCustomPrice = new CustomDecimalPrice();
            ((INameScope)scope).RegisterName("txtCustomPrice", txtCustomPrice);
            // StyleId is filled with the name only when nothing has set it already, so an existing
            // value is kept.
            if (txtCustomPrice.StyleId == null)
            {
                txtCustomPrice.StyleId = "txtCustomPrice";
            }
            Grid.SetRow(txtCustomPrice, 0);
            Grid.SetColumn(txtCustomPrice, 0);
            // Two-way binding sends price edits back to Price. The display uses the same " {0:F2}"
            // format as the steppers.
            txtCustomPrice.SetBinding(CustomDecimalPrice.TextProperty, new Binding("Price", BindingMode.TwoWay, stringFormat: " {0:F2}"));
            grid.Children.Add(txtCustomPrice);

            var labelUnitPrice1 = new Label
            {
                HorizontalTextAlignment = TextAlignment.End,
                HorizontalOptions = LayoutOptions.Fill,
                TextColor = Color.Black,
                VerticalTextAlignment = TextAlignment.Center
            };
            ((INameScope)scope).RegisterName("labelUnitPrice1", labelUnitPrice1);
            if (labelUnitPrice1.StyleId == null)
            {
                labelUnitPrice1.StyleId = "labelUnitPrice1";
            }
            Grid.SetRow(labelUnitPrice1, 1);
            Grid.SetColumn(labelUnitPrice1, 0);

            var unitPriceSpan = new Span();
            // This binding uses the default mode, and the span only displays UnitPrice. For
            // example, 1.5 appears as " 1.50".
            unitPriceSpan.SetBinding(Span.TextProperty, new Binding("UnitPrice", stringFormat: " {0:F2}"));
            var formattedText = new FormattedString();
            formattedText.Spans.Add(unitPriceSpan);
            labelUnitPrice1.FormattedText = formattedText;
            grid.Children.Add(labelUnitPrice1);

            return grid;
        }

        private static View CreatePricePickerTemplate()
        {
            var grid = new Grid();
            var scope = new NameScope();
            NameScope.SetNameScope(grid, scope);

            var stack = new StackLayout();

            var myPricePicker = new CustomPicker();
            ((INameScope)scope).RegisterName("myPricePicker", myPricePicker);
            if (myPricePicker.StyleId == null)
            {
                myPricePicker.StyleId = "myPricePicker";
            }
            myPricePicker.HeightRequest = 50d;
            myPricePicker.WidthRequest = 50d;
            // The picker's choices come from the context's Prices collection.
            myPricePicker.SetBinding(Picker.ItemsSourceProperty, new Binding("Prices"));
            myPricePicker.HorizontalOptions = LayoutOptions.Center;
            myPricePicker.VerticalOptions = LayoutOptions.Center;
            // The picker's current choice is bound to SelectedPrice on the same context.
            myPricePicker.SetBinding(Picker.SelectedItemProperty, new Binding("SelectedPrice"));

            stack.Children.Add(myPricePicker);
            grid.Children.Add(stack);

            return grid;
        }
    }
}
