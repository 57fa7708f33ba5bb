/*
 * Builds a bound customer grid, toolbar, price popup and busy overlay.
 */
using System.Linq;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;

namespace GalreNix
{
    public partial class CustomerAccountView : ContentView
    {
        /// <summary>
        /// Overlays are added to rootGrid last, so they draw above the grid.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = Application.Current.Resources;
            var gridLinesColor = new Color(0.8823529481887817, 0.9137254953384399, 0.9882352948188782, 1);
            var overlayColor = new Color(0.501960813999176, 0.501960813999176, 0.501960813999176, 0.7529411911964417);
            var popupBorderColor = new Color(0.47843137383461, 0.6078431606292725, 1d, 1d);

            btnDataRefresh = new Button();
            btnAdd = new Button();
            btnUpdate = new Button();
            btnNewOrder = new Button();
            btnScheduledCall = new Button();
            btnProductsPrice = new Button();
            progBar = new Telerik.XamarinForms.Primitives.RadBusyIndicator();

            var nameScope = Xamarin.Forms.Internals.NameScope.GetNameScope(this) ?? new Xamarin.Forms.Internals.NameScope();
            Xamarin.Forms.Internals.NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("btnDataRefresh", btnDataRefresh);
            btnDataRefresh.StyleId = "btnDataRefresh";
            nameScope.RegisterName("btnAdd", btnAdd);
            btnAdd.StyleId = "btnAdd";
            nameScope.RegisterName("btnUpdate", btnUpdate);
            btnUpdate.StyleId = "btnUpdate";
            nameScope.RegisterName("btnNewOrder", btnNewOrder);
            btnNewOrder.StyleId = "btnNewOrder";
            nameScope.RegisterName("btnScheduledCall", btnScheduledCall);
            btnScheduledCall.StyleId = "btnScheduledCall";
            nameScope.RegisterName("btnProductsPrice", btnProductsPrice);
            btnProductsPrice.StyleId = "btnProductsPrice";
            nameScope.RegisterName("progBar", progBar);
            progBar.StyleId = "progBar";

            DataGridTextColumn CreateTextColumn(string propertyName, string headerPath, bool applyHeaderStyle)
            {
                var column = new DataGridTextColumn();
                column.SetValue(DataGridTypedColumn.PropertyNameProperty, propertyName);
                if (applyHeaderStyle)
                    column.HeaderStyle = (DataGridColumnHeaderStyle)resources["ColumnHeaderStyle"];
                column.SetBinding(DataGridColumn.HeaderTextProperty, headerPath);
                column.SetBinding(DataGridColumn.IsVisibleProperty, headerPath + "IsVisible");
                return column;
            }

            DataGridTemplateColumn CreateTemplateColumn(string headerPath)
            {
                var column = new DataGridTemplateColumn();
                column.HeaderStyle = (DataGridColumnHeaderStyle)resources["ColumnHeaderStyle"];
                column.SetValue(DataGridColumn.CanUserEditProperty, false);
                column.SetValue(DataGridColumn.CanUserSortProperty, true);
                column.SetBinding(DataGridColumn.HeaderTextProperty, headerPath);
                column.SetBinding(DataGridColumn.IsVisibleProperty, headerPath + "IsVisible");
                return column;
            }

            var rootGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill
            };
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var toolbarScroll = new ScrollView
            {
                BackgroundColor = Color.Transparent,
                Orientation = ScrollOrientation.Horizontal
            };
            Grid.SetRow(toolbarScroll, 0);

