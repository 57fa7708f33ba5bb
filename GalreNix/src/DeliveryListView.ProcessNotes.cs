/*
 * Builds the cell templates for the delivery list's process note and price columns. Both note
 * templates share one cell builder, differing only in background and label margin, and every note
 * label highlights the search text held by the process note combo box.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Primitives;
using SQLite;

namespace GalreNix
{
	public partial class DeliveryListView : ContentPage
	{
		private DataTemplate CreateProcessNoteTemplate()
		{
			// Passing null skips setting a background, so the border keeps its default.
			return new DataTemplate(() => CreateProcessNoteCell(null, new Thickness(5, 5, 0, 0)));
		}

		private DataTemplate CreateHighlightedProcessNoteTemplate()
		{
			return new DataTemplate(() => CreateProcessNoteCell(Color.FromHex("#FFF7DD"), new Thickness(5, 0, 5, 0)));
		}

		private View CreateProcessNoteCell(Color? background, Thickness labelMargin)
		{
			var border = new RadBorder
			{
				BorderColor = Color.Transparent,
				BorderThickness = new Thickness(0)
			};
			if (background.HasValue)
			{
				border.BackgroundColor = background.Value;
			}

			var label = new RadHighlightLabel
			{
				VerticalTextAlignment = TextAlignment.Center,
				TextColor = Color.Black,
				HighlightTextColor = Color.FromHex("#429CE3"),
				MinimumHeightRequest = 30,
				LineBreakMode = LineBreakMode.NoWrap,
				Margin = labelMargin
			};
			label.SetBinding(RadHighlightLabel.UnformattedTextProperty, "Note");
			// The source is the combo box rather than the row, so every note cell highlights the
			// same typed text; OneWay means the label never writes back.
			label.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.OneWay, source: comboBoxProcessNote));

			border.Content = label;
			return border;
		}

		private DataTemplate CreatePriceTemplate()
		{
			return new DataTemplate(() =>
			{
				var grid = new Grid
				{
					VerticalOptions = LayoutOptions.CenterAndExpand
				};
				// The converter turns each row's TruckQtyStatus into the cell's background color.
				grid.SetBinding(VisualElement.BackgroundColorProperty, new Binding("TruckQtyStatus", converter: new TruckQtyStatusToColorConverter()));

				var price = new DCustomDecimalPrice
				{
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Center,
					Margin = new Thickness(2)
				};
				// TwoWay pushes edits back to Price; F2 shows two decimals, so 3.5 appears as
				// 3.50.
				price.SetBinding(DCustomDecimalPrice.TextProperty, new Binding("Price", BindingMode.TwoWay, stringFormat: "{0:F2}"));

				grid.Children.Add(price);
				return grid;
			});
		}
    }
}
