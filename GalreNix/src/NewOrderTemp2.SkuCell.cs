/*
 * Builds the template for a SKU cell: a fixed-width grid whose background binds to the row's
 * TruckQtyColor, holding a wrapped grey label bound to Sku. Tapping the label runs
 * ProductInfoCommand from the binding context of the element named TOrderGridNew.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Telerik.XamarinForms.Common;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.DataControls.ListView;
using Telerik.XamarinForms.DataControls.ListView.Commands;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Primitives;
using GalreNix.CustomControls;
using Telerik.XamarinForms.Input.Behaviors;

#pragma warning disable 1591

namespace GalreNix
{
	public partial class NewOrderTemp2 : ContentPage
	{
		private DataTemplate CreateSkuCellTemplate()
		{
			// The factory runs once per realized cell, so each cell gets its own grid, label and
			// recognizer.
			return new DataTemplate(() =>
			{
				var grid1 = new Grid
				{
					VerticalOptions = LayoutOptions.CenterAndExpand,
					HorizontalOptions = LayoutOptions.FillAndExpand
				};
				grid1.SetBinding(VisualElement.BackgroundColorProperty, "TruckQtyColor");
				grid1.WidthRequest = 120.0;

				var label = new Label
				{
					StyleId = "lblSku",
					Margin = new Thickness(5.0)
				};
				label.SetBinding(Label.TextProperty, "Sku");
				label.TextColor = Color.FromRgb(132, 132, 132);
				label.LineBreakMode = LineBreakMode.WordWrap;
				label.VerticalOptions = LayoutOptions.CenterAndExpand;
				label.HorizontalTextAlignment = TextAlignment.Start;
				label.FontSize = 12;
				label.WidthRequest = 120.0;

				var tapGestureRecognizer = new TapGestureRecognizer();
				// The name lookup happens whenever a cell is created, so TOrderGridNew must
				// already be registered in the page's name scope by then.
				tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ProductInfoCommand", source: this.FindByName<View>("TOrderGridNew")));
				// The "." path with the label as source passes the Label object itself, not its
				// text, as the command parameter.
				tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", source: label));
				label.GestureRecognizers.Add(tapGestureRecognizer);

				grid1.Children.Add(label);
				return grid1;
			});
		}
	}
}
