/*
 * Builds two data templates for cells: one shows a product's Description in a tappable grey label,
 * and one shows its Price to two decimals. Each factory lambda runs once per cell, so every cell
 * gets its own controls bound to that cell's item.
 */
using GalreNix.CustomControls;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.DataControls.ListView;
using Telerik.XamarinForms.DataControls.ListView.Commands;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
	public partial class NewOrderTemp2 : ContentPage
	{
		private DataTemplate CreateProductDescriptionTemplate()
		{
			return new DataTemplate(() =>
			{
				var grid = new Grid
				{
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.Fill
				};
				grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

				var lblPPDes = new Label
				{
					StyleId = "lblPPDes",
					Margin = new Thickness(5),
					WidthRequest = 250,
					FontSize = 13,
					TextColor = Color.FromRgb(132, 132, 132),
					LineBreakMode = Device.RuntimePlatform == Device.iOS ? LineBreakMode.CharacterWrap : LineBreakMode.WordWrap,
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalTextAlignment = TextAlignment.Start
				};
				Grid.SetRow(lblPPDes, 0);
				lblPPDes.SetBinding(Label.TextProperty, new Binding("Description", BindingMode.OneWay));

				var productInfoTap = new TapGestureRecognizer();
				// The command comes from the BindingContext of productGridFromPriceList, not from
				// the row item. The field is read each time a cell is built.
				productInfoTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ProductInfoCommand", source: productGridFromPriceList));
				// The source is the label itself with path ".", so the command receives the tapped
				// Label rather than its text.
				productInfoTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", source: lblPPDes));
				lblPPDes.GestureRecognizers.Add(productInfoTap);

				grid.Children.Add(lblPPDes);
				return grid;
			});
		}

		private DataTemplate CreatePriceTemplate()
		{
			return new DataTemplate(() =>
			{
				var priceLabel = new Label
				{
					Margin = new Thickness(5),
					HorizontalTextAlignment = TextAlignment.End,
					FontSize = 12,
					FontAttributes = FontAttributes.Bold,
					VerticalTextAlignment = TextAlignment.Center
				};
				// For example, a Price of 12.5 renders as " 12.50", with a leading space.
				priceLabel.SetBinding(Label.TextProperty, new Binding("Price", stringFormat: " {0:F2}"));
				return priceLabel;
			});
		}
	}
}
