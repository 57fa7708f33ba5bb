/*
 * Builds the columns and cell templates for the credit memo view's two RadDataGrid controls, and
 * sets the item templates of its two combo boxes. The constructor runs InitializeComponent first
 * so the controls named in XAML exist. It then assigns templates and appends columns to
 * grdCreditMemo and productGrid, and sets the view model as BindingContext last. Each template
 * factory returns a DataTemplate whose cells bind to properties of the row item, such as Quantity,
 * IsChecked or CreditMemoNotes. The check box and SKU factories are called once per grid, so each
 * grid gets its own template instances.
 */
using System.ComponentModel;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class CreditMemoReturnRefundView : ContentView
    {

        private string isChecked = "IsCheckedGroup";

        /// <summary>
        /// Static, so every notes editor cell the template creates shares one colour value instead
        /// of building its own.
        /// </summary>
        private static readonly Color NotesBackgroundColor = Color.FromRgb(234, 233, 230);

        private static readonly Color ItemTextColor = Color.FromRgb(132, 132, 132);

        /// <summary>
        /// A new credit memo, or the unsent one given (from the unsent credit memos). The grids'
        /// columns are built here from the cell templates of this view's pieces.
        /// </summary>
        public CreditMemoReturnRefundView(CreditMemoProduct creditMemo = null)
        {
            InitializeComponent();
            // The loader method runs once for each item the combo box shows, so each item gets
            // fresh views.
            comboBox.ItemTemplate = new DataTemplate(LoadComboBoxItemTemplate);
            comboBox.SelectedItemTemplate = new DataTemplate(LoadComboBoxSelectedItemTemplate);
            cmbWarehouse.ItemTemplate = CreateWarehouseItemTemplate();
            cmbWarehouse.SelectedItemTemplate = CreateWarehouseSelectedItemTemplate();
            // Columns appear in the order they are passed, so reordering these arguments reorders
            // the grid on screen.
            AddColumns(grdCreditMemo,
                TemplateColumn("", CreateIsCheckedTemplate()),
                TemplateColumn("SKU", CreateSkuTemplate()),
                new DataGridTextColumn { HeaderText = "Product", PropertyName = "ProductName" },
                TemplateColumn("Description", CreateDescriptionCellTemplate()),
                new DataGridTextColumn { HeaderText = "Package", PropertyName = "PackageName" },
                TemplateColumn("Quantity", CreateCreditMemoQuantityTemplate()),
                new DataGridNumericalColumn { HeaderText = "Price", PropertyName = "Price", CellContentFormat = "{0:C2}" },
                TemplateColumn("Total", new DataTemplate(CreateTotalPriceCellTemplate)),
                TemplateColumn("Reason", CreateCreditMemoNotesTemplate()));
            AddColumns(productGrid,
                TemplateColumn("", CreateIsCheckedTemplate()),
                TemplateColumn("SKU", CreateSkuTemplate()),
                TemplateColumn("Product", CreateNameTemplate()),
                new DataGridTextColumn { HeaderText = "Package", PropertyName = "Package" },
                new DataGridNumericalColumn { HeaderText = "Price", PropertyName = "Price", CellContentFormat = "{0:C2}" },
                TemplateColumn("Quantity", CreateQuantityCellTemplate()));
            // When creditMemo is left out, the view model receives null, which is the default
            // parameter value here.
            BindingContext = new CreditMemoReturnRefundViewModel(creditMemo);
        }

        static DataGridTemplateColumn TemplateColumn(string sHeader, DataTemplate template)
        {
            return new DataGridTemplateColumn { HeaderText = sHeader, CellContentTemplate = template };
        }

        /// <summary>
        /// Appends in argument order, after any columns the grid already holds, so calling this
        /// twice on one grid would duplicate its columns.
        /// </summary>
        static void AddColumns(RadDataGrid grid, params DataGridColumn[] columns)
        {
            foreach (DataGridColumn column in columns)
                grid.Columns.Add(column);
        }

        /// <summary>
        /// The quantity cell of a credit memo line: its stepper, whose changes reprice the line and
        /// total the memo again.
        /// </summary>
        private static DataTemplate CreateCreditMemoQuantityTemplate()
        {
            return new DataTemplate(() =>
            {
                var stepper = new CustomStepperCreditMemo { HeightRequest = 35 };
                // StringFormat is applied when the row value is shown, so a Quantity of 3 displays
                // as " 3.00" with a leading space; TwoWay lets stepper changes flow back to the
                // row.
                stepper.SetBinding(CustomStepperCreditMemo.TextProperty, new Binding("Quantity", BindingMode.TwoWay, stringFormat: " {0:F2}"));
                return new Grid { Margin = 2, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.Center, Children = { stepper } };
            });
        }

        /// <summary>
        /// The loader of a product custom info cell (CreditMemoReturnRefundView.CustomInfo.cs) finds
        /// this view among the values it is given.
        /// </summary>
        private sealed partial class ProductCustomInfoTemplate
        {
            internal object[] parentValues;
        }

        private Thickness GetTextMargin()
        {
            object value;
            // The view's own resources are checked first, so a local "textMargin" overrides the
            // application one.
            if (Resources != null && Resources.TryGetValue("textMargin", out value))
                return (Thickness)value;
            // If the key is absent from the application resources too, the indexer throws
            // KeyNotFoundException; a value that is not a Thickness makes the cast throw.
            return (Thickness)Application.Current.Resources["textMargin"];
        }

        private DataTemplate CreateAvailableQtyTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new Label
                {
                    HorizontalTextAlignment = TextAlignment.End,
                    VerticalTextAlignment = TextAlignment.Center,
                    Margin = GetTextMargin()
                };
                // Right-aligned with two decimals, so an AvailableQty of 12.5 reads " 12.50".
                label.SetBinding(Label.TextProperty, new Binding("AvailableQty", stringFormat: " {0:F2}"));
                return label;
            });
        }

        private DataTemplate CreatePrefVendorTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new Label
                {
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center
                };
                // The default binding mode is used, so the label only shows the vendor name and
                // never writes it back.
                label.SetBinding(Label.TextProperty, new Binding("PrefVendorRefFullName"));
                return label;
            });
        }

        private DataTemplate CreateCreditMemoNotesTemplate()
        {
            return new DataTemplate(() =>
            {
                // The editor is wrapped in a Grid so it can centre vertically inside the cell
                // while keeping its 10-unit side margins.
                var grid = new Grid();
                var editor = new Editor
                {
                    VerticalOptions = LayoutOptions.Center,
                    BackgroundColor = NotesBackgroundColor,
                    Margin = new Thickness(10, 2),
                    Placeholder = "Notes",
                    FontSize = 12
                };
                // TwoWay writes each keystroke of the reason back to the row's CreditMemoNotes, so
                // the view model sees notes without a separate save step.
                editor.SetBinding(Editor.TextProperty, new Binding("CreditMemoNotes", BindingMode.TwoWay));
                grid.Children.Add(editor);
                return grid;
            });
        }

        private DataTemplate CreateIsCheckedTemplate()
        {
            return new DataTemplate(() =>
            {
                var stack = CreateCellStack();
                var checkBox = new CheckBox
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Color = Color.DarkBlue
                };
                // TwoWay pushes a tick or untick straight into the row's IsChecked, so the row
                // item always mirrors the check box.
                checkBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsChecked", BindingMode.TwoWay));
                stack.Children.Add(checkBox);
                return stack;
            });
        }

        private DataTemplate CreateSkuTemplate()
        {
            return new DataTemplate(() =>
            {
                var stack = CreateCellStack();
                var label = new Label
                {
                    Margin = new Thickness(5),
                    TextColor = ItemTextColor,
                    LineBreakMode = LineBreakMode.WordWrap,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Start,
                    HeightRequest = 50
                };
                label.SetBinding(Label.TextProperty, new Binding("Sku", BindingMode.TwoWay));
                stack.Children.Add(label);
                return stack;
            });
        }

        private DataTemplate CreateNameTemplate()
        {
            return new DataTemplate(() =>
            {
                var stack = CreateCellStack();
                var label = new Label
                {
                    Margin = new Thickness(5, 5, 10, 5),
                    WidthRequest = 250,
                    TextColor = ItemTextColor,
                    LineBreakMode = LineBreakMode.WordWrap,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                label.SetBinding(Label.TextProperty, new Binding("Name", BindingMode.TwoWay));
                stack.Children.Add(label);
                return stack;
            });
        }

        /// <summary>
        /// A new StackLayout is returned on every call because a view can have only one parent, so
        /// cells cannot share one layout; the padding leaves 2 units above and below the content.
        /// </summary>
        private static StackLayout CreateCellStack()
        {
            return new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                Padding = new Thickness(0, 2)
            };
        }
    }
}
