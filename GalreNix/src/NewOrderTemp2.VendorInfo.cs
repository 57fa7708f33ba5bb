/*
 * Builds in code the view trees that data templates on the NewOrderTemp2 page inflate for each
 * item: a vendor cell, a "Product Info" button and a price row. Each template class carries
 * parentValues and, where it needs it, the root page, and each LoadDataTemplate call returns a
 * fresh tree whose bindings resolve against the item that becomes its binding context. Only the
 * vendor template looks up shared resources, searching the parent elements before the application.
 */
namespace GalreNix {
    using Telerik.XamarinForms.Input;
    using Xamarin.Forms;
    
    
    public partial class NewOrderTemp2 : global::Xamarin.Forms.ContentPage {
        private sealed partial class OrderGridVendorTemplate {
            internal object[] parentValues;
            internal object LoadDataTemplate() {
                var grid = new Grid();
                // The whole cell is tinted by the item's TruckQtyColor value.
                grid.SetBinding(VisualElement.BackgroundColorProperty, "TruckQtyColor");
                var label = new Label {
                    HorizontalTextAlignment = TextAlignment.End,
                    VerticalTextAlignment = TextAlignment.Center
                };
                label.SetBinding(Label.TextProperty, "PrefVendorRefFullName");
                // The "textMargin" resource must resolve to a Thickness, because a null lookup
                // result cannot be unboxed and the cast throws.
                label.Margin = (Thickness)FindStaticResource("textMargin");
                label.FontSize = 12;
                grid.Children.Add(label);
                return grid;
            }

            /// <summary>
            /// Searches parentValues in array order, so if two parents both define the key, the
            /// earlier one wins. It falls back to the application resources and returns null when
            /// neither has the key.
            /// </summary>
            private object FindStaticResource(string key) {
                if (parentValues != null) {
                    foreach (var parent in parentValues) {
                        if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value)) {
                            return value;
                        }
                    }
                }
                if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue)) {
                    return appValue;
                }
                return null;
            }
        }
        
        private sealed class OrderGridProductInfoTemplate {
            internal object[] parentValues;
            internal NewOrderTemp2 root;

            public OrderGridProductInfoTemplate() {
            }

            internal object LoadDataTemplate() {
                var grid = new Grid();
                var sOproductinfo = new RadButton();
                // Sets the StyleId only when none is set yet, so an existing value is kept.
                if (sOproductinfo.StyleId == null) {
                    sOproductinfo.StyleId = "sOproductinfo";
                }
                grid.Margin = new Thickness(4, 2, 4, 2);
                grid.VerticalOptions = LayoutOptions.CenterAndExpand;
                sOproductinfo.HorizontalOptions = LayoutOptions.Start;
                sOproductinfo.Text = "Product Info";
                // The command is taken from the binding context of the page element named
                // TOrderGridNew, not from the row item, so root must be assigned before this runs.
                sOproductinfo.SetBinding(Button.CommandProperty, new Binding("BindingContext.ProductInfoCommand", source: root.FindByName<object>("TOrderGridNew")));
                // The command parameter is the button itself.
                sOproductinfo.SetBinding(Button.CommandParameterProperty, new Binding(".", source: sOproductinfo));
                // White at 20% opacity.
                sOproductinfo.BackgroundColor = new Color(1, 1, 1, 0.2);
                sOproductinfo.WidthRequest = 95;
                sOproductinfo.BorderColor = Color.Gray;
                sOproductinfo.BorderWidth = 1;
                sOproductinfo.HeightRequest = 35;
                sOproductinfo.CornerRadius = 5;
                grid.Children.Add(sOproductinfo);
                return grid;
            }
        }
        
        private sealed class PriceListItemTemplate {
            internal object[] parentValues;
            internal NewOrderTemp2 root;

            public PriceListItemTemplate() {
            }

            internal object LoadDataTemplate() {
                var viewCell = new ViewCell();
                var stackLayout = new StackLayout {
                    Padding = new Thickness(5, 5),
                    VerticalOptions = LayoutOptions.Center
                };
                var label = new Label();
                label.SetBinding(Label.TextProperty, "DisplayPriceText");
                // The text colour comes from the item's IsCustomerPrice flag via the converter.
                label.SetBinding(Label.TextColorProperty, new Binding("IsCustomerPrice", converter: new CustomerPriceToColorConverter()));
                stackLayout.Children.Add(label);
                viewCell.View = stackLayout;
                return viewCell;
            }
        }
        
        private sealed partial class OrderGridCellTemplate {
            internal object[] parentValues;
            internal NewOrderTemp2 root;
            public OrderGridCellTemplate() {
            }
        }
    }
}
