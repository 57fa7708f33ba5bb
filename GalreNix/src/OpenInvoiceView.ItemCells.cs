/*
 * Builds the cell views for two item-grid columns, a product name and a description. Each loader
 * class holds the owning view in root and, on LoadDataTemplate, asks it for a new DataTemplate and
 * materialises it with CreateContent. Both templates wrap a grey, 250-wide Label in a Grid and
 * bind its text one-way to a property of the cell's binding context. The description label's
 * wrapping is chosen per platform by GetDescriptionLineBreakMode.
 */
using GalreNix.Models;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Telerik.XamarinForms.Primitives;

namespace GalreNix
{
    public partial class OpenInvoiceView : ContentView
    {
        // The named views of the layout (OpenInvoiceView.cs sets them).
        private Grid mainLayout;
        private Button BtnClear;
        private RadDataGrid TOpenInvoicesGrid;
        private RadDataGrid InvoiceItemGrid;
        private Span lblTotal;
        private RadBusyIndicator progBar;

        /// <summary>
        /// Loads the cell of the item popup's product-name column (column 2).
        /// </summary>
        private class ItemColumn2TemplateLoader
        {
            public object[] parentValues;
            public OpenInvoiceView root;

            /// <summary>
            /// root must be assigned before this is called, or the call throws a
            /// NullReferenceException; each call returns a new Grid and Label tree.
            /// </summary>
            public object LoadDataTemplate()
            {
                return root.CreateProductNameTemplate().CreateContent();
            }
        }

        /// <summary>
        /// Loads the cell of the item popup's description column (column 3).
        /// </summary>
        private class ItemColumn3TemplateLoader
        {
            public object[] parentValues;
            public OpenInvoiceView root;

            public object LoadDataTemplate()
            {
                return root.CreateDescriptionTemplate().CreateContent();
            }
        }

        private DataTemplate CreateProductNameTemplate()
        {
            // The factory lambda runs once per CreateContent call, so cells never share a view
            // instance.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                var label = new Label
                {
                    Margin = new Thickness(5),
                    WidthRequest = 250,
                    TextColor = Color.FromHex("#848484"),
                    LineBreakMode = LineBreakMode.WordWrap,
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center
                };
                // The "ProductName" path resolves against the binding context the label inherits
                // from its grid cell.
                label.SetBinding(Label.TextProperty, "ProductName", BindingMode.OneWay);

                grid.Children.Add(label);
                return grid;
            });
        }

        private DataTemplate CreateDescriptionTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.Fill
                };
                // The single Auto row lets the cell grow to the height of the wrapped description
                // text.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var label = new Label
                {
                    Margin = new Thickness(5),
                    WidthRequest = 250,
                    TextColor = Color.FromHex("#848484"),
                    LineBreakMode = GetDescriptionLineBreakMode(),
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start,
                    FontSize = 13
                };
                Grid.SetRow(label, 0);
                label.SetBinding(Label.TextProperty, "Description", BindingMode.OneWay);

                grid.Children.Add(label);
                return grid;
            });
        }

        /// <summary>
        /// Android and UWP wrap at word boundaries, while iOS may break inside a word; any other
        /// platform gets default(LineBreakMode), which is NoWrap, so the text stays on one line.
        /// </summary>
        private static LineBreakMode GetDescriptionLineBreakMode()
        {
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    return LineBreakMode.WordWrap;
                case Device.iOS:
                    return LineBreakMode.CharacterWrap;
                case Device.UWP:
                    return LineBreakMode.WordWrap;
                default:
                    return default(LineBreakMode);
            }
        }
    }
}
