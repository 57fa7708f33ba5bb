/*
 * Builds the Xamarin.Forms data templates for cells, each producing a new view per item and
 * binding it to a named property of that item. The checkbox and detail-label cells sit in the
 * shared layout from CreateCellLayout, while the two text cells wrap a padded StackLayout in a
 * ViewCell. The available-quantity cell takes its margin from resources, looking in the page first
 * and then in the application.
 */
using Newtonsoft.Json;
using GalreNix.Models;
using System.ComponentModel;
using Telerik.XamarinForms.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static System.Net.WebRequestMethods;

namespace GalreNix
{
	public partial class NewOrderTemp1 : ContentPage
	{
		/// <summary>
		/// Shared gray for every label built by CreateDetailLabelTemplate.
		/// </summary>
		private static readonly Color DetailTextColor = Color.FromHex("#848484");

		private DataTemplate CreatePreferredVendorTemplate()
		{
			return new DataTemplate(() =>
			{
				var label = new Label
				{
					HorizontalTextAlignment = TextAlignment.Start,
					VerticalTextAlignment = TextAlignment.Center
				};
				label.SetBinding(Label.TextProperty, "PrefVendorRefFullName");
				return label;
			});
		}

		private DataTemplate CreateDisplayPriceTemplate()
		{
			return CreateTextCellTemplate("DisplayPriceText");
		}

		private DataTemplate CreateSalesTaxTemplate()
		{
			return CreateTextCellTemplate("SalesTaxDisplay");
		}

		/// <summary>
		/// The path is resolved against each cell's BindingContext, so one helper serves both price
		/// and sales-tax cells.
		/// </summary>
		private DataTemplate CreateTextCellTemplate(string path)
		{
			return new DataTemplate(() =>
			{
				var label = new Label();
				label.SetBinding(Label.TextProperty, path);

				var layout = new StackLayout
				{
					Padding = new Thickness(5, 5),
					VerticalOptions = LayoutOptions.Center
				};
				layout.Children.Add(label);

				return new ViewCell { View = layout };
			});
		}

		private DataTemplate CreateIsCheckedTemplate()
		{
			return new DataTemplate(() =>
			{
				var checkBox = new CheckBox
				{
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					Color = Color.DarkBlue
				};
				// TwoWay means ticking the box writes the new value back to the item's IsChecked.
				checkBox.SetBinding(CheckBox.IsCheckedProperty, "IsChecked", BindingMode.TwoWay);

				var layout = CreateCellLayout();
				layout.Children.Add(checkBox);
				return layout;
			});
		}

		private DataTemplate CreateSkuTemplate()
		{
			return CreateDetailLabelTemplate("Sku", new Thickness(5), 120);
		}

		private DataTemplate CreateNameTemplate()
		{
			return CreateDetailLabelTemplate("Name", new Thickness(5, 5, 10, 5), 220);
		}

		private DataTemplate CreateDescriptionTemplate()
		{
			return CreateDetailLabelTemplate("Description", new Thickness(5, 5, 10, 5), 220);
		}

		/// <summary>
		/// Callers differ only in spacing and width: Sku gets 5 on all sides and 120 wide, while
		/// Name and Description get 10 on the right and 220 wide, with WordWrap letting long text
		/// grow the cell downward.
		/// </summary>
		private DataTemplate CreateDetailLabelTemplate(string path, Thickness margin, double widthRequest)
		{
			return new DataTemplate(() =>
			{
				var label = new Label
				{
					Margin = margin,
					WidthRequest = widthRequest,
					TextColor = DetailTextColor,
					LineBreakMode = LineBreakMode.WordWrap,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					VerticalTextAlignment = TextAlignment.Center,
					HorizontalTextAlignment = TextAlignment.Start
				};
				label.SetBinding(Label.TextProperty, path, BindingMode.TwoWay);

				var layout = CreateCellLayout();
				layout.Children.Add(label);
				return layout;
			});
		}

		private DataTemplate CreateAvailableQtyTemplate()
		{
			return new DataTemplate(() =>
			{
				var label = new Label
				{
					HorizontalTextAlignment = TextAlignment.End,
					VerticalTextAlignment = TextAlignment.Center
				};
				// F2 shows two decimals, so a quantity of 3 appears as "3.00".
				label.SetBinding(Label.TextProperty, "AvailableQty", stringFormat: "{0:F2}");
				// "textMargin" must exist in page or application resources, because a missing key
				// returns null and the unboxing cast then throws.
				label.Margin = (Thickness)FindStaticResource("textMargin");
				return label;
			});
		}

		/// <summary>
		/// Returns a new layout on every call, so each cell owns its own container.
		/// </summary>
		private static StackLayout CreateCellLayout()
		{
			return new StackLayout
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				Spacing = 0,
				Padding = new Thickness(0, 2)
			};
		}

		private object FindStaticResource(string key)
		{
			// Page resources win over application resources that use the same key.
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
				return value;
			return null;
		}
	}
}
