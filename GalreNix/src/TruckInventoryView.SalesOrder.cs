/*
 * Builds the data template for a list item, which shows the item's SalesOrder value in a
 * fixed-width grey wrapping label inside a padded stack.
 */
using GalreNix.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
	public partial class TruckInventoryView : ContentView
	{
		private static DataTemplate CreateSalesOrderTemplate()
		{
			// The factory runs for each cell the template creates, so no label or layout is shared
			// between rows.
			return new DataTemplate(() =>
			{
				var salesOrderLabel = new Label
				{
					Margin = new Thickness(5, 5, 10, 5),
					WidthRequest = 150,
					TextColor = Color.FromHex("#848484"),
					LineBreakMode = LineBreakMode.WordWrap,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					VerticalTextAlignment = TextAlignment.Center,
					HorizontalTextAlignment = TextAlignment.Start,
					HeightRequest = 50
				};
				// Resolved against each row's BindingContext, one way only.
				salesOrderLabel.SetBinding(Label.TextProperty, new Binding("SalesOrder", BindingMode.OneWay));

				var container = new StackLayout
				{
					VerticalOptions = LayoutOptions.FillAndExpand,
					Spacing = 0,
					Padding = new Thickness(0, 2)
				};
				container.Children.Add(salesOrderLabel);
				return container;
			});
		}
	}
}
