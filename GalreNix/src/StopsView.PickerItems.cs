/*
 * Loads the view's XAML and copies its named controls into fields, then supplies data templates
 * for combo box items in which the part of each item's Name matching the box's current search text
 * is highlighted. The templates differ only in which named control supplies the search text and
 * whether a fixed background tint is applied.
 */
#pragma warning disable 1591

namespace GalreNix {
    using Xamarin.Forms;
    using Telerik.XamarinForms.Primitives;
    
    
    /// <summary>
    ///StopsView
    /// </summary>
    public partial class StopsView : global::Xamarin.Forms.ContentView {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void __InitComponentRuntime() {
            // Has to come first, because the names looked up below exist only once the XAML tree
            // has been built and registered in this view's name scope.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml<StopsView>(this, typeof(StopsView));
            btnRefresh = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnRefresh");
            btnPrintAll = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnPrintAll");
            btnTrf = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnTrf");
            btnAllStopUndo = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnAllStopUndo");
            btnDataSync = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnDataSync");
            lblFrom = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblFrom");
            lblTo = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblTo");
            TStopsListGrid = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.CollectionView>(this, "TStopsListGrid");
            trfIsOpen = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Frame>(this, "trfIsOpen");
            dcomboBox = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Telerik.XamarinForms.Input.RadComboBox>(this, "dcomboBox");
            btnTrfer = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "btnTrfer");
            trflistView = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Telerik.XamarinForms.DataGrid.RadDataGrid>(this, "trflistView");
            progBar = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Telerik.XamarinForms.Primitives.RadBusyIndicator>(this, "progBar");
        }
        
        /// <summary>
        /// This is a property getter, so each read returns a new template whose factory calls
        /// CreateHighlightItem for each item the control creates.
        /// </summary>
        internal DataTemplate ComboBoxItemTemplate => new DataTemplate(() => CreateHighlightItem("comboBox", null));
        
        /// <summary>
        /// Same as the unselected template but with a pale tint, which marks the selected entry.
        /// </summary>
        internal DataTemplate ComboBoxSelectedItemTemplate => new DataTemplate(() => CreateHighlightItem("comboBox", Color.FromHex("#FFF7DD")));
        
        /// <summary>
        /// Takes the highlight text from the control named "dcomboBox" instead of "comboBox".
        /// </summary>
        internal DataTemplate DcomboBoxItemTemplate => new DataTemplate(() => CreateHighlightItem("dcomboBox", null));
        
        /// <summary>
        /// Builds a borderless container holding a highlight label; the binding context, which is
        /// the list item, is set later by the control using the template.
        /// </summary>
        private View CreateHighlightItem(string searchSourceName, Color? backgroundColor) {
            var border = new RadBorder {
                BorderColor = Color.Transparent,
                BorderThickness = new Thickness(0)
            };
            // When the colour is null, the border keeps its default background.
            if (backgroundColor.HasValue)
                border.BackgroundColor = backgroundColor.Value;
            
            var label = new RadHighlightLabel {
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
                HighlightTextColor = Color.FromHex("#429CE3"),
                MinimumHeightRequest = 30,
                Padding = new Thickness(10, 6, 0, 6)
            };
            label.SetBinding(RadHighlightLabel.UnformattedTextProperty, "Name");
            // The binding is OneWay from the named control, so changes to its SearchText
            // re-highlight each visible item as the user types.
            label.SetBinding(RadHighlightLabel.HighlightTextProperty,
                new Binding("SearchText", BindingMode.OneWay, source: this.FindByName<object>(searchSourceName)));
            
            border.Content = label;
            return border;
        }
    }
}
