/*
 * Builds a per-row template for inventory sites: a grid whose background color comes from the
 * row's TruckQtyStatus through a converter, holding a left-aligned label with the site's full
 * name.
 */
using Xamarin.Forms;

namespace GalreNix
{
	public partial class TodaysOrderDetailsView : ContentPage
	{
		private DataTemplate CreateInventorySiteTemplate ()
		{
			// The factory runs for each created row, so every row gets its own grid and label,
			// bound to that row's data.
			return new DataTemplate (() => {
				Grid grid = new Grid ();
				grid.SetBinding (VisualElement.BackgroundColorProperty, new Binding ("TruckQtyStatus", converter: new TruckQtyStatusToColorConverter ()));
				grid.VerticalOptions = LayoutOptions.CenterAndExpand;
				grid.Margin = new Thickness (2.0);
				Label label = new Label ();
				label.SetBinding (Label.TextProperty, "InventorySiteRefFullName");
				label.VerticalOptions = LayoutOptions.Center;
				label.HorizontalOptions = LayoutOptions.Start;
				grid.Children.Add (label);
				return grid;
			});
		}
	}
}
