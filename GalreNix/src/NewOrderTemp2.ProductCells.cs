/*
 * Builds, in code, the cell views for several product grid columns. Each LoadDataTemplate call
 * creates a new view: a bold, right-aligned available-quantity label, a vendor-name label, and a
 * "Product Info" button. Labels bind to properties of the row item they are shown for. The button
 * takes its command from the page's productGrid binding context. The quantity label's margin comes
 * from a resource looked up through parentValues before falling back to application resources.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using GalreNix.CustomControls;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class NewOrderTemp2 : global::Xamarin.Forms.ContentPage
    {
        private sealed partial class ProductGridAvailableQtyTemplate
        {
            /// <summary>
            /// The parent chain that FindResource searches in order; when null, only application
            /// resources are consulted.
            /// </summary>
            internal object[] parentValues;
            internal object LoadDataTemplate()
            {
                Xamarin.Forms.Label label = new Xamarin.Forms.Label
                {
                    HorizontalTextAlignment = TextAlignment.End
                };
                // Two-decimal fixed format, so an AvailableQty of 3.5 shows as "3.50".
                label.SetBinding(Xamarin.Forms.Label.TextProperty, new Binding("AvailableQty", stringFormat: "{0:F2}"));
                label.FontSize = 12;
                label.FontAttributes = FontAttributes.Bold;
                label.VerticalTextAlignment = TextAlignment.Center;
                // The cast needs the "textMargin" resource to hold a Thickness value.
                label.Margin = (Thickness)FindResource("textMargin");
                return label;
            }

            /// <summary>
            /// Returns the first match found among the parents, so a nearer parent's resource
            /// overrides the application-wide one.
            /// </summary>
            private object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (object parent in parentValues)
                    {
                        // Parents that are not VisualElements, or that have no resources, are
                        // skipped.
                        if (parent is Xamarin.Forms.VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out object value))
                        {
                            return value;
                        }
                    }
                }
                return Xamarin.Forms.Application.Current.Resources[key];
            }
        }

        private sealed class ProductGridVendorTemplate
        {
            internal object[] parentValues;
            /// <summary>
            /// Page the button template searches for the grid named "productGrid".
            /// </summary>
            internal NewOrderTemp2 root;

            internal object LoadDataTemplate()
            {
                Xamarin.Forms.Label label = new Xamarin.Forms.Label
                {
                    HorizontalTextAlignment = TextAlignment.Start
                };
                label.SetBinding(Xamarin.Forms.Label.TextProperty, new Binding("PrefVendorRefFullName"));
                label.VerticalTextAlignment = TextAlignment.Center;
                label.FontSize = 12;
                label.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                return label;
            }
        }

        private sealed class ProductGridProductInfoTemplate
        {
            internal object[] parentValues;
            internal NewOrderTemp2 root;

            internal object LoadDataTemplate()
            {
                Telerik.XamarinForms.Input.RadButton radButton = new Telerik.XamarinForms.Input.RadButton();
                Xamarin.Forms.Grid grid = new Xamarin.Forms.Grid();
                if (radButton.StyleId == null)
                {
                    radButton.StyleId = "addItemproductinfo";
                }
                grid.Margin = new Thickness(4.0, 2.0, 4.0, 2.0);
                grid.VerticalOptions = LayoutOptions.CenterAndExpand;
                radButton.HorizontalOptions = LayoutOptions.Start;
                radButton.Text = "Product Info";
                // The command comes from the grid's BindingContext rather than the row, so one
                // page-level command serves every row.
                radButton.SetBinding(Xamarin.Forms.Button.CommandProperty, new Binding("BindingContext.ProductInfoCommand", source: root.FindByName("productGrid")));
                // Passes the button itself as the parameter, so the command can reach the row item
                // through the button's BindingContext.
                radButton.SetBinding(Xamarin.Forms.Button.CommandParameterProperty, new Binding(".", source: radButton));
                // White at 20% opacity, giving a translucent background.
                radButton.BackgroundColor = new Color(1.0, 1.0, 1.0, 0.20000000298023224);
                radButton.WidthRequest = 95.0;
                radButton.BorderColor = Color.Gray;
                radButton.BorderWidth = 1.0;
                radButton.HeightRequest = 35.0;
                radButton.CornerRadius = 5;
                grid.Children.Add(radButton);
                return grid;
            }
        }

        private sealed partial class ProductGridCellTemplate
        {
            /// <summary>
            /// Holds the parent chain and owning page, as the other templates do.
            /// </summary>
            internal object[] parentValues;
            internal NewOrderTemp2 root;
        }
    }
}
