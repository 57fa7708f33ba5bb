/*
 * Builds data templates for the stops view. Each one is a grid holding one bold white label, with
 * the grid's background bound to the row's SalesOrderStatus through OrderStatusToColorConverter.
 * The delivery-days and rep-notes templates share one factory and differ only in the property path
 * they bind.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


using GalreNix.Models;


using Xamarin.Essentials;

using Telerik.XamarinForms.PdfViewer;
using Telerik.Windows.Documents.Fixed.Model;

using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Primitives;
using SignaturePad.Forms;

namespace GalreNix
{
	public partial class StopsView : ContentView
	{
		private static DataTemplate CreateDeliveryDaysTemplate()
		{
			return CreateStatusNoteTemplate("DeliveryDays");
		}

		private static DataTemplate CreateRepNotesTemplate()
		{
			return CreateStatusNoteTemplate("RepNotes");
		}

		private static DataTemplate CreateItemNumberTemplate()
		{
			return new DataTemplate(() =>
			{
				var grid = new Grid
				{
					Padding = new Thickness(0, 0, 10, 0)
				};
				// Each cell the template creates gets its own converter instance.
				grid.SetBinding(VisualElement.BackgroundColorProperty, new Binding("SalesOrderStatus", converter: new OrderStatusToColorConverter()));

				var label = new Label
				{
					TextColor = Color.White,
					FontAttributes = FontAttributes.Bold,
					VerticalTextAlignment = TextAlignment.Center,
					HorizontalTextAlignment = TextAlignment.End
				};
				// The F2 format gives two decimals after a leading space, so 3 is shown as "
				// 3.00".
				label.SetBinding(Label.TextProperty, new Binding("ItemNumber", stringFormat: " {0:F2}"));
				Grid.SetRow(label, 0);
				Grid.SetColumn(label, 0);

				grid.Children.Add(label);
				return grid;
			});
		}

		/// <summary>
		/// The path names the row item's property to show. The 200-unit width with word wrap lets
		/// long notes run over several lines instead of widening the column.
		/// </summary>
		private static DataTemplate CreateStatusNoteTemplate(string path)
		{
			return new DataTemplate(() =>
			{
				var grid = new Grid
				{
					VerticalOptions = LayoutOptions.FillAndExpand
				};
				grid.SetBinding(VisualElement.BackgroundColorProperty, new Binding("SalesOrderStatus", converter: new OrderStatusToColorConverter()));

				var label = new Label
				{
					WidthRequest = 200,
					Margin = new Thickness(5),
					TextColor = Color.White,
					FontAttributes = FontAttributes.Bold,
					LineBreakMode = LineBreakMode.WordWrap,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					HorizontalTextAlignment = TextAlignment.Start
				};
				// OneWay binding: the label only displays the value and never writes back to the
				// item.
				label.SetBinding(Label.TextProperty, new Binding(path, BindingMode.OneWay));

				grid.Children.Add(label);
				return grid;
			});
		}
	}
}
