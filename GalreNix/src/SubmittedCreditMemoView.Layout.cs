/*
 * Builds the credit memo screen in code: a toolbar, a list grid, a detail popup and a busy
 * overlay, each bound by property name to the view model.
 */
using System;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Internals;

using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Primitives;

namespace GalreNix
{
    public partial class SubmittedCreditMemoView : ContentView
    {
        /// <summary>
        /// Resources is set first so FindResource can find MyStyleSelector for the columns.
        /// </summary>
        private void InitializeComponent()
        {
            var normalStyle = new DataGridBorderStyle
            {
                BackgroundColor = Color.White,
                BorderColor = Color.Transparent,
                BorderThickness = new Thickness(0)
            };
            var lastSaleStyle = new DataGridBorderStyle
            {
                BackgroundColor = Color.FromHex("#ED7530"),
                BorderColor = Color.Transparent
            };
            var styleSelector = new MyCellDecorationStyleSelector
            {
                NormalStyle = normalStyle,
                LastSaleStyle = lastSaleStyle
            };
            Resources = new ResourceDictionary { { "MyStyleSelector", styleSelector } };

            var rootGrid = new Grid { VerticalOptions = LayoutOptions.Fill };
            Grid.SetRow(rootGrid, 0);
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            // Toolbar
            var toolbar = new StackLayout
            {
                WidthRequest = 200,
                HorizontalOptions = LayoutOptions.Start,
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(0),
                Margin = new Thickness(0),
                Spacing = 0
            };
            Grid.SetRow(toolbar, 0);
            Grid.SetColumn(toolbar, 0);
            var downloadButton = new ImageButton
            {
                Source = (ImageSource)FindResource("download"),
                WidthRequest = 40,
                HeightRequest = 40
            };
            downloadButton.SetBinding(ImageButton.CommandProperty, "UpdateCommand");
            toolbar.Children.Add(downloadButton);
            rootGrid.Children.Add(toolbar);

            // Credit memo list
            var listGrid = new Grid { VerticalOptions = LayoutOptions.Fill };
            Grid.SetRow(listGrid, 1);
            listGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            grdCreditMemo = new RadDataGrid();
            Grid.SetRow(grdCreditMemo, 0);
            grdCreditMemo.SetValue(RadDataGrid.GridLinesVisibilityProperty, GridLinesVisibility.Both);
            grdCreditMemo.SetValue(RadDataGrid.GridLinesColorProperty, Color.FromHex("#E1E9FC"));
            grdCreditMemo.SetValue(RadDataGrid.GridLinesThicknessProperty, 1d);
            grdCreditMemo.SetBinding(RadDataGrid.ItemsSourceProperty, new Binding("SubmittedCreditMemoItems", BindingMode.TwoWay));
            grdCreditMemo.SetValue(RadDataGrid.AutoGenerateColumnsProperty, false);
            grdCreditMemo.SetValue(RadDataGrid.LoadOnDemandBufferItemsCountProperty, 0);

            var selectionBehavior = new EventToCommandBehavior();
            selectionBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "SelectionChanged");
            selectionBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "Grid_SelectionChangedCommand");
            grdCreditMemo.Behaviors.Add(selectionBehavior);

            grdCreditMemo.SetValue(RadDataGrid.AlternateRowBackgroundStyleProperty, new DataGridBorderStyle
            {
                BorderThickness = new Thickness(1),
                BorderColor = Color.BlanchedAlmond
            });

            void AddMemoColumn(DataGridTextColumn column, string propertyName, string headerProperty, string format = null)
            {
                column.PropertyName = propertyName;
                column.HeaderStyle = (DataGridColumnHeaderStyle)FindResource("ColumnHeaderStyle");
                if (format != null)
                    column.CellContentFormat = format;
                column.SetBinding(DataGridColumn.HeaderTextProperty, "DynamicGridProperty." + headerProperty);
                column.SetBinding(DataGridColumn.IsVisibleProperty, "DynamicGridProperty." + headerProperty + "IsVisible");
                column.CellDecorationStyleSelector = (DataGridStyleSelector)FindResource("MyStyleSelector");
                grdCreditMemo.Columns.Add(column);
            }

