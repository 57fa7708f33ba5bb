/*
 * Builds row templates for two warehouse lists, each row showing a warehouse name with the owning
 * control's search text highlighted in blue. Three template factories share one cell builder and
 * differ only in which control supplies SearchText and whether the row gets a tint.
 */
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;

namespace GalreNix
{
	public partial class NewOrderTemp2 : ContentPage
	{
		private DataTemplate CreateItemWarehouseTemplate()
		{
			// The lambda runs for each realized row, so every row gets its own border and label.
			return new DataTemplate(() => CreateWarehouseCell(drpItemWarehouse, null));
		}

		private DataTemplate CreateHighlightedItemWarehouseTemplate()
		{
			return new DataTemplate(() => CreateWarehouseCell(drpItemWarehouse, Color.FromRgb(255, 247, 221)));
		}

		private DataTemplate CreatePriceItemWarehouseTemplate()
		{
			return new DataTemplate(() => CreateWarehouseCell(drpPriceItemWarehouse, null));
		}

		/// <summary>
		/// A null backgroundColor leaves the border's default background untouched.
		/// </summary>
		private static View CreateWarehouseCell(object searchSource, Color? backgroundColor)
		{
			var border = new RadBorder
			{
				BorderColor = Color.Transparent,
				BorderThickness = new Thickness(0)
			};
			if (backgroundColor.HasValue)
			{
				border.BackgroundColor = backgroundColor.Value;
			}

			var label = new RadHighlightLabel();
			label.SetBinding(RadHighlightLabel.UnformattedTextProperty, new Binding("WareHouseName"));
			// WareHouseName comes from each row's data, while SearchText flows one way from
			// searchSource, so every visible row re-highlights as the search text changes.
			label.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.OneWay, source: searchSource));
			label.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
			label.SetValue(Label.TextColorProperty, Color.Black);
			label.SetValue(RadHighlightLabel.HighlightTextColorProperty, Color.FromRgb(66, 156, 227));
			label.SetValue(VisualElement.MinimumHeightRequestProperty, 30d);
			label.SetValue(Label.PaddingProperty, new Thickness(10, 6, 0, 6));

			border.Content = label;
			return border;
		}
	}
}
