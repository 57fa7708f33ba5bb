/*
 * Builds in code the invoice list screen: a scrolling toolbar above a grid bound to InvoiceList,
 * and an item-detail popup shown while PopupInvoiceItemDetailIsOpen. Each column's header text and
 * visibility bind to DynamicGridProperty or DynamicGridDetailProperty paths on the binding
 * context.
 */
namespace GalreNix
{
    using GalreNix.CustomControls;
    using Telerik.XamarinForms.DataGrid;
    using Telerik.XamarinForms.Primitives;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class InvoiceView : ContentView
    {
        /// <summary>
        /// The one line color both grids use.
        /// </summary>
        private static readonly Color GridLineColor = Color.FromRgb(225, 233, 252);

        private void InitializeComponent()
        {
            var rootGrid = new Grid();
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var mainGrid = new Grid { VerticalOptions = LayoutOptions.Fill };
            Grid.SetRow(mainGrid, 0);
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var toolbarScroll = new ScrollView
            {
                BackgroundColor = Color.Transparent,
                Orientation = ScrollOrientation.Horizontal
            };
            Grid.SetRow(toolbarScroll, 0);

            var toolbar = new StackLayout
            {
                HeightRequest = 36,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Horizontal
            };

            var downloadButton = new ImageButton { Source = (ImageSource)GetStaticResource("download") };
            downloadButton.SetBinding(ImageButton.CommandProperty, "UpdateCommand");
            toolbar.Children.Add(downloadButton);

            var searchEntry = new CustomEntry
            {
                FontSize = 12,
                Placeholder = "Search ",
                VerticalTextAlignment = TextAlignment.Center,
                WidthRequest = 200,
                HorizontalTextAlignment = TextAlignment.Start
            };
            searchEntry.SetBinding(Entry.TextProperty, "InvoiceSearchBarText");
            toolbar.Children.Add(searchEntry);

            var searchButton = new ImageButton { Source = (ImageSource)GetStaticResource("iconsearch") };
            searchButton.SetBinding(ImageButton.CommandProperty, "SearchBtnCommand");
            toolbar.Children.Add(searchButton);

            BtnClear = new Button
            {
                Text = "Clear",
                Style = (Style)GetStaticResource("darkBlueStyle"),
                WidthRequest = 70,
                StyleId = "BtnClear"
            };
            BtnClear.SetBinding(Button.CommandProperty, "ClearBtnCommand");
            toolbar.Children.Add(BtnClear);

            var uploadButton = new Button
            {
                Text = "Upload Documents",
                HorizontalOptions = LayoutOptions.Start,
                Style = (Style)GetStaticResource("darkBlueStyle")
            };
            uploadButton.SetBinding(Button.CommandProperty, "UpLoadImgCommand");
            toolbar.Children.Add(uploadButton);

            toolbarScroll.Content = toolbar;
            mainGrid.Children.Add(toolbarScroll);

            var invoiceGrid = new RadDataGrid
            {
                GridLinesVisibility = GridLinesVisibility.Both,
                GridLinesColor = GridLineColor,
                GridLinesThickness = 1,
                AutoGenerateColumns = false,
                LoadOnDemandBufferItemsCount = 0
            };
            Grid.SetRow(invoiceGrid, 1);
            invoiceGrid.SetBinding(RadDataGrid.ItemsSourceProperty, "InvoiceList");

            var sortBehavior = new DataGridSortBehaviors();
            sortBehavior.SetBinding(DataGridSortBehaviors.CommandProperty, "SortingChangedCommand");
            invoiceGrid.Behaviors.Add(sortBehavior);

            var selectionBehavior = new EventToCommandBehavior();
            selectionBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "SelectionChanged");
            selectionBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "SelectionChangedCommand");
            invoiceGrid.Behaviors.Add(selectionBehavior);

