/*
 * Builds cell content for a submitted order's detail rows: a product description, an inventory
 * site name and a back-quantity note. Each method returns a new Grid holding one Label whose text
 * is bound by property path, so it shows whatever object the cell's binding context supplies. The
 * description and note labels share the gray secondary text color.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
	public partial class SubmittedOrderView : ContentView
	{
		/// <summary>
		/// Gray used by the description and note labels to set them apart from default-colored text
		/// such as the inventory site.
		/// </summary>
		private static readonly Color SecondaryTextColor = Color.FromHex("#848484");

		private static object CreateProductDescriptionCell()
		{
			var grid = new Grid
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.Fill
			};
			// One Auto-height row lets the grid grow to fit however many lines the wrapped
			// description takes.
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			// The fixed 250 width forces long descriptions to wrap; iOS wraps at any character,
			// other platforms at word boundaries.
			var label = new Label
			{
				Margin = new Thickness(5),
				WidthRequest = 250,
				TextColor = SecondaryTextColor,
				LineBreakMode = Device.RuntimePlatform == Device.iOS ? LineBreakMode.CharacterWrap : LineBreakMode.WordWrap,
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalTextAlignment = TextAlignment.Start,
				FontSize = 13
			};
			Grid.SetRow(label, 0);
			label.SetBinding(Label.TextProperty, "Product_Description", BindingMode.TwoWay);
			grid.Children.Add(label);
			return grid;
		}

		private static object CreateInventorySiteCell()
		{
			var grid = new Grid
			{
				VerticalOptions = LayoutOptions.CenterAndExpand,
				Margin = new Thickness(2)
			};

			var label = new Label
			{
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Start
			};
			// Uses the default binding mode, unlike the two-way bindings on the other labels.
			label.SetBinding(Label.TextProperty, "InventorySiteRefFullName");
			grid.Children.Add(label);
			return grid;
		}

		private static object CreateBackQuantityNoteCell()
		{
			var grid = new Grid
			{
				VerticalOptions = LayoutOptions.FillAndExpand
			};

			// The narrower 100 width makes notes wrap sooner; the text is centered vertically in
			// its cell.
			var label = new Label
			{
				Margin = new Thickness(5),
				WidthRequest = 100,
				TextColor = SecondaryTextColor,
				LineBreakMode = LineBreakMode.WordWrap,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Start
			};
			label.SetBinding(Label.TextProperty, "BackQtyResposeNote", BindingMode.TwoWay);
			grid.Children.Add(label);
			return grid;
		}
	}
}