            AddMemoColumn(new DataGridNumericalColumn { CanUserSort = true }, "RadiusMemoNumber", "Column1");
            AddMemoColumn(new DataGridNumericalColumn(), "ClientMemoNumber", "Column2");
            AddMemoColumn(new DataGridNumericalColumn(), "AccountNumber", "Column3");
            AddMemoColumn(new DataGridTextColumn(), "CustomerName", "Column4");
            AddMemoColumn(new DataGridDateColumn(), "TxnDate", "Column5", "{0:MM/dd/yyyy}");
            AddMemoColumn(new DataGridDateColumn(), "TxnDate", "Column6", "{0:MM/dd/yyyy}");
            AddMemoColumn(new DataGridNumericalColumn(), "PONumber", "Column8");
            AddMemoColumn(new DataGridTextColumn(), "ShipMethodName", "Column9");

            var totalAmountColumn = new DataGridNumericalColumn
            {
                CellContentStyle = new DataGridTextCellStyle { HorizontalTextAlignment = TextAlignment.End }
            };
            AddMemoColumn(totalAmountColumn, "TotalAmount", "Column7", "{0:C2}");

            var syncStatusColumn = new DataGridTextColumn
            {
                PropertyName = "SyncStatus",
                HeaderStyle = (DataGridColumnHeaderStyle)FindResource("ColumnHeaderStyle"),
                HeaderText = "Sync Status",
                CellDecorationStyleSelector = (DataGridStyleSelector)FindResource("MyStyleSelector")
            };
            grdCreditMemo.Columns.Add(syncStatusColumn);

            listGrid.Children.Add(grdCreditMemo);
            rootGrid.Children.Add(listGrid);

