/*
 * Builds two product cells. Each is a Grid whose background color comes from the bound item's
 * TruckQtyStatus through TruckQtyStatusToColorConverter. Each grid holds one label, bound to
 * ProductName in one method and ProductDescription in the other.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalreNix;

namespace GalreNix
{
	public partial class DeliveryListView : ContentPage
	{
		private static object LoadProductNameTemplate()
		{
			var grid = new Grid
			{
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			// Each grid gets its own converter instance, and the color updates when the binding
			// context or TruckQtyStatus changes.
			grid.SetBinding(VisualElement.BackgroundColorProperty, new Binding("TruckQtyStatus", converter: new TruckQtyStatusToColorConverter()));
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			var label = new Label
			{
				Margin = new Thickness(5d),
				LineBreakMode = LineBreakMode.WordWrap,
				VerticalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Start,
				HeightRequest = 50d,
				VerticalTextAlignment = TextAlignment.Center
			};
			// The label sits in the grid's single auto-height row, so its 50-unit HeightRequest
			// sets the row height.
			Grid.SetRow(label, 0);
			label.SetBinding(Label.TextProperty, new Binding("ProductName", BindingMode.OneWay));

			grid.Children.Add(label);
			return grid;
		}

		private static object LoadProductDescriptionTemplate()
		{
			var grid = new Grid
			{
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			grid.SetBinding(VisualElement.BackgroundColorProperty, new Binding("TruckQtyStatus", converter: new TruckQtyStatusToColorConverter()));

			// The label has a fixed 250-unit width, so long descriptions wrap; iOS breaks lines
			// between characters and other platforms between words.
			var label = new Label
			{
				Margin = new Thickness(5d),
				WidthRequest = 250d,
				TextColor = Color.FromRgb(132, 132, 132),
				LineBreakMode = Device.RuntimePlatform == Device.iOS ? LineBreakMode.CharacterWrap : LineBreakMode.WordWrap,
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalTextAlignment = TextAlignment.Start,
				VerticalTextAlignment = TextAlignment.Center,
				FontSize = 13d
			};
			label.SetBinding(Label.TextProperty, new Binding("ProductDescription"));

			grid.Children.Add(label);
			return grid;
		}
	}
}
