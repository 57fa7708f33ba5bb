/*
 * Builds, in code, the visual tree for one product card in the cart list and returns it as a
 * Telerik ListViewTemplateCell. LoadDataTemplate creates the elements and binds their text and
 * image to properties of the row's binding context. It also pulls styles, colours and fonts by key
 * through ApplyStaticResource, which looks in the providers in parentValues and then in the
 * application resources. Named elements go into a name scope created for each cell, and taps on
 * the details area go to the handler on root.
 */
using System.Collections.Generic;
using Telerik.XamarinForms.DataControls.ListView;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace GalreNix {
    public partial class AddtoCartView {
        private sealed partial class ProductCardTemplate {
            /// <summary>
            /// Each call returns a new, fully built cell, so rows never share element instances.
            /// Children are set up before they are attached, and the finished frame is placed on
            /// cell.View last. Any resource key that cannot be resolved throws here and the whole
            /// cell fails to build.
            /// </summary>
            internal object LoadDataTemplate() {
                ListViewTemplateCell cell = new ListViewTemplateCell();
                INameScope nameScope = new NameScope();
                // A new scope is made on every call, so registering the same names ("product",
                // "sku", …) for each row never collides with another row's names.
                NameScope.SetNameScope(cell, nameScope);

                // Makes an element findable by name inside this cell's scope.
                void Register(string name, Element element) {
                    nameScope.RegisterName(name, element);
                    // Only an empty StyleId is filled in, so an id already set on the element is
                    // kept.
                    if (element.StyleId == null) {
                        element.StyleId = name;
                    }
                }

                // Outer card
                Frame cellFrame = new Frame {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(10),
                    HasShadow = false,
                    Margin = new Thickness(5)
                };
                // The outer card takes the "InCartStyle" style, while the inner info frame below
                // takes "OutCartStyle", so the two can be styled apart.
                ApplyStaticResource(cellFrame, VisualElement.StyleProperty, "InCartStyle");
                Grid.SetRow(cellFrame, 0);
                Grid.SetColumn(cellFrame, 0);

                Grid cellGrid = new Grid {
                    ColumnSpacing = 0,
                    RowSpacing = 0,
                    WidthRequest = 200,
                    HeightRequest = 150,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };

                Grid itemGrid = new Grid();
                // Three rows in the item grid: auto-height header, a fixed 1-unit separator, and
                // an auto-height footer.
                itemGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // GridLength(1) is an absolute height of one unit, matching the separator's
                // HeightRequest of 1.
                itemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
                itemGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                Grid headerGrid = new Grid();
                // Header columns: the picture keeps its own width (100), and the info frame takes
                // all remaining width.
                headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                // Product picture
                Frame pictureFrame = new Frame {
                    WidthRequest = 100,
                    HeightRequest = 100,
                    HasShadow = true,
                    Padding = new Thickness(0),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    CornerRadius = 2f
                };
                Grid.SetColumn(pictureFrame, 0);
                ApplyStaticResource(pictureFrame, Frame.BorderColorProperty, "blue");

                Image productImage = new Image {
                    Aspect = Aspect.Fill,
                    WidthRequest = 100,
                    HeightRequest = 100,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // The image source comes from the row's ProductImageFileSource property. The
                // picture frame has zero padding, so the image fills the whole 100×100 frame.
                productImage.SetBinding(Image.SourceProperty, new Binding("ProductImageFileSource"));
                pictureFrame.Content = productImage;
                headerGrid.Children.Add(pictureFrame);

                // Product information
                Frame infoFrame = new Frame {
                    Padding = new Thickness(6),
                    HasShadow = false
                };
                Grid.SetColumn(infoFrame, 1);
                ApplyStaticResource(infoFrame, VisualElement.StyleProperty, "OutCartStyle");

                Grid productDetails = new Grid {
                    Padding = new Thickness(0, 3, 0, 0),
                    ColumnSpacing = 0,
                    RowSpacing = 0,
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // Registered so the details grid can be found by name within the cell.
                Register("productDetails", productDetails);
                productDetails.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                productDetails.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                productDetails.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                productDetails.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // Four auto rows hold name, SKU, price and stock; two auto columns hold a caption
                // and its value.
                productDetails.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                productDetails.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                TapGestureRecognizer productDetailsTap = new TapGestureRecognizer();
                // One handler on root serves every card. Tapped passes the productDetails grid of
                // the tapped card as the sender, and through it that row's binding context.
                productDetailsTap.Tapped += root.ProductDetails_Tapped;
                productDetails.GestureRecognizers.Add(productDetailsTap);

                Label product = new Label {
                    LineBreakMode = LineBreakMode.MiddleTruncation,
                    FontAttributes = FontAttributes.Bold,
                    Margin = new Thickness(0, 0, 0, 5),
                    MaxLines = 1,
                    FontSize = 13,
                    VerticalTextAlignment = TextAlignment.Start,
                    HorizontalOptions = LayoutOptions.CenterAndExpand
                };
                Register("product", product);
                Grid.SetRow(product, 0);
                Grid.SetColumnSpan(product, 3);
                // FallbackValue is shown when the "ProductName" path cannot be resolved, for
                // example before a binding context is set.
                product.SetBinding(Label.TextProperty, new Binding("ProductName") { FallbackValue = "ProductName" });
                ApplyStaticResource(product, Label.TextColorProperty, "blue");
                ApplyStaticResource(product, Label.FontFamilyProperty, "BoldFont");
                productDetails.Children.Add(product);

                Label skuCaption = new Label {
                    Text = "SKU",
                    FontSize = 13,
                    TextColor = Color.Gray
                };
                Grid.SetRow(skuCaption, 1);
                Grid.SetColumn(skuCaption, 0);
                ApplyStaticResource(skuCaption, Label.FontFamilyProperty, "BoldFont");
                productDetails.Children.Add(skuCaption);

                Label skuValue = new Label {
                    FontSize = 12,
                    TextColor = Color.Black,
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                Grid.SetRow(skuValue, 1);
                Grid.SetColumn(skuValue, 1);
                ApplyStaticResource(skuValue, Label.FontFamilyProperty, "RegularFont");
                // Each value label is built from spans: a bold ": " separator, then the bound
                // value. The caption "SKU" and the value therefore read as "SKU: <sku>" across the
                // two columns.
                FormattedString skuText = new FormattedString();
                Span skuSeparator = new Span { Text = ": " };
                ApplyStaticResource(skuSeparator, Span.FontFamilyProperty, "BoldFont");
                skuText.Spans.Add(skuSeparator);
                Span sku = new Span { FontAttributes = FontAttributes.Bold };
                Register("sku", sku);
                sku.SetBinding(Span.TextProperty, new Binding("Sku") { FallbackValue = "sku" });
                skuText.Spans.Add(sku);
                skuValue.FormattedText = skuText;
                productDetails.Children.Add(skuValue);

                Label priceCaption = new Label {
                    Text = "Price",
                    FontSize = 13,
                    TextColor = Color.Gray
                };
                Grid.SetRow(priceCaption, 2);
                Grid.SetColumn(priceCaption, 0);
                ApplyStaticResource(priceCaption, Label.FontFamilyProperty, "BoldFont");
                productDetails.Children.Add(priceCaption);

                Label priceValue = new Label {
                    FontSize = 13,
                    TextColor = Color.Black,
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                Grid.SetRow(priceValue, 2);
                Grid.SetColumn(priceValue, 1);
                ApplyStaticResource(priceValue, Label.FontFamilyProperty, "RegularFont");
                FormattedString priceText = new FormattedString();
                Span priceSeparator = new Span { Text = ": " };
                ApplyStaticResource(priceSeparator, Span.FontFamilyProperty, "BoldFont");
                priceText.Spans.Add(priceSeparator);
                Span price = new Span();
                Register("price", price);
                // Formatted as currency with two decimals for the current culture, e.g. Price 4.5
                // becomes "$4.50" under en-US. The full label then reads ": $4.50 / " followed by
                // the PriceCode span.
                price.SetBinding(Span.TextProperty, new Binding("Price", BindingMode.TwoWay, stringFormat: "{0:C2}") { FallbackValue = "Price" });
                priceText.Spans.Add(price);
                priceText.Spans.Add(new Span { Text = " / " });
                Span uom = new Span();
                Register("uom", uom);
                uom.SetBinding(Span.TextProperty, new Binding("PriceCode", BindingMode.TwoWay) { FallbackValue = "" });
                priceText.Spans.Add(uom);
                priceValue.FormattedText = priceText;
                productDetails.Children.Add(priceValue);

                Label stockCaption = new Label {
                    Text = "In Stock",
                    FontSize = 13,
                    TextColor = Color.Gray
                };
                Grid.SetRow(stockCaption, 3);
                Grid.SetColumn(stockCaption, 0);
                ApplyStaticResource(stockCaption, Label.FontFamilyProperty, "BoldFont");
                productDetails.Children.Add(stockCaption);

                Label qtyOnHand = new Label {
                    FontSize = 13,
                    TextColor = Color.Black,
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                Register("qtyOnHand", qtyOnHand);
                Grid.SetRow(qtyOnHand, 3);
                Grid.SetColumn(qtyOnHand, 1);
                ApplyStaticResource(qtyOnHand, Label.FontFamilyProperty, "RegularFont");
                FormattedString stockText = new FormattedString();
                Span stockSeparator = new Span { Text = ": " };
                ApplyStaticResource(stockSeparator, Span.FontFamilyProperty, "BoldFont");
                stockText.Spans.Add(stockSeparator);
                Span stockQty = new Span();
                // F2 fixes two decimals, e.g. AvailableQty 12 becomes "12.00". The unit span after
                // it adds " " plus PriceCode, giving ": 12.00 CS" for a PriceCode of "CS".
                stockQty.SetBinding(Span.TextProperty, new Binding("AvailableQty", BindingMode.TwoWay, stringFormat: "{0:F2}") { FallbackValue = "InStock" });
                stockText.Spans.Add(stockQty);
                Span stockUnit = new Span {
                    FontSize = 13,
                    TextColor = Color.Black
                };
                // The leading space in the format string keeps the unit apart from the quantity,
                // because the spans are joined with nothing in between.
                stockUnit.SetBinding(Span.TextProperty, new Binding("PriceCode", stringFormat: " {0}") { FallbackValue = "" });
                ApplyStaticResource(stockUnit, Span.FontFamilyProperty, "RegularFont");
                stockText.Spans.Add(stockUnit);
                qtyOnHand.FormattedText = stockText;
                productDetails.Children.Add(qtyOnHand);

                infoFrame.Content = productDetails;
                headerGrid.Children.Add(infoFrame);
                itemGrid.Children.Add(headerGrid);

                // Separator line
                BoxView separator = new BoxView { HeightRequest = 1 };
                Grid.SetRow(separator, 1);
                // The separator's colour comes from the same "blue" resource used for the picture
                // border and the product name.
                ApplyStaticResource(separator, VisualElement.BackgroundColorProperty, "blue");
                itemGrid.Children.Add(separator);

                // Quantity stepper and line total
                Grid footerGrid = new Grid { HorizontalOptions = LayoutOptions.FillAndExpand };
                Grid.SetRow(footerGrid, 2);
                // The stepper column is a fixed 145 units wide. The total takes the remaining
                // width and is pushed to the right edge by its End options.
                footerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(145) });
                footerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                CustomStepperNewOrderCase stksteper = new CustomStepperNewOrderCase {
                    HorizontalOptions = LayoutOptions.StartAndExpand
                };
                Register("stksteper", stksteper);
                Grid.SetColumn(stksteper, 0);
                // The stepper shows CaseQty with two decimals after a leading space, e.g. 2
                // becomes " 2.00".
                stksteper.SetBinding(CustomStepperNewOrderCase.TextProperty, new Binding("CaseQty", stringFormat: " {0:F2}"));
                footerGrid.Children.Add(stksteper);

                Label totalPrice = new Label {
                    Margin = new Thickness(0),
                    TextColor = Color.Black,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.End,
                    FontSize = 13,
                    HorizontalOptions = LayoutOptions.EndAndExpand
                };
                Grid.SetColumn(totalPrice, 1);
                // Line total for the row in currency format, e.g. TotalPriceCase 9 becomes "$9.00"
                // under en-US. "Price" is shown when the path cannot be resolved.
                totalPrice.SetBinding(Label.TextProperty, new Binding("TotalPriceCase", stringFormat: "{0:C2}") { FallbackValue = "Price" });
                ApplyStaticResource(totalPrice, Label.FontFamilyProperty, "RegularFont");
                footerGrid.Children.Add(totalPrice);

                itemGrid.Children.Add(footerGrid);
                cellGrid.Children.Add(itemGrid);
                cellFrame.Content = cellGrid;
                cell.View = cellFrame;
                return cell;
            }

            /// <summary>
            /// Resolves the key once, while the cell is built, and stores it as a plain local
            /// value. Later changes to the resource dictionary therefore do not reach this element,
            /// unlike a dynamic resource. A key that is not found throws from FindStaticResource
            /// rather than setting null.
            /// </summary>
            private void ApplyStaticResource(BindableObject target, BindableProperty property, string key) {
                target.SetValue(property, FindStaticResource(key));
            }

            /// <summary>
            /// Resolves a resource key the way a StaticResource lookup does: each provider in
            /// parentValues is tried in order and the first match wins, then the application
            /// resources, and a missing key throws KeyNotFoundException instead of yielding null.
            /// </summary>
            private object FindStaticResource(string key) {
                // Order matters: an earlier entry in parentValues hides the same key in later
                // ones. Entries that are not VisualElements are skipped without a lookup.
                foreach (object parent in parentValues) {
                    if (parent is VisualElement provider
                        && provider.Resources.TryGetValue(key, out object value)) {
                        return value;
                    }
                }
                // When no Application is running, the application step is skipped and the lookup
                // falls through to the exception.
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object appValue)) {
                    return appValue;
                }
                // E.g. a misspelled key such as "BoldFnt" ends the cell build here with the key
                // named in the message, rather than leaving a label with no font family set.
                throw new KeyNotFoundException("StaticResource not found for key " + key);
            }
        }
    }
}
