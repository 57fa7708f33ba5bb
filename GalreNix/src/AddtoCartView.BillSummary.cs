/*
 * Builds, in code, the row templates for the cart list: a three-column row bound to Sku, CaseQty
 * and Price, and a single-label row bound to SalesTaxDisplay. The cart row gets its background
 * colour from LookupStaticResource, which checks this view's resources before the application's.
 * Both builders return the cell as a plain object.
 */
using Telerik.XamarinForms.DataControls.ListView;
using Telerik.XamarinForms.Input;

using Xamarin.Essentials;
using Xamarin.Forms;


namespace GalreNix
{
    public partial class AddtoCartView : ContentView
    {
        // Row of the cart list: SKU, case quantity and price on the "blue" background.
        private object LoadCartItemTemplate()
        {
            var cell = new ListViewTemplateCell();

            var grid = new Grid
            {
                VerticalOptions = LayoutOptions.Fill,
                RowSpacing = 5d,
                BackgroundColor = (Color)LookupStaticResource("blue")
            };
            // A single auto-height row with three equal star columns gives each label a third of
            // the row width.
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            var skuLabel = new Label
            {
                TextColor = Color.White,
                FontSize = 11d,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetColumn(skuLabel, 0);
            // Binding paths resolve against each item's BindingContext, so the item type needs
            // Sku, CaseQty and Price properties.
            skuLabel.SetBinding(Label.TextProperty, new Binding("Sku"));
            grid.Children.Add(skuLabel);

            var caseQtyLabel = new Label
            {
                FontSize = 11d,
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(caseQtyLabel, 1);
            caseQtyLabel.SetBinding(Label.TextProperty, new Binding("CaseQty", BindingMode.TwoWay));
            grid.Children.Add(caseQtyLabel);

            var priceLabel = new Label
            {
                TextColor = Color.White,
                FontSize = 11d,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            Grid.SetColumn(priceLabel, 2);
            // "{0:C2}" formats with the current culture's currency and two decimals, so 12.5 shows
            // as "$12.50" under en-US.
            priceLabel.SetBinding(Label.TextProperty, new Binding("Price", stringFormat: "{0:C2}"));
            grid.Children.Add(priceLabel);

            cell.View = grid;
            return cell;
        }

        // Row showing the sales tax text.
        private object LoadSalesTaxTemplate()
        {
            // This row uses a plain ViewCell with default label styling and sets no colours,
            // unlike the cart row.
            var cell = new ViewCell();

            var stack = new StackLayout
            {
                Padding = new Thickness(5d, 5d),
                VerticalOptions = LayoutOptions.Center
            };

            var salesTaxLabel = new Label();
            salesTaxLabel.SetBinding(Label.TextProperty, new Binding("SalesTaxDisplay"));
            stack.Children.Add(salesTaxLabel);

            cell.View = stack;
            return cell;
        }

        private object LookupStaticResource(string key)
        {
            // The null check guards views that have no local dictionary, and a key found there
            // overrides the application-level one.
            if (Resources != null && Resources.TryGetValue(key, out object value))
            {
                return value;
            }
            // The ResourceDictionary indexer throws KeyNotFoundException when the key is missing
            // at both levels.
            return Application.Current.Resources[key];
        }
    }
}