            var toolbar = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Start,
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0, 0, 0, 7)
            };

            btnDataRefresh.Text = "Data Refresh";
            btnDataRefresh.Style = (Style)resources["darkBlueStyle"];
            btnDataRefresh.SetBinding(Button.CommandProperty, "DataRefreshCommand");
            toolbar.Children.Add(btnDataRefresh);

            var customerSearchBar = new SearchBar();
            customerSearchBar.SetBinding(SearchBar.TextProperty, "CustomerSearchBarText");
            customerSearchBar.Style = (Style)resources["searchBarStyle"];
            customerSearchBar.SetBinding(SearchBar.PlaceholderProperty, "DynamicButtonProperty.Button7");
            customerSearchBar.SetBinding(VisualElement.IsVisibleProperty, "DynamicButtonProperty.Button7IsVisible");
            toolbar.Children.Add(customerSearchBar);

            var gridSearchBar = new SearchBar();
            gridSearchBar.SetBinding(SearchBar.TextProperty, "GridSearchBarText");
            gridSearchBar.Style = (Style)resources["searchBarStyle"];
            gridSearchBar.SetBinding(SearchBar.PlaceholderProperty, "DynamicButtonProperty.Button8");
            gridSearchBar.SetBinding(VisualElement.IsVisibleProperty, "DynamicButtonProperty.Button8IsVisible");
            toolbar.Children.Add(gridSearchBar);

            btnAdd.SetBinding(Button.TextProperty, "DynamicButtonProperty.Button1");
            btnAdd.SetBinding(VisualElement.IsVisibleProperty, "DynamicButtonProperty.Button1IsVisible");
            btnAdd.ImageSource = (ImageSource)resources["addcustomer"];
            btnAdd.SetBinding(Button.CommandProperty, "AddCommand");
            btnAdd.Style = (Style)resources["darkBlueStyle"];
            toolbar.Children.Add(btnAdd);

            btnUpdate.SetBinding(Button.TextProperty, "DynamicButtonProperty.Button2");
            btnUpdate.SetBinding(VisualElement.IsVisibleProperty, "DynamicButtonProperty.Button2IsVisible");
            btnUpdate.ImageSource = (ImageSource)resources["editcustomer"];
            btnUpdate.SetBinding(Button.CommandProperty, "UpdateCommand");
            btnUpdate.Style = (Style)resources["darkBlueStyle"];
            toolbar.Children.Add(btnUpdate);

            btnNewOrder.SetBinding(Button.TextProperty, "DynamicButtonProperty.Button3");
            btnNewOrder.SetBinding(VisualElement.IsVisibleProperty, "DynamicButtonProperty.Button3IsVisible");
            btnNewOrder.ImageSource = (ImageSource)resources["neworder"];
            btnNewOrder.SetBinding(Button.CommandProperty, "NewOrderCommand");
            btnNewOrder.Style = (Style)resources["darkBlueStyle"];
            toolbar.Children.Add(btnNewOrder);

            btnScheduledCall.SetBinding(Button.TextProperty, "DynamicButtonProperty.Button4");
            btnScheduledCall.SetBinding(VisualElement.IsVisibleProperty, "DynamicButtonProperty.Button4IsVisible");
            btnScheduledCall.ImageSource = (ImageSource)resources["schedulecall"];
            btnScheduledCall.SetBinding(Button.CommandProperty, "ScheduledCallCommand");
            btnScheduledCall.Style = (Style)resources["darkBlueStyle"];
            toolbar.Children.Add(btnScheduledCall);

            btnProductsPrice.SetBinding(Button.TextProperty, "DynamicButtonProperty.Button9");
            btnProductsPrice.SetBinding(VisualElement.IsVisibleProperty, "DynamicButtonProperty.Button9IsVisible");
            btnProductsPrice.ImageSource = (ImageSource)resources["dollar"];
            btnProductsPrice.SetBinding(Button.CommandProperty, "ProductsPriceCommand");
            btnProductsPrice.Style = (Style)resources["darkBlueStyle"];
            toolbar.Children.Add(btnProductsPrice);

            toolbarScroll.Content = toolbar;
            rootGrid.Children.Add(toolbarScroll);

            var customerGrid = new RadDataGrid();
            customerGrid.SetValue(RadDataGrid.GridLinesVisibilityProperty, GridLinesVisibility.Both);
            customerGrid.SetValue(RadDataGrid.GridLinesColorProperty, gridLinesColor);
            customerGrid.SetValue(RadDataGrid.GridLinesThicknessProperty, 1d);
            Grid.SetRow(customerGrid, 1);
            customerGrid.SetValue(RadDataGrid.AutoGenerateColumnsProperty, false);
            customerGrid.SetBinding(RadDataGrid.ItemsSourceProperty, "Customerlist");
            customerGrid.SetValue(RadDataGrid.LoadOnDemandBufferItemsCountProperty, 0);

            var sortBehavior = new DataGridSortBehaviors();
            sortBehavior.SetBinding(DataGridSortBehaviors.CommandProperty, "SortingChangedCommand");
            customerGrid.Behaviors.Add(sortBehavior);

            var selectionBehavior = new EventToCommandBehavior();
            selectionBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "SelectionChanged");
            selectionBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "SelectionChangedCommand");
            customerGrid.Behaviors.Add(selectionBehavior);

            customerGrid.Columns.Add(CreateTextColumn("Customer", "DynamicGridProperty.Column1", true));
            customerGrid.Columns.Add(CreateTextColumn("Acct", "DynamicGridProperty.Column2", false));
            customerGrid.Columns.Add(CreateTextColumn("Contact", "DynamicGridProperty.Column3", true));
            customerGrid.Columns.Add(CreateTextColumn("Phone", "DynamicGridProperty.Column4", true));
            customerGrid.Columns.Add(CreateTextColumn("Email", "DynamicGridProperty.Column5", true));
            customerGrid.Columns.Add(CreateTextColumn("MainAddress", "DynamicGridProperty.Column6", true));
            customerGrid.Columns.Add(CreateTextColumn("City", "DynamicGridProperty.Column7", true));
            customerGrid.Columns.Add(CreateTextColumn("State", "DynamicGridProperty.Column8", true));

            var notesColumn = CreateTextColumn("Notes", "DynamicGridProperty.Column9", true);
            var notesCellStyle = new DataGridTextCellStyle();
            notesCellStyle.TextMargin = (Thickness)resources["textMargin"];
            notesColumn.SetValue(DataGridTypedColumn.CellContentStyleProperty, notesCellStyle);
            customerGrid.Columns.Add(notesColumn);

            rootGrid.Children.Add(customerGrid);

            var customerDetailOverlay = new StackLayout { BackgroundColor = overlayColor };
            Grid.SetRow(customerDetailOverlay, 0);
            Grid.SetRowSpan(customerDetailOverlay, 2);
            customerDetailOverlay.SetBinding(VisualElement.IsVisibleProperty, "IsCustomerDetailOpen");
            AbsoluteLayout.SetLayoutBounds(customerDetailOverlay, new Rectangle(0d, 0d, 1d, 1d));
            AbsoluteLayout.SetLayoutFlags(customerDetailOverlay, AbsoluteLayoutFlags.All);

            var customerDetailBorder = new Telerik.XamarinForms.Primitives.RadBorder
            {
                CornerRadius = new Thickness(6),
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 300d,
                WidthRequest = 300d,
                BackgroundColor = Color.White,
                BorderColor = popupBorderColor,
                Padding = new Thickness(10, 5),
                VerticalOptions = LayoutOptions.StartAndExpand
            };

            var customerDetailGrid = new Grid
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 300d,
                WidthRequest = 300d,
                BackgroundColor = Color.White
            };
            customerDetailGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            customerDetailGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var customerDetailClose = new Image();
            Grid.SetRow(customerDetailClose, 0);
            customerDetailClose.Style = (Style)resources["closeImage"];
            var customerDetailCloseTap = new TapGestureRecognizer();
            customerDetailCloseTap.SetBinding(TapGestureRecognizer.CommandProperty, "CloseCustomerDetailCommand");
            customerDetailClose.GestureRecognizers.Add(customerDetailCloseTap);
            customerDetailGrid.Children.Add(customerDetailClose);

            var customerDetailContent = new StackLayout
            {
                BackgroundColor = Color.LightGray,
                HeightRequest = 300d
            };
            Grid.SetRow(customerDetailContent, 1);
            customerDetailGrid.Children.Add(customerDetailContent);

            customerDetailBorder.Content = customerDetailGrid;
            customerDetailOverlay.Children.Add(customerDetailBorder);
            rootGrid.Children.Add(customerDetailOverlay);

            var productsPriceOverlay = new StackLayout { BackgroundColor = overlayColor };
            Grid.SetRow(productsPriceOverlay, 0);
            Grid.SetRowSpan(productsPriceOverlay, 2);
            productsPriceOverlay.SetBinding(VisualElement.IsVisibleProperty, "ProductsPricePopup");
            AbsoluteLayout.SetLayoutBounds(productsPriceOverlay, new Rectangle(0d, 0d, 1d, 1d));
            AbsoluteLayout.SetLayoutFlags(productsPriceOverlay, AbsoluteLayoutFlags.All);

            var productsPriceFrame = new Frame
            {
                CornerRadius = 6f,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 500d,
                WidthRequest = 950d,
                BackgroundColor = Color.White,
                BorderColor = popupBorderColor,
                Padding = new Thickness(10, 5),
                VerticalOptions = LayoutOptions.StartAndExpand
            };

            var productsPriceLayout = new Grid
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 500d,
                WidthRequest = 950d,
                BackgroundColor = Color.White
            };
            productsPriceLayout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15) });
            productsPriceLayout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var productsPriceClose = new Image();
            Grid.SetRow(productsPriceClose, 0);
            productsPriceClose.Style = (Style)resources["closeImage"];
            var productsPriceCloseTap = new TapGestureRecognizer();
            productsPriceCloseTap.SetBinding(TapGestureRecognizer.CommandProperty, "ProductsPriceCloseCommand");
            productsPriceClose.GestureRecognizers.Add(productsPriceCloseTap);
            productsPriceLayout.Children.Add(productsPriceClose);

            var priceGrid = new RadDataGrid();
            Grid.SetRow(priceGrid, 1);
            priceGrid.SetValue(RadDataGrid.GridLinesVisibilityProperty, GridLinesVisibility.Both);
            priceGrid.SetValue(RadDataGrid.GridLinesColorProperty, gridLinesColor);
            priceGrid.SetValue(RadDataGrid.GridLinesThicknessProperty, 1d);
            priceGrid.WidthRequest = 950d;
            priceGrid.SetBinding(RadDataGrid.ItemsSourceProperty, "CustomerPriceList");
            priceGrid.SetValue(RadDataGrid.AutoGenerateColumnsProperty, false);
            priceGrid.SetValue(RadDataGrid.LoadOnDemandBufferItemsCountProperty, 0);

            priceGrid.Columns.Add(CreateTextColumn("Sku", "DynamicGridDetailProperty.Column1", true));

            var detailColumn2 = CreateTemplateColumn("DynamicGridDetailProperty.Column2");
            detailColumn2.SetValue(DataGridColumn.SizeModeProperty, DataGridColumnSizeMode.Fixed);
            detailColumn2.SetValue(DataGridColumn.WidthProperty, 250d);
            var detailColumn2Loader = new NameColumnLoader { root = this };
            var detailColumn2Template = new DataTemplate(detailColumn2Loader.LoadDataTemplate);
            detailColumn2Loader.parentValues = new object[] { detailColumn2Template, detailColumn2, priceGrid, productsPriceLayout, productsPriceFrame, productsPriceOverlay, rootGrid, this };
            detailColumn2.SetValue(DataGridColumn.CellContentTemplateProperty, detailColumn2Template);
            priceGrid.Columns.Add(detailColumn2);

            var detailColumn3 = CreateTemplateColumn("DynamicGridDetailProperty.Column3");
            detailColumn3.SetValue(DataGridColumn.SizeModeProperty, DataGridColumnSizeMode.Fixed);
            detailColumn3.SetValue(DataGridColumn.WidthProperty, 300d);
            var detailColumn3Loader = new DescriptionColumnLoader { root = this };
            var detailColumn3Template = new DataTemplate(detailColumn3Loader.LoadDataTemplate);
            detailColumn3Loader.parentValues = new object[] { detailColumn3Template, detailColumn3, priceGrid, productsPriceLayout, productsPriceFrame, productsPriceOverlay, rootGrid, this };
            detailColumn3.SetValue(DataGridColumn.CellContentTemplateProperty, detailColumn3Template);
            priceGrid.Columns.Add(detailColumn3);

            var dateColumn = CreateTextColumn("Date", "DynamicGridDetailProperty.Column6", true);
            var dateCellStyle = new DataGridTextCellStyle();
            dateCellStyle.HorizontalTextAlignment = TextAlignment.Start;
            dateColumn.SetValue(DataGridTypedColumn.CellContentStyleProperty, dateCellStyle);
            priceGrid.Columns.Add(dateColumn);

            var detailColumn5 = CreateTemplateColumn("DynamicGridDetailProperty.Column5");
            var detailColumn5Loader = new PackagePriceColumnLoader { root = this };
            var detailColumn5Template = new DataTemplate(detailColumn5Loader.LoadDataTemplate);
            detailColumn5Loader.parentValues = new object[] { detailColumn5Template, detailColumn5, priceGrid, productsPriceLayout, productsPriceFrame, productsPriceOverlay, rootGrid, this };
            detailColumn5.SetValue(DataGridColumn.CellContentTemplateProperty, detailColumn5Template);
            priceGrid.Columns.Add(detailColumn5);

            productsPriceLayout.Children.Add(priceGrid);
            productsPriceFrame.Content = productsPriceLayout;
            productsPriceOverlay.Children.Add(productsPriceFrame);
            rootGrid.Children.Add(productsPriceOverlay);

            var busyOverlay = new Grid { BackgroundColor = overlayColor };
            Grid.SetRow(busyOverlay, 0);
            Grid.SetRowSpan(busyOverlay, 2);
            busyOverlay.SetBinding(VisualElement.IsVisibleProperty, "IsLoadingMoreItems", BindingMode.TwoWay);

            var busyOuterLayout = new StackLayout
            {
                Spacing = 5d,
                Padding = new Thickness(5, 0),
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 100d,
                WidthRequest = 100d
            };

            var busyInnerLayout = new StackLayout
            {
                Spacing = 5d,
                Padding = new Thickness(5, 0),
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                HeightRequest = 100d,
                WidthRequest = 150d
            };
            Grid.SetRow(busyInnerLayout, 0);
            Grid.SetColumn(busyInnerLayout, 0);

            progBar.SetValue(Telerik.XamarinForms.Primitives.RadBusyIndicator.IsBusyProperty, true);
            progBar.HorizontalOptions = LayoutOptions.Center;
            progBar.VerticalOptions = LayoutOptions.Center;
            progBar.WidthRequest = 50d;
            progBar.HeightRequest = 50d;

            busyInnerLayout.Children.Add(progBar);
            busyOuterLayout.Children.Add(busyInnerLayout);
            busyOverlay.Children.Add(busyOuterLayout);
            rootGrid.Children.Add(busyOverlay);

            Content = rootGrid;
        }
    }
}
