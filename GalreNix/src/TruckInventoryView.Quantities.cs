/*
 * Builds two list cell templates in code: one shows the picked quantity next to an information
 * icon, the other an editable found quantity in a stepper. Each template creates fresh views for
 * every cell, gives its root a new name scope and binds to the cell's item. The icon's tap command
 * binds to listView's binding context, so the command comes from the list's model rather than the
 * item.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
	public partial class TruckInventoryView : ContentView
	{
		private DataTemplate CreatePickedQuantityTemplate()
		{
			return new DataTemplate(() =>
			{
				var stackLayout = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
					VerticalOptions = LayoutOptions.Fill,
					Margin = new Thickness(5.0, 0.0),
					HorizontalOptions = LayoutOptions.End
				};

				var image = new Image
				{
					WidthRequest = 20.0,
					HeightRequest = 20.0,
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Center,
					Source = (ImageSource)FindStaticResource("information"),
					BackgroundColor = Color.Transparent
				};

				var nameScope = new NameScope();
				NameScope.SetNameScope(stackLayout, nameScope);
				((INameScope)nameScope).RegisterName("imgPickedQty", image);
				// Keeps any StyleId already set; otherwise it matches the registered name.
				if (image.StyleId == null)
				{
					image.StyleId = "imgPickedQty";
				}

				var tapGestureRecognizer = new TapGestureRecognizer();
				tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.PickedQtyInfoCommand", source: listView));
				// The command receives the tapped image itself rather than the item.
				tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", source: image));
				image.GestureRecognizers.Add(tapGestureRecognizer);
				stackLayout.Children.Add(image);

				var label = new Label
				{
					Margin = new Thickness(5.0),
					TextColor = Color.Black,
					LineBreakMode = LineBreakMode.WordWrap,
					HorizontalOptions = LayoutOptions.Fill,
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalTextAlignment = TextAlignment.End,
					VerticalTextAlignment = TextAlignment.Center,
					HeightRequest = 50.0
				};
				// Two decimals, so a value of 3 displays as 3.00.
				label.SetBinding(Label.TextProperty, new Binding("PickedQuantity", stringFormat: "{0:F2}"));
				stackLayout.Children.Add(label);

				return stackLayout;
			});
		}

		private DataTemplate CreateQuantityFoundTemplate()
		{
			return new DataTemplate(() =>
			{
				var grid = new Grid
				{
					Margin = new Thickness(2.0),
					VerticalOptions = LayoutOptions.FillAndExpand
				};
				NameScope.SetNameScope(grid, new NameScope());

				var customStepperTruck = new CustomStepperTruck
				{
					VerticalOptions = LayoutOptions.Center
				};
				// Two-way, so edits in the stepper are written back to the item's QuantityFound.
				customStepperTruck.SetBinding(CustomStepperTruck.TextProperty, new Binding("QuantityFound", BindingMode.TwoWay, stringFormat: "{0:F2}"));
				customStepperTruck.HeightRequest = 35.0;
				grid.Children.Add(customStepperTruck);

				return grid;
			});
		}

		private object FindStaticResource(string key)
		{
			// This view's resources are checked before the application's, so a view-level key
			// shadows an app-level one. A missing key throws when a cell is built, not when the
			// template is created.
			if (Resources != null && Resources.TryGetValue(key, out var value))
			{
				return value;
			}
			if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
			{
				return value;
			}
			throw new KeyNotFoundException($"StaticResource not found for key {key}");
		}
	}
}