            AddColumn(invoiceGrid, new DataGridNumericalColumn { PropertyName = "RadiusInvoiceNumber" }, "DynamicGridProperty.Column1");
            AddColumn(invoiceGrid, new DataGridTextColumn { PropertyName = "ClientInvoiceNumber" }, "DynamicGridProperty.Column2");
            AddColumn(invoiceGrid, new DataGridNumericalColumn { PropertyName = "Customer_AccountNumber" }, "DynamicGridProperty.Column3");
            AddColumn(invoiceGrid, new DataGridTextColumn { PropertyName = "CustomerName" }, "DynamicGridProperty.Column4");
            AddColumn(invoiceGrid, new DataGridTextColumn { PropertyName = "TxnDate", CellContentFormat = "{0:MM/dd/yyyy}" }, "DynamicGridProperty.Column5");
            AddColumn(invoiceGrid, new DataGridNumericalColumn
            {
                PropertyName = "TotalAmount",
                CellContentFormat = "{0:C2}",
                CellContentStyle = new DataGridTextCellStyle { HorizontalTextAlignment = TextAlignment.End }
            }, "DynamicGridProperty.Column6");
            AddColumn(invoiceGrid, new DataGridNumericalColumn
            {
                PropertyName = "InvoicesCurrentBalance",
                CellContentFormat = "{0:C2}",
                CellContentStyle = new DataGridTextCellStyle { HorizontalTextAlignment = TextAlignment.End }
            }, "DynamicGridProperty.Column7");
            AddColumn(invoiceGrid, new DataGridTextColumn { PropertyName = "RadiusOrderNumber" }, "DynamicGridProperty.Column8");
            AddColumn(invoiceGrid, new DataGridNumericalColumn { PropertyName = "ClientOrderNumber" }, "DynamicGridProperty.Column9");
            AddColumn(invoiceGrid, new DataGridTextColumn { PropertyName = "PONumber" }, "DynamicGridProperty.Column10");
            AddColumn(invoiceGrid, new DataGridTextColumn { PropertyName = "ConfirmationDate", CellContentFormat = "{0:MM-dd-yyyy}" }, "DynamicGridProperty.Column11");
            AddColumn(invoiceGrid, new DataGridTextColumn { PropertyName = "Editted_Synced" }, "DynamicGridProperty.Column12");
            AddColumn(invoiceGrid, new DataGridTextColumn { PropertyName = "OrderStatus" }, "DynamicGridProperty.Column13");
            invoiceGrid.Columns.Add(new DataGridTextColumn
            {
                PropertyName = "DocStatus",
                HeaderStyle = (DataGridColumnHeaderStyle)GetStaticResource("ColumnHeaderStyle"),
                HeaderText = "Doc Status"
            });

            mainGrid.Children.Add(invoiceGrid);
            rootGrid.Children.Add(mainGrid);

