/*
 * Builds a customer's product catalog as a PDF, shows it in a viewer, prints or emails it, and
 * lets the user choose which products the catalog holds. Picking a customer loads that customer's
 * catalogs. Picking a catalog runs CreatePdf, which reads the catalog's product rows, custom
 * fields and package prices from the data tables in MainDefinitions, lays out one Telerik table
 * per product, and then draws the same header table on each finished page. The resulting bytes are
 * kept in ByteArray, which the viewer, PrintExecute and SendPdfMail all read. The product picker
 * shares its ProductModel objects between productListDB, the paged ProductList and
 * ProductListSearch, so a check toggled in the grid is what AddToProductCatalog saves. Most
 * methods catch their own exceptions, log them through AppErrorLogs and often alert the user, so a
 * failing step leaves the state it had reached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GalreNix.BusinessManager;
using GalreNix.DataInterface;
using GalreNix.Model;
using SignaturePad.Forms;
using Telerik.Documents.Core.Fonts;
using Telerik.Documents.Primitives;
using Telerik.Windows.Documents.Fixed.FormatProviders.Pdf;
using Telerik.Windows.Documents.Fixed.Model;
using Telerik.Windows.Documents.Fixed.Model.ColorSpaces;
using Telerik.Windows.Documents.Fixed.Model.Editing;
using Telerik.Windows.Documents.Fixed.Model.Editing.Flow;
using Telerik.Windows.Documents.Fixed.Model.Editing.Tables;
using Telerik.XamarinForms.Common;
using Telerik.XamarinForms.DataControls.ListView;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.PdfViewer;
using Xamarin.Essentials;
using Xamarin.Forms;
using Radius = GalreNix.Radius360XGlobal;
using Colors = System.Drawing.Color;
using Thickness = Telerik.Documents.Primitives.Thickness;
using Size = Telerik.Documents.Primitives.Size;

namespace GalreNix
{
    public partial class ProductCatalogViewModel : BaseViewModel
    {
        #region Properties
        /// <summary>
        /// The file name of the printed copy in the app's files folder; File.WriteAllBytes
        /// overwrites it, so each print replaces the last copy.
        /// </summary>
        const string CATALOG_PDF_NAME = "Catalog.pdf";
        /// <summary>
        /// Base point size of all PDF text; AddTextBlock multiplies it by a factor, so 1.3 gives
        /// 15.6 and 1.1 gives 13.2.
        /// </summary>
        const double FONT_SIZE = 12;
        /// <summary>
        /// How many picker products LoadOrderGuidList hands to the load-on-demand list per call.
        /// </summary>
        const int PRODUCT_PAGE_SIZE = 50;

        // The captions of the catalog's product lines: the SKU with the custom fields, then the
        // packages (UOM) and the prices under each package column.
        readonly string SKU = "SKU";
        /// <summary>
        /// AddPriceValueCell compares its caption with UOM to list package names instead of prices;
        /// Bottle, CaseDyn and Oz are matched against each price entry's Formula, so a price is
        /// printed only when its package formula equals one of these texts exactly.
        /// </summary>
        readonly string UOM = "UOM";
        readonly string Bottle = "Bottle";
        readonly string CaseDyn = "Case";
        readonly string Oz = "Oz";

        /// <summary>
        /// True only while the constructor runs; GetCatalogs reads it to select a catalog
        /// automatically on the first load but not on later customer changes.
        /// </summary>
        bool IsConstructorCall;
        /// <summary>
        /// Set by GetBase64String; when true, products without a usable image get blankphoto.jpg
        /// instead of nophotopdf.jpg.
        /// </summary>
        bool IsBlankPhot;
        /// <summary>
        /// Replaced for each page in GenrateHader, so after a build it holds the last page's
        /// content editor.
        /// </summary>
        FixedContentEditor fixedContentEditor;
        /// <summary>
        /// The catalog's custom fields, loaded by CreatePdf before each build; every product's name
        /// cell and value cell get one line per entry, in this order.
        /// </summary>
        List<CatalogModel> CustomInfoList = new List<CatalogModel>();
        /// <summary>
        /// All picker products for the current catalog, checked ones first; LoadOrderGuidList pages
        /// through it, and the same ProductModel objects also sit in ProductListSearch.
        /// </summary>
        ObservableCollection<ProductModel> productListDB = new ObservableCollection<ProductModel>();
        /// <summary>
        /// Count of productListDB, set by GetProducts; LoadOrderGuidList stops handing out pages
        /// once currentCount reaches it.
        /// </summary>
        int totalBaseItemCount;
        /// <summary>
        /// How many picker products have been handed out so far; reset to zero whenever ProductList
        /// is rebuilt.
        /// </summary>
        int currentCount;
        /// <summary>
        /// Backing field of ByteArray; GenerateExportAndViewDocument reads it directly right after
        /// setting the property.
        /// </summary>
        byte[] byteArray;

        ObservableCollection<CustomerModel> customerModels = new ObservableCollection<CustomerModel>();
        CustomerModel customerModel;
        ObservableCollection<CatalogModel> catalogModels = new ObservableCollection<CatalogModel>();
        CatalogModel catalogModel;
        ObservableCollection<CatalogModel> catalogModelGridList = new ObservableCollection<CatalogModel>();
        string catalogName;
        ObservableCollection<CatalogModel> catalogProductList = new ObservableCollection<CatalogModel>();
        ObservableCollection<CatalogModel> catalogProductListhtml = new ObservableCollection<CatalogModel>();
        ObservableCollection<ProductModel> productListSearch = new ObservableCollection<ProductModel>();
        LoadOnDemandCollection<ProductModel> productList;
        string productSearchBarText = "";
        bool addCatalogFromProductIsOpen;
        ObservableCollection<CatalogModel> productCustomFieldList = new ObservableCollection<CatalogModel>();
        bool customFieldSetupIsOpen;
        bool priceCustomGridIsVisible;
        bool packagesGridIsVisible;
        bool productCustomGridIsVisible;
        Color btnProductBackgroundColor = Color.DarkBlue;
        Color btnPackageBackgroundColor = Color.DarkBlue;
        Color btnPackagesBackgroundColor = Color.DarkBlue;
        bool isVisiblePdfViewer;
        DocumentSource stream;
        string sendTo = "";
        /// <summary>
        /// SendPdfMail appends the typed SendTo address to this list before sending, so the list
        /// grows until EmailProductCatalog replaces it.
        /// </summary>
        ObservableCollection<string> sendToEmailList = new ObservableCollection<string>();
        bool emailIsOpen;

        /// <summary>
        /// Opens on the first of the rep's customers and, through GetCatalogs, on that customer's
        /// last catalog, whose PDF is built at once.
        /// </summary>
        public ProductCatalogViewModel()
        {
            try
            {
                // Raised before CustomerModel is set, because that setter calls GetCatalogs, which
                // checks this flag to select the customer's last catalog.
                IsConstructorCall = true;
                BtnActionCommand = new Command<string>(BtnActionExecute);
                BtnCatalogProductCommand = new Command<string>(btnCatalogProductExecute);
                ProductGridSelectionChangedCommand = new Command<DataGridSelectionChangedEventArgs>(ProductGridSelectionChangedExecute);
                // The lambda reads ByteArray when the command runs, so an email always carries
                // whichever catalog PDF was built last.
                SendEmailCommand = new Command(() => SendPdfMail(ByteArray));
                CancelCommand = new Command(CancelExecute);
                // Each customer from CustomerListQuery becomes a CustomerModel holding only its id
                // and name.
                CustomerModels = new ObservableCollection<CustomerModel>(objRadius360XQuery.CustomerListQuery()
                    .Select(c => new CustomerModel { CustomerId = c.Customer_Id, Name = c.Customer }));
                // Setting the first customer runs GetCatalogs through the setter. GetCatalogs has
                // no await before it reads IsConstructorCall, so it runs to its end here while the
                // flag is still true and selects the customer's last catalog, which starts the PDF
                // build. With no customers, no catalog is chosen.
                CustomerModel = CustomerModels.FirstOrDefault();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mProductCatalogViewModel);
            }
            // Cleared outside the try, so even after a failure above, later customer changes never
            // select a catalog on their own.
            IsConstructorCall = false;
        }

        public ObservableCollection<CustomerModel> CustomerModels { get => customerModels; set => SetProperty(ref customerModels, value); }

        /// <summary>
        /// The customer whose catalogs are listed.
        /// </summary>
        public CustomerModel CustomerModel
        {
            get => customerModel;
            // The catalog list is reloaded only when SetProperty reports a new value; picking the
            // same customer again does nothing.
            set { if (SetProperty(ref customerModel, value)) GetCatalogs(); }
        }

        public ObservableCollection<CatalogModel> CatalogModels { get => catalogModels; set => SetProperty(ref catalogModels, value); }

        /// <summary>
        /// The catalog shown: its products are listed and its PDF built.
        /// </summary>
        public CatalogModel CatalogModel
        {
            get => catalogModel;
            // Every new catalog rebuilds the product list and the PDF at once. Setting null
            // empties the product lists but leaves the last PDF bytes in place, because CreatePdf
            // then skips the build.
            set { if (SetProperty(ref catalogModel, value)) CreatePdf(); }
        }

        public ObservableCollection<CatalogModel> CatalogModelGridList { get => catalogModelGridList; set => SetProperty(ref catalogModelGridList, value); }
        public string CatalogName { get => catalogName; set => SetProperty(ref catalogName, value); }
        public ObservableCollection<CatalogModel> CatalogProductList { get => catalogProductList; set => SetProperty(ref catalogProductList, value); }
        public ObservableCollection<CatalogModel> CatalogProductListhtml { get => catalogProductListhtml; set => SetProperty(ref catalogProductListhtml, value); }
        public ObservableCollection<ProductModel> ProductListSearch { get => productListSearch; set => SetProperty(ref productListSearch, value); }

        /// <summary>
        /// The product picker's rows: the products whose name or SKU holds ProductSearchBarText.
        /// </summary>
        public LoadOnDemandCollection<ProductModel> ProductList { get => productList; set => SetProperty(ref productList, value); }

        public string ProductSearchBarText
        {
            get => productSearchBarText;
            set
            {
                // A new search text restarts paging at zero and replaces the collection, so the
                // picker shows the first page of the new matches instead of appending to the old
                // ones.
                if (SetProperty(ref productSearchBarText, value))
                {
                    currentCount = 0;
                    ProductList = new LoadOnDemandCollection<ProductModel>(LoadOrderGuidList);
                }
            }
        }

        public bool AddCatalogFromProductIsOpen { get => addCatalogFromProductIsOpen; set => SetProperty(ref addCatalogFromProductIsOpen, value); }
        public ObservableCollection<CatalogModel> ProductCustomFieldList { get => productCustomFieldList; set => SetProperty(ref productCustomFieldList, value); }
        public bool CustomFieldSetupIsOpen { get => customFieldSetupIsOpen; set => SetProperty(ref customFieldSetupIsOpen, value); }
        public bool PriceCustomGridIsVisible { get => priceCustomGridIsVisible; set => SetProperty(ref priceCustomGridIsVisible, value); }
        public bool PackagesGridIsVisible { get => packagesGridIsVisible; set => SetProperty(ref packagesGridIsVisible, value); }
        public bool ProductCustomGridIsVisible { get => productCustomGridIsVisible; set => SetProperty(ref productCustomGridIsVisible, value); }
        public Color BtnProductBackgroundColor { get => btnProductBackgroundColor; set => SetProperty(ref btnProductBackgroundColor, value); }
        public Color BtnPackageBackgroundColor { get => btnPackageBackgroundColor; set => SetProperty(ref btnPackageBackgroundColor, value); }
        public Color BtnPackagesBackgroundColor { get => btnPackagesBackgroundColor; set => SetProperty(ref btnPackagesBackgroundColor, value); }
        public bool IsVisiblePdfViewer { get => isVisiblePdfViewer; set => SetProperty(ref isVisiblePdfViewer, value); }

        /// <summary>
        /// The catalog's PDF, as last built.
        /// </summary>
        public byte[] ByteArray { get => byteArray; set => SetProperty(ref byteArray, value); }

        /// <summary>
        /// The PDF viewer's document.
        /// </summary>
        public DocumentSource Stream { get => stream; set => SetProperty(ref stream, value); }

        /// <summary>
        /// The address typed on the email panel, sent along with SendToEmailList.
        /// </summary>
        public string SendTo { get => sendTo; set => SetProperty(ref sendTo, value); }

        /// <summary>
        /// The addresses that Email Setup chooses for the catalog.
        /// </summary>
        public ObservableCollection<string> SendToEmailList { get => sendToEmailList; set => SetProperty(ref sendToEmailList, value); }

        public bool EmailIsOpen { get => emailIsOpen; set => SetProperty(ref emailIsOpen, value); }

        public Command BtnActionCommand { get; }
        public Command BtnCatalogProductCommand { get; }
        public Command ProductGridSelectionChangedCommand { get; }
        public Command SendEmailCommand { get; }
        public Command CancelCommand { get; }
        #endregion

        #region Actions
        /// <summary>
        /// The screen's buttons: "Products" opens the product picker, "Print" prints the catalog's
        /// PDF, "Email" opens the email panel.
        /// </summary>
        void BtnActionExecute(string str)
        {
            try
            {
                // Any other action string falls through with no effect.
                switch (str)
                {
                    case "Products":
                        GetProducts();
                        break;
                    case "Print":
                        PrintExecute();
                        break;
                    case "Email":
                        EmailProductCatalog();
                        break;
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mBtnActionExecute);
            }
        }

        /// <summary>
        /// A product picked in the picker is checked, or unchecked when it was.
        /// </summary>
        void ProductGridSelectionChangedExecute(DataGridSelectionChangedEventArgs args)
        {
            try
            {
                // Only rows newly added to the selection are toggled; a null argument or an empty
                // AddedItems does nothing. The row objects are shared with ProductListSearch, so
                // this toggle is what AddToProductCatalog later reads.
                foreach (ProductModel item in args?.AddedItems?.OfType<ProductModel>() ?? Enumerable.Empty<ProductModel>())
                {
                    item.IsChecked = !item.IsChecked;
                    // The check image is the string form of the matching application resource, so
                    // the "checkmarkon" and "checkmark" keys must be present; a failure here is
                    // logged by the catch below.
                    item.CheckImg = Application.Current.Resources[item.IsChecked ? "checkmarkon" : "checkmark"].ToString();
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mProductGridSelectionChangedExecute);
            }
        }

        /// <summary>
        /// The next page of the picker's products whose name or SKU holds the search text; null
        /// when all are listed.
        /// </summary>
        IEnumerable LoadOrderGuidList(CancellationToken token)
        {
            // A null result tells the load-on-demand list that nothing more is coming. For
            // example, with 120 products and no search text, the calls return 50, 50 and 20 items;
            // currentCount is then 120 and the next call returns null.
            if (currentCount >= totalBaseItemCount)
            {
                return null;
            }
            // The match is case-insensitive on name or SKU, with null treated as empty, and an
            // empty search text matches every product. Skip uses currentCount, so each call
            // continues where the previous page ended.
            List<ProductModel> page = productListDB.Where(x => string.IsNullOrEmpty(ProductSearchBarText)
                || (x.ProductName ?? "").IndexOf(ProductSearchBarText, StringComparison.OrdinalIgnoreCase) >= 0
                || (x.Sku ?? "").IndexOf(ProductSearchBarText, StringComparison.OrdinalIgnoreCase) >= 0)
                .Skip(currentCount).Take(PRODUCT_PAGE_SIZE).ToList();
            // Advances by the number of items actually returned, not by the page size, so a short
            // last page is counted exactly.
            currentCount += page.Count;
            return page;
        }

        /// <summary>
        /// Lists the catalog's products and builds its PDF again.
        /// </summary>
        void CreatePdf()
        {
            try
            {
                List<CatalogModel> products = new List<CatalogModel>();
                if (CatalogModel != null)
                {
                    // Only catalog rows that are not soft-deleted (IsDeleted 0) count, and a row
                    // whose product record no longer exists is skipped.
                    foreach (ProductCatalog row in MainDefinitions.ProductCatalogDB.GetItemsFromIdOfField("CatalogId", CatalogModel.CatalogId).Where(x => x.IsDeleted == 0))
                    {
                        Product product = MainDefinitions.ProductDB.GetItem(row.ProductId);
                        if (product != null)
                        {
                            products.Add(new CatalogModel { CatalogId = row.CatalogId, ProductId = product.Id, ProductName = product.Name, Sku = product.Sku });
                        }
                    }
                }
                // Products are sorted by SKU. CatalogProductListhtml gets a separate collection
                // holding the same items; GenerateSampleDocument walks it, and AddToProductCatalog
                // checks it for products already in the catalog.
                CatalogProductList = new ObservableCollection<CatalogModel>(products.OrderBy(x => x.Sku));
                CatalogProductListhtml = new ObservableCollection<CatalogModel>(CatalogProductList);
                if (CatalogModel != null)
                {
                    // The custom fields must be loaded before the build starts, because every
                    // product's name and value cells read CustomInfoList.
                    CustomInfoList = GetCatalogField();
                    // The build is async void, so CreatePdf returns before the document is ready;
                    // ByteArray and Stream change only when it finishes.
                    GenerateExportAndViewDocument();
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mCreatePdf);
            }
        }

        /// <summary>
        /// Keeps the catalog's PDF in the app's files folder (Catalog.pdf) and prints it.
        /// </summary>
        async void PrintExecute()
        {
            try
            {
                // A null ByteArray means no catalog PDF has been built yet, or the last export
                // failed.
                if (ByteArray == null)
                {
                    await Application.Current.MainPage.DisplayAlert("", "Please select catalog.", "Ok");
                    return;
                }
                // The folder comes from the platform ISQLiteFiles service.
                string path = Path.Combine(DependencyService.Get<ISQLiteFiles>().GetFileLocation(), CATALOG_PDF_NAME);
                // The bytes are written first and then reopened for reading, so the platform
                // IPrint service receives a file stream; the using block closes it when
                // PrintPdfFile returns.
                File.WriteAllBytes(path, ByteArray);
                using (FileStream file = File.OpenRead(path))
                {
                    DependencyService.Get<IPrint>().PrintPdfFile(file);
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mPrintExecute);
                // Besides being logged, the exception text is shown to the user.
                await Application.Current.MainPage.DisplayAlert("", ex.Message, "Ok");
            }
        }

        /// <summary>
        /// Opens the email panel with the addresses that Email Setup chooses for the catalog.
        /// </summary>
        void EmailProductCatalog()
        {
            try
            {
                // The typed address is cleared so an address from a previous send is not reused.
                SendTo = "";
                // Addresses are chosen by the catalog email screen's view name and the customer's
                // id; with no customer, a null id is passed.
                SendToEmailList = new ObservableCollection<string>(Radius.CheckSetupEmail(EmailSetupViewModel.GetSFAViewName(EnumSFAEmailScreens.Catalog.ToString()), CustomerModel?.CustomerId));
                EmailIsOpen = true;
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mEmailProductCatalog);
            }
        }

        /// <summary>
        /// Closes the email panel and clears the typed address; SendPdfMail also calls this after a
        /// send.
        /// </summary>
        void CancelExecute()
        {
            EmailIsOpen = false;
            SendTo = "";
        }

        /// <summary>
        /// The catalog's custom fields that are not deleted, by display order, with their names.
        /// </summary>
        List<CatalogModel> GetCatalogField()
        {
            // Returned empty when the query fails (the failure is logged); a null CatalogModel
            // throws inside the try and so also gives an empty list.
            List<CatalogModel> fields = new List<CatalogModel>();
            try
            {
                // DisplayOrder sets the order of the custom lines in each PDF product block.
                // CustomName is null when the field record is missing, and that line then prints
                // empty.
                fields = MainDefinitions.CatalogFieldDB.GetItemsFromIdOfField("CatalogId", CatalogModel.CatalogId).Where(x => x.IsDeleted == 0).OrderBy(x => x.DisplayOrder)
                    .Select(x => new CatalogModel
                    {
                        Id = x.Id,
                        CatalogId = x.CatalogId,
                        ProductCustomFieldId = x.ProductCustomFieldId,
                        DisplayOrder = x.DisplayOrder,
                        CustomName = MainDefinitions.ProductCustomFieldDB.GetItem(x.ProductCustomFieldId)?.CustomName
                    }).ToList();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mGetCatalogField);
            }
            return fields;
        }
        #endregion

        #region Catalog pdf cells
        /// <summary>
        /// Chooses the photo of a product that has none: a blank photo when the app has no "no
        /// photo" image to give.
        /// </summary>
        async void GetBase64String()
        {
            try
            {
                // True when the platform IImageFiles service returns null or an empty string for
                // nophotopdf.jpg.
                IsBlankPhot = string.IsNullOrEmpty(await DependencyService.Get<IImageFiles>().GetBase64String("nophotopdf.jpg", App._AndroidContext));
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mGetBase64String);
            }
        }

        /// <summary>
        /// The header of each page: the company's logo, the company and the user, the customer
        /// and the catalog.
        /// </summary>
        async Task<Table> GetHeaderTable()
        {
            Table table = new Table();
            try
            {
                // No borders on the table or its cells and no padding, so the header shows only
                // its content.
                table.Borders = new TableBorders(null);
                table.DefaultCellProperties.Borders = new TableCellBorders(null, null, null, null);
                table.DefaultCellProperties.Padding = new Thickness(0, 0, 0, 0);
                // One row with three cells, left to right: the logo, the company name above the
                // user name, and the customer name above the catalog name.
                TableRow row = table.Rows.AddTableRow();
                await PopulateClientImgColumnCell(row.Cells.AddTableCell());
                CompanyAddressCell(row.Cells.AddTableCell());
                PopulateClientColumnCell(row.Cells.AddTableCell());
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mGetHeaderTable);
            }
            // On failure the table is still returned, holding whatever cells were added before the
            // error.
            return table;
        }

        async Task PopulateClientImgColumnCell(TableCell cell)
        {
            try
            {
                // The logo is added left-aligned through the platform IImageFiles service; if that
                // fails, the cell stays empty and the rest of the header is still built.
                await DependencyService.Get<IImageFiles>().AddImageBlock(cell, "logo.jpg", HorizontalAlignment.Left, App._AndroidContext);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mPopulateClientImgColumnCell);
            }
        }

        void CompanyAddressCell(TableCell cell)
        {
            try
            {
                // The company name is bold at 1.3 times the base size, with the user's name below
                // it at the base size.
                AddTextBlock(cell, CheckManagementLogin.mg_CML_Company_Name, new FontFamily("Arial"), FontWeights.Bold, 1.3);
                AddTextBlock(cell, Radius.GetLoginUserName(), new FontFamily("Arial"), FontWeights.Normal, 1);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mCompanyAddressCell);
            }
        }

        void PopulateClientColumnCell(TableCell cell)
        {
            try
            {
                // A null customer or catalog prints an empty line, because AddTextBlock turns null
                // into "".
                AddTextBlock(cell, CustomerModel?.Name, new FontFamily("Arial"), FontWeights.Bold, 1.1);
                AddTextBlock(cell, CatalogModel?.CatalogName, new FontFamily("Arial"), FontWeights.Normal, 1);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mPopulateClientColumnCell);
            }
        }

        async Task PopulateColumnImgCell(TableCell cell, Thickness padding, int colspan, string productImgPath, HorizontalAlignment horizontalAlignment)
        {
            try
            {
                // Padding and span are set before the image block is added; the image is placed
                // with the given horizontal alignment.
                cell.Padding = padding;
                cell.ColumnSpan = colspan;
                await DependencyService.Get<IImageFiles>().AddImageBlock(cell, productImgPath, horizontalAlignment, App._AndroidContext);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mPopulateColumnImgCell);
            }
        }

        void PopulateColumnSpannedCell(TableCell cell, Thickness padding, int colspan, string text, FontFamily fontFamily, double font)
        {
            try
            {
                // Text in this cell is always bold, whatever weight the caller uses elsewhere.
                cell.Padding = padding;
                cell.ColumnSpan = colspan;
                AddTextBlock(cell, text, fontFamily, FontWeights.Bold, font);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mPopulateColumnSpannedCell);
            }
        }

        /// <summary>
        /// The names of the product line: the caption, then the catalog's custom fields.
        /// </summary>
        void AddCustomNameCell(List<CatalogModel> customInfo, string caption, FontFamily fontFamily, FontWeight fontWeight, TableRow row, RgbColor background,
            string productId, Thickness padding, double font)
        {
            try
            {
                // One cell with one block per line: the caption, then each custom field name in
                // CustomInfoList order. The lines therefore sit level with the values that
                // AddCustomValueCell writes into the next cell.
                TableCell cell = row.Cells.AddTableCell();
                cell.Padding = padding;
                AddTextBlock(cell, caption, fontFamily, fontWeight, font);
                customInfo.ForEach(x => AddTextBlock(cell, x.CustomName, fontFamily, fontWeight, font));
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mAddCustomNameCell);
            }
        }

        /// <summary>
        /// The values of the product line: the value given, then the product's value of each of
        /// the catalog's custom fields (the ProductCustomInfo of its ProductCustomMap).
        /// </summary>
        void AddCustomValueCell(List<CatalogModel> customInfo, string value, FontFamily fontFamily, FontWeight fontWeight, TableRow row, RgbColor background,
            string productId, Thickness padding, double font)
        {
            try
            {
                TableCell cell = row.Cells.AddTableCell();
                cell.Padding = padding;
                AddTextBlock(cell, value, fontFamily, fontWeight, font);
                // Only the product's first map that is not deleted is used; a product with no map
                // gets an empty line for every custom field.
                ProductCustomMap map = MainDefinitions.ProductCustomMapDB.GetItemsFromIdOfField("ProductId", productId)?.FirstOrDefault(x => x.IsDeleted == 0);
                // A map holds up to 15 info ids, read by name from ProductCustom1InfoId through
                // ProductCustom15InfoId. A null id is looked up as "", and lookups that return
                // null are dropped.
                List<ProductCustomInfo> infos = map == null ? new List<ProductCustomInfo>() : Enumerable.Range(1, 15)
                    .Select(n => MainDefinitions.ProductCustomInfoDB.GetItem(map.GetStringValue("ProductCustom" + n + "InfoId") ?? "")).Where(x => x != null).ToList();
                // Each field gets the info whose ProductCustomFieldId matches it, or an empty line
                // when none does. For example, with fields Region then Vintage and a product that
                // has only a Vintage info, the cell reads: the SKU value, an empty line, the
                // vintage name.
                customInfo.ForEach(x => AddTextBlock(cell, infos.FirstOrDefault(i => i.ProductCustomFieldId == x.ProductCustomFieldId)?.Name, fontFamily, fontWeight, font));
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mAddCustomValueCell);
            }
        }

        /// <summary>
        /// One column of the product line: the caption, then under UOM the product's packages,
        /// under any other caption the prices of the product's packages printed in that column
        /// (CatalogModel.Formula), unless prices are hidden.
        /// </summary>
        void AddPriceValueCell(string caption, List<CatalogModel> packagelist, string productId, FontFamily fontFamily, FontWeight fontWeight, TableRow row,
            RgbColor background, Thickness padding, double font, bool isHidePrice)
        {
            try
            {
                TableCell cell = row.Cells.AddTableCell();
                cell.Padding = padding;
                AddTextBlock(cell, caption, fontFamily, fontWeight, font);
                // Only the entries of this product are used; packagelist is already built per
                // product by GetCatalogPackages.
                List<CatalogModel> prices = packagelist.Where(x => x.ProductId == productId).ToList();
                if (caption == UOM)
                {
                    // The UOM column lists each package name once, in the order the entries
                    // arrive, and ignores isHidePrice.
                    prices.Select(x => x.PackageName).Distinct().ToList().ForEach(x => AddTextBlock(cell, x, fontFamily, FontWeights.Normal, font));
                }
                else if (!isHidePrice)
                {
                    // Prices are formatted as US currency with two decimals, so 12.5 becomes
                    // $12.50. A product with two entries whose Formula is "Case" gets two lines
                    // under Case. When isHidePrice is true, the column shows only its caption.
                    prices.Where(x => x.Formula == caption).ToList().ForEach(x => AddTextBlock(cell, x.Price.ToString("C2", CultureInfo.GetCultureInfo("en-US")), fontFamily, FontWeights.Normal, font));
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mAddPriceValueCell);
            }
        }

        static void AddTextBlock(TableCell cell, string text, FontFamily fontFamily, FontWeight fontWeight, double font)
        {
            Block block = cell.Blocks.AddBlock();
            // The factor scales the base size, for example 1.1 × 12 = 13.2.
            block.TextProperties.FontSize = FONT_SIZE * font;
            // Null text becomes an empty string, so the line still takes its place and the rows of
            // neighbouring cells stay aligned.
            block.InsertText(fontFamily, FontStyles.Normal, fontWeight, text ?? "");
        }
        #endregion

        #region Catologs        
        async void SendPdfMail(byte[] bytes)
        {
            try
            {
                // One EmailDetail is reused for every recipient; only SendTo changes between
                // sends.
                EmailDetail detail = new EmailDetail();

                EmailAttachment attch = new EmailAttachment();
                attch.Attachment = bytes;
                attch.AttachmentName = "Catalog.pdf";
                detail.LstAttachment = new List<EmailAttachment>();
                detail.LstAttachment.Add(attch);
                detail.Body = "Thanks for your time, Please find the attached catalog";
                detail.Subject = "Online Catalog";
                if (!string.IsNullOrEmpty(SendTo))
                {
                    // The typed address is appended to SendToEmailList itself, so it is sent along
                    // with the Email Setup addresses.
                    SendToEmailList.Add(SendTo);
                }
                if (SendToEmailList != null && SendToEmailList.Count > 0)
                {
                    foreach (var obj in SendToEmailList)
                    {
                        // Addresses of three characters or fewer are skipped without notice.
                        if (obj.Length > 3)
                        {
                            // Waits one second before each send, so the mails go out one per
                            // second.
                            await Task.Delay(1000);
                            detail.SendTo = obj;
                            Radius.SendEmail(detail);
                        }
                    }
                    // The result alert uses the text in Radius.sAlertMessage and is shown once
                    // after the loop; the panel then closes and the typed address is cleared.
                    await Application.Current.MainPage.DisplayAlert("", Radius.sAlertMessage, "Ok");
                    CancelExecute();
                }
                else
                {
                    // Reached when there is no address at all, neither typed nor from Email Setup.
                    await Application.Current.MainPage.DisplayAlert("", Radius.sAlertBlankMessage, "Ok");
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mSendPdfMail);
                await Application.Current.MainPage.DisplayAlert("", ex.Message, "Ok");
            }
        }

        /// <summary>
        /// Opens the custom field setup panel with the current catalog's custom fields. A customer
        /// with an id and a catalog with an id are required; otherwise an alert is shown and the
        /// panel stays closed.
        /// </summary>
        async void ProductSetUpCatalog()
        {
            try
            {
                // Cleared first, so when a check fails, the panel's list never still holds the
                // previous catalog's fields.
                ProductCustomFieldList = new ObservableCollection<CatalogModel>();

                if (CustomerModel != null && CustomerModel.CustomerId != null)
                {
                    if (CatalogModel != null && !string.IsNullOrEmpty(CatalogModel.CatalogId))
                    {
                        // Only the product custom grid is shown; its button turns green and the
                        // two other buttons turn blue.
                        PriceCustomGridIsVisible = false;
                        PackagesGridIsVisible = false;
                        ProductCustomGridIsVisible = true;
                        BtnProductBackgroundColor = Color.DarkGreen;
                        BtnPackageBackgroundColor = Color.DarkBlue;
                        BtnPackagesBackgroundColor = Color.DarkBlue;

                        List<CatalogModel> lstProductCustom = GetCatalogField();
                        ObservableCollection<CatalogModel> ProductCustomField = new ObservableCollection<CatalogModel>();
                        foreach (var item in lstProductCustom)
                        {
                            // Each field is copied into a new CatalogModel carrying its name,
                            // order, field id, catalog id and row id.
                            ProductCustomField.Add(new CatalogModel
                            {
                                CustomName = item.CustomName,
                                DisplayOrder = item.DisplayOrder,
                                ProductCustomFieldId = item.ProductCustomFieldId,
                                CatalogId = item.CatalogId,
                                Id = item.Id
                            });
                        }
                        // The panel is opened and the list is then filled with the copies.
                        CustomFieldSetupIsOpen = true;
                        ProductCustomFieldList = new ObservableCollection<CatalogModel>(ProductCustomField);
                    }
                    else
                    {
                        await Application.Current.MainPage.DisplayAlert("", "Please add/select catalog.", "Ok");
                    }
                }
                else
                {
                    await Application.Current.MainPage.DisplayAlert("", "Please select customer", "Ok");
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mProductSetUpCatalog);
            }
        }   

        private void btnCatalogProductExecute(string str)
        {
            try
            {
                // "AddToCatalog" saves the picker's checks into the catalog, "X" opens or closes
                // the picker, and any other string is ignored.
                switch (str)
                {
                    case "AddToCatalog":
                        AddToProductCatalog();
                        break;
                    case "X":
                        AddCatalogFromProductIsOpen = !AddCatalogFromProductIsOpen;
                        break;
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mbtnCatalogProductExecute);
            }
        }
        /// <summary>
        /// Makes the catalog's product rows match the picker's checked products: rows of unchecked
        /// products are soft-deleted, checked products get a new or revived row, and the PDF is
        /// then rebuilt. Without a selected catalog, only an alert is shown.
        /// </summary>
        async void AddToProductCatalog()
        {
            try
            {
                if (CatalogModel != null)
                {
                    // The checked products come from ProductListSearch, whose objects are the same
                    // ones the picker's grid toggles.
                    List<ProductModel> productList = ProductListSearch.Where(x => x.IsChecked).ToList();
                    (MainDefinitions.ProductCatalogDB.GetItemsFromIdOfField("CatalogId", CatalogModel.CatalogId)?.Where(x => x.IsDeleted == 0)).
                        Where(x => !productList.Any(y => y.ProductId == x.ProductId)).ToList().ForEach(x =>
                        {
                            // Soft delete: IsDeleted 1, Editted 1 and a fresh Updated stamp before
                            // saving. For example, if the catalog holds A and B and the user
                            // checked B and C, A's row is deleted here, B stays, and C is added
                            // below.
                            x.IsDeleted = 1;
                            x.Editted = 1;
                            x.Updated = Radius.FormulateDate();
                            x.ConvertDates();
                            MainDefinitions.ProductCatalogDB.SaveItem(x);
                        });
                    if (productList != null && productList.Count > 0)
                    {
                        foreach (var item in productList)
                        {
                            // Products already in the catalog's last loaded list are left
                            // untouched.
                            if (!CatalogProductListhtml.Any(x => x.ProductId == item.ProductId))
                            {
                                ProductCatalog productCatalog = new ProductCatalog();
                                // An existing row for this product and catalog that is not deleted
                                // is reused; otherwise a new row is created with the product and
                                // catalog ids.
                                productCatalog = MainDefinitions.ProductCatalogDB.GetItemsFromIdOfTwoField("ProductId", item.ProductId, "CatalogId", CatalogModel.CatalogId)?.
                                    Where(x => x.IsDeleted == 0).FirstOrDefault();
                                if (productCatalog == null)
                                {
                                    productCatalog = new ProductCatalog();
                                    productCatalog.ProductId = item.ProductId;
                                    productCatalog.CatalogId = CatalogModel.CatalogId;

                                }
                                // Each saved row is marked edited, date-stamped and set to not
                                // deleted.
                                productCatalog.Editted = 1;
                                productCatalog.ConvertDates();
                                productCatalog.Updated = Radius.FormulateDate();
                                productCatalog.IsDeleted = 0;
                                MainDefinitions.ProductCatalogDB.SaveItem(productCatalog);
                            }
                        }
                    }
                    // The confirmation is shown even when nothing changed.
                    await Application.Current.MainPage.DisplayAlert("", "Product added/updated into catalog.", "Ok");
                    AddCatalogFromProductIsOpen = false;
                    // CreatePdf reloads the catalog's products from the saved rows and rebuilds
                    // the PDF.
                    CreatePdf();
                }
                else
                {
                    await Application.Current.MainPage.DisplayAlert("", "Select a catalog.", "Ok");
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mAddToProductCatalog);
                await Application.Current.MainPage.DisplayAlert("", ex.Message, "Ok");
            }
        }
        async void GetProducts()
        {
            try
            {
                // The picker opens only when a customer with an id and a catalog with an id are
                // selected; otherwise an alert says which one is missing.
                if (CustomerModel != null && !string.IsNullOrEmpty(CustomerModel.CustomerId))
                {
                    if (CatalogModel != null && !string.IsNullOrEmpty(CatalogModel.CatalogId))
                    {
                        ProductListSearch = new ObservableCollection<ProductModel>();
                        AddCatalogFromProductIsOpen = true;
                        // Resetting the search text runs its setter only when the text changes;
                        // the list is rebuilt below in either case.
                        ProductSearchBarText = "";
                        // Products that are not deleted and are not sales tax items, in SKU order.
                        var priduct = MainDefinitions.ProductDB.GetItems().Where(x => x.IsDeleted == 0 && x.ItemType != ItemType.SalesTax.ToString()).OrderBy(y => y.Sku)?.ToList();
                        if (Radius.IsDemoUser())
                        {
                            // Demo users see only the first 20 of these products.
                            priduct = priduct.Take(20).ToList();
                        }
                        ObservableCollection<ProductModel> productList = new ObservableCollection<ProductModel>();
                        Application.Current.Resources["checkmarkon"].ToString();
                        foreach (var item in priduct)
                        {
                            // A product already in the catalog starts checked, with the "on" check
                            // image.
                            bool isExistCatalogCol = CatalogProductList.Any(x => x.ProductId == item.Id);
                            ProductModel productModel = new ProductModel()
                            {
                                ProductId = item.Id,
                                ProductName = item.Name,
                                Sku = item.Sku,
                                Description = item.Description,
                                IsChecked = isExistCatalogCol ? true : false,
                                CheckImg = isExistCatalogCol ? Application.Current.Resources["checkmarkon"].ToString() : Application.Current.Resources["checkmark"].ToString()
                            };
                            productList.Add(productModel);
                        }
                        // Checked products come first. OrderByDescending is stable, so each group
                        // keeps its SKU order. The same ProductModel objects go into
                        // ProductListSearch, which is how grid toggles reach AddToProductCatalog.
                        productListDB = new ObservableCollection<ProductModel>(productList.OrderByDescending(x => x.IsChecked).ToList());
                        // The total and the counter are reset together, so paging starts at the
                        // first product of the new list.
                        totalBaseItemCount = productListDB.Count();
                        currentCount = 0;
                        ProductList = new LoadOnDemandCollection<ProductModel>(LoadOrderGuidList);
                        ProductListSearch = new ObservableCollection<ProductModel>(productList);
                    }
                    else
                    {
                        await Application.Current.MainPage.DisplayAlert("", "Please select catalog.", "Ok");
                    }
                }
                else
                {
                    await Application.Current.MainPage.DisplayAlert("", "Please select customer.", "Ok");
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mGetProducts);
                await Application.Current.MainPage.DisplayAlert("", ex.Message, "Ok");
            }
        }

        async void GetCatalogs()
        {
            try
            {
                // With a customer id, only that customer's catalogs are listed; otherwise the
                // catalogs of every customer in CustomerModels are listed.
                if (CustomerModel != null && CustomerModel.CustomerId != null)
                {
                    CatalogModels = new ObservableCollection<CatalogModel>();

                    // Only catalogs that are not soft-deleted are listed, in query order.
                    List<Catalog> lstCatalog = MainDefinitions.CatalogDB.GetItemsFromIdOfField("CustomerId", CustomerModel.CustomerId)
                        .Where(x => x.IsDeleted == 0).ToList();
                    ObservableCollection<CatalogModel> catalogModelList = new ObservableCollection<CatalogModel>();
                    foreach (var item in lstCatalog)
                    {
                        CatalogModel catalogModel = new CatalogModel
                        {
                            CatalogName = item.Name,
                            CatalogId = item.Id,
                            CustomerId = item.CustomerId,
                        };
                        catalogModelList.Add(catalogModel);
                    }
                    CatalogModels = new ObservableCollection<CatalogModel>(catalogModelList);
                    // Only during the constructor is the last catalog in query order selected,
                    // which triggers CreatePdf. On later customer changes CatalogModel keeps its
                    // previous value until the user picks one.
                    if (IsConstructorCall && CatalogModels != null && CatalogModels.Count > 0)
                    {
                        CatalogModel = CatalogModels.LastOrDefault();
                    }
                }
                else
                {
                    CatalogModels = new ObservableCollection<CatalogModel>();

                    // Catalogs are matched by customer id against the loaded customer list, and
                    // deleted ones are dropped.
                    var lstCatalog = MainDefinitions.CatalogDB.GetItems().Where(x => CustomerModels.Any(y => y.CustomerId == x.CustomerId))?.Where(c => c.IsDeleted == 0).ToList();
                    ObservableCollection<CatalogModel> catalogModelList = new ObservableCollection<CatalogModel>();
                    foreach (var item in lstCatalog)
                    {
                        CatalogModel catalogModel = new CatalogModel
                        {
                            CatalogName = item.Name,
                            CatalogId = item.Id,
                            CustomerId = item.CustomerId,
                        };
                        catalogModelList.Add(catalogModel);
                    }
                    CatalogModels = new ObservableCollection<CatalogModel>(catalogModelList);
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mGetCatalogs);
                await Application.Current.MainPage.DisplayAlert("", ex.Message, "Ok");
            }
        }

        /// <summary>
        /// Fills CatalogModelGridList with the customer's catalogs that are not deleted, each
        /// holding only its name and id, after clearing CatalogProductListhtml. Does nothing when
        /// there is no customer id.
        /// </summary>
        async void GetCatalogList()
        {
            try
            {
                if (CustomerModel != null && CustomerModel.CustomerId != null)
                {
                    CatalogProductListhtml = new ObservableCollection<CatalogModel>();
                    CatalogModelGridList = new ObservableCollection<CatalogModel>();

                    List<Catalog> lstCatalog = MainDefinitions.CatalogDB.GetItemsFromIdOfField("CustomerId", CustomerModel.CustomerId)
                        .Where(x => x.IsDeleted == 0).ToList();
                    ObservableCollection<CatalogModel> catalogModelList = new ObservableCollection<CatalogModel>();
                    foreach (var item in lstCatalog)
                    {
                        CatalogModel catalogModel = new CatalogModel
                        {
                            CatalogName = item.Name,
                            CatalogId = item.Id,
                        };
                        catalogModelList.Add(catalogModel);
                    }
                    // CatalogName takes the customer's name, not a catalog's.
                    CatalogName = CustomerModel.Name;
                    CatalogModelGridList = new ObservableCollection<CatalogModel>(catalogModelList);
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mGetCatalogList);
                await Application.Current.MainPage.DisplayAlert("", ex.Message, "Ok");
            }
        }

        #endregion

        #region Catalog Pdf
        /// <summary>
        /// Builds the document, exports it to PDF bytes and hands it to the viewer. The viewer is
        /// hidden during the build, so it does not show an old document as current.
        /// </summary>
        async void GenerateExportAndViewDocument()
        {
            try
            {
                 IsVisiblePdfViewer = false;
                RadFixedDocument radFixedDocument = await GenerateSampleDocument();

                IsVisiblePdfViewer = true;
                // ByteArray is set before Stream, because the document source is built from the
                // backing field that has just been filled.
                ByteArray = SaveToByteArray(radFixedDocument);
                Stream = new ByteArrayDocumentSource(byteArray, true);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mGenerateExportAndViewDocument);
                await Application.Current.MainPage.DisplayAlert("", ex.Message, "Ok");
            }
        }

        public byte[] SaveToByteArray(RadFixedDocument document)
        {
            byte[] ByteArray = null;
            try
            {
                // Telerik's PdfFormatProvider exports the whole document to a byte array; if that
                // fails, the error is logged and null is returned.
                PdfFormatProvider formatProvider = new PdfFormatProvider();
                ByteArray = formatProvider.Export(document);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mSaveToByteArray);
            }

            return ByteArray;
        }

        /// <summary>
        /// Collects the price entries of one product for the catalog. Each entry comes from
        /// GetFormulaDataByPriceIdAndPackageId for a custom price row, and AddPriceValueCell reads
        /// its ProductId, PackageName, Formula and Price. The catalog lookups read the CatalogModel
        /// property.
        /// </summary>
        public List<CatalogModel> GetCatalogPackages(CatalogModel catalog, string productId)
        {
            List<CatalogModel> CatalogPackageList = new List<CatalogModel>();
            try
            {
                List<CatalogModel> priceLists = new List<CatalogModel>();
                // Get DisplayOrder is not Zero (DisplayOrder is new field )
                priceLists = objRadius360XQuery.GetCatalogPriceListByCatalogId(CatalogModel.CatalogId).Where(x => x.DisplayOrder != 0).
                    OrderBy(x => x.DisplayOrder).ToList();
                // If Catalog Pricelist count is zero that time get all PriceList
                if (priceLists == null || priceLists.Count == 0)// If AdjustedCatalog Not contain priceList then common loading 
                {
                    // When no price list has a nonzero DisplayOrder, every price list of the
                    // catalog is taken, in query order.
                    priceLists = objRadius360XQuery.GetCatalogPriceListByCatalogId(CatalogModel.CatalogId).ToList();
                }

                List<CatalogModel> packageLists = new List<CatalogModel>();
                // Get order by DisplayOrder 
                packageLists = objRadius360XQuery.GetCatalogPackageListByCatalogId(CatalogModel.CatalogId).Where(x => x.DisplayOrder != 0).
                    OrderBy(x => x.DisplayOrder).ToList();
                // Same fallback for packages: with no nonzero DisplayOrder, all of the catalog's
                // packages are used.
                if (packageLists == null || packageLists.Count == 0)
                {
                    // Get all packages of catalog
                    packageLists = objRadius360XQuery.GetCatalogPackageListByCatalogId(CatalogModel.CatalogId).ToList();
                }

                // Get saperate packages id here
                var packageID =
                      packageLists != null ? packageLists.Select(x => x.PackageId) : null;
                // Get saperate price id here
                var priceID =
                     priceLists != null ? priceLists.Select(x => x.PriceListId) : null;

                // Get saperate price id with these commas ['frfrfr','dssd','dddd']
                string packages = string.Join("','", packageID);
                // The ids are joined with "','", so the ids a, b and c give a','b','c;
                // GeCustomPriceByPriceId receives the price and package ids in this form.
                string priceIDList = string.Join("','", priceID);

                // Get data from user product custom price and package unit 
                foreach (CatalogModel catalogProduct in objRadius360XQuery.GeCustomPriceByPriceId(productId, priceIDList, packages).OrderBy(x => x.PriceCodePackageUnit).ToList())
                {
                    // Get package from packageId 
                    string packageFormula = MainDefinitions.PackagesDB.GetItem(catalogProduct.PackageId)?.Formula;
                    // Get Formulla on packages with product price on productcustomprice
                    List<CatalogModel> lstcatalogProduct = objRadius360XQuery.GetFormulaDataByPriceIdAndPackageId(catalogProduct.ProductId, catalogProduct.PriceListId, catalogProduct.PackageId, packageFormula);
                    // For each custom price row, ordered by PriceCodePackageUnit, the package's
                    // formula is looked up (null when the package is missing) and that row's
                    // formula entries are appended.
                    CatalogPackageList.AddRange(lstcatalogProduct);
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mGetCatalogPackages);
            }
            // After a failure, the entries collected so far are returned.
            return CatalogPackageList;
        }
        /// <summary>
        /// Lays out one table per catalog product in a new document and then draws the header on
        /// every page. The document is returned even after a failure; with no catalog, an alert is
        /// shown and an empty document is returned.
        /// </summary>
        public async Task<RadFixedDocument> GenerateSampleDocument()
        {
            RadFixedDocument document = new RadFixedDocument();
            RadFixedDocumentEditor editor = new RadFixedDocumentEditor(document);

            try
            {
                if (CatalogModel != null && CatalogModel.CatalogId != null)
                {
                    using (editor = new RadFixedDocumentEditor(document))
                    {
                        // Margins are left 35, top 120, right 38 and bottom 20; the tall top
                        // margin leaves room for the header that GenrateHader draws afterwards.
                        editor.SectionProperties.PageMargins = new Thickness(35, 120, 38, 20);
                        // A client option that, when set, leaves the price columns showing only
                        // their captions.
                        bool isHidePrice = Radius.IsAllow(Radius.ClientOptionEnum.IS_HIDE_CATALOG_PRICE);
                        foreach (var item in CatalogProductListhtml)
                        {
                            // Each product is built in its own try, so a failing product is logged
                            // and left out while the others still print.
                            try
                            {
                                Table table = new Table();
                                table.Borders = new TableBorders(null);
                                table.DefaultCellProperties.Borders = new TableCellBorders(null, null, null, null);
                                // Cells get a white background.
                                RgbColor mainColor = new RgbColor(0xFF, 0xFF, 0xFF);
                                table.DefaultCellProperties.Background = mainColor;
                                table.DefaultCellProperties.Padding = new Thickness(0, 0, 0, 0);
                                // Fixed-width layout, so the columns keep the same widths in every
                                // product table.
                                table.LayoutType = TableLayoutType.FixedWidth;

                                // Add Start row 
                                var firstRow = table.Rows.AddTableRow();

                                // Add Img
                                TableCell leftSpannedCell = firstRow.Cells.AddTableCell();
                                FontFamily fontFamily = new FontFamily("Arial");
                                int colspan = 1;
                                // The product is looked up again; if it no longer exists, reading
                                // its image id throws and this product is skipped.
                                Product product = MainDefinitions.ProductDB.GetItem(item.ProductId);
                                ProductImages productImages = MainDefinitions.ProductImagesDB.GetItem(product.ProductImageId);
                                // Refreshes IsBlankPhot, which decides the fallback image just
                                // below.
                                GetBase64String();
                                string productImgPath = "nophotopdf.jpg";
                                if (IsBlankPhot) { productImgPath = "blankphoto.jpg"; }
                                // The product's own image is used only when its file name is set,
                                // does not contain "Empty", and IsImageExist confirms the file;
                                // any error while resolving it falls back to the default image.
                                if (productImages != null && !string.IsNullOrEmpty(productImages.FileName) && !productImages.FileName.Contains("Empty"))
                                {
                                    try
                                    {
                                        if (DependencyService.Get<IImageFiles>().IsImageExist(productImages.FileName))
                                        {
                                            productImgPath = await GetImagePathName(productImages.FileName);
                                        }
                                    }
                                    catch
                                    {
                                        // Exception  Add static Img
                                        productImgPath = "nophotopdf.jpg";
                                        if (IsBlankPhot) { productImgPath = "blankphoto.jpg"; }
                                    }
                                }
                                // The image cell spans one column, has 5 points of padding above
                                // and below, and centers the image.
                                await PopulateColumnImgCell(leftSpannedCell,
                                new Thickness(0, 5, 0, 5), colspan, productImgPath, HorizontalAlignment.Center);

                                // Add item name cell 
                                TableCell middleSpannedCell = firstRow.Cells.AddTableCell();
                                // The product name spans 8 columns in bold at 1.1 times the base
                                // size.
                                colspan = 8; double font = 1.1; int heightSize = 0;
                                // On platforms other than Android, a negative top padding pulls
                                // the name up beside the image.
                                if (Device.RuntimePlatform != Device.Android)
                                {
                                    heightSize = -16;
                                }
                                var margin = new Thickness(20, heightSize, 0, 0);
                                PopulateColumnSpannedCell(middleSpannedCell,
                                margin, colspan, item.ProductName, fontFamily, font);

                                // Add item css cell name
                                firstRow = table.Rows.AddTableRow();
                                // The second row uses an even larger negative top padding off
                                // Android.
                                if (Device.RuntimePlatform != Device.Android)
                                {
                                    heightSize = -20;
                                }
                                margin = new Thickness(20, heightSize, 0, 0);
                                // The second row holds the custom names cell, the custom values
                                // cell, and then the UOM, Bottle, Case and Oz columns, all with
                                // the same margin and font factor.
                                AddCustomNameCell(CustomInfoList, SKU, fontFamily, FontWeights.Normal, firstRow, mainColor,
                                  item.ProductId, margin, font);
                                AddCustomValueCell(CustomInfoList, item.Sku, fontFamily, FontWeights.Normal, firstRow, mainColor,
                                 item.ProductId, margin, font);

                                // Get Catalog packages of product that exist in catalog 
                                List<CatalogModel> packagelist = new List<CatalogModel>();
                                // The price entries of this product, which feed the four package
                                // columns.
                                packagelist = GetCatalogPackages(CatalogModel, item.ProductId);

                                // Get product item on PackageFormula
                                AddPriceValueCell(UOM, packagelist, item.ProductId, fontFamily, FontWeights.Bold,
                                firstRow, mainColor, margin, font, isHidePrice);
                                AddPriceValueCell(Bottle, packagelist, item.ProductId, fontFamily, FontWeights.Bold,
                                 firstRow, mainColor, margin, font, isHidePrice);
                                AddPriceValueCell(CaseDyn, packagelist, item.ProductId, fontFamily, FontWeights.Bold,
                                 firstRow, mainColor, margin, font, isHidePrice);
                                AddPriceValueCell(Oz, packagelist, item.ProductId, fontFamily, FontWeights.Bold,
                                 firstRow, mainColor, margin, font, isHidePrice);

                                // The image cell spans both rows, so the image sits to the left of
                                // the name and the detail rows.
                                leftSpannedCell.RowSpan = table.Rows.Count;
                                //add new table to the document
                                editor.InsertTable(table);
                            }
                            catch (Exception ex)
                            {
                                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mCatalogProductListhtml);
                            }
                            // End Add Pdf 
                        }

                        // Add the Header on every page
                        await GenrateHader(editor);
                    }
                }
                else
                {
                    // Shown when no catalog with an id is selected; the document stays empty.
                    await Application.Current.MainPage.DisplayAlert("", "Some went wrong.", "Ok");
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mGenerateSampleDocument);
                // Even after a failure, the header is drawn on the pages created so far.
                await GenrateHader(editor);
            }
            return document;
        }
        /// <summary>
        /// Gets the image's path from the platform IImageFiles service; on failure the error is
        /// logged and "" is returned.
        /// </summary>
        private static async Task<String> GetImagePathName(string im)
        {
            string productImgPath = "";
            try
            {
                productImgPath = await DependencyService.Get<IImageFiles>().GetImagePathName(im);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mGetImagePathName);
            }
            return productImgPath;
        }


        /// <summary>
        /// Draws a freshly built header table on every page of the document. It must run after all
        /// product tables are inserted, because only then do the pages exist.
        /// </summary>
        private async Task GenrateHader(RadFixedDocumentEditor editor)
        {
            try
            {
                // Add the Header on every page
                foreach (RadFixedPage page in editor.Document.Pages)
                {
                    // A new header table is built for each page, so the logo is loaded again every
                    // time.
                    Table headerTableViewCtrl = await GetHeaderTable();
                    headerTableViewCtrl.Margin = new Thickness(10, 0, 10, 0);
                    headerTableViewCtrl.LayoutType = TableLayoutType.FixedWidth;
                    fixedContentEditor = new FixedContentEditor(page);
                    // The table is measured within 1000 by 120 and drawn 15 points right and 15
                    // points down from the page's top-left corner.
                    headerTableViewCtrl.Measure(new Size(1000, 120));
                    fixedContentEditor.Position.Translate(15, 15);
                    fixedContentEditor.DrawTable(headerTableViewCtrl);
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vProductCatalogViewModel, ErrorViews.mGenrateHader);
            }
        }
        #endregion

    }
}
