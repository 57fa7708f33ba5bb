/*
 * Sets the eight columns of TOrderGridNew3 in display order. Seven are drawn by this page's
 * template methods, and one Total column is bound to TotalPrice.
 */
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;

namespace GalreNix
{
    public partial class NewOrderTemp3 : ContentPage
    {
        /// <summary>
        /// The columns of the order grid, drawn with this page's cell templates.
        /// </summary>
        void LoadOrderGrid()
        {
            AddTemplateColumn("", CreateSaveOrderGuideItemTemplate());
            AddTemplateColumn("SKU", CreateSkuTemplate());
            AddTemplateColumn("Description", CreateProductDescriptionTemplate());
            AddTemplateColumn("Package", CreatePackageTemplate());
            AddTemplateColumn("Cases", CreateCaseQuantityTemplate());
            AddTemplateColumn("Unit Price", CreateUnitPriceTemplate());
            AddTemplateColumn("Vendor", CreatePrefVendorTemplate());
            // Total reads TotalPrice directly, formatted as currency with two decimals, so 7 shows
            // as $7.00 under a US culture.
            TOrderGridNew3.Columns.Add(new DataGridNumericalColumn { HeaderText = "Total", PropertyName = "TotalPrice", CellContentFormat = "{0:C2}" });
        }

        /// <summary>
        /// Always appends to TOrderGridNew3, so LoadOrderGrid must run once per page or the columns
        /// repeat.
        /// </summary>
        void AddTemplateColumn(string sHeader, DataTemplate template)
        {
            TOrderGridNew3.Columns.Add(new DataGridTemplateColumn { HeaderText = sHeader, CellContentTemplate = template });
        }
    }
}
