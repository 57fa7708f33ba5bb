/*
 * Builds the views for the item picker's cells, each bound by property path to whatever item
 * becomes its binding context. The plain text columns share CreateTextCell, which wraps a gray,
 * word-wrapping label of fixed width and margin in a StackLayout. The quantity, vendor and
 * selection cells are built separately. Every call returns a new view, so each row gets its own
 * instance.
 */
using Xamarin.Forms;

namespace GalreNix
{
	public partial class NewOrderTemp3 : ContentPage
	{
		private static readonly Color CellTextColor = Color.FromRgb(132, 132, 132);

		private static object LoadItemNameCell()
		{
			return CreateTextCell("Name", new Thickness(5, 5, 10, 5), 220);
		}

		private static object LoadItemDescriptionCell()
		{
			return CreateTextCell("Description", new Thickness(5, 5, 10, 5), 220);
		}

		private static object LoadAvailableQtyCell()
		{
			var label = new Label
			{
				HorizontalTextAlignment = TextAlignment.End,
				VerticalTextAlignment = TextAlignment.Center
			};
			// F2 always shows two decimals, so an AvailableQty of 3.5 displays as 3.50.
			label.SetBinding(Label.TextProperty, "AvailableQty", stringFormat: "{0:F2}");
			// The margin follows the textMargin resource and updates when that resource is
			// replaced.
			label.SetDynamicResource(View.MarginProperty, "textMargin");
			return label;
		}

		private static object LoadPreferredVendorCell()
		{
			var label = new Label
			{
				HorizontalTextAlignment = TextAlignment.Start,
				VerticalTextAlignment = TextAlignment.Center
			};
			label.SetBinding(Label.TextProperty, "PrefVendorRefFullName");
			return label;
		}

		private static object LoadSelectionCell()
		{
			var radioButton = new RadioButton();
			// Binding the group name to Sku makes radio buttons exclusive only among rows that
			// share the same Sku value. The two-way IsChecked binding writes the choice back to
			// the item.
			radioButton.SetBinding(RadioButton.GroupNameProperty, "Sku", BindingMode.TwoWay);
			radioButton.SetBinding(RadioButton.IsCheckedProperty, "IsChecked", BindingMode.TwoWay);
			return radioButton;
		}

		private static object LoadSkuCell()
		{
			return CreateTextCell("Sku", new Thickness(5), 120);
		}

		private static object LoadSelectedItemNameCell()
		{
			return CreateTextCell("Name", new Thickness(5, 5, 10, 5), 220);
		}

		private static object LoadSelectedItemDescriptionCell()
		{
			return CreateTextCell("Description", new Thickness(5, 5, 10, 5), 220);
		}

		private static StackLayout CreateTextCell(string path, Thickness margin, double width)
		{
			var cell = new StackLayout
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				Spacing = 0,
				Padding = new Thickness(0, 2)
			};
			var label = new Label
			{
				Margin = margin,
				WidthRequest = width,
				TextColor = CellTextColor,
				LineBreakMode = LineBreakMode.WordWrap,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Start
			};
			label.SetBinding(Label.TextProperty, path, BindingMode.TwoWay);
			cell.Children.Add(label);
			return cell;
		}
	}
}
