/*
 * Builds each cart line in code as a grey two-row grid whose cells sit on the item's
 * TruckQtyColor. The picture spans both rows, SKU and name sit above the price, and a quantity
 * area holds the case stepper, the Delete button and the line total. The grid's one-unit gaps and
 * the cells' one-unit margins show as thin grey lines between cells. LineLayout and LineLabel
 * build the coloured cells and their bound labels, and root gives the line the page's listView.
 */
using Xamarin.Forms;

namespace GalreNix
{
    public partial class ProductCartListView
    {
        /// <summary>
        /// The loader of a cart line (the template of ProductCartListView.xaml): the product's
        /// picture, SKU, name and price on the line's colour, its case stepper, its Delete (the
        /// page's DeleteItemCommand) and its total.
        /// </summary>
        class CartItemTemplate
        {
            /// <summary>
            /// Must be set before the first line is built, since the Delete binding reads
            /// root.listView.
            /// </summary>
            public ProductCartListView root;

            public object LoadDataTemplate()
            {
                // BoldFont, RegularFont and darkBlueStyle are read by indexer, so each key must
                // exist in the app resources or building a line throws.
                var resources = Application.Current.Resources;
                var grid = new Grid { VerticalOptions = LayoutOptions.CenterAndExpand, BackgroundColor = Color.FromHex("#7A7A7A"), ColumnSpacing = 1, RowSpacing = 0 };
                grid.RowDefinitions.Add(new RowDefinition { Height = 40 });
                grid.RowDefinitions.Add(new RowDefinition { Height = 40 });
                // Widths: 80 for the picture, then the rest split 1 to 2. With 300 left after the
                // picture and spacing, the text column gets 100 and the quantity column 200.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 80 });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });

                var image = new Image { WidthRequest = 80, HeightRequest = 80, VerticalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.White, Margin = new Thickness(1, 1, 0, 1), Aspect = Aspect.AspectFit };
                image.SetBinding(Image.SourceProperty, "ProductImageFileSource");
                var imageFrame = new Frame { HasShadow = true, Padding = 0, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, CornerRadius = 2, Content = image };
                // Spans both 40-unit rows, so the 80-high picture fills the line's height.
                Grid.SetRowSpan(imageFrame, 2);
                grid.Children.Add(imageFrame);

                var nameLayout = LineLayout(new Thickness(0, 1, 1, 0), 2);
                nameLayout.Children.Add(LineLabel("Sku", (string)resources["BoldFont"], LayoutOptions.StartAndExpand));
                var name = LineLabel("ProductName", (string)resources["RegularFont"], LayoutOptions.Fill);
                name.LineBreakMode = LineBreakMode.TailTruncation;
                nameLayout.Children.Add(name);
                grid.Children.Add(nameLayout, 1, 0);

                var priceText = new FormattedString();
                var price = new Span { FontSize = 14 };
                // Together with the code span this reads, for example, $4.50 / CS for a Price of
                // 4.5 and a PriceCode of CS under a US culture.
                price.SetBinding(Span.TextProperty, new Binding("Price", stringFormat: "{0:C2}"));
                priceText.Spans.Add(price);
                priceText.Spans.Add(new Span { Text = " / " });
                var priceCode = new Span { FontSize = 14 };
                priceCode.SetBinding(Span.TextProperty, new Binding("PriceCode", BindingMode.TwoWay));
                priceText.Spans.Add(priceCode);
                var priceLayout = LineLayout(new Thickness(0, 1, 1, 1), 2);
                priceLayout.Children.Add(new Label { TextColor = Color.Black, FontFamily = (string)resources["RegularFont"], LineBreakMode = LineBreakMode.TailTruncation, HorizontalOptions = LayoutOptions.Start, VerticalTextAlignment = TextAlignment.Center, FormattedText = priceText });
                grid.Children.Add(priceLayout, 1, 1);

                var quantityGrid = new Grid { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, ColumnSpacing = 30 };
                quantityGrid.RowDefinitions.Add(new RowDefinition { Height = 40 });
                // Inside the quantity column: 150 for the stepper, then the rest split 3 to 1
                // between Delete and the total.
                quantityGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = 150 });
                quantityGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
                quantityGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                var stepper = new CustomStepperNewOrderCase { HorizontalOptions = LayoutOptions.StartAndExpand };
                // The leading space in the format stays in the text, so a CaseQty of 2 shows as "
                // 2.00".
                stepper.SetBinding(CustomStepperNewOrderCase.TextProperty, new Binding("CaseQty", stringFormat: " {0:F2}"));
                quantityGrid.Children.Add(stepper, 0, 0);
                var deleteItem = new Button { StyleId = "deleteItem", Text = "Delete", VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.CenterAndExpand, Style = (Style)resources["darkBlueStyle"], WidthRequest = 100 };
                // A line's BindingContext is its cart item, so the command is taken from the list
                // view's context instead, reached through root.
                deleteItem.SetBinding(Button.CommandProperty, new Binding("BindingContext.DeleteItemCommand", source: root.listView));
                // The button itself is the parameter; its BindingContext is this line's item,
                // which the command can read.
                deleteItem.CommandParameter = deleteItem;
                quantityGrid.Children.Add(deleteItem, 1, 0);
                var amountLayout = new StackLayout { Orientation = StackOrientation.Horizontal, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.EndAndExpand, Margin = 2 };
                amountLayout.Children.Add(new Label { IsVisible = false, Text = "Amount", TextColor = Color.Black, FontFamily = (string)resources["BoldFont"], HorizontalTextAlignment = TextAlignment.Start });
                var amount = new Label { TextColor = Color.Black, FontFamily = (string)resources["RegularFont"], FontSize = 14 };
                amount.SetBinding(Label.TextProperty, new Binding("TotalPrice", stringFormat: "{0:C2}"));
                amountLayout.Children.Add(amount);
                quantityGrid.Children.Add(amountLayout, 2, 0);
                var quantityLayout = LineLayout(new Thickness(0, 1, 1, 1), 5);
                quantityLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
                quantityLayout.Children.Add(quantityGrid);
                Grid.SetRowSpan(quantityLayout, 2);
                // Spans both rows of the third column, so the stepper, Delete and total sit
                // centred across the line's full height.
                grid.Children.Add(quantityLayout, 2, 0);
                return grid;
            }

            /// <summary>
            /// A cell of the line: horizontal, on the line's colour (TruckQtyColor).
            /// </summary>
            static StackLayout LineLayout(Thickness margin, double dbPadding)
            {
                // Every cell built here takes the line item's TruckQtyColor as its background,
                // which is how a line is coloured.
                var layout = new StackLayout { Orientation = StackOrientation.Horizontal, Margin = margin, Padding = dbPadding };
                layout.SetBinding(VisualElement.BackgroundColorProperty, "TruckQtyColor");
                return layout;
            }

            static Label LineLabel(string sPath, string sFont, LayoutOptions horizontal)
            {
                var label = new Label { TextColor = Color.Black, FontFamily = sFont, VerticalTextAlignment = TextAlignment.Center, HorizontalOptions = horizontal };
                // The path is bound on the label, so sPath must name a property of the cart item,
                // such as Sku or ProductName.
                label.SetBinding(Label.TextProperty, sPath);
                return label;
            }
        }
    }
}
