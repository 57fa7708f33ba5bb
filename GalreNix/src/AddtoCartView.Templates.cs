using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;

namespace GalreNix
{
    public partial class AddtoCartView
    {
        /// <summary>
        /// The templates of the screen's lists and grids, made by the view's own loaders: the
        /// customer picker's items, the product cards (ProductCardTemplate), the bill summary's cart
        /// lines and sales tax, and the custom fields of a product and of the advanced filter.
        /// </summary>
        void SetTemplates()
        {
            comboBox.ItemTemplate = CustomerItemTemplate;
            comboBox.SelectedItemTemplate = SelectedCustomerItemTemplate;
            var cardLoader = new ProductCardTemplate { root = this, parentValues = new object[] { listView, mainGrid, this } };
            listView.ItemTemplate = new DataTemplate(cardLoader.LoadDataTemplate);
            cartListView.ItemTemplate = new DataTemplate(LoadCartItemTemplate);
            salesTaxListView.ItemTemplate = new DataTemplate(LoadSalesTaxTemplate);
            rDGProductCustomFieldList.Columns.Add(new DataGridTemplateColumn { HeaderText = "Field", CellContentTemplate = CreateProductCustomFieldTemplate() });
            rDGProductCustomFieldList.Columns.Add(new DataGridTextColumn { HeaderText = "Value", PropertyName = "ProductCustomInfoName" });
            aDGProductCustomFieldList.Columns.Add(new DataGridTemplateColumn { HeaderText = "Field", CellContentTemplate = CreateProductCustomFieldSelectTemplate() });
            aDGProductCustomFieldList.Columns.Add(new DataGridTemplateColumn { HeaderText = "Value", CellContentTemplate = CreateProductCustomInfoTemplate() });
        }

        /// <summary>
        /// The loader of a product card: the view whose handlers its cells use, and the elements
        /// its resources are looked up in.
        /// </summary>
        private sealed partial class ProductCardTemplate
        {
            internal AddtoCartView root;
            internal object[] parentValues;
        }
    }
}
