namespace GalreNix {
    public partial class AllProductView : global::Xamarin.Forms.ContentView {
        
        private void __InitComponentRuntime() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::GalreNix.AllProductView));
            this.btnAddProduct = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnAddProduct");
            this.comboBox = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Telerik.XamarinForms.Input.RadComboBox>(this, "comboBox");
            this.btnAdvanceFilter = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnAdvanceFilter");
            this.btnClearAllFilter = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnClearAllFilter");
            this.productSync = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "productSync");
            this.priceSync = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "priceSync");
            this.cmbWarehouse = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Telerik.XamarinForms.Input.RadComboBox>(this, "cmbWarehouse");
            this.progBar = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Telerik.XamarinForms.Primitives.RadBusyIndicator>(this, "progBar");
            this.btnClearFilter = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnClearFilter");
            this.rDGProductCustomFieldList = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Telerik.XamarinForms.DataGrid.RadDataGrid>(this, "rDGProductCustomFieldList");
            this.btnClearAdvance = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnClearAdvance");
            this.popupItemPrice = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Telerik.XamarinForms.Primitives.RadPopup>(this, "popupItemPrice");
            this.lblNoPrice = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblNoPrice");
            this.ItemPriceGrid = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Telerik.XamarinForms.DataGrid.RadDataGrid>(this, "ItemPriceGrid");
            this.btnUpdate = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnUpdate");
            this.btnClose = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnClose");
        }

        // Item template of the filter column combo box.
        private global::Xamarin.Forms.DataTemplate CreateFilterColumnItemTemplate() {
            return new global::Xamarin.Forms.DataTemplate(() => this.CreateHighlightItemView("FilterColumnName", this.comboBox, null));
        }

        // Selected item template of the filter column combo box.
        private global::Xamarin.Forms.DataTemplate CreateFilterColumnSelectedItemTemplate() {
            return new global::Xamarin.Forms.DataTemplate(() => this.CreateHighlightItemView("FilterColumnName", this.comboBox, global::Xamarin.Forms.Color.FromHex("#FFF7DD")));
        }

        private global::Xamarin.Forms.View CreateHighlightItemView(string textPath, global::Xamarin.Forms.BindableObject searchSource, global::Xamarin.Forms.Color? background) {
            var border = new global::Telerik.XamarinForms.Primitives.RadBorder();
            border.BorderColor = global::Xamarin.Forms.Color.Transparent;
            border.BorderThickness = new global::Xamarin.Forms.Thickness(0);
            if (background.HasValue) {
                border.BackgroundColor = background.Value;
            }

            var label = new global::Telerik.XamarinForms.Primitives.RadHighlightLabel();
            label.SetBinding(global::Telerik.XamarinForms.Primitives.RadHighlightLabel.UnformattedTextProperty, new global::Xamarin.Forms.Binding(textPath));
            label.SetBinding(global::Telerik.XamarinForms.Primitives.RadHighlightLabel.HighlightTextProperty, new global::Xamarin.Forms.Binding("SearchText", global::Xamarin.Forms.BindingMode.TwoWay, source: searchSource));
            label.SetValue(global::Xamarin.Forms.Label.VerticalTextAlignmentProperty, global::Xamarin.Forms.TextAlignment.Center);
            label.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.Black);
            label.SetValue(global::Telerik.XamarinForms.Primitives.RadHighlightLabel.HighlightTextColorProperty, global::Xamarin.Forms.Color.FromHex("#429CE3"));
            label.SetValue(global::Xamarin.Forms.VisualElement.MinimumHeightRequestProperty, 30d);
            label.SetValue(global::Xamarin.Forms.Label.PaddingProperty, new global::Xamarin.Forms.Thickness(10, 6, 0, 6));

            border.Content = label;
            return border;
        }
    }
}
