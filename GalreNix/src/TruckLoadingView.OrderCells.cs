/*
 * Defines cell templates for order rows. Each builds a padded, end-aligned label bound to one
 * order property and wraps it through CreateStatusRow in a grid whose background color follows the
 * order's step status.
 */
using GalreNix.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
	public partial class TruckLoadingView : ContentView
	{
		private readonly DataTemplate clientOrderNumberTemplate = new DataTemplate(() =>
		{
			Label lblClientOrderNumber = new Label() { Padding = 5 };
			lblClientOrderNumber.SetBinding(Label.TextProperty, "ClientOrderNumber");
			// Only the order-number and account templates set vertical layout options on the
			// label. The other two rely on vertical text alignment alone.
			lblClientOrderNumber.VerticalOptions = LayoutOptions.CenterAndExpand;
			lblClientOrderNumber.VerticalTextAlignment = TextAlignment.Center;
			lblClientOrderNumber.HorizontalTextAlignment = TextAlignment.End;
			return CreateStatusRow(lblClientOrderNumber);
		});

		private readonly DataTemplate accountNumberTemplate = new DataTemplate(() =>
		{
			Label lblSoldToName = new Label() { Padding = 5 };
			lblSoldToName.SetBinding(Label.TextProperty, "AccountNumber");
			lblSoldToName.VerticalOptions = LayoutOptions.CenterAndExpand;
			lblSoldToName.VerticalTextAlignment = TextAlignment.Center;
			lblSoldToName.HorizontalTextAlignment = TextAlignment.End;
			return CreateStatusRow(lblSoldToName);
		});

		private readonly DataTemplate itemCountTemplate = new DataTemplate(() =>
		{
			Label lblItemCount = new Label() { Padding = 5 };
			// F2 shows the count with two decimals after a leading space, so a count of 3 displays
			// as " 3.00".
			lblItemCount.SetBinding(Label.TextProperty, "ItemCount", stringFormat: " {0:F2}");
			lblItemCount.VerticalTextAlignment = TextAlignment.Center;
			lblItemCount.HorizontalTextAlignment = TextAlignment.End;
			return CreateStatusRow(lblItemCount);
		});

		private readonly DataTemplate txnDateTemplate = new DataTemplate(() =>
		{
			Label lblTxnDate = new Label() { Padding = 5, WidthRequest = 90 };
			// The fixed 90-unit width holds the ten-character month-day-year text.
			lblTxnDate.SetBinding(Label.TextProperty, "TxnDate", stringFormat: "{0:MM-dd-yyyy}");
			lblTxnDate.VerticalTextAlignment = TextAlignment.Center;
			lblTxnDate.HorizontalTextAlignment = TextAlignment.End;
			return CreateStatusRow(lblTxnDate);
		});

		private static Grid CreateStatusRow(View content)
		{
			Grid row = new Grid() { VerticalOptions = LayoutOptions.FillAndExpand };
			// The grid takes the cell's item as its binding context, and the converter maps that
			// item's SalesOrderLocalStepStatus to a background color. The label shares the same
			// context.
			row.SetBinding(VisualElement.BackgroundColorProperty, "SalesOrderLocalStepStatus", converter: new OrderStatusToColorConverter());
			row.Children.Add(content);
			return row;
		}
	}
}
