/*
 * Builds two code-defined data templates for the page: warehouse suggestions shown as highlighted
 * labels, and a product image button per row. Each template binds its content to fields of the
 * bound item, and ties highlighting or command behavior to named controls on the page.
 */
using GalreNix.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Primitives;
using GalreNix;
using Xamarin.Essentials;
using System.Net.Http;
using Telerik.XamarinForms.DataControls.ListView;
using Newtonsoft.Json;

namespace GalreNix
{
	public partial class NewOrderTemp2 : ContentPage
	{
		private DataTemplate CreateWarehouseSuggestionTemplate()
		{
			return new DataTemplate(() =>
			{
				var label = new RadHighlightLabel
				{
					VerticalTextAlignment = Xamarin.Forms.TextAlignment.Center,
					TextColor = Color.Black,
					HighlightTextColor = Color.FromHex("#429CE3"),
					MinimumHeightRequest = 30,
					Padding = new Thickness(10, 6, 0, 6)
				};
				label.SetBinding(RadHighlightLabel.UnformattedTextProperty, "WareHouseName");
				// The highlight follows the dropdown's typed search text, so the matching part of
				// each warehouse name stands out.
				label.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.TwoWay, source: drpPriceItemWarehouse));

				return new RadBorder
				{
					BorderColor = Color.Transparent,
					BorderThickness = new Thickness(0),
					BackgroundColor = Color.FromHex("#FFF7DD"),
					Content = label
				};
			});
		}

		private DataTemplate CreateProductImageTemplate()
		{
			return new DataTemplate(() =>
			{
				var imgBtn = new ImageButton
				{
					StyleId = "imgBtn",
					BackgroundColor = Color.Transparent,
					WidthRequest = 50,
					HeightRequest = 50
				};
				imgBtn.SetBinding(ImageButton.SourceProperty, "ProductImageFileSource");
				// The command is read from the grid's BindingContext rather than from the row
				// item.
				imgBtn.SetBinding(ImageButton.CommandProperty, new Binding("BindingContext.ProductInfoCommand", source: TOrderGridNew));
				// The parameter is the button itself, not the row item; the row's data stays
				// reachable through the button's BindingContext.
				imgBtn.SetBinding(ImageButton.CommandParameterProperty, new Binding(".", source: imgBtn));

				return new Frame
				{
					Padding = new Thickness(2, 2, 2, 2),
					BackgroundColor = Color.Transparent,
					Content = imgBtn
				};
			});
		}
	}
}
