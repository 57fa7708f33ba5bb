/*
 * Builds the cells for three template columns of the submitted credit memo's line grid. Each
 * loader class reads one of the view's DataTemplate properties and calls CreateContent on it. The
 * result is a Grid holding a single grey, wrapping Label, bound one way to a property of the row's
 * item. The three templates differ only in the bound property, width, font size and wrap mode.
 */
using Xamarin.Forms;

namespace GalreNix
{
    public partial class SubmittedCreditMemoView
    {
        /// <summary>
        /// This grey is shared by all three cell labels, so changing it recolors every templated
        /// column at once.
        /// </summary>
        static readonly Color CellTextColor = Color.FromHex("#848484");

        // The named views of InitializeComponent.
        Telerik.XamarinForms.DataGrid.RadDataGrid grdCreditMemo, TOrderHistoryDetailGrid;
        Span lblTotal;
        Telerik.XamarinForms.Primitives.RadBusyIndicator progBar;

        /// <summary>
        /// The loaders of the line grid's template columns (InitializeComponent): each makes a
        /// cell of its column from the templates below.
        /// </summary>
        class Column2CellTemplate
        {
            /// <summary>
            /// The view the loader reads its template from; LoadDataTemplate fails if this is not
            /// set first.
            /// </summary>
            public SubmittedCreditMemoView root;
            public object[] parentValues;
            public object LoadDataTemplate() => root.ProductNameCellTemplate.CreateContent();
        }

        class Column3CellTemplate
        {
            public SubmittedCreditMemoView root;
            public object[] parentValues;
            public object LoadDataTemplate() => root.DescriptionCellTemplate.CreateContent();
        }

        class Column7CellTemplate
        {
            public SubmittedCreditMemoView root;
            public object[] parentValues;
            public object LoadDataTemplate() => root.CreditMemoNotesCellTemplate.CreateContent();
        }

        /// <summary>
        /// The property is expression-bodied, so each read makes a new DataTemplate and each
        /// created cell gets its own Grid and Label. The label is bound to ProductName on the
        /// cell's binding context. Its width is fixed at 250 and it word-wraps, so a long name adds
        /// lines to the cell rather than widening it.
        /// </summary>
        public DataTemplate ProductNameCellTemplate => new DataTemplate(() =>
        {
            var grid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var label = new Label
            {
                Margin = new Thickness(5),
                WidthRequest = 250,
                TextColor = CellTextColor,
                LineBreakMode = LineBreakMode.WordWrap,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start
            };
            // OneWay, so the label follows changes to the row's ProductName but never writes back.
            label.SetBinding(Label.TextProperty, new Binding("ProductName", BindingMode.OneWay));

            grid.Children.Add(label);
            return grid;
        });

        public DataTemplate DescriptionCellTemplate => new DataTemplate(() =>
        {
            var grid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.Fill
            };
            // The one Auto row lets the grid take the label's wrapped height.
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var label = new Label
            {
                Margin = new Thickness(5),
                WidthRequest = 250,
                TextColor = CellTextColor,
                LineBreakMode = Device.RuntimePlatform == Device.iOS ? LineBreakMode.CharacterWrap : LineBreakMode.WordWrap,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.FillAndExpand,
                FontSize = 13
            };
            label.SetBinding(Label.TextProperty, new Binding("Description", BindingMode.OneWay));

            grid.Children.Add(label);
            return grid;
        });

        /// <summary>
        /// Same shape as the product name cell, but bound to CreditMemoNotes and 300 wide, the
        /// widest of the three.
        /// </summary>
        public DataTemplate CreditMemoNotesCellTemplate => new DataTemplate(() =>
        {
            var grid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var label = new Label
            {
                Margin = new Thickness(5),
                WidthRequest = 300,
                TextColor = CellTextColor,
                LineBreakMode = LineBreakMode.WordWrap,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start
            };
            label.SetBinding(Label.TextProperty, new Binding("CreditMemoNotes", BindingMode.OneWay));

            grid.Children.Add(label);
            return grid;
        });
    }
}
