using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;

namespace GalreNix
{
    public partial class NewOrderTemp1 : ContentPage
    {
        /// <summary>
        /// The columns of the order grid, drawn with this page's cell templates, and the rows of
        /// the price popup.
        /// </summary>
        void LoadOrderGrid()
        {
            AddTemplateColumn("SKU", CreateSkuTemplate());
            AddTemplateColumn("Description", CreateProductDescriptionTemplate());
            AddTemplateColumn("Qty", CreateQuantityTemplate());
            AddTemplateColumn("Price", CreatePriceTemplate());
            AddTemplateColumn("Price List", new DataTemplate(CreatePriceListCell));
            AddTemplateColumn("Available", CreateAvailableQtyTemplate());
            AddTemplateColumn("Vendor", CreatePreferredVendorTemplate());
            TOrderGridNew.Columns.Add(new DataGridNumericalColumn { HeaderText = "Total", PropertyName = "TotalPrice", CellContentFormat = "{0:C2}" });
            priceListView.ItemTemplate = CreateDisplayPriceTemplate();
        }

        void AddTemplateColumn(string sHeader, DataTemplate template)
        {
            TOrderGridNew.Columns.Add(new DataGridTemplateColumn { HeaderText = sHeader, CellContentTemplate = template });
        }

        /// <summary>
        /// The line's price list: choosing a price prices the line (RadComboBox_SelectionChanged).
        /// </summary>
        object CreatePriceListCell()
        {
            var priceList = new RadComboBox { DisplayMemberPath = "DisplayPriceText", WidthRequest = 140 };
            priceList.SetBinding(Picker.ItemsSourceProperty, "PriceList");
            priceList.SelectionChanged += RadComboBox_SelectionChanged;
            return priceList;
        }
    }
}
