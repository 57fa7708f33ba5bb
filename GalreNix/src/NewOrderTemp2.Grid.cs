/*
 * Defines the columns of the page's three data grids and the item templates of its price and tax
 * lists. Each column is a DataGridTemplateColumn whose cells come from a loader. The loader is
 * either a method of this page or the LoadDataTemplate of a small template object. Several of
 * those objects get the page through root or their constructor. Columns are shown in the order
 * they are added.
 */
using System;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;

namespace GalreNix
{
    public partial class NewOrderTemp2 : ContentPage
    {
        /// <summary>
        /// The columns of the order grid and of the two grids of products to add, drawn with this
        /// page's cell templates, and the rows of the price popup.
        /// </summary>
        void LoadOrderGrid()
        {
            // Each Add appends, so running this method twice would show every column twice. The
            // first and last columns of this grid have empty headers.
            AddTemplateColumn(TOrderGridNew, "", CreateSaveOrderGuideItemTemplate());
            AddTemplateColumn(TOrderGridNew, "SKU", CreateSkuCellTemplate());
            AddTemplateColumn(TOrderGridNew, "Description", new DataTemplate(LoadProductDescriptionTemplate));
            AddTemplateColumn(TOrderGridNew, "Package", new DataTemplate(LoadPackageCell));
            AddTemplateColumn(TOrderGridNew, "Case", new DataTemplate(LoadCaseQtyCell));
            AddTemplateColumn(TOrderGridNew, "Unit", new DataTemplate(LoadUnitQtyCell));
            AddTemplateColumn(TOrderGridNew, "Price List", new DataTemplate(LoadPriceCellTemplate));
            AddTemplateColumn(TOrderGridNew, "Price", new DataTemplate(LoadPriceCell));
            AddTemplateColumn(TOrderGridNew, "Unit Price", new DataTemplate(LoadUnitPriceCell));
            // One WarehouseSelectorTemplate is made here, with this page passed in, and its loader
            // serves every cell of the column.
            AddTemplateColumn(TOrderGridNew, "Warehouse", new DataTemplate(new WarehouseSelectorTemplate(this).LoadDataTemplate));
            AddTemplateColumn(TOrderGridNew, "Discount %", DiscountCellTemplate);
            AddTemplateColumn(TOrderGridNew, "Discount", DiscountAmountCellTemplate);
            AddTemplateColumn(TOrderGridNew, "Net Price", CreateDiscountedRateTemplate());
            AddTemplateColumn(TOrderGridNew, "Available", CreateAvailableQtyTemplate());
            AddTemplateColumn(TOrderGridNew, "Case Total", CreateTotalPriceCaseTemplate());
            // The only bound column rather than a template: it reads TotalPrice and shows it as
            // currency with two decimals, so 12.5 shows as $12.50 under a US culture.
            TOrderGridNew.Columns.Add(new DataGridNumericalColumn { HeaderText = "Total", PropertyName = "TotalPrice", CellContentFormat = "{0:C2}" });
            AddTemplateColumn(TOrderGridNew, "Back Order", CreateBackOrderQtyTemplate());
            AddTemplateColumn(TOrderGridNew, "Reason", CreateBackQtyReasonTemplate());
            AddTemplateColumn(TOrderGridNew, "Vendor", new DataTemplate(new OrderGridVendorTemplate().LoadDataTemplate));
            // The template is given the page through root before its loader is ever called for a
            // cell.
            AddTemplateColumn(TOrderGridNew, "", new DataTemplate(new OrderGridProductInfoTemplate { root = this }.LoadDataTemplate));

            AddTemplateColumn(productGrid, "", CreateSelectionTemplate());
            AddTemplateColumn(productGrid, "SKU", CreateSkuTemplate());
            AddTemplateColumn(productGrid, "Name", CreateProductNameTemplate());
            // QuantityCellTemplate is also used for the Qty column of productGridFromPriceList,
            // and each grid gets its own instance.
            AddTemplateColumn(productGrid, "Qty", new DataTemplate(new QuantityCellTemplate().LoadDataTemplate));
            AddTemplateColumn(productGrid, "Available", new DataTemplate(new ProductGridAvailableQtyTemplate().LoadDataTemplate));
            AddTemplateColumn(productGrid, "Vendor", new DataTemplate(new ProductGridVendorTemplate { root = this }.LoadDataTemplate));
            AddTemplateColumn(productGrid, "", new DataTemplate(new ProductGridProductInfoTemplate { root = this }.LoadDataTemplate));

            AddTemplateColumn(productGridFromPriceList, "", CreateSkuRadioButtonTemplate());
            AddTemplateColumn(productGridFromPriceList, "SKU", CreateProductSkuLabelTemplate());
            AddTemplateColumn(productGridFromPriceList, "Name", CreatePriceListProductNameTemplate());
            AddTemplateColumn(productGridFromPriceList, "Description", CreateProductDescriptionTemplate());
            AddTemplateColumn(productGridFromPriceList, "Price", CreatePriceTemplate());
            AddTemplateColumn(productGridFromPriceList, "Qty", new DataTemplate(new QuantityCellTemplate().LoadDataTemplate));
            AddTemplateColumn(productGridFromPriceList, "Available", new DataTemplate(new AvailableQuantityCellTemplate().LoadDataTemplate));
            AddTemplateColumn(productGridFromPriceList, "Vendor", new DataTemplate(new PreferredVendorCellTemplate().LoadDataTemplate));
            AddTemplateColumn(productGridFromPriceList, "", new DataTemplate(new ProductInfoCellTemplate { root = this }.LoadDataTemplate));

            // The price list builds each item through a loader that also gets the page as root.
            priceListView.ItemTemplate = new DataTemplate(new PriceListItemTemplate { root = this }.LoadDataTemplate);
            taxListView.ItemTemplate = CreateSalesTaxTemplate();
        }

        /// <summary>
        /// Adds one column whose header is sHeader and whose cells are made from template. It keeps
        /// no state, so one static helper serves all three grids.
        /// </summary>
        static void AddTemplateColumn(RadDataGrid grid, string sHeader, DataTemplate template)
        {
            grid.Columns.Add(new DataGridTemplateColumn { HeaderText = sHeader, CellContentTemplate = template });
        }
    }
}
