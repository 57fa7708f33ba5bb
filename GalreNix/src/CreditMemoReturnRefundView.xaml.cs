/*
 * Loads the view's XAML, keeps references to its named controls in fields, and builds the item
 * views used by combo box and filter column lists. All three template methods share one builder
 * that shows an item's text with the combo box's current search text highlighted. The control
 * lookup has to run before any template is built, because the builder reads the comboBox field
 * when it creates its binding.
 */
using System.Runtime.CompilerServices;
using GalreNix.CustomControls;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class CreditMemoReturnRefundView : ContentView
    {
        private void __InitComponentRuntime()
        {
            // The XAML has to be loaded first, because the FindByName lookups below search the
            // element tree it creates.
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(CreditMemoReturnRefundView));
            // comboBox has to be assigned before any template method is called, since
            // CreateHighlightItem reads this field at that moment as a binding source.
            comboBox = this.FindByName<RadComboBox>("comboBox");
            btnAddItem = this.FindByName<Button>("btnAddItem");
            btnSubmit = this.FindByName<Button>("btnSubmit");
            btnSaveAll = this.FindByName<Button>("btnSaveAll");
            btnClear = this.FindByName<Button>("btnClear");
            btnDelete = this.FindByName<Button>("btnDelete");
            btnScan = this.FindByName<Button>("btnScan");
            lblStepQTY = this.FindByName<Label>("lblStepQTY");
            entryIncrement = this.FindByName<CustomEntry>("entryIncrement");
            lblTotal = this.FindByName<Label>("lblTotal");
            BtnTaxDetail = this.FindByName<RadButton>("BtnTaxDetail");
            grdCreditMemo = this.FindByName<RadDataGrid>("grdCreditMemo");
            addProductListItemIsOpen = this.FindByName<Frame>("addProductListItemIsOpen");
            btnAllProduct = this.FindByName<Button>("btnAllProduct");
            btnAddProductAdvanceFilter = this.FindByName<Button>("btnAddProductAdvanceFilter");
            btnAddProductClearAllFilter = this.FindByName<Button>("btnAddProductClearAllFilter");
            cmbWarehouse = this.FindByName<RadComboBox>("cmbWarehouse");
            txtEntrySearchText = this.FindByName<SearchBar>("txtEntrySearchText");
            productGrid = this.FindByName<RadDataGrid>("productGrid");
            btnAddProductClearFilter = this.FindByName<Button>("btnAddProductClearFilter");
            rDGProductCustomFieldList = this.FindByName<RadDataGrid>("rDGProductCustomFieldList");
            btnClearAdvance = this.FindByName<Button>("btnClearAdvance");
            btnClearLineItem = this.FindByName<Button>("btnClearLineItem");
            btnClearQuantity = this.FindByName<Button>("btnClearQuantity");
            btnCancel = this.FindByName<Button>("btnCancel");
            progBar = this.FindByName<RadBusyIndicator>("progBar");
        }

        // Combo box item: the name, with the current search text highlighted.
        private View LoadComboBoxItemTemplate()
        {
            return CreateHighlightItem("Name", BindingMode.OneWay);
        }

        // Selected combo box item: as the plain item, on a light yellow background.
        private View LoadComboBoxSelectedItemTemplate()
        {
            RadBorder border = CreateHighlightItem("Name", BindingMode.OneWay);
            border.BackgroundColor = Color.FromRgb(255, 247, 221);
            return border;
        }

        // Filter column item: the column name, with the current search text highlighted.
        private View LoadFilterColumnItemTemplate()
        {
            // With TwoWay, the label's highlight text and the combo box SearchText are bound in
            // both directions, unlike the OneWay combo box templates.
            return CreateHighlightItem("FilterColumnName", BindingMode.TwoWay);
        }

        /// <summary>
        /// Builds one highlighted row: the label's text is bound to textPath on the item it
        /// displays, and its highlight text is bound to the comboBox control.
        /// </summary>
        private RadBorder CreateHighlightItem(string textPath, BindingMode highlightMode)
        {
            var label = new RadHighlightLabel();
            label.SetBinding(RadHighlightLabel.UnformattedTextProperty, new Binding(textPath));
            // Setting the source explicitly makes the highlight follow comboBox.SearchText rather
            // than a property of the item being displayed.
            label.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", highlightMode, source: comboBox));
            label.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
            label.SetValue(Label.TextColorProperty, Color.Black);
            label.SetValue(RadHighlightLabel.HighlightTextColorProperty, Color.FromRgb(66, 156, 227));
            label.SetValue(VisualElement.MinimumHeightRequestProperty, 30d);
            label.SetValue(Label.PaddingProperty, new Thickness(10, 6, 0, 6));

            // The label is wrapped in a transparent border with zero thickness, so callers get a
            // RadBorder whose background they can set, as the selected-item template does.
            return new RadBorder
            {
                BorderColor = Color.Transparent,
                BorderThickness = new Thickness(0),
                Content = label
            };
        }
    }
}
