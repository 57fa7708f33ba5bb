/*
 * Builds a one-row grid holding a grey, 13-point label bound one-way to ProductDescription,
 * wrapping by character on iOS and by word on Android and UWP.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix {
	public partial class TopInvoicesView : ContentView {
		private static object LoadDataTemplate() {
			var grid = new Grid {
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.Fill
			};
			// An auto-height row grows with the wrapped text.
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			var label = new Label {
				Margin = new Thickness(5d),
				WidthRequest = 300d,
				TextColor = new Color(0.5176470875740051, 0.5176470875740051, 0.5176470875740051, 1d),
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalTextAlignment = TextAlignment.Start,
				FontSize = 13d
			};
			Grid.SetRow(label, 0);
			// The path resolves against the BindingContext the grid inherits.
			label.SetBinding(Label.TextProperty, "ProductDescription", BindingMode.OneWay);

			// Other platforms keep the label's default line-break mode.
			switch (Device.RuntimePlatform) {
				case Device.iOS:
					label.LineBreakMode = LineBreakMode.CharacterWrap;
					break;
				case Device.Android:
				case Device.UWP:
					label.LineBreakMode = LineBreakMode.WordWrap;
					break;
			}

			grid.Children.Add(label);
			return grid;
		}
	}
}
