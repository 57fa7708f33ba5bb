/*
 * Builds two cells of a stop row in code: one for the stop's total and one for its delivery state.
 * Both grids bind their background to the row's SalesOrderStatus through
 * OrderStatusToColorConverter, so the two cells take the same color. The delivery cell places an
 * icon and a "Delivered" label in the same grid cell. Tapping the icon runs OpenDeliveryCommand,
 * found on the element named TStopsListGrid, with the icon as the parameter.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
	public partial class StopsView : ContentView
	{
		private View CreateTotalAmountCell()
		{
			// The right padding of 10 keeps the end-aligned amount off the cell's right edge.
			var cellGrid = new Grid
			{
				Padding = new Thickness(0, 0, 10, 0)
			};
			cellGrid.SetBinding(VisualElement.BackgroundColorProperty,
				new Binding("SalesOrderStatus", converter: new OrderStatusToColorConverter()));

			var amountLabel = new Label
			{
				TextColor = Color.White,
				FontAttributes = FontAttributes.Bold,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.End
			};
			// Formats with two decimals in the current culture's currency; the leading space is
			// kept in the text.
			amountLabel.SetBinding(Label.TextProperty, new Binding("TotalAmount", stringFormat: " {0:C2}"));
			Grid.SetRow(amountLabel, 0);
			Grid.SetColumn(amountLabel, 0);
			cellGrid.Children.Add(amountLabel);

			return cellGrid;
		}

		private View CreateDeliveryStatusCell()
		{
			var cellGrid = new Grid();
			cellGrid.SetBinding(VisualElement.BackgroundColorProperty,
				new Binding("SalesOrderStatus", converter: new OrderStatusToColorConverter()));

			var openItemImage = new Image
			{
				StyleId = "OpenItemImage",
				HeightRequest = 45,
				WidthRequest = 45,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center
			};
			Grid.SetRow(openItemImage, 0);
			Grid.SetColumn(openItemImage, 0);
			// The icon and the "Delivered" label share one cell and bind to the same flag, one
			// inverted, so exactly one of them shows.
			openItemImage.SetBinding(VisualElement.IsVisibleProperty,
				new Binding("IsDelivered", converter: new InverseBoolConverter()));
			openItemImage.SetBinding(Image.SourceProperty, new Binding("OpenImage"));

			var openTap = new TapGestureRecognizer();
			// The row's own BindingContext is the stop, so the command is read from the
			// BindingContext of the element named TStopsListGrid instead.
			openTap.SetBinding(TapGestureRecognizer.CommandProperty,
				new Binding("BindingContext.OpenDeliveryCommand", source: FindByName("TStopsListGrid")));
			// The parameter is the image itself; the view model's StopOf then reads the stop from
			// the image's BindingContext.
			openTap.SetBinding(TapGestureRecognizer.CommandParameterProperty,
				new Binding(".", source: openItemImage));
			openItemImage.GestureRecognizers.Add(openTap);
			cellGrid.Children.Add(openItemImage);

			var deliveredLabel = new Label
			{
				Text = "Delivered",
				TextColor = Color.White,
				FontAttributes = FontAttributes.Bold,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Center
			};
			Grid.SetRow(deliveredLabel, 0);
			Grid.SetColumn(deliveredLabel, 0);
			deliveredLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsDelivered"));
			cellGrid.Children.Add(deliveredLabel);

			return cellGrid;
		}
	}
}
