/*
 * Builds, in the constructor and after the XAML loads, the data templates the page's grids use for
 * cells, rather than declaring them in markup. The totals template stacks a case price over a unit
 * price, both as currency, and becomes the row template of QtyGridTotal. The save template shows
 * an image whose visibility follows IsSave and whose tap runs SaveCommand from the binding context
 * of the TOrderGridNew element. The available template is a single right-aligned label showing
 * AvailableQty to two decimals.
 */
using Xamarin.Forms;
using Xamarin.Essentials;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms.Xaml;
using Plugin.Media;
using Plugin.Media.Abstractions;

namespace GalreNix
{
    public partial class NewOrderTemp1 : ContentPage
	{

		public NewOrderTemp1 ()
		{
			// Must come first: QtyGridTotal and the TOrderGridNew lookup below are elements
			// created by the XAML load.
			InitializeComponent ();

            // The factory runs per realized row, so each row gets its own grid and labels; two
            // fixed 30-unit rows make every total row 60 high.
            var dataTemplateTotal = new DataTemplate(() => {
                var template = new Grid()
                {
                    RowSpacing = 0,
                    ColumnSpacing = 0,

                    ColumnDefinitions =
                    {
                        new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)}

                    },
                    RowDefinitions =
                    {
                        new RowDefinition { Height = new GridLength(30) },
                        new RowDefinition { Height = new GridLength(30) }
                    }
                };

                var lbTotalPriceCase = new Label { }; ;
                // C2 is culture-aware currency with two decimals, e.g. 12.5 becomes " $12.50"
                // under en-US, including the leading space from the format.
                lbTotalPriceCase.SetBinding(Label.TextProperty, new Binding(path: "TotalPriceCase", mode: BindingMode.OneWay, stringFormat: " {0:C2}"));
                lbTotalPriceCase.SetValue(Grid.RowProperty, 0);
                lbTotalPriceCase.SetValue(Grid.ColumnProperty, 0);
                lbTotalPriceCase.HorizontalTextAlignment = TextAlignment.End;
                lbTotalPriceCase.VerticalTextAlignment = TextAlignment.Center;
                template.Children.Add(lbTotalPriceCase);

                var lbTotalPriceUnit = new Label { }; 
                lbTotalPriceUnit.SetBinding(Label.TextProperty, new Binding(path: "TotalPriceUnit", stringFormat: " {0:C2}"));
                lbTotalPriceUnit.SetValue(Grid.RowProperty, 1);
                lbTotalPriceUnit.SetValue(Grid.ColumnProperty, 0);
                lbTotalPriceUnit.HorizontalTextAlignment = TextAlignment.End;
                lbTotalPriceUnit.VerticalTextAlignment = TextAlignment.Center;
                template.Children.Add(lbTotalPriceUnit);

                return template;
            });
            QtyGridTotal.RowTemplate = dataTemplateTotal;

            var dataHeaderSaveTemplate = new DataTemplate(() => {
                var saveOrderGuideItem = new SoundImageA19
                {
                    StyleId = "SaveOrderGuideItem",
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill,
                    WidthRequest = 30,
                    HeightRequest = 30,
                    Margin = new Thickness(0)
                };
                // The indexer throws if "save" is absent from the application resources, and the
                // cast needs it to be an ImageSource.
                saveOrderGuideItem.Source = (ImageSource)Application.Current.Resources["save"];
                // IsVisibleProperty resolves to VisualElement's static property, so the image is
                // hidden whenever the row's IsSave is false.
                saveOrderGuideItem.SetBinding(IsVisibleProperty, new Binding("IsSave"));

                var tapSave = new TapGestureRecognizer();
                // The row's own context is the item, so the command is read from TOrderGridNew's
                // BindingContext instead; the lookup happens each time the factory runs.
                tapSave.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SaveCommand", source: this.FindByName<Element>("TOrderGridNew")));
                // Path "." on the image itself passes the tapped image view as the command
                // parameter.
                tapSave.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", source: saveOrderGuideItem));
                saveOrderGuideItem.GestureRecognizers.Add(tapSave);

                var template = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    WidthRequest = 30,
                    Spacing = 0,
                    Children =
                    {
                        saveOrderGuideItem
                    },
                };
                return template;
            });

            var dataAvailableTemplate = new DataTemplate(() => {
                var lblAvailableQty = new Label { HorizontalTextAlignment = TextAlignment.End };
                // F2 always shows two decimals, e.g. 3 becomes " 3.00".
                lblAvailableQty.SetBinding(Label.TextProperty, new Binding(path: "AvailableQty", stringFormat: " {0:F2}"));
                lblAvailableQty.VerticalTextAlignment = TextAlignment.Center;
                // Fails if textMargin is missing or is not a Thickness.
                lblAvailableQty.SetValue(Label.MarginProperty, (Thickness)Application.Current.Resources["textMargin"]);
                return lblAvailableQty;
            });
        }
    }
}