            // Credit memo detail popup
            var popupOverlay = new StackLayout
            {
                BackgroundColor = Color.FromHex("#C0808080")
            };
            Grid.SetRow(popupOverlay, 0);
            Grid.SetRowSpan(popupOverlay, 2);
            popupOverlay.SetBinding(VisualElement.IsVisibleProperty, "IsOpenCreditMemoDetail");
            AbsoluteLayout.SetLayoutBounds(popupOverlay, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(popupOverlay, AbsoluteLayoutFlags.All);

            var popupBorder = new RadBorder
            {
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 500,
                WidthRequest = 950,
                BackgroundColor = Color.White,
                Padding = new Thickness(10, 5),
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            popupBorder.SetValue(RadBorder.CornerRadiusProperty, new Thickness(6));
            popupBorder.SetValue(RadBorder.BorderColorProperty, Color.FromHex("#7A9BFF"));

            var popupGrid = new Grid
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 500,
                WidthRequest = 950,
                BackgroundColor = Color.White
            };
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            popupGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var closeImage = new Image { Style = (Style)FindResource("closeImage") };
            Grid.SetRow(closeImage, 0);
            var closeTap = new TapGestureRecognizer();
            closeTap.SetBinding(TapGestureRecognizer.CommandProperty, "CreditMemoDetailsPopupCloseCommand");
            closeImage.GestureRecognizers.Add(closeTap);
            popupGrid.Children.Add(closeImage);

            TOrderHistoryDetailGrid = new RadDataGrid { BackgroundColor = Color.White, Margin = new Thickness(5, 5) };
            Grid.SetRow(TOrderHistoryDetailGrid, 1);
            TOrderHistoryDetailGrid.SetValue(RadDataGrid.GridLinesVisibilityProperty, GridLinesVisibility.Both);
            TOrderHistoryDetailGrid.SetValue(RadDataGrid.GridLinesColorProperty, Color.FromHex("#E1E9FC"));
            TOrderHistoryDetailGrid.SetValue(RadDataGrid.GridLinesThicknessProperty, 1d);
            TOrderHistoryDetailGrid.SetBinding(RadDataGrid.ItemsSourceProperty, new Binding("SubmittedCreditMemoLineItems", BindingMode.TwoWay));
            TOrderHistoryDetailGrid.SetValue(RadDataGrid.AutoGenerateColumnsProperty, false);
            TOrderHistoryDetailGrid.SetValue(RadDataGrid.LoadOnDemandBufferItemsCountProperty, 0);

            var skuColumn = new DataGridNumericalColumn
            {
                PropertyName = "Sku",
                HeaderStyle = (DataGridColumnHeaderStyle)FindResource("ColumnHeaderStyle")
            };
            skuColumn.SetBinding(DataGridColumn.HeaderTextProperty, "DynamicGridDetailProperty.Column1");
            skuColumn.SetBinding(DataGridColumn.IsVisibleProperty, "DynamicGridDetailProperty.Column1IsVisible");
            TOrderHistoryDetailGrid.Columns.Add(skuColumn);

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
                }
            };
            column2.SetBinding(DataGridColumn.HeaderTextProperty, "DynamicGridDetailProperty.Column2");
            column2.SetBinding(DataGridColumn.IsVisibleProperty, "DynamicGridDetailProperty.Column2IsVisible");
            var column2Template = new DataTemplate();
            var column2Loader = new Column2CellTemplate { root = this };
            column2Loader.parentValues = new object[] { column2Template, column2, TOrderHistoryDetailGrid, popupGrid, popupBorder, popupOverlay, rootGrid, this };
            ((IDataTemplate)column2Template).LoadTemplate = column2Loader.LoadDataTemplate;
            column2.CellContentTemplate = column2Template;
            TOrderHistoryDetailGrid.Columns.Add(column2);

            var column3 = new DataGridTemplateColumn
            {
                HeaderStyle = (DataGridColumnHeaderStyle)FindResource("ColumnHeaderStyle"),
                CanUserEdit = false,
                CanUserSort = true,
                SizeMode = DataGridColumnSizeMode.Stretch,
                Width = 250
            };
            column3.SetBinding(DataGridColumn.HeaderTextProperty, "DynamicGridDetailProperty.Column3");
            column3.SetBinding(DataGridColumn.IsVisibleProperty, "DynamicGridDetailProperty.Column3IsVisible");
            var column3Template = new DataTemplate();
            var column3Loader = new Column3CellTemplate { root = this };
            column3Loader.parentValues = new object[] { column3Template, column3, TOrderHistoryDetailGrid, popupGrid, popupBorder, popupOverlay, rootGrid, this };
            ((IDataTemplate)column3Template).LoadTemplate = column3Loader.LoadDataTemplate;
            column3.CellContentTemplate = column3Template;
            TOrderHistoryDetailGrid.Columns.Add(column3);

            var column7 = new DataGridTemplateColumn
            {
                HeaderStyle = (DataGridColumnHeaderStyle)FindResource("ColumnHeaderStyle"),
                CanUserEdit = false,
                CanUserSort = true,
                SizeMode = DataGridColumnSizeMode.Auto,
                Width = 300
            };
            column7.SetBinding(DataGridColumn.HeaderTextProperty, "DynamicGridDetailProperty.Column7");
            column7.SetBinding(DataGridColumn.IsVisibleProperty, "DynamicGridDetailProperty.Column7IsVisible");
            var column7Template = new DataTemplate();
            var column7Loader = new Column7CellTemplate { root = this };
            column7Loader.parentValues = new object[] { column7Template, column7, TOrderHistoryDetailGrid, popupGrid, popupBorder, popupOverlay, rootGrid, this };
            ((IDataTemplate)column7Template).LoadTemplate = column7Loader.LoadDataTemplate;
            column7.CellContentTemplate = column7Template;
            TOrderHistoryDetailGrid.Columns.Add(column7);

            var quantityColumn = new DataGridNumericalColumn
            {
                PropertyName = "Quantity",
                HeaderStyle = (DataGridColumnHeaderStyle)FindResource("ColumnHeaderStyle"),
                CellContentFormat = "{0:N2}",
                CellContentStyle = new DataGridTextCellStyle { HorizontalTextAlignment = TextAlignment.End }
            };
            quantityColumn.SetBinding(DataGridColumn.HeaderTextProperty, "DynamicGridDetailProperty.Column4");
            quantityColumn.SetBinding(DataGridColumn.IsVisibleProperty, "DynamicGridDetailProperty.Column4IsVisible");
            TOrderHistoryDetailGrid.Columns.Add(quantityColumn);

            var priceColumn = new DataGridNumericalColumn
            {
                PropertyName = "Price",
                HeaderStyle = (DataGridColumnHeaderStyle)FindResource("ColumnHeaderStyle"),
                CellContentFormat = "{0:C2}",
                CellContentStyle = new DataGridTextCellStyle { HorizontalTextAlignment = TextAlignment.End }
            };
            priceColumn.SetBinding(DataGridColumn.HeaderTextProperty, "DynamicGridDetailProperty.Column5");
            priceColumn.SetBinding(DataGridColumn.IsVisibleProperty, "DynamicGridDetailProperty.Column5IsVisible");
            TOrderHistoryDetailGrid.Columns.Add(priceColumn);

            var totalPriceColumn = new DataGridNumericalColumn
            {
                PropertyName = "TotalPrice",
                HeaderStyle = (DataGridColumnHeaderStyle)FindResource("ColumnHeaderStyle"),
                CellContentFormat = "{0:C2}",
                CellContentStyle = new DataGridTextCellStyle
                {
                    HorizontalTextAlignment = TextAlignment.End,
                    TextMargin = (Thickness)FindResource("textMargin")
                }
            };
            totalPriceColumn.SetBinding(DataGridColumn.HeaderTextProperty, "DynamicGridDetailProperty.Column6");
            totalPriceColumn.SetBinding(DataGridColumn.IsVisibleProperty, "DynamicGridDetailProperty.Column6IsVisible");
            TOrderHistoryDetailGrid.Columns.Add(totalPriceColumn);

            popupGrid.Children.Add(TOrderHistoryDetailGrid);

            // Popup footer
            var footerGrid = new Grid { HorizontalOptions = LayoutOptions.FillAndExpand };
            Grid.SetRow(footerGrid, 2);
            footerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            footerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            footerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            footerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            footerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            footerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var closeButton = new Button
            {
                Style = (Style)FindResource("closeButton"),
                ImageSource = (ImageSource)FindResource("close"),
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetRow(closeButton, 0);
            Grid.SetColumn(closeButton, 1);
            closeButton.SetBinding(Button.TextProperty, "DynamicButtonProperty.Button2");
            closeButton.SetBinding(VisualElement.IsVisibleProperty, "DynamicGridProperty.Button2IsVisible");
            closeButton.SetBinding(Button.CommandProperty, "CreditMemoDetailsPopupCloseCommand");
            footerGrid.Children.Add(closeButton);

            var viewPdfButton = new Button
            {
                Style = (Style)FindResource("darkBlueStyle"),
                ImageSource = (ImageSource)FindResource("viewpdf"),
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetRow(viewPdfButton, 0);
            Grid.SetColumn(viewPdfButton, 2);
            viewPdfButton.SetBinding(Button.TextProperty, "DynamicButtonProperty.Button1");
            viewPdfButton.SetBinding(VisualElement.IsVisibleProperty, "DynamicGridProperty.Button1IsVisible");
            viewPdfButton.SetBinding(Button.CommandProperty, "ViewPdfCommand");
            footerGrid.Children.Add(viewPdfButton);

            var totalLabel = new Label
            {
                HorizontalOptions = LayoutOptions.End,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 5, 0)
            };
            Grid.SetRow(totalLabel, 0);
            Grid.SetColumn(totalLabel, 4);
            var totalText = new FormattedString();
            totalText.Spans.Add(new Span { Text = "Total = " });
            lblTotal = new Span();
            lblTotal.SetBinding(Span.TextProperty, new Binding("TotalAmount", BindingMode.TwoWay, stringFormat: " {0:C2}"));
            totalText.Spans.Add(lblTotal);
            totalLabel.FormattedText = totalText;
            footerGrid.Children.Add(totalLabel);

            popupGrid.Children.Add(footerGrid);
            popupBorder.Content = popupGrid;
            popupOverlay.Children.Add(popupBorder);
            rootGrid.Children.Add(popupOverlay);

            // Busy overlay
            var busyGrid = new Grid { BackgroundColor = Color.FromHex("#C0808080") };
            Grid.SetRow(busyGrid, 0);
            Grid.SetRowSpan(busyGrid, 2);
            busyGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLoadingMoreItems", BindingMode.TwoWay));

            var busyOuter = new StackLayout
            {
                Spacing = 5,
                Padding = new Thickness(5, 0),
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 100,
                WidthRequest = 100
            };
            var busyInner = new StackLayout
            {
                Spacing = 5,
                Padding = new Thickness(5, 0),
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                HeightRequest = 100,
                WidthRequest = 150
            };
            Grid.SetRow(busyInner, 0);
            Grid.SetColumn(busyInner, 0);

            progBar = new RadBusyIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 50,
                HeightRequest = 50
            };
            progBar.SetValue(RadBusyIndicator.IsBusyProperty, true);

            busyInner.Children.Add(progBar);
            busyOuter.Children.Add(busyInner);
            busyGrid.Children.Add(busyOuter);
            rootGrid.Children.Add(busyGrid);

            Content = rootGrid;
        }

        /// <summary>
        /// Looks in this view's own resources first, then the application's; a key missing from
        /// both makes the application indexer throw.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current?.Resources[key];
        }
    }
}
