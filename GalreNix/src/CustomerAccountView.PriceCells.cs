/*
 * Sets up the customer account view and builds the cells of three template columns in its price
 * grid. The constructor loads the XAML components and then attaches a new CustomerAccountViewModel
 * as the binding context, logging any exception instead of throwing it. Each loader class holds
 * the view and turns one of its private template factories into a cell. The templates share one
 * grey text color and bind to the row item's Name, Description, Package and Price.
 */
using System;
using System.ComponentModel;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.PdfViewer;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerAccountView : ContentView
    {
        /// <summary>
        /// Shared by all three templates so every column's text has the same grey.
        /// </summary>
        private static readonly Color CellTextColor = Color.FromRgb(132, 132, 132);

        // The named views of InitializeComponent.
        private Button btnDataRefresh, btnAdd, btnUpdate, btnNewOrder, btnScheduledCall, btnProductsPrice;
        private Telerik.XamarinForms.Primitives.RadBusyIndicator progBar;

        public CustomerAccountView()
        {
            try
            {
                InitializeComponent();
                // Set only after InitializeComponent succeeds, so if loading throws, the view is
                // left with no view model.
                BindingContext = new CustomerAccountViewModel();
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller still gets a view, possibly
                // only partly built.
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomerAccountViewModel, ErrorViews.mCustomerAccountView);
            }
        }

        /// <summary>
        /// The loaders of the price grid's template columns (InitializeComponent): each makes a
        /// cell of its column from the templates below.
        /// </summary>
        class NameColumnLoader
        {
            public CustomerAccountView root;
            public object[] parentValues;
            /// <summary>
            /// Each call builds a new template and content, so every cell gets its own Grid and
            /// Label and no views are shared between rows.
            /// </summary>
            public object LoadDataTemplate() => root.CreateNameTemplate().CreateContent();
        }

        class DescriptionColumnLoader
        {
            public CustomerAccountView root;
            public object[] parentValues;
            public object LoadDataTemplate() => root.CreateDescriptionTemplate().CreateContent();
        }

        class PackagePriceColumnLoader
        {
            public CustomerAccountView root;
            public object[] parentValues;
            public object LoadDataTemplate() => root.CreatePackagePriceTemplate().CreateContent();
        }

        private DataTemplate CreateNameTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid { VerticalOptions = LayoutOptions.FillAndExpand };
                var label = new Label
                {
                    Margin = new Thickness(5),
                    WidthRequest = 250,
                    TextColor = CellTextColor,
                    LineBreakMode = LineBreakMode.WordWrap,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                // The path resolves against the cell's binding context, the row item.
                label.SetBinding(Label.TextProperty, "Name", BindingMode.TwoWay);
                grid.Children.Add(label);
                return grid;
            });
        }

        private DataTemplate CreateDescriptionTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid { VerticalOptions = LayoutOptions.FillAndExpand };
                var label = new Label
                {
                    Margin = new Thickness(5),
                    WidthRequest = 300,
                    TextColor = CellTextColor,
                    LineBreakMode = Device.RuntimePlatform == Device.iOS
                        ? LineBreakMode.CharacterWrap
                        : LineBreakMode.WordWrap,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                label.SetBinding(Label.TextProperty, "Description", BindingMode.TwoWay);
                grid.Children.Add(label);
                return grid;
            });
        }

        private DataTemplate CreatePackagePriceTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.Fill,
                    HorizontalOptions = LayoutOptions.EndAndExpand
                };

                var packageSpan = new Span();
                packageSpan.SetBinding(Span.TextProperty, "Package");
                // The spans render as package, dash, then price with no spaces.
                var separatorSpan = new Span { Text = "-" };
                var priceSpan = new Span();
                // C2 formats the price as currency with two decimals in the current culture, e.g.
                // Package "Box" and Price 12.5 show "Box-$12.50" under en-US.
                priceSpan.SetBinding(Span.TextProperty, new Binding("Price", stringFormat: "{0:C2}"));

                var formatted = new FormattedString();
                formatted.Spans.Add(packageSpan);
                formatted.Spans.Add(separatorSpan);
                formatted.Spans.Add(priceSpan);

                var label = new Label
                {
                    Margin = new Thickness(5),
                    TextColor = CellTextColor,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.End,
                    HorizontalOptions = LayoutOptions.End,
                    FormattedText = formatted
                };
                grid.Children.Add(label);
                return grid;
            });
        }
    }
}
