// Stand-in for Telerik.XamarinForms.DataControls: RadListView, ListViewTemplateCell, ItemTapEventArgs, and the RadDataGrid that XAML names in this namespace.
using System;
using System.Collections;
using System.Windows.Input;
using Telerik.XamarinForms.DataControls.ListView;
using Xamarin.Forms;

namespace Telerik.XamarinForms.DataControls
{
    /// <summary>
    /// A list of the items of ItemsSource, each shown through ItemTemplate (a ListViewTemplateCell).
    /// Tapping an item selects it: every set of SelectedItem to an item, the selected one included, raises ItemTapped.
    /// </summary>
    public class RadListView : View
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(RadListView), null);

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(RadListView), null);

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(RadListView), null, BindingMode.TwoWay);

        public static readonly BindableProperty VerticalScrollBarVisibilityProperty =
            BindableProperty.Create(nameof(VerticalScrollBarVisibility), typeof(ScrollBarVisibility), typeof(RadListView), ScrollBarVisibility.Default);

        public event EventHandler<ItemTapEventArgs> ItemTapped;

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set
            {
                SetValue(SelectedItemProperty, value);
                if (value != null)
                    ItemTapped?.Invoke(this, new ItemTapEventArgs(value));
            }
        }

        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get => (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty);
            set => SetValue(VerticalScrollBarVisibilityProperty, value);
        }
    }

    /// <summary>
    /// The RadDataGrid as XAML names it in this namespace: the DataGrid one, with a tap command,
    /// a group header template and the AutoGeneratingColumn event.
    /// </summary>
    public class RadDataGrid : Telerik.XamarinForms.DataGrid.RadDataGrid
    {
        public static readonly BindableProperty ShowColumnHeadersProperty =
            BindableProperty.Create(nameof(ShowColumnHeaders), typeof(bool), typeof(RadDataGrid), true);

        public static readonly BindableProperty UserEditModeProperty =
            BindableProperty.Create(nameof(UserEditMode), typeof(DataGridUserEditMode), typeof(RadDataGrid), DataGridUserEditMode.None);

        public static readonly BindableProperty CellTapCommandProperty =
            BindableProperty.Create(nameof(CellTapCommand), typeof(ICommand), typeof(RadDataGrid), null);

        public static readonly BindableProperty CellTapCommandParameterProperty =
            BindableProperty.Create(nameof(CellTapCommandParameter), typeof(object), typeof(RadDataGrid), null);

        public static readonly BindableProperty RowGroupHeaderTemplateProperty =
            BindableProperty.Create(nameof(RowGroupHeaderTemplate), typeof(DataTemplate), typeof(RadDataGrid), null);

        // Columns are never generated here, so the event is never raised.
        public event EventHandler<AutoGeneratingColumnEventArgs> AutoGeneratingColumn { add { } remove { } }

        public bool ShowColumnHeaders
        {
            get => (bool)GetValue(ShowColumnHeadersProperty);
            set => SetValue(ShowColumnHeadersProperty, value);
        }

        public DataGridUserEditMode UserEditMode
        {
            get => (DataGridUserEditMode)GetValue(UserEditModeProperty);
            set => SetValue(UserEditModeProperty, value);
        }

        public ICommand CellTapCommand
        {
            get => (ICommand)GetValue(CellTapCommandProperty);
            set => SetValue(CellTapCommandProperty, value);
        }

        public object CellTapCommandParameter
        {
            get => GetValue(CellTapCommandParameterProperty);
            set => SetValue(CellTapCommandParameterProperty, value);
        }

        public DataTemplate RowGroupHeaderTemplate
        {
            get => (DataTemplate)GetValue(RowGroupHeaderTemplateProperty);
            set => SetValue(RowGroupHeaderTemplateProperty, value);
        }
    }

    public enum DataGridUserEditMode { None, Cell }

    public class AutoGeneratingColumnEventArgs : EventArgs
    {
    }
}

namespace Telerik.XamarinForms.DataControls.ListView
{
    /// <summary>The cell of a RadListView item: a ViewCell.</summary>
    public class ListViewTemplateCell : ViewCell
    {
    }

    public class ItemTapEventArgs : EventArgs
    {
        public ItemTapEventArgs(object item)
        {
            Item = item;
        }

        public object Item { get; }
    }
}

namespace Telerik.XamarinForms.DataControls.ListView.Commands
{
    // Named only in using directives.
    internal static class NamespacePlaceholder { }
}

namespace Telerik.XamarinForms.DataControls.GridView.Commands
{
    // Named only in using directives.
    internal static class NamespacePlaceholder { }
}
