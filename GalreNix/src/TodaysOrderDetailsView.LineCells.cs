/*
 * Sets up an order details page. The constructor creates a view model, makes it the binding
 * context and hands it the signature and table controls, then adjusts button spacing on iOS. Three
 * static factories return DataTemplates for grid cells, each building a Grid that holds one bound
 * label. Each Grid binds its background to TruckQtyStatus through TruckQtyStatusToColorConverter,
 * so these columns share one row colour. Quantity cells right-align numbers with two decimals,
 * while the description cell left-aligns wrapped text.
 */
using GalreNix.CustomControls;
using System;


using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


using System.ComponentModel;
using System.Runtime.CompilerServices;

using Telerik.XamarinForms.Common;
using Telerik.XamarinForms.DataGrid.Commands;
using Telerik.XamarinForms.Input;

namespace GalreNix {
	public partial class TodaysOrderDetailsView : ContentPage {
		public TodaysOrderDetailsView() {
			this.InitializeComponent();

			this.BindingContext = new TodaysOrderDetailsViewModel();
			var vm = this.BindingContext as TodaysOrderDetailsViewModel;
			// Named controls are assigned only inside InitializeComponent, so these hand-offs must
			// come after it or the view model would get nulls.
			vm.SignatureView = TodaysOrderDetailsSignatureView;
			vm.ParentTableview = Tableview;

            if (Device.RuntimePlatform == Device.iOS)
            {
                btnApprove.Padding = new Thickness(5,5, 5,18);
                btnClearSinatureView.Margin = new Thickness(0,0,0,17);
            }


		}



		private async void toolbarItem_Order_Clicked(object sender, EventArgs e)
		{
		
		}

		private static DataTemplate CreateDescriptionCellTemplate()
		{
			return new DataTemplate(() =>
			{
				var grid = new Grid
				{
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.Fill
				};
				// A new converter is created for each cell the template builds.
				grid.SetBinding(VisualElement.BackgroundColorProperty, new Binding("TruckQtyStatus", converter: new TruckQtyStatusToColorConverter()));
				grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

				var label = new Label
				{
					Margin = new Thickness(5),
					WidthRequest = 250,
					TextColor = Color.FromRgb(0x84, 0x84, 0x84),
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalTextAlignment = TextAlignment.Start,
					FontSize = 13
				};
				Grid.SetRow(label, 0);
				label.SetBinding(Label.TextProperty, new Binding("Description"));
				// On any other platform the label keeps its default LineBreakMode.
				if (Device.RuntimePlatform == Device.iOS)
					label.LineBreakMode = LineBreakMode.CharacterWrap;
				else if (Device.RuntimePlatform == Device.Android || Device.RuntimePlatform == Device.UWP)
					label.LineBreakMode = LineBreakMode.WordWrap;

				grid.Children.Add(label);
				return grid;
			});
		}

		private static DataTemplate CreateBackOrderQtyCellTemplate()
		{
			return new DataTemplate(() =>
			{
				var grid = new Grid();
				grid.SetBinding(VisualElement.BackgroundColorProperty, new Binding("TruckQtyStatus", converter: new TruckQtyStatusToColorConverter()));
				grid.VerticalOptions = LayoutOptions.FillAndExpand;

				var label = new Label
				{
					Padding = new Thickness(5),
					TextColor = Color.Black,
					HorizontalTextAlignment = TextAlignment.End,
					VerticalTextAlignment = TextAlignment.Center,
					HeightRequest = 50
				};
				// The format adds a leading space and two decimals, so 3 displays as " 3.00",
				// using the current culture's decimal separator.
				label.SetBinding(Label.TextProperty, new Binding("BackOrderQty", stringFormat: " {0:F2}"));

				grid.Children.Add(label);
				return grid;
			});
		}

		private static DataTemplate CreateQuantityExpectedCellTemplate()
		{
			return new DataTemplate(() =>
			{
				var grid = new Grid
				{
					VerticalOptions = LayoutOptions.FillAndExpand
				};
				grid.SetBinding(VisualElement.BackgroundColorProperty, new Binding("TruckQtyStatus", converter: new TruckQtyStatusToColorConverter()));

				var label = new Label
				{
					Padding = new Thickness(5),
					TextColor = Color.Black,
					LineBreakMode = LineBreakMode.WordWrap,
					HorizontalOptions = LayoutOptions.Fill,
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalTextAlignment = TextAlignment.End,
					VerticalTextAlignment = TextAlignment.Center
				};
				// Uses the same format as BackOrderQty, so a value of 12.5 shows as " 12.50".
				label.SetBinding(Label.TextProperty, new Binding("QuantityExpected", stringFormat: " {0:F2}"));

				grid.Children.Add(label);
				return grid;
			});
		}
	}
}
