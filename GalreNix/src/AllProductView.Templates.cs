using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;

namespace GalreNix
{
    public partial class AllProductView
    {
        /// <summary>
        /// The templates of the pickers (the search column, the warehouse), the name and
        /// description columns of the products, and the custom fields of the advanced filter.
        /// </summary>
        void SetTemplates()
        {
            comboBox.ItemTemplate = CreateFilterColumnItemTemplate();
            comboBox.SelectedItemTemplate = CreateFilterColumnSelectedItemTemplate();
            cmbWarehouse.ItemTemplate = CreateWarehouseItemTemplate();
            productGrid.Columns.Insert(1, new DataGridTemplateColumn { HeaderText = "Product", CellContentTemplate = CreateProductNameTemplate() });
            productGrid.Columns.Insert(2, new DataGridTemplateColumn { HeaderText = "Description", CellContentTemplate = CreateProductDescriptionTemplate() });
            rDGProductCustomFieldList.Columns.Add(new DataGridTemplateColumn { HeaderText = "Field", CellContentTemplate = CreateProductCustomFieldItemTemplate() });
            rDGProductCustomFieldList.Columns.Add(new DataGridTemplateColumn { HeaderText = "Value", CellContentTemplate = CreateProductCustomInfoTemplate() });
        }
    }
}