            var popupLayout = new StackLayout { BackgroundColor = Color.FromRgba(128, 128, 128, 192) };
            popupLayout.SetBinding(VisualElement.IsVisibleProperty, "PopupInvoiceItemDetailIsOpen");
            AbsoluteLayout.SetLayoutBounds(popupLayout, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(popupLayout, AbsoluteLayoutFlags.All);

            var popupBorder = new RadBorder
            {
                CornerRadius = new Thickness(6),
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 500,
                WidthRequest = 950,
                BackgroundColor = Color.White,
                BorderColor = Color.FromRgb(122, 155, 255),
                Padding = new Thickness(10, 5),
                VerticalOptions = LayoutOptions.StartAndExpand
            };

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
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20) });
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(35) });

            var closeImage = new Image { Style = (Style)GetStaticResource("closeImage") };
            Grid.SetRow(closeImage, 0);
            var closeTap = new TapGestureRecognizer();
            closeTap.SetBinding(TapGestureRecognizer.CommandProperty, "InvoieItemClosePopupCommand");
            closeImage.GestureRecognizers.Add(closeTap);
            popupGrid.Children.Add(closeImage);

            var itemGrid = new RadDataGrid
            {
                GridLinesVisibility = GridLinesVisibility.Both,
                GridLinesColor = GridLineColor,
                GridLinesThickness = 1,
                BackgroundColor = Color.White,
                AutoGenerateColumns = false,
                Margin = new Thickness(5, 5),
                LoadOnDemandBufferItemsCount = 0
            };
            Grid.SetRow(itemGrid, 1);
            itemGrid.SetBinding(RadDataGrid.ItemsSourceProperty, "InvoiceItemLst", BindingMode.TwoWay);

            AddColumn(itemGrid, new DataGridNumericalColumn { PropertyName = "Sku" }, "DynamicGridDetailProperty.Column1");
            AddColumn(itemGrid, new DataGridTemplateColumn
            {
                CanUserEdit = false,
                CanUserSort = true,
                SizeMode = DataGridColumnSizeMode.Fixed,
                Width = 250,
                CellContentTemplate = new DataTemplate(LoadDetailColumn2Template)
            }, "DynamicGridDetailProperty.Column2");
            AddColumn(itemGrid, new DataGridTemplateColumn
            {
                CanUserEdit = false,
                CanUserSort = true,
                SizeMode = DataGridColumnSizeMode.Auto,
                Width = 250,
                CellContentTemplate = new DataTemplate(LoadDetailColumn3Template)
            }, "DynamicGridDetailProperty.Column3");
            AddColumn(itemGrid, new DataGridNumericalColumn
            {
                PropertyName = "Quantity",
                CellContentStyle = new DataGridTextCellStyle
                {
                    HorizontalTextAlignment = TextAlignment.End,
                    TextMargin = (Thickness)GetStaticResource("textMargin")
                }
            }, "DynamicGridDetailProperty.Column5");
            AddColumn(itemGrid, new DataGridNumericalColumn
            {
                PropertyName = "Price",
                CellContentStyle = new DataGridTextCellStyle
                {
                    HorizontalTextAlignment = TextAlignment.End,
                    TextMargin = (Thickness)GetStaticResource("textMargin")
                }
            }, "DynamicGridDetailProperty.Column4");
            popupGrid.Children.Add(itemGrid);

            var totalLabel = new Label
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0)
            };
            Grid.SetRow(totalLabel, 2);
            var totalText = new FormattedString();
            totalText.Spans.Add(new Span { Text = "Total = " });
            lblTotal = new Span { StyleId = "lblTotal" };
            lblTotal.SetBinding(Span.TextProperty, "Total", stringFormat: " {0:C2}");
            totalText.Spans.Add(lblTotal);
            totalLabel.FormattedText = totalText;
            popupGrid.Children.Add(totalLabel);

            var buttonBar = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                Spacing = 15
            };
            Grid.SetRow(buttonBar, 3);

            var closeButton = new Button
            {
                Style = (Style)GetStaticResource("closeButton"),
                ImageSource = (ImageSource)GetStaticResource("close")
            };
            closeButton.SetBinding(Button.TextProperty, "DynamicButtonProperty.Button2");
            closeButton.SetBinding(VisualElement.IsVisibleProperty, "DynamicGridProperty.Button2IsVisible");
            closeButton.SetBinding(Button.CommandProperty, "InvoieItemClosePopupCommand");
            buttonBar.Children.Add(closeButton);

            var viewPdfButton = new Button
            {
                Style = (Style)GetStaticResource("darkBlueStyle"),
                ImageSource = (ImageSource)GetStaticResource("viewpdf")
            };
            viewPdfButton.SetBinding(Button.TextProperty, "DynamicButtonProperty.Button1");
            viewPdfButton.SetBinding(VisualElement.IsVisibleProperty, "DynamicGridProperty.Button1IsVisible");
            viewPdfButton.SetBinding(Button.CommandProperty, "ViewPdfCommand");
            buttonBar.Children.Add(viewPdfButton);

            popupGrid.Children.Add(buttonBar);
            popupBorder.Content = popupGrid;
            popupLayout.Children.Add(popupBorder);
            rootGrid.Children.Add(popupLayout);

            Content = rootGrid;
        }

        /// <summary>
        /// Binds the header text to the given path and applies the shared header style before
        /// adding the column.
        /// </summary>
        private static void AddColumn(RadDataGrid grid, DataGridColumn column, string headerPath)
        {
            column.HeaderStyle = (DataGridColumnHeaderStyle)GetStaticResource("ColumnHeaderStyle");
            column.SetBinding(DataGridColumn.HeaderTextProperty, headerPath);
            // Each column's visibility binds to its header path plus "IsVisible", so a settings
            // entry must define both members or the column falls back to its defaults.
            column.SetBinding(DataGridColumn.IsVisibleProperty, headerPath + "IsVisible");
            grid.Columns.Add(column);
        }

        private static object GetStaticResource(string key)
        {
            // Throws KeyNotFoundException when the key is absent from the application resources,
            // so every style or image key must be defined there.
            return Application.Current.Resources[key];
        }
    }
}
