/*
 * Builds, in code, the visual tree for one warehouse cell: a grid whose background follows the
 * row's TruckQtyColor, holding a horizontal stack of a label with the selected warehouse name and
 * a small down-arrow image. The stack and the image each get a tap recognizer. Both run
 * SelectWarehouseCommand, which is found on the BindingContext of the page element named
 * TOrderGridNew. Both pass the same image element as the command parameter.
 */
namespace GalreNix {
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;
	using System;
	using Telerik.XamarinForms.Input;
	using Telerik.XamarinForms.DataGrid;
	using Telerik.XamarinForms.DataGrid.Commands;
	using Telerik.XamarinForms.Primitives;
	using GalreNix;
	using Xamarin.Forms.PlatformConfiguration;
	using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
	using Telerik.XamarinForms.DataControls;
	using Telerik.XamarinForms.DataControls.ListView;
	using Telerik.XamarinForms.DataControls.ListView.Commands;
	using Telerik.XamarinForms.Common.Data;
	
	public partial class NewOrderTemp2 : global::Xamarin.Forms.ContentPage {
		
		/// <summary>
		/// Holds the owning page so the template can look up named elements and page resources
		/// while it builds each cell.
		/// </summary>
		private sealed class WarehouseSelectorTemplate {
			
			private readonly NewOrderTemp2 page;
			
			public WarehouseSelectorTemplate(NewOrderTemp2 page) {
				this.page = page;
			}
			
			/// <summary>
			/// Each call returns a fresh Grid, so every row gets its own controls. Bindings built
			/// without a source resolve against the BindingContext the cell inherits, which is
			/// normally the row item.
			/// </summary>
			internal object LoadDataTemplate() {
				global::Xamarin.Forms.Grid grid = new global::Xamarin.Forms.Grid();
				global::Xamarin.Forms.StackLayout stackLayout = new global::Xamarin.Forms.StackLayout();
				global::GalreNix.SoundImageA19 wareHousePopup = new global::GalreNix.SoundImageA19();
				// Sets the StyleId only when none is set yet, so a value already on the element is
				// kept.
				if (wareHousePopup.StyleId == null) {
					wareHousePopup.StyleId = "wareHousePopup";
				}
				grid.SetBinding(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Binding("TruckQtyColor"));
				stackLayout.SetValue(global::Xamarin.Forms.StackLayout.OrientationProperty, global::Xamarin.Forms.StackOrientation.Horizontal);
				stackLayout.SetValue(global::Xamarin.Forms.StackLayout.SpacingProperty, ((global::System.Double)(0.0)));
				{
					var gridSource = page.FindByName("TOrderGridNew");
					var gestureRecognizer = new global::Xamarin.Forms.TapGestureRecognizer();
					// The binding is sourced on the named grid, not the row, so the command is
					// read from that grid's BindingContext instead of from the row item.
					gestureRecognizer.SetBinding(global::Xamarin.Forms.TapGestureRecognizer.CommandProperty, new global::Xamarin.Forms.Binding("BindingContext.SelectWarehouseCommand", source: gridSource));
					// The path "." with the image as source passes the image element itself as the
					// parameter. A tap on the label area therefore delivers the same object as a
					// tap on the arrow.
					gestureRecognizer.SetBinding(global::Xamarin.Forms.TapGestureRecognizer.CommandParameterProperty, new global::Xamarin.Forms.Binding(".", source: wareHousePopup));
					stackLayout.GestureRecognizers.Add(gestureRecognizer);
				}
				{
					var label = new global::Xamarin.Forms.Label();
					label.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, ((global::System.Double)(12.0)));
					label.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("SelectedWarehouse.WareHouseName"));
					// The text colour comes from IsCustomerInventory, run through
					// CustomerPriceToColorConverter.
					label.SetBinding(global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Binding("SelectedWarehouse.IsCustomerInventory", converter: new global::GalreNix.CustomerPriceToColorConverter()));
					label.SetValue(global::Xamarin.Forms.Label.PaddingProperty, new global::Xamarin.Forms.Thickness(5.0, 0.0));
					label.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
					label.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
					stackLayout.Children.Add(label);
				}
				wareHousePopup.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
				wareHousePopup.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				wareHousePopup.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, ((global::System.Double)(15.0)));
				wareHousePopup.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, ((global::System.Double)(15.0)));
				wareHousePopup.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(2.0, 2.0, 2.0, 2.0));
				{
					object arrow;
					// The page's resources are searched first, then the application's. If neither
					// holds "downarrow", arrow stays null and so does Source. The cast needs the
					// resource to be an ImageSource.
					if (!page.Resources.TryGetValue("downarrow", out arrow) && global::Xamarin.Forms.Application.Current != null) {
						global::Xamarin.Forms.Application.Current.Resources.TryGetValue("downarrow", out arrow);
					}
					wareHousePopup.Source = (global::Xamarin.Forms.ImageSource)arrow;
				}
				{
					var gridSource = page.FindByName("TOrderGridNew");
					var gestureRecognizer = new global::Xamarin.Forms.TapGestureRecognizer();
					gestureRecognizer.SetBinding(global::Xamarin.Forms.TapGestureRecognizer.CommandProperty, new global::Xamarin.Forms.Binding("BindingContext.SelectWarehouseCommand", source: gridSource));
					gestureRecognizer.SetBinding(global::Xamarin.Forms.TapGestureRecognizer.CommandParameterProperty, new global::Xamarin.Forms.Binding(".", source: wareHousePopup));
					// This recognizer sits on the image itself and is wired the same way as the
					// one on the stack.
					wareHousePopup.GestureRecognizers.Add(gestureRecognizer);
				}
				// The image is added after the label, so it appears to the right of the name.
				stackLayout.Children.Add(wareHousePopup);
				grid.Children.Add(stackLayout);
				return grid;
			}
		}
	}
}
