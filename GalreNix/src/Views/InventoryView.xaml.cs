/*
 * Builds the inventory screen in code. A toolbar holds a column filter, a product search, sort
 * links, a sync button and a warehouse picker. It sits in a horizontal scroll above a Telerik data
 * grid, and every control is bound by property path to the InventoryViewModel set as binding
 * context. InitializeComponent first adds a button style and four drop-down templates to
 * Resources, because the controls built after it fetch them by key through GetStaticResource.
 */
using GalreNix.Models;
using System;
using System.Collections.Generic;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InventoryView : ContentView
    {
        private RadComboBox comboBox;
        private Button productSync;
        private RadComboBox cmbWarehouse;

        /// <summary>
        /// The stock of the products (InventoryViewModel), in the warehouse chosen.
        /// </summary>
        public InventoryView()
        {
            try
            {
                InitializeComponent();
                // The context is set after the tree exists, so every path binding made in
                // InitializeComponent resolves against this view model at once.
                BindingContext = new InventoryViewModel();
            }
            catch (Exception ex)
            {
                // Any exception from building the view or creating the view model is logged and
                // not rethrown.
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vInventoryView, ErrorViews.mInventoryView);
            }
        }

        private void InitializeComponent()
        {
            Resources.Add("DropDownButtonStyle", new Style(typeof(Button))
            {
                Setters =
                {
                    new Setter { Property = Button.FontSizeProperty, Value = 14d },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center },
                    new Setter { Property = VisualElement.WidthRequestProperty, Value = 24d },
                    new Setter { Property = VisualElement.HeightRequestProperty, Value = 24d },
                    new Setter { Property = Button.PaddingProperty, Value = new Thickness(0) },
                    new Setter
                    {
                        Property = VisualElement.BackgroundColorProperty,
                        Value = new OnPlatform<Color>
                        {
                            Platforms =
                            {
                                new On { Platform = new List<string> { Device.Android }, Value = Color.Transparent }
                            }
                        }
                    },
                    new Setter { Property = Button.TextColorProperty, Value = Color.Blue },
                    new Setter
                    {
                        Property = View.MarginProperty,
                        Value = new OnPlatform<Thickness>
                        {
                            Platforms =
                            {
                                new On { Platform = new List<string> { Device.Android }, Value = new Thickness(8, 0, 4, 0) },
                                new On { Platform = new List<string> { Device.iOS }, Value = new Thickness(8, 6, 4, 7) },
                                new On { Platform = new List<string> { Device.UWP }, Value = new Thickness(6, 1, 10, 1) }
                            }
                        }
                    }
                }
            });
            Resources.Add("DropDownItemTemplate", new DataTemplate(LoadDropDownItemTemplate));
            Resources.Add("DropDownSelectedItemTemplate", new DataTemplate(LoadDropDownSelectedItemTemplate));
            Resources.Add("DropDownWHItemTemplate", new DataTemplate(LoadDropDownWHItemTemplate));
            Resources.Add("DropDownWHSelectedItemTemplate", new DataTemplate(LoadDropDownWHSelectedItemTemplate));

            var rootGrid = new Grid { VerticalOptions = LayoutOptions.Fill };
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var toolbarGrid = new Grid
            {
                ColumnSpacing = 5,
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 0, 7)
            };
            toolbarGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            toolbarGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(200) });
            toolbarGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            toolbarGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            toolbarGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            toolbarGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            // Column filter
            var filterLayout = new StackLayout { Spacing = 0 };
            comboBox = new RadComboBox
            {
                StyleId = "comboBox",
                SearchTextPath = "FilterColumnName",
                DisplayMemberPath = "FilterColumnName",
                Style = (Style)GetStaticResource("radComboBoxStyle"),
                DropDownButtonStyle = (Style)GetStaticResource("DropDownButtonStyle"),
                ItemTemplate = (DataTemplate)GetStaticResource("DropDownItemTemplate"),
                SelectedItemTemplate = (DataTemplate)GetStaticResource("DropDownSelectedItemTemplate")
            };
            comboBox.SetBinding(RadComboBox.ItemsSourceProperty, "GridFilterList");
            comboBox.SetBinding(RadComboBox.SelectedItemProperty, "GridFilterModel", BindingMode.TwoWay);
            filterLayout.Children.Add(comboBox);
            toolbarGrid.Children.Add(filterLayout);

            // Product search
            var searchBar = new SearchBar
            {
                Placeholder = "Search Product",
                Style = (Style)GetStaticResource("searchBarStyle")
            };
            searchBar.SetBinding(SearchBar.TextProperty, "ProductSearchBarText");
            Grid.SetColumn(searchBar, 1);
            toolbarGrid.Children.Add(searchBar);

            // Sort links
            var sortLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Start,
                Padding = new Thickness(0),
                Spacing = 10
            };
            sortLayout.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleSort");
            Grid.SetColumn(sortLayout, 2);

            var smallToLargeLabel = new Label
            {
                TextDecorations = TextDecorations.Underline,
                TextColor = Color.DarkBlue,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            };
            smallToLargeLabel.SetBinding(Label.TextProperty, "SmalltoLarge");
            var smallToLargeTap = new TapGestureRecognizer();
            smallToLargeTap.SetBinding(TapGestureRecognizer.CommandProperty, "SmalltoLargeCommand");
            smallToLargeLabel.GestureRecognizers.Add(smallToLargeTap);
            sortLayout.Children.Add(smallToLargeLabel);

            var largeToSmallLabel = new Label
            {
                TextDecorations = TextDecorations.Underline,
                TextColor = Color.DarkBlue,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            };
            largeToSmallLabel.SetBinding(Label.TextProperty, "LargetoSmall");
            var largeToSmallTap = new TapGestureRecognizer();
            largeToSmallTap.SetBinding(TapGestureRecognizer.CommandProperty, "LargetoSmallCommand");
            largeToSmallLabel.GestureRecognizers.Add(largeToSmallTap);
            sortLayout.Children.Add(largeToSmallLabel);
            toolbarGrid.Children.Add(sortLayout);

            // Sync button
            productSync = new Button
            {
                StyleId = "productSync",
                Style = (Style)GetStaticResource("darkBlueStyle")
            };
            productSync.SetBinding(Button.TextProperty, "DynamicButtonProperty.Button1");
            productSync.SetBinding(VisualElement.IsVisibleProperty, "DynamicButtonProperty.Button1IsVisible");
            productSync.SetBinding(Button.CommandProperty, "InventorySyncCommand");
            Grid.SetColumn(productSync, 3);
            toolbarGrid.Children.Add(productSync);

            // Warehouse selection
            var warehouseLayout = new StackLayout { Spacing = 0 };
            Grid.SetColumn(warehouseLayout, 4);
            cmbWarehouse = new RadComboBox
            {
                StyleId = "cmbWarehouse",
                SearchTextPath = "WareHouseName",
                DisplayMemberPath = "WareHouseName",
                Placeholder = "Select Warehouse",
                DropDownBorderColor = Color.DarkBlue,
                WidthRequest = 200,
                Style = (Style)GetStaticResource("radComboBoxStyle"),
                DropDownButtonStyle = (Style)GetStaticResource("DropDownButtonStyle"),
                ItemTemplate = (DataTemplate)GetStaticResource("DropDownWHItemTemplate"),
                SelectedItemTemplate = (DataTemplate)GetStaticResource("DropDownWHSelectedItemTemplate")
            };
            cmbWarehouse.SetBinding(RadComboBox.ItemsSourceProperty, "WarehouseList");
            cmbWarehouse.SetBinding(RadComboBox.SelectedItemProperty, "SelectedWarehouse", BindingMode.TwoWay);
            cmbWarehouse.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleWareHouse");
            warehouseLayout.Children.Add(cmbWarehouse);
            toolbarGrid.Children.Add(warehouseLayout);

            var toolbarScroll = new ScrollView
            {
                Orientation = ScrollOrientation.Horizontal,
                Content = toolbarGrid
            };
            rootGrid.Children.Add(toolbarScroll);

            // Inventory grid
            var dataGrid = new RadDataGrid
            {
                GridLinesVisibility = GridLinesVisibility.Both,
                GridLinesColor = Color.FromHex("#E1E9FC"),
                GridLinesThickness = 1,
                UserFilterMode = DataGridUserFilterMode.Enabled,
                AutoGenerateColumns = false,
                LoadOnDemandBufferItemsCount = 0
            };
            Grid.SetRow(dataGrid, 1);
            dataGrid.SetBinding(RadDataGrid.ItemsSourceProperty, "ProductInventoryList");

            var sortBehavior = new DataGridSortBehaviors();
            sortBehavior.SetBinding(DataGridSortBehaviors.CommandProperty, "SortingChangedCommand");
            dataGrid.Behaviors.Add(sortBehavior);

            var columnHeaderStyle = (DataGridColumnHeaderStyle)GetStaticResource("ColumnHeaderStyle");

            var skuColumn = new DataGridNumericalColumn
            {
                HeaderStyle = columnHeaderStyle,
                PropertyName = "SkuProduct"
            };
            skuColumn.SetBinding(DataGridColumn.HeaderTextProperty, "DynamicGridProperty.Column1");
            skuColumn.SetBinding(DataGridColumn.IsVisibleProperty, "DynamicGridProperty.Column1IsVisible");
            dataGrid.Columns.Add(skuColumn);

            var column2 = new DataGridTemplateColumn
            {
                CanUserEdit = false,
                CanUserSort = true,
                SizeMode = DataGridColumnSizeMode.Auto,
                Width = 250,
                HeaderStyle = new DataGridColumnHeaderStyle
                {
                    OptionsButtonTextColor = Color.Transparent,
                    BorderThickness = new Thickness(1),
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center
                },
                CellContentTemplate = new DataTemplate(LoadColumn2CellTemplate)
            };
            column2.SetBinding(DataGridColumn.HeaderTextProperty, "DynamicGridProperty.Column2");
            column2.SetBinding(DataGridColumn.IsVisibleProperty, "DynamicGridProperty.Column2IsVisible");
            dataGrid.Columns.Add(column2);

            var column3 = new DataGridTemplateColumn
            {
                CanUserSort = true,
                HeaderStyle = columnHeaderStyle,
                CanUserFilter = true,
                Width = 250,
                SizeMode = DataGridColumnSizeMode.Auto,
                CellContentTemplate = new DataTemplate(LoadColumn3CellTemplate)
            };
            column3.SetBinding(DataGridColumn.HeaderTextProperty, "DynamicGridProperty.Column3");
            column3.SetBinding(DataGridColumn.IsVisibleProperty, "DynamicGridProperty.Column3IsVisible");
            dataGrid.Columns.Add(column3);

            var qtyOnHandColumn = new DataGridNumericalColumn
            {
                PropertyName = "QtyOnHand",
                HeaderStyle = columnHeaderStyle,
                CellContentFormat = "{0:N2}",
                CellContentStyle = new DataGridTextCellStyle
                {
                    HorizontalTextAlignment = TextAlignment.End,
                    TextMargin = (Thickness)GetStaticResource("textMargin")
                }
            };
            qtyOnHandColumn.SetBinding(DataGridColumn.HeaderTextProperty, "DynamicGridProperty.Column4");
            qtyOnHandColumn.SetBinding(DataGridColumn.IsVisibleProperty, "DynamicGridProperty.Column4IsVisible");
            dataGrid.Columns.Add(qtyOnHandColumn);

            var availableQtyColumn = new DataGridNumericalColumn
            {
                PropertyName = "AvailableQty",
                HeaderStyle = columnHeaderStyle,
                CellContentFormat = "{0:N2}",
                CellContentStyle = new DataGridTextCellStyle
                {
                    HorizontalTextAlignment = TextAlignment.End,
                    TextMargin = (Thickness)GetStaticResource("textMargin")
                }
            };
            availableQtyColumn.SetBinding(DataGridColumn.HeaderTextProperty, "DynamicGridProperty.Column9");
            availableQtyColumn.SetBinding(DataGridColumn.IsVisibleProperty, "DynamicGridProperty.Column9IsVisible");
            dataGrid.Columns.Add(availableQtyColumn);

            var brandsColumn = new DataGridTextColumn
            {
                PropertyName = "ProductBrands",
                HeaderStyle = columnHeaderStyle
            };
            brandsColumn.SetBinding(DataGridColumn.HeaderTextProperty, "DynamicGridProperty.Column5");
            brandsColumn.SetBinding(DataGridColumn.IsVisibleProperty, "DynamicGridProperty.Column5IsVisible");
            dataGrid.Columns.Add(brandsColumn);

            var groupsColumn = new DataGridTextColumn
            {
                PropertyName = "ProductGroups",
                HeaderStyle = columnHeaderStyle
            };
            groupsColumn.SetBinding(DataGridColumn.HeaderTextProperty, "DynamicGridProperty.Column6");
            groupsColumn.SetBinding(DataGridColumn.IsVisibleProperty, "DynamicGridProperty.Column6IsVisible");
            dataGrid.Columns.Add(groupsColumn);

            var typesColumn = new DataGridTextColumn
            {
                PropertyName = "ProductTypes",
                HeaderStyle = columnHeaderStyle
            };
            typesColumn.SetBinding(DataGridColumn.HeaderTextProperty, "DynamicGridProperty.Column7");
            typesColumn.SetBinding(DataGridColumn.IsVisibleProperty, "DynamicGridProperty.Column7IsVisible");
            dataGrid.Columns.Add(typesColumn);

            var vendorColumn = new DataGridTextColumn
            {
                PropertyName = "PrefVendorRefFullName",
                HeaderStyle = columnHeaderStyle
            };
            vendorColumn.SetBinding(DataGridColumn.HeaderTextProperty, "DynamicGridProperty.Column8");
            vendorColumn.SetBinding(DataGridColumn.IsVisibleProperty, "DynamicGridProperty.Column8IsVisible");
            dataGrid.Columns.Add(vendorColumn);

            rootGrid.Children.Add(dataGrid);

            Content = rootGrid;
        }

        /// <summary>
        /// DataTemplate calls this loader only when an entry is rendered. By then comboBox has
        /// already been assigned in InitializeComponent.
        /// </summary>
        private object LoadDropDownItemTemplate() => CreateDropDownItem("FilterColumnName", comboBox, Color.Default);

        private object LoadDropDownSelectedItemTemplate() => CreateDropDownItem("FilterColumnName", comboBox, Color.FromHex("#FFF7DD"));

        private object LoadDropDownWHItemTemplate() => CreateDropDownItem("WareHouseName", cmbWarehouse, Color.Default);

        private object LoadDropDownWHSelectedItemTemplate() => CreateDropDownItem("WareHouseName", cmbWarehouse, Color.FromHex("#FFF7DD"));

        /// <summary>
        /// An entry of a drop-down: its text (the item's property at path), with the part typed
        /// in the box highlighted.
        /// </summary>
        private static View CreateDropDownItem(string path, RadComboBox box, Color background)
        {
            var label = new RadHighlightLabel
            {
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
                HighlightTextColor = Color.FromHex("#429CE3"),
                MinimumHeightRequest = 30,
                Padding = new Thickness(10, 6, 0, 6)
            };
            label.SetBinding(RadHighlightLabel.UnformattedTextProperty, path);
            // Highlights, in each entry, whatever text is currently typed into the owning combo
            // box.
            label.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.OneWay, source: box));
            return new RadBorder { BorderColor = Color.Transparent, BorderThickness = new Thickness(0), BackgroundColor = background, Content = label };
        }

        private object LoadColumn2CellTemplate() => CreateTextCell("ProductName");

        private object LoadColumn3CellTemplate() => CreateTextCell("ProductDescription");

        private static View CreateTextCell(string path)
        {
            var label = new Label
            {
                Margin = new Thickness(5),
                TextColor = Color.FromHex("#848484"),
                LineBreakMode = LineBreakMode.WordWrap,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            label.SetBinding(Label.TextProperty, path);
            return new Grid { Children = { label } };
        }

        private object GetStaticResource(string key)
        {
            // Keys are looked up in this view's resources first, then in the application's. An
            // unknown key yields null.
            if (Resources.TryGetValue(key, out object value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
