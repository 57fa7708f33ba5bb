/*
 * Builds item templates for the page: a radio button whose group and checked state follow each
 * item's Sku and IsChecked, and a Sku label whose tap runs a command from the price-list grid.
 */
using Xamarin.Forms;

namespace GalreNix
{
	public partial class NewOrderTemp2
	{
		private DataTemplate CreateSkuRadioButtonTemplate()
		{
			return new DataTemplate(() =>
			{
				var radioButton = new RadioButton
				{
					Margin = new Thickness(5)
				};
				Grid.SetRow(radioButton, 0);
				// Binding GroupName to Sku makes items sharing a Sku mutually exclusive, while
				// different Sku values check independently.
				radioButton.SetBinding(RadioButton.GroupNameProperty, new Binding("Sku", BindingMode.TwoWay));
				radioButton.SetBinding(RadioButton.IsCheckedProperty, new Binding("IsChecked", BindingMode.TwoWay));
				// Each template instantiation attaches the handler to its own new button.
				radioButton.CheckedChanged += RadioButton_CheckedChanged;
				return radioButton;
			});
		}

		private DataTemplate CreateProductSkuLabelTemplate()
		{
			return new DataTemplate(() =>
			{
				var layout = new StackLayout
				{
					VerticalOptions = LayoutOptions.FillAndExpand,
					Spacing = 0,
					Padding = new Thickness(0, 2)
				};

				var lblPPSku = new Label
				{
					StyleId = "lblPPSku",
					Margin = new Thickness(5),
					WidthRequest = 120,
					FontSize = 12,
					TextColor = Color.FromHex("#848484"),
					LineBreakMode = LineBreakMode.WordWrap,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					VerticalTextAlignment = TextAlignment.Center,
					HorizontalTextAlignment = TextAlignment.Start
				};
				lblPPSku.SetBinding(Label.TextProperty, new Binding("Sku", BindingMode.TwoWay));

				var tapGesture = new TapGestureRecognizer();
				// The command comes from productGridFromPriceList's binding context, not the
				// item's, so every row calls the same command.
				tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ProductInfoCommand", source: productGridFromPriceList));
				// Binding "." with lblPPSku as source passes the Label control itself as the
				// parameter, not the item.
				tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", source: lblPPSku));
				lblPPSku.GestureRecognizers.Add(tapGesture);

				layout.Children.Add(lblPPSku);
				return layout;
			});
		}
	}
}
