/*
 * Loads the NewOrderTemp2 page layout from its XAML markup, stores the named elements in fields,
 * and builds the item templates for a list of filter columns. __InitComponentRuntime first loads
 * the markup and then looks up each named element. Both filter-column templates go through one
 * builder, CreateFilterColumnItem, which highlights the text typed into comboBox inside each
 * column name. The builder reads the comboBox field only when an item view is created, so
 * __InitComponentRuntime must have assigned it before any template produces an item.
 */
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;

namespace GalreNix
{
    public partial class NewOrderTemp2 : global::Xamarin.Forms.ContentPage
    {
        /// <summary>
        /// Fills every element field from the loaded markup in one pass. Each string must match an
        /// x:Name in the markup, and the generic type names the control type that the field expects
        /// for that element.
        /// </summary>
        private void __InitComponentRuntime()
        {
            // Must run before any FindByName call, because the named elements only exist in the
            // page's name scope after the markup has been loaded into this instance.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::GalreNix.NewOrderTemp2));
            rootLayout = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "rootLayout");
            mainLayout = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "mainLayout");
            progressDialogView = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::GalreNix.TelerikProgressDialog>(this, "progressDialogView");
            BtnShowHadder = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ImageButton>(this, "BtnShowHadder");
            BtnHideHadder = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ImageButton>(this, "BtnHideHadder");
            Header = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "Header");
            entryIncrement = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::GalreNix.CustomControls.CustomEntry>(this, "entryIncrement");
            BtnSubmitOrder = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Telerik.XamarinForms.Input.RadButton>(this, "BtnSubmitOrder");
            BtnSaveAll = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Telerik.XamarinForms.Input.RadButton>(this, "BtnSaveAll");
            BtnClear = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Telerik.XamarinForms.Input.RadButton>(this, "BtnClear");
            BtnDelete = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Telerik.XamarinForms.Input.RadButton>(this, "BtnDelete");
            BtnTaxDetail = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Telerik.XamarinForms.Input.RadButton>(this, "BtnTaxDetail");
            comboBox = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Telerik.XamarinForms.Input.RadComboBox>(this, "comboBox");
            btnAdvanceFilter = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnAdvanceFilter");
            btnClearAllFilter = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnClearAllFilter");
            RepComboBox = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Telerik.XamarinForms.Input.RadComboBox>(this, "RepComboBox");
            TOrderGridNew = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Telerik.XamarinForms.DataGrid.RadDataGrid>(this, "TOrderGridNew");
            btnClearFilter = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnClearFilter");
            popupOverlay = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "popupOverlay");
            ddlProductGroup = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Picker>(this, "ddlProductGroup");
            ddlProductType = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Picker>(this, "ddlProductType");
            ddlProductBrand = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Picker>(this, "ddlProductBrand");
            btnResetFilter = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Telerik.XamarinForms.Input.RadButton>(this, "btnResetFilter");
            btnfilter = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Telerik.XamarinForms.Input.RadButton>(this, "btnfilter");
            btnCloseFilterPopup = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Telerik.XamarinForms.Input.RadButton>(this, "btnCloseFilterPopup");
            addProductListItemIsOpen = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Frame>(this, "addProductListItemIsOpen");
            btnAllProduct = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnAllProduct");
            btnAddProductGridAdvanceFilter = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnAddProductGridAdvanceFilter");
            btnAddProductGridClearAllFilter = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnAddProductGridClearAllFilter");
            drpItemWarehouse = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Telerik.XamarinForms.Input.RadComboBox>(this, "drpItemWarehouse");
            ChkAddProduct = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.CheckBox>(this, "ChkAddProduct");
            Additem = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "Additem");
            productGrid = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Telerik.XamarinForms.DataGrid.RadDataGrid>(this, "productGrid");
            btnAddProductGridClearFilter = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnAddProductGridClearFilter");
            btnFromPriceGridAdvanceFilter = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnFromPriceGridAdvanceFilter");
            btnFromPriceGridClearAllFilter = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnFromPriceGridClearAllFilter");
            drpPriceItemWarehouse = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Telerik.XamarinForms.Input.RadComboBox>(this, "drpPriceItemWarehouse");
            productGridFromPriceList = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Telerik.XamarinForms.DataGrid.RadDataGrid>(this, "productGridFromPriceList");
            btnFromPriceGridClearFilter = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnFromPriceGridClearFilter");
            rDGProductCustomFieldList = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Telerik.XamarinForms.DataGrid.RadDataGrid>(this, "rDGProductCustomFieldList");
            btnClearAdvance = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnClearAdvance");
            IsOpenProductInfo = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Frame>(this, "IsOpenProductInfo");
            // The busy indicator is looked up last, like every other field here, so nothing should
            // touch these fields until the whole method has returned.
            progBar = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Telerik.XamarinForms.Primitives.RadBusyIndicator>(this, "progBar");
        }

        /// <summary>
        /// The DataTemplate stores a factory, so each list item gets a fresh view. Passing null
        /// leaves the border's background unset, which is the plain look for an unselected item.
        /// </summary>
        private DataTemplate CreateFilterColumnItemTemplate()
        {
            return new DataTemplate(() => CreateFilterColumnItem(null));
        }

        /// <summary>
        /// Same view as the plain template except for a pale tint, so a selected item differs from
        /// the others only by its background colour.
        /// </summary>
        private DataTemplate CreateSelectedFilterColumnItemTemplate()
        {
            return new DataTemplate(() => CreateFilterColumnItem(Color.FromHex("#FFF7DD")));
        }

        /// <summary>
        /// Builds one list item as a borderless RadBorder wrapping a RadHighlightLabel. The
        /// optional colour is the only difference between the selected and unselected variants.
        /// </summary>
        private View CreateFilterColumnItem(Color? backgroundColor)
        {
            // A transparent border with zero thickness draws no visible frame. It serves only as a
            // container that can carry a background colour.
            var border = new RadBorder
            {
                BorderColor = Color.Transparent,
                BorderThickness = new Thickness(0)
            };
            // The background is set only when a colour is supplied. With null the property keeps
            // its default instead of being forced to a specific colour.
            if (backgroundColor.HasValue)
            {
                border.BackgroundColor = backgroundColor.Value;
            }

            var label = new RadHighlightLabel();
            // This binding has no explicit source, so it resolves against the item's
            // BindingContext. The list item therefore needs a FilterColumnName property, and that
            // value is shown as the label text.
            label.SetBinding(RadHighlightLabel.UnformattedTextProperty, "FilterColumnName");
            // Uses comboBox as the binding source, so whatever the user types into the combo box
            // is highlighted inside each column name. For example, typing "qty" highlights those
            // letters in a column named "Order Qty". The comboBox field is read when this line
            // runs, which happens each time the template creates an item.
            label.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.TwoWay, source: comboBox));
            label.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
            label.SetValue(Label.TextColorProperty, Color.Black);
            // The highlighted part of the text uses this blue, while the rest of the label stays
            // black.
            label.SetValue(RadHighlightLabel.HighlightTextColorProperty, Color.FromHex("#429CE3"));
            // Sets a minimum height of 30 so that a short or empty name still leaves a row that is
            // easy to tap. The padding adds 10 on the left and 6 above and below the text.
            label.SetValue(VisualElement.MinimumHeightRequestProperty, 30d);
            label.SetValue(Label.PaddingProperty, new Thickness(10, 6, 0, 6));

            // Returns the border rather than the label, so the background colour set above fills
            // the whole row.
            border.Content = label;
            return border;
        }
    }
}
