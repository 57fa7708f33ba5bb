/*
 * Builds cell templates for the DiscountedRate and AvailableQty columns. Each template makes a
 * Grid whose background follows the row's TruckQtyColor and holds a bold, end-aligned label
 * showing the value to two decimals, with its margin taken from GetTextMargin.
 */
using GalreNix.CustomControls;
using GalreNix.Models;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class NewOrderTemp2 : ContentPage
	{
		private DataTemplate CreateDiscountedRateTemplate()
		{
			// The factory runs once for each cell it builds, so the margin is looked up at that
			// point, not when this method is called.
			return new DataTemplate(() =>
			{
				var grid = new Grid();
				grid.SetBinding(VisualElement.BackgroundColorProperty, "TruckQtyColor");

				var label = new Label
				{
					VerticalOptions = LayoutOptions.Center,
					HorizontalTextAlignment = TextAlignment.End,
					VerticalTextAlignment = TextAlignment.Center,
					FontSize = 12,
					FontAttributes = FontAttributes.Bold,
					Margin = GetTextMargin()
				};
				// The format adds a leading space and rounds to two decimals, so 3.456 shows as "
				// 3.46".
				label.SetBinding(Label.TextProperty, new Binding("DiscountedRate", stringFormat: " {0:F2}"));
				Grid.SetRow(label, 0);
				Grid.SetColumn(label, 0);

				grid.Children.Add(label);
				return grid;
			});
		}

		private DataTemplate CreateAvailableQtyTemplate()
		{
			return new DataTemplate(() =>
			{
				var grid = new Grid();
				grid.SetBinding(VisualElement.BackgroundColorProperty, "TruckQtyColor");

				var label = new Label
				{
					HorizontalTextAlignment = TextAlignment.End,
					FontSize = 12,
					FontAttributes = FontAttributes.Bold,
					VerticalTextAlignment = TextAlignment.Center,
					Margin = GetTextMargin()
				};
				label.SetBinding(Label.TextProperty, new Binding("AvailableQty", stringFormat: " {0:F2}"));

				grid.Children.Add(label);
				return grid;
			});
		}

		private Thickness GetTextMargin()
		{
			object value;
			// Page resources take precedence over application ones, and either cast throws if the
			// stored value is not a Thickness.
			if (Resources != null && Resources.TryGetValue("textMargin", out value))
				return (Thickness)value;
			if (Application.Current != null && Application.Current.Resources.TryGetValue("textMargin", out value))
				return (Thickness)value;
			// With neither resource present, the margin is zero on every side.
			return default(Thickness);
		}
	}
}
