/*
 * Builds the open-invoice screen in code. The toolbar with the invoice grid, the item-detail popup
 * and the loading overlay all share row 0 of one grid, and their visibility and commands bind to
 * binding-context properties by name.
 */
using System;
using GalreNix.CustomControls;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace GalreNix
{
    public partial class OpenInvoiceView : Xamarin.Forms.ContentView
    {
        private static readonly Color GridLineColor = new Color(0.8823529481887817, 0.9137254953384399, 0.9882352948188782, 1);
        private static readonly Color OverlayColor = new Color(0.501960813999176, 0.501960813999176, 0.501960813999176, 0.7529411911964417);

        private void InitializeComponent()
        {
            var mainGrid = new Grid
            {
                RowSpacing = 0.0,
                RowDefinitions = { new RowDefinition { Height = GridLength.Star } }
            };
            mainGrid.Padding = (Thickness)GetStaticResource("padding");

            // Toolbar and invoice list
            var contentGrid = new Grid
            {
                VerticalOptions = LayoutOptions.Fill,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };
            Grid.SetRow(contentGrid, 0);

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
                HeightRequest = 35.0,
                Margin = new Thickness(0, 0, 0, 7)
            };

            var downloadButton = new ImageButton();
            downloadButton.Source = (ImageSource)GetStaticResource("download");
            downloadButton.SetBinding(ImageButton.CommandProperty, "UpdateCommand");
            toolbar.Children.Add(downloadButton);

            var searchEntry = new CustomEntry
            {
                FontSize = 12.0,
                Placeholder = "Search",
                VerticalTextAlignment = TextAlignment.Center,
                WidthRequest = 200.0,
                HorizontalTextAlignment = TextAlignment.Start
            };
            searchEntry.SetBinding(Entry.TextProperty, "InvoiceSearchBarText");
            toolbar.Children.Add(searchEntry);

            var searchButton = new ImageButton();
            searchButton.Source = (ImageSource)GetStaticResource("iconsearch");
            searchButton.SetBinding(ImageButton.CommandProperty, "SearchBtnCommand");
            toolbar.Children.Add(searchButton);

            var clearButton = new Button();
            clearButton.SetBinding(Button.TextProperty, "DynamicButtonProperty.Button3");
            clearButton.SetBinding(VisualElement.IsVisibleProperty, "DynamicButtonProperty.Button3IsVisible");
            clearButton.SetBinding(Button.CommandProperty, "ClearBtnCommand");
            clearButton.Style = (Style)GetStaticResource("darkBlueStyle");
            clearButton.WidthRequest = 70.0;
            toolbar.Children.Add(clearButton);

            toolbarScroll.Content = toolbar;
            contentGrid.Children.Add(toolbarScroll);

            var invoicesGrid = new RadDataGrid
            {
                GridLinesVisibility = GridLinesVisibility.Both,
                GridLinesColor = GridLineColor,
                GridLinesThickness = 1.0,
                UserGroupMode = DataGridUserGroupMode.Auto,
                AutoGenerateColumns = false,
                LoadOnDemandBufferItemsCount = 0
            };
            Grid.SetRow(invoicesGrid, 1);
            invoicesGrid.SetBinding(RadDataGrid.ItemsSourceProperty, "InvoiceList");

            var selectionBehavior = new EventToCommandBehavior();
            selectionBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "SelectionChanged");
            selectionBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "SelectionChangedCommand");
            invoicesGrid.Behaviors.Add(selectionBehavior);

            var invoiceNumberColumn = new DataGridNumericalColumn { PropertyName = "RadiusInvoiceNumber" };
            BindColumnHeader(invoiceNumberColumn, "DynamicGridProperty.Column1");
            invoicesGrid.Columns.Add(invoiceNumberColumn);

            var clientInvoiceNumberColumn = new DataGridTextColumn { PropertyName = "ClientInvoiceNumber" };
            BindColumnHeader(clientInvoiceNumberColumn, "DynamicGridProperty.Column2");
            invoicesGrid.Columns.Add(clientInvoiceNumberColumn);

            var accountNumberColumn = new DataGridNumericalColumn { PropertyName = "Customer_AccountNumber" };
            BindColumnHeader(accountNumberColumn, "DynamicGridProperty.Column3");
            invoicesGrid.Columns.Add(accountNumberColumn);

            var customerNameColumn = new DataGridTextColumn { PropertyName = "CustomerName", CanUserSort = true };
            BindColumnHeader(customerNameColumn, "DynamicGridProperty.Column4");
            invoicesGrid.Columns.Add(customerNameColumn);

            var txnDateColumn = new DataGridTextColumn { PropertyName = "TxnDate", CellContentFormat = "{0:MM-dd-yyyy}" };
            BindColumnHeader(txnDateColumn, "DynamicGridProperty.Column5");
            invoicesGrid.Columns.Add(txnDateColumn);

            var totalAmountColumn = new DataGridNumericalColumn { PropertyName = "TotalAmount", CellContentFormat = "{0:C2}" };
            BindColumnHeader(totalAmountColumn, "DynamicGridProperty.Column6");
            totalAmountColumn.CellContentStyle = new DataGridTextCellStyle { HorizontalTextAlignment = TextAlignment.End };
            invoicesGrid.Columns.Add(totalAmountColumn);

            var currentBalanceColumn = new DataGridNumericalColumn { PropertyName = "InvoicesCurrentBalance", CellContentFormat = "{0:C2}" };
            BindColumnHeader(currentBalanceColumn, "DynamicGridProperty.Column7");
            currentBalanceColumn.CellContentStyle = new DataGridTextCellStyle { HorizontalTextAlignment = TextAlignment.End };
            invoicesGrid.Columns.Add(currentBalanceColumn);

            var orderNumberColumn = new DataGridTextColumn { PropertyName = "RadiusOrderNumber" };
            BindColumnHeader(orderNumberColumn, "DynamicGridProperty.Column8");
            invoicesGrid.Columns.Add(orderNumberColumn);

            var clientOrderNumberColumn = new DataGridNumericalColumn { PropertyName = "ClientOrderNumber" };
            BindColumnHeader(clientOrderNumberColumn, "DynamicGridProperty.Column9");
            invoicesGrid.Columns.Add(clientOrderNumberColumn);

            var poNumberColumn = new DataGridTextColumn { PropertyName = "PONumber" };
            BindColumnHeader(poNumberColumn, "DynamicGridProperty.Column10");
            invoicesGrid.Columns.Add(poNumberColumn);

            var confirmationDateColumn = new DataGridTextColumn { PropertyName = "ConfirmationDate" };
            BindColumnHeader(confirmationDateColumn, "DynamicGridProperty.Column11");
            invoicesGrid.Columns.Add(confirmationDateColumn);

            var syncedColumn = new DataGridTextColumn { PropertyName = "Editted_Synced" };
            BindColumnHeader(syncedColumn, "DynamicGridProperty.Column12");
            invoicesGrid.Columns.Add(syncedColumn);

            var orderStatusColumn = new DataGridTextColumn { PropertyName = "OrderStatus" };
            BindColumnHeader(orderStatusColumn, "DynamicGridProperty.Column13");
            invoicesGrid.Columns.Add(orderStatusColumn);

            contentGrid.Children.Add(invoicesGrid);
            mainGrid.Children.Add(contentGrid);

            // Invoice item detail popup
            var popupLayout = new StackLayout { BackgroundColor = OverlayColor };
            popupLayout.SetBinding(VisualElement.IsVisibleProperty, "PopupInvoiceItemDetailIsOpen");
            AbsoluteLayout.SetLayoutBounds(popupLayout, new Rectangle(0.0, 0.0, 1.0, 1.0));
            AbsoluteLayout.SetLayoutFlags(popupLayout, AbsoluteLayoutFlags.All);

            var popupBorder = new RadBorder
            {
                CornerRadius = new Thickness(6.0),
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 500.0,
                WidthRequest = 950.0,
                BackgroundColor = Color.White,
                BorderColor = new Color(0.47843137383461, 0.6078431606292725, 1, 1),
                Padding = new Thickness(10.0, 5.0),
                VerticalOptions = LayoutOptions.StartAndExpand
            };

            var detailGrid = new Grid
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 500.0,
                WidthRequest = 950.0,
                BackgroundColor = Color.White,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = new GridLength(20) },
                    new RowDefinition { Height = new GridLength(35) }
                }
            };

            var closeImage = new Image();
            Grid.SetRow(closeImage, 0);
            closeImage.Style = (Style)GetStaticResource("closeImage");
            var closeTap = new TapGestureRecognizer();
            closeTap.SetBinding(TapGestureRecognizer.CommandProperty, "InvoieItemClosePopupCommand");
            closeImage.GestureRecognizers.Add(closeTap);
            detailGrid.Children.Add(closeImage);

            var itemsGrid = new RadDataGrid
            {
                GridLinesVisibility = GridLinesVisibility.Both,
                GridLinesColor = GridLineColor,
                GridLinesThickness = 1.0,
                BackgroundColor = Color.White,
                AutoGenerateColumns = false,
                WidthRequest = 600.0,
                Margin = new Thickness(5.0, 5.0),
                LoadOnDemandBufferItemsCount = 0
            };
            Grid.SetRow(itemsGrid, 1);
            itemsGrid.SetBinding(RadDataGrid.ItemsSourceProperty, "InvoiceItemLst");

            var skuColumn = new DataGridNumericalColumn { PropertyName = "Sku" };
            BindColumnHeader(skuColumn, "DynamicGridDetailProperty.Column1");
            itemsGrid.Columns.Add(skuColumn);

            var column2Template = new DataTemplate();
            var column2 = new DataGridTemplateColumn
            {
                CanUserEdit = false,
                CanUserSort = true,
                SizeMode = DataGridColumnSizeMode.Auto,
                Width = 250.0
            };
            BindColumnHeader(column2, "DynamicGridDetailProperty.Column2");
            var column2Loader = new ItemColumn2TemplateLoader
            {
                parentValues = new object[] { column2Template, column2, itemsGrid, detailGrid, popupBorder, popupLayout, mainGrid, this },
                root = this
            };
            ((IDataTemplate)column2Template).LoadTemplate = new Func<object>(column2Loader.LoadDataTemplate);
            column2.CellContentTemplate = column2Template;
            itemsGrid.Columns.Add(column2);

            var column3Template = new DataTemplate();
            var column3 = new DataGridTemplateColumn
            {
                CanUserEdit = false,
                CanUserSort = true,
                SizeMode = DataGridColumnSizeMode.Stretch,
                Width = 250.0
            };
            BindColumnHeader(column3, "DynamicGridDetailProperty.Column3");
            var column3Loader = new ItemColumn3TemplateLoader
            {
                parentValues = new object[] { column3Template, column3, itemsGrid, detailGrid, popupBorder, popupLayout, mainGrid, this },
                root = this
            };
            ((IDataTemplate)column3Template).LoadTemplate = new Func<object>(column3Loader.LoadDataTemplate);
            column3.CellContentTemplate = column3Template;
            itemsGrid.Columns.Add(column3);

            var quantityColumn = new DataGridNumericalColumn { PropertyName = "Quantity" };
            BindColumnHeader(quantityColumn, "DynamicGridDetailProperty.Column5");
            quantityColumn.CellContentStyle = new DataGridTextCellStyle { HorizontalTextAlignment = TextAlignment.End };
            itemsGrid.Columns.Add(quantityColumn);

            var priceColumn = new DataGridNumericalColumn { PropertyName = "Price" };
            BindColumnHeader(priceColumn, "DynamicGridDetailProperty.Column4");
            priceColumn.CellContentStyle = new DataGridTextCellStyle { HorizontalTextAlignment = TextAlignment.End };
            itemsGrid.Columns.Add(priceColumn);

            detailGrid.Children.Add(itemsGrid);

            var totalLabel = new Label
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0.0, 0.0, 5.0, 0.0)
            };
            Grid.SetRow(totalLabel, 2);
            var totalText = new FormattedString();
            totalText.Spans.Add(new Span { Text = "Total = " });
            var totalSpan = new Span();
            totalSpan.SetBinding(Span.TextProperty, new Binding("Total", stringFormat: " {0:C2}"));
            totalText.Spans.Add(totalSpan);
            totalLabel.FormattedText = totalText;
            detailGrid.Children.Add(totalLabel);

            var popupButtons = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                Spacing = 15.0
            };
            Grid.SetRow(popupButtons, 3);

            var closeButton = new Button();
            closeButton.SetBinding(Button.TextProperty, "DynamicButtonProperty.Button2");
            closeButton.SetBinding(VisualElement.IsVisibleProperty, "DynamicButtonProperty.Button2IsVisible");
            closeButton.SetBinding(Button.CommandProperty, "InvoieItemClosePopupCommand");
            closeButton.Style = (Style)GetStaticResource("closeButton");
            closeButton.ImageSource = (ImageSource)GetStaticResource("close");
            popupButtons.Children.Add(closeButton);

            var viewPdfButton = new Button();
            viewPdfButton.SetBinding(Button.TextProperty, "DynamicButtonProperty.Button1");
            viewPdfButton.SetBinding(VisualElement.IsVisibleProperty, "DynamicButtonProperty.Button1IsVisible");
            viewPdfButton.SetBinding(Button.CommandProperty, "ViewPdfCommand");
            viewPdfButton.Style = (Style)GetStaticResource("darkBlueStyle");
            viewPdfButton.ImageSource = (ImageSource)GetStaticResource("viewpdf");
            popupButtons.Children.Add(viewPdfButton);

            detailGrid.Children.Add(popupButtons);
            popupBorder.Content = detailGrid;
            popupLayout.Children.Add(popupBorder);
            mainGrid.Children.Add(popupLayout);

            // Loading overlay
            var loadingGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = OverlayColor
            };
            Grid.SetRow(loadingGrid, 0);
            loadingGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLoadingMoreItems", BindingMode.TwoWay));

            var loadingOuter = new StackLayout
            {
                Spacing = 5.0,
                Padding = new Thickness(5.0, 0.0),
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 100.0,
                WidthRequest = 100.0
            };

            var loadingInner = new StackLayout
            {
                Spacing = 5.0,
                Padding = new Thickness(5.0, 0.0),
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                HeightRequest = 100.0,
                WidthRequest = 150.0
            };
            Grid.SetRow(loadingInner, 0);
            Grid.SetColumn(loadingInner, 0);

            var busyIndicator = new RadBusyIndicator
            {
                IsBusy = true,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 50.0,
                HeightRequest = 50.0
            };

            loadingInner.Children.Add(busyIndicator);
            loadingOuter.Children.Add(loadingInner);
            loadingGrid.Children.Add(loadingOuter);
            mainGrid.Children.Add(loadingGrid);

            this.mainLayout = mainGrid;
            BtnClear = clearButton;
            TOpenInvoicesGrid = invoicesGrid;
            InvoiceItemGrid = itemsGrid;
            lblTotal = totalSpan;
            progBar = busyIndicator;

            Content = mainGrid;
        }

        private static void BindColumnHeader(DataGridColumn column, string headerPath)
        {
            column.HeaderStyle = (DataGridColumnHeaderStyle)GetStaticResource("ColumnHeaderStyle");
            column.SetBinding(DataGridColumn.HeaderTextProperty, headerPath);
            // Binds visibility to the header path plus "IsVisible" (e.g.
            // "DynamicGridProperty.Column1IsVisible"), so each column needs a matching boolean
            // property.
            column.SetBinding(DataGridColumn.IsVisibleProperty, headerPath + "IsVisible");
        }

        private static object GetStaticResource(string key)
        {
            // Needs Application.Current to be set before the view is built; otherwise this line
            // throws.
            return Application.Current.Resources[key];
        }
    }
}
