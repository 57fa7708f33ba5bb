// Stand-in for Telerik.XamarinForms.DataGrid (namespace Telerik.XamarinForms.DataGrid): RadDataGrid, its columns, styles and event arguments.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace Telerik.XamarinForms.DataGrid
{
    public enum GridLinesVisibility { None, Horizontal, Vertical, Both }
    public enum DataGridColumnSizeMode { Auto, Fixed, Stretch }
    public enum DataGridSelectionMode { None, Single, Multiple }
    public enum DataGridSelectionUnit { Row, Cell }
    public enum DataGridUserSortMode { None, Single, Multiple, Auto }
    public enum DataGridUserFilterMode { Auto, Enabled, Disabled }
    public enum DataGridUserGroupMode { Auto, Enabled, Disabled }

    /// <summary>
    /// A grid of rows (the items of ItemsSource) and Columns. The columns share the grid's
    /// BindingContext; every change of SelectedItem raises SelectionChanged. Where the grid draws
    /// views of its own (template columns, a RowTemplate), it holds one row view per item, bound
    /// to the item: the row's cells are the CellContentTemplate views and, for the other columns,
    /// a label of the item's property.
    /// </summary>
    public class RadDataGrid : Layout<View>
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(RadDataGrid), null);

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(RadDataGrid), null, BindingMode.TwoWay,
                propertyChanged: OnSelectedItemChanged);

        /// <summary>
        /// AutoGenerateColumns is stored but never read in this stub, so a value of true makes no
        /// columns from the items' properties, unlike the real RadDataGrid, which generates them.
        /// Only the columns added to Columns exist here.
        /// </summary>
        public static readonly BindableProperty AutoGenerateColumnsProperty =
            BindableProperty.Create(nameof(AutoGenerateColumns), typeof(bool), typeof(RadDataGrid), true);

        public static readonly BindableProperty GridLinesVisibilityProperty =
            BindableProperty.Create(nameof(GridLinesVisibility), typeof(GridLinesVisibility), typeof(RadDataGrid), GridLinesVisibility.Horizontal);

        public static readonly BindableProperty GridLinesColorProperty =
            BindableProperty.Create(nameof(GridLinesColor), typeof(Color), typeof(RadDataGrid), Color.Default);

        public static readonly BindableProperty GridLinesThicknessProperty =
            BindableProperty.Create(nameof(GridLinesThickness), typeof(double), typeof(RadDataGrid), 1d);

        public static readonly BindableProperty LoadOnDemandBufferItemsCountProperty =
            BindableProperty.Create(nameof(LoadOnDemandBufferItemsCount), typeof(int), typeof(RadDataGrid), 10);

        public static readonly BindableProperty RowHeightProperty =
            BindableProperty.Create(nameof(RowHeight), typeof(double), typeof(RadDataGrid), -1d);

        public static readonly BindableProperty SelectionModeProperty =
            BindableProperty.Create(nameof(SelectionMode), typeof(DataGridSelectionMode), typeof(RadDataGrid), DataGridSelectionMode.Single);

        public static readonly BindableProperty SelectionUnitProperty =
            BindableProperty.Create(nameof(SelectionUnit), typeof(DataGridSelectionUnit), typeof(RadDataGrid), DataGridSelectionUnit.Row);

        public static readonly BindableProperty UserSortModeProperty =
            BindableProperty.Create(nameof(UserSortMode), typeof(DataGridUserSortMode), typeof(RadDataGrid), DataGridUserSortMode.Auto);

        public static readonly BindableProperty UserFilterModeProperty =
            BindableProperty.Create(nameof(UserFilterMode), typeof(DataGridUserFilterMode), typeof(RadDataGrid), DataGridUserFilterMode.Auto);

        public static readonly BindableProperty UserGroupModeProperty =
            BindableProperty.Create(nameof(UserGroupMode), typeof(DataGridUserGroupMode), typeof(RadDataGrid), DataGridUserGroupMode.Auto);

        public static readonly BindableProperty SelectionStyleProperty =
            BindableProperty.Create(nameof(SelectionStyle), typeof(DataGridStyle), typeof(RadDataGrid), null);

        public static readonly BindableProperty AlternateRowBackgroundStyleProperty =
            BindableProperty.Create(nameof(AlternateRowBackgroundStyle), typeof(DataGridStyle), typeof(RadDataGrid), null);

        public static readonly BindableProperty RowDetailsTemplateProperty =
            BindableProperty.Create(nameof(RowDetailsTemplate), typeof(DataTemplate), typeof(RadDataGrid), null);

        public static readonly BindableProperty RowTemplateProperty =
            BindableProperty.Create(nameof(RowTemplate), typeof(DataTemplate), typeof(RadDataGrid), null);

        public static readonly BindableProperty IsSortingEnabledProperty =
            BindableProperty.Create(nameof(IsSortingEnabled), typeof(bool), typeof(RadDataGrid), true);

        INotifyCollectionChanged m_observedItems;

        public RadDataGrid()
        {
            Columns.CollectionChanged += OnColumnsChanged;
        }

        public event EventHandler<DataGridSelectionChangedEventArgs> SelectionChanged;

        public ObservableCollection<DataGridColumn> Columns { get; } = new ObservableCollection<DataGridColumn>();

        /// <summary>
        /// Nothing in this stub reads SortDescriptors, so rows stay in ItemsSource order. The real
        /// grid sorts its items by these descriptors.
        /// </summary>
        public ObservableCollection<Telerik.XamarinForms.Common.Data.SortDescriptorBase> SortDescriptors { get; } = new ObservableCollection<Telerik.XamarinForms.Common.Data.SortDescriptorBase>();

        public IList<GroupStyle> GroupStyles { get; } = new List<GroupStyle>();

        public ColumnDataOperationsDescriptor ColumnDataOperationsDescriptor { get; set; }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public bool AutoGenerateColumns
        {
            get => (bool)GetValue(AutoGenerateColumnsProperty);
            set => SetValue(AutoGenerateColumnsProperty, value);
        }

        public GridLinesVisibility GridLinesVisibility
        {
            get => (GridLinesVisibility)GetValue(GridLinesVisibilityProperty);
            set => SetValue(GridLinesVisibilityProperty, value);
        }

        public Color GridLinesColor
        {
            get => (Color)GetValue(GridLinesColorProperty);
            set => SetValue(GridLinesColorProperty, value);
        }

        public double GridLinesThickness
        {
            get => (double)GetValue(GridLinesThicknessProperty);
            set => SetValue(GridLinesThicknessProperty, value);
        }

        public int LoadOnDemandBufferItemsCount
        {
            get => (int)GetValue(LoadOnDemandBufferItemsCountProperty);
            set => SetValue(LoadOnDemandBufferItemsCountProperty, value);
        }

        public double RowHeight
        {
            get => (double)GetValue(RowHeightProperty);
            set => SetValue(RowHeightProperty, value);
        }

        public DataGridSelectionMode SelectionMode
        {
            get => (DataGridSelectionMode)GetValue(SelectionModeProperty);
            set => SetValue(SelectionModeProperty, value);
        }

        public DataGridSelectionUnit SelectionUnit
        {
            get => (DataGridSelectionUnit)GetValue(SelectionUnitProperty);
            set => SetValue(SelectionUnitProperty, value);
        }

        public DataGridUserSortMode UserSortMode
        {
            get => (DataGridUserSortMode)GetValue(UserSortModeProperty);
            set => SetValue(UserSortModeProperty, value);
        }

        public DataGridUserFilterMode UserFilterMode
        {
            get => (DataGridUserFilterMode)GetValue(UserFilterModeProperty);
            set => SetValue(UserFilterModeProperty, value);
        }

        public DataGridUserGroupMode UserGroupMode
        {
            get => (DataGridUserGroupMode)GetValue(UserGroupModeProperty);
            set => SetValue(UserGroupModeProperty, value);
        }

        public DataGridStyle SelectionStyle
        {
            get => (DataGridStyle)GetValue(SelectionStyleProperty);
            set => SetValue(SelectionStyleProperty, value);
        }

        public DataGridStyle AlternateRowBackgroundStyle
        {
            get => (DataGridStyle)GetValue(AlternateRowBackgroundStyleProperty);
            set => SetValue(AlternateRowBackgroundStyleProperty, value);
        }

        public DataTemplate RowDetailsTemplate
        {
            get => (DataTemplate)GetValue(RowDetailsTemplateProperty);
            set => SetValue(RowDetailsTemplateProperty, value);
        }

        public DataTemplate RowTemplate
        {
            get => (DataTemplate)GetValue(RowTemplateProperty);
            set => SetValue(RowTemplateProperty, value);
        }

        public bool IsSortingEnabled
        {
            get => (bool)GetValue(IsSortingEnabledProperty);
            set => SetValue(IsSortingEnabledProperty, value);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (DataGridColumn column in Columns)
                SetInheritedBindingContext(column, BindingContext);
        }

        void OnColumnsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (DataGridColumn column in e.NewItems)
                    SetInheritedBindingContext(column, BindingContext);
            }
            RealizeRows();
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == ItemsSourceProperty.PropertyName)
            {
                if (m_observedItems != null)
                    m_observedItems.CollectionChanged -= OnItemsChanged;
                m_observedItems = ItemsSource as INotifyCollectionChanged;
                if (m_observedItems != null)
                    m_observedItems.CollectionChanged += OnItemsChanged;
                RealizeRows();
            }
            else if (propertyName == RowTemplateProperty.PropertyName)
                RealizeRows();
        }

        void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => RealizeRows();

        void RealizeRows()
        {
            Children.Clear();
            // The real grid shows a row for every item even with only text columns. This stub
            // makes no views unless there is a RowTemplate or a column with a CellContentTemplate,
            // so a grid of only DataGridTextColumns keeps zero Children.
            if (ItemsSource == null || (RowTemplate == null && !Columns.Any(c => c.CellContentTemplate != null)))
                return;
            foreach (object item in ItemsSource)
            {
                View row = RowTemplate?.CreateContent() as View;
                if (row == null)
                {
                    var cells = new StackLayout { Orientation = StackOrientation.Horizontal };
                    foreach (DataGridColumn column in Columns.Where(c => c.IsVisible))
                        cells.Children.Add(column.CreateCellView());
                    row = cells;
                }
                row.BindingContext = item;
                Children.Add(row);
            }
        }

        /// <summary>
        /// The empty body never arranges the row views, so this stub gives them no bounds. The real
        /// grid positions and draws its rows itself.
        /// </summary>
        protected override void LayoutChildren(double x, double y, double width, double height)
        {
        }

        static void OnSelectedItemChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var grid = (RadDataGrid)bindable;
            // The real event arguments also list the items that were deselected. Here they carry
            // only the new item, or nothing when it is null.
            grid.SelectionChanged?.Invoke(grid, new DataGridSelectionChangedEventArgs(newValue));
        }
    }

    public class DataGridSelectionChangedEventArgs : EventArgs
    {
        public DataGridSelectionChangedEventArgs(object addedItem)
        {
            AddedItems = addedItem == null ? new object[0] : new[] { addedItem };
        }

        public IList<object> AddedItems { get; }
    }

    /// <summary>A cell: the row's item and the value being edited.</summary>
    public class DataGridCellInfo
    {
        public object Item { get; set; }
        public object EditValue { get; set; }
    }

    public class DataGridCellEditEventArgs : EventArgs
    {
        public DataGridCellInfo Cell { get; set; }
        public bool Cancel { get; set; }
    }

    /// <summary>A column: its header and, for template columns, the template of its cells.</summary>
    public abstract class DataGridColumn : BindableObject
    {
        public static readonly BindableProperty HeaderTextProperty =
            BindableProperty.Create(nameof(HeaderText), typeof(string), typeof(DataGridColumn), null);

        public static readonly BindableProperty IsVisibleProperty =
            BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(DataGridColumn), true);

        public static readonly BindableProperty HeaderStyleProperty =
            BindableProperty.Create(nameof(HeaderStyle), typeof(DataGridColumnHeaderStyle), typeof(DataGridColumn), null);

        public static readonly BindableProperty CellContentTemplateProperty =
            BindableProperty.Create(nameof(CellContentTemplate), typeof(DataTemplate), typeof(DataGridColumn), null);

        public static readonly BindableProperty SizeModeProperty =
            BindableProperty.Create(nameof(SizeMode), typeof(DataGridColumnSizeMode), typeof(DataGridColumn), DataGridColumnSizeMode.Stretch);

        public static readonly BindableProperty WidthProperty =
            BindableProperty.Create(nameof(Width), typeof(double), typeof(DataGridColumn), 0d);

        public static readonly BindableProperty CanUserEditProperty =
            BindableProperty.Create(nameof(CanUserEdit), typeof(bool), typeof(DataGridColumn), true);

        public static readonly BindableProperty CanUserSortProperty =
            BindableProperty.Create(nameof(CanUserSort), typeof(bool), typeof(DataGridColumn), true);

        public static readonly BindableProperty CanUserFilterProperty =
            BindableProperty.Create(nameof(CanUserFilter), typeof(bool), typeof(DataGridColumn), true);

        public static readonly BindableProperty CanUserGroupProperty =
            BindableProperty.Create(nameof(CanUserGroup), typeof(bool), typeof(DataGridColumn), true);

        public static readonly BindableProperty CellDecorationStyleSelectorProperty =
            BindableProperty.Create(nameof(CellDecorationStyleSelector), typeof(DataGridStyleSelector), typeof(DataGridColumn), null);

        public string HeaderText
        {
            get => (string)GetValue(HeaderTextProperty);
            set => SetValue(HeaderTextProperty, value);
        }

        public bool IsVisible
        {
            get => (bool)GetValue(IsVisibleProperty);
            set => SetValue(IsVisibleProperty, value);
        }

        public DataGridColumnHeaderStyle HeaderStyle
        {
            get => (DataGridColumnHeaderStyle)GetValue(HeaderStyleProperty);
            set => SetValue(HeaderStyleProperty, value);
        }

        public DataTemplate CellContentTemplate
        {
            get => (DataTemplate)GetValue(CellContentTemplateProperty);
            set => SetValue(CellContentTemplateProperty, value);
        }

        public DataGridColumnSizeMode SizeMode
        {
            get => (DataGridColumnSizeMode)GetValue(SizeModeProperty);
            set => SetValue(SizeModeProperty, value);
        }

        public double Width
        {
            get => (double)GetValue(WidthProperty);
            set => SetValue(WidthProperty, value);
        }

        public bool CanUserEdit
        {
            get => (bool)GetValue(CanUserEditProperty);
            set => SetValue(CanUserEditProperty, value);
        }

        public bool CanUserSort
        {
            get => (bool)GetValue(CanUserSortProperty);
            set => SetValue(CanUserSortProperty, value);
        }

        public bool CanUserFilter
        {
            get => (bool)GetValue(CanUserFilterProperty);
            set => SetValue(CanUserFilterProperty, value);
        }

        public bool CanUserGroup
        {
            get => (bool)GetValue(CanUserGroupProperty);
            set => SetValue(CanUserGroupProperty, value);
        }

        public DataGridStyleSelector CellDecorationStyleSelector
        {
            get => (DataGridStyleSelector)GetValue(CellDecorationStyleSelectorProperty);
            set => SetValue(CellDecorationStyleSelectorProperty, value);
        }

        /// <summary>A cell of the column, bound to its row's item by the row.</summary>
        internal virtual View CreateCellView()
        {
            object content = CellContentTemplate?.CreateContent();
            return content as View ?? (content as ViewCell)?.View ?? new ContentView();
        }
    }

    /// <summary>A column that shows one property of the row's item, formatted with CellContentFormat.</summary>
    public abstract class DataGridTypedColumn : DataGridColumn
    {
        public static readonly BindableProperty PropertyNameProperty =
            BindableProperty.Create(nameof(PropertyName), typeof(string), typeof(DataGridTypedColumn), null);

        public static readonly BindableProperty CellContentFormatProperty =
            BindableProperty.Create(nameof(CellContentFormat), typeof(string), typeof(DataGridTypedColumn), null);

        public static readonly BindableProperty CellContentStyleProperty =
            BindableProperty.Create(nameof(CellContentStyle), typeof(DataGridStyle), typeof(DataGridTypedColumn), null);

        public string PropertyName
        {
            get => (string)GetValue(PropertyNameProperty);
            set => SetValue(PropertyNameProperty, value);
        }

        public string CellContentFormat
        {
            get => (string)GetValue(CellContentFormatProperty);
            set => SetValue(CellContentFormatProperty, value);
        }

        public DataGridStyle CellContentStyle
        {
            get => (DataGridStyle)GetValue(CellContentStyleProperty);
            set => SetValue(CellContentStyleProperty, value);
        }

        internal override View CreateCellView()
        {
            if (CellContentTemplate != null)
                return base.CreateCellView();
            var label = new Label();
            // CellContentStyle and CellDecorationStyleSelector are never applied to this label in
            // the stub, while the real column styles its cells with them.
            label.SetBinding(Label.TextProperty, new Binding(PropertyName, stringFormat: CellContentFormat));
            return label;
        }
    }

    public class DataGridTextColumn : DataGridTypedColumn { }
    public class DataGridNumericalColumn : DataGridTextColumn { }
    public class DataGridDateColumn : DataGridTextColumn { }
    public class DataGridTemplateColumn : DataGridColumn { }

    public abstract class DataGridStyle : BindableObject { }

    public class DataGridBorderStyle : DataGridStyle
    {
        public Color BackgroundColor { get; set; }
        public Color BorderColor { get; set; }
        public Thickness BorderThickness { get; set; }
    }

    public class DataGridTextCellStyle : DataGridStyle
    {
        public TextAlignment HorizontalTextAlignment { get; set; }
        public Thickness TextMargin { get; set; }
    }

    public class DataGridColumnHeaderStyle : DataGridStyle
    {
        public Color OptionsButtonTextColor { get; set; }
        public Thickness BorderThickness { get; set; }
        public TextAlignment HorizontalTextAlignment { get; set; }
        public TextAlignment VerticalTextAlignment { get; set; }
    }

    /// <summary>Picks the style of a cell; SelectStyle gets a DataGridCellInfo.</summary>
    public abstract class DataGridStyleSelector
    {
        public virtual DataGridStyle SelectStyle(object item, BindableObject container) => null;
    }

    public class GroupStyle
    {
        public Telerik.XamarinForms.Common.LinearGradientBrush Background { get; set; }
        public Color Foreground { get; set; }
        public Thickness BorderThickness { get; set; }
    }

    public class ColumnDataOperationsDescriptor
    {
        public IList<PropertyDataDescriptor> DataDescriptors { get; } = new List<PropertyDataDescriptor>();
    }

    public class PropertyDataDescriptor : BindableObject
    {
        public string Name { get; set; }
        public string PropertyPath { get; set; }
    }
}

namespace Telerik.XamarinForms.DataGrid.Commands
{
    // Named only in using directives.
    internal static class NamespacePlaceholder { }
}

namespace Telerik.XamarinForms.DataGrid.BatchEditing
{
    // Named only in using directives.
    internal static class NamespacePlaceholder { }
}
