/*
 * Builds two DataTemplates whose factories create a small Grid for each item, with controls bound
 * to the item's CaseQty, UnitQty, Price and UnitPrice properties. Each Grid gets its own
 * NameScope, so names registered in one row never clash with another. Quantity and price bindings
 * are two-way with two-decimal text, so edits flow back to the bound item, while the unit price is
 * only displayed.
 */
using System;
using GalreNix;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using GalreNix.Models;
using Telerik.XamarinForms.DataGrid;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Essentials;

namespace GalreNix
{	
	public partial class NewOrderTemp1 : ContentPage
	{
		// Row template with the case and unit quantity steppers.
		private DataTemplate CreateQuantityTemplate()
		{
			// The lambda runs once for each created row, so every row gets its own control
			// instances rather than sharing one set.
			return new DataTemplate(() =>
			{
				var grid = new Grid
				{
					HorizontalOptions = LayoutOptions.Fill,
					RowSpacing = 1d
				};
				// A fresh NameScope per grid keeps any names inside this row separate from every
				// other row.
				NameScope.SetNameScope(grid, new NameScope());

				// Row 0 holds the case quantity and row 1 the unit quantity; column 0 is a fixed
				// 10-wide strip for the letters, column 1 takes the remaining width.
				grid.RowDefinitions.Add(new RowDefinition { Height = 32 });
				grid.RowDefinitions.Add(new RowDefinition { Height = 32 });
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
				// Two-way binding writes stepper changes back to CaseQty; " {0:F2}" shows a value
				// of 3 as " 3.00".
				caseStepper.SetBinding(CustomStepperNewOrderCase.TextProperty,
					new Binding("CaseQty", BindingMode.TwoWay, stringFormat: " {0:F2}"));
				grid.Children.Add(caseStepper);

				var unitStepper = new CustomStepperNewOrderUnit();
				Grid.SetRow(unitStepper, 1);
				Grid.SetColumn(unitStepper, 1);
				unitStepper.SetBinding(CustomStepperNewOrderUnit.TextProperty,
					new Binding("UnitQty", BindingMode.TwoWay, stringFormat: " {0:F2}"));
				grid.Children.Add(unitStepper);

				return grid;
			});
		}

		// Row template with the editable price and the unit price.
		private DataTemplate CreatePriceTemplate()
		{
			return new DataTemplate(() =>
			{
				var grid = new Grid
				{
					RowSpacing = 1d
				};
				// Kept in a variable so both controls below can be registered in it and looked up
				// by name within this row.
				var nameScope = new NameScope();
				NameScope.SetNameScope(grid, nameScope);

				// A single 70-wide column stacks the price editor above the unit price label.
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 70 });
				grid.RowDefinitions.Add(new RowDefinition { Height = 32 });
				grid.RowDefinitions.Add(new RowDefinition { Height = 30 });

				var txtCustomPrice = new CustomDecimalPrice();
				((INameScope)nameScope).RegisterName("txtCustomPrice", txtCustomPrice);
				// StyleId is set to the registered name only when it is still unset.
				if (txtCustomPrice.StyleId == null)
				{
					txtCustomPrice.StyleId = "txtCustomPrice";
				}
				Grid.SetRow(txtCustomPrice, 0);
				Grid.SetColumn(txtCustomPrice, 0);
				txtCustomPrice.SetBinding(CustomDecimalPrice.TextProperty,
					new Binding("Price", BindingMode.TwoWay, stringFormat: " {0:F2}"));
				grid.Children.Add(txtCustomPrice);

				var labelUnitPrice1 = new Label
				{
					HorizontalTextAlignment = TextAlignment.End,
					HorizontalOptions = LayoutOptions.Fill,
					TextColor = Color.Black,
					VerticalTextAlignment = TextAlignment.Center
				};
				((INameScope)nameScope).RegisterName("labelUnitPrice1", labelUnitPrice1);
				if (labelUnitPrice1.StyleId == null)
				{
					labelUnitPrice1.StyleId = "labelUnitPrice1";
				}
				Grid.SetRow(labelUnitPrice1, 1);
				Grid.SetColumn(labelUnitPrice1, 0);

				var unitPriceSpan = new Span();
				// With no mode given, Span.Text uses its default one-way binding; "C2" formats
				// UnitPrice as currency with two decimals in the current culture.
				unitPriceSpan.SetBinding(Span.TextProperty, new Binding("UnitPrice", stringFormat: " {0:C2}"));
				var formattedText = new FormattedString();
				formattedText.Spans.Add(unitPriceSpan);
				labelUnitPrice1.FormattedText = formattedText;
				grid.Children.Add(labelUnitPrice1);

				return grid;
			});
		}
	}
}
