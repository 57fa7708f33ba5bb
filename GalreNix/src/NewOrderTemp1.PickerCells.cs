/*
 * Builds the per-item cell templates for the page. Each template property returns a new
 * DataTemplate whose factory creates one bound view per item. The SKU, name and description cells
 * share CreateTextCell. The available-quantity cell takes its margin from FindResource.
 */
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace GalreNix
{ 
	public partial class NewOrderTemp1 : ContentPage
	{ 
		static readonly Color CellTextColor = Color.FromRgb(132, 132, 132);

		DataTemplate SkuSelectionTemplate => new DataTemplate(() =>
		{
			var radioButton = new RadioButton();
			// The group name comes from the item's Sku, so buttons whose items share a Sku act as
			// one mutually exclusive group.
			radioButton.SetBinding(RadioButton.GroupNameProperty, new Binding("Sku", BindingMode.TwoWay));
			radioButton.SetBinding(RadioButton.IsCheckedProperty, new Binding("IsChecked", BindingMode.TwoWay));
			return radioButton;
		});

		DataTemplate SkuTemplate => new DataTemplate(() => CreateTextCell("Sku", new Thickness(5), 120));

		DataTemplate NameTemplate => new DataTemplate(() => CreateTextCell("Name", new Thickness(5, 5, 10, 5), 220));

		DataTemplate DescriptionTemplate => new DataTemplate(() => CreateTextCell("Description", new Thickness(5, 5, 10, 5), 220));

		DataTemplate PriceTemplate => new DataTemplate(() =>
		{
			var label = new Label
			{
				HorizontalTextAlignment = TextAlignment.End,
				VerticalTextAlignment = TextAlignment.Center
			};
			// Shows two decimals after a leading space, so 3.5 renders as " 3.50".
			label.SetBinding(Label.TextProperty, new Binding("Price", stringFormat: " {0:F2}"));
			return label;
		});

		DataTemplate AvailableQtyTemplate => new DataTemplate(() =>
		{
			var label = new Label
			{
				HorizontalTextAlignment = TextAlignment.End,
				VerticalTextAlignment = TextAlignment.Center
			};
			// Uses the same two-decimal format as price but without the leading space, so 12
			// renders as "12.00".
			label.SetBinding(Label.TextProperty, new Binding("AvailableQty", stringFormat: "{0:F2}"));
			// The margin is set only when "textMargin" exists and is a Thickness; otherwise the
			// label keeps its default margin.
			if (FindResource("textMargin") is Thickness margin)
				label.Margin = margin;
			return label;
		});

		DataTemplate PreferredVendorTemplate => new DataTemplate(() =>
		{
			var label = new Label
			{
				HorizontalTextAlignment = TextAlignment.Start,
				VerticalTextAlignment = TextAlignment.Center
			};
			label.SetBinding(Label.TextProperty, new Binding("PrefVendorRefFullName"));
			return label;
		});

		/// <summary>
		/// A fixed WidthRequest with word wrap makes long text grow the cell's height rather than
		/// its width.
		/// </summary>
		static View CreateTextCell(string path, Thickness margin, double width)
		{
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
			label.SetBinding(Label.TextProperty, new Binding(path, BindingMode.TwoWay));

			var layout = new StackLayout
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				Spacing = 0,
				Padding = new Thickness(0, 2)
			};
			layout.Children.Add(label);
			return layout;
		}

		object FindResource(string key)
		{
			// Page resources are checked first, so a page key overrides the application key of the
			// same name; null means neither has it.
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
				return value;
			return null;
		}
	}
}
