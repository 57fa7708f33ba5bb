/*
 * Loads this view's XAML, stores its named elements in fields, and builds the item templates for a
 * customer picker. The customer templates share one builder. That builder creates a label bound to
 * the item's customer text, with the part matching the search text highlighted. The selected
 * template reuses the same builder and changes only the background. __InitComponentRuntime must
 * run before the named fields or the comboBox lookup can find anything.
 */
using System;
using System.Runtime.CompilerServices;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class AddtoCartView: ContentView
    {
        private void __InitComponentRuntime()
        {
            // The XAML tree must be loaded first, because each FindByName below searches that
            // tree. A name that is not in the XAML leaves its field null. A name bound to an
            // element of another type makes the cast throw InvalidCastException.
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml((object)this, typeof(global::GalreNix.AddtoCartView));
            btnAdvanceFilter = (global::Xamarin.Forms.Button)this.FindByName(("btnAdvanceFilter"));
            BtnClear = (global::Xamarin.Forms.Button)this.FindByName(("BtnClear"));
            btnClearAllFilter = (global::Xamarin.Forms.Button)this.FindByName(("btnClearAllFilter"));
            BtnDelete = (global::Xamarin.Forms.Button)this.FindByName(("BtnDelete"));
            BtnTaxDetail = (global::Telerik.XamarinForms.Input.RadButton)this.FindByName(("BtnTaxDetail"));
            entryIncrement = (global::Xamarin.Forms.Entry)this.FindByName(("entryIncrement"));
            listView = (global::Telerik.XamarinForms.DataControls.RadListView)this.FindByName(("listView"));
            billSummary = (global::Xamarin.Forms.Frame)this.FindByName(("billSummary"));
            minimize_Btn = (global::Xamarin.Forms.ImageButton)this.FindByName(("minimize_Btn"));
            maximize_Btn = (global::Xamarin.Forms.ImageButton)this.FindByName(("maximize_Btn"));
            closeCB = (global::Xamarin.Forms.ImageButton)this.FindByName(("closeCB"));
            mainGrid = (global::Xamarin.Forms.Grid)this.FindByName(("mainGrid"));
            product = (global::Xamarin.Forms.Label)this.FindByName(("product"));
            des = (global::Xamarin.Forms.Label)this.FindByName(("des"));
            rDGProductCustomFieldList = (global::Telerik.XamarinForms.DataGrid.RadDataGrid)this.FindByName(("rDGProductCustomFieldList"));
            sku = (global::Xamarin.Forms.Span)this.FindByName(("sku"));
            price = (global::Xamarin.Forms.Span)this.FindByName(("price"));
            uom = (global::Xamarin.Forms.Span)this.FindByName(("uom"));
            qtyOnHand = (global::Xamarin.Forms.Label)this.FindByName(("qtyOnHand"));
            aDGProductCustomFieldList = (global::Telerik.XamarinForms.DataGrid.RadDataGrid)this.FindByName(("aDGProductCustomFieldList"));
            btnClearAdvance = (global::Xamarin.Forms.Button)this.FindByName(("btnClearAdvance"));
        }

        // Item template of the customer picker.
        private DataTemplate CustomerItemTemplate
        {
            // Each time the picker creates an item, it calls CreateCustomerItem, so every row gets
            // its own border and label.
            get { return new DataTemplate(() => CreateCustomerItem()); }
        }

        // Template of the selected customer item, shown on a light yellow background.
        private DataTemplate SelectedCustomerItemTemplate
        {
            get
            {
                return new DataTemplate(() =>
                {
                    // Both templates use the same builder, so the text, bindings and highlight
                    // stay identical and only the background differs.
                    RadBorder border = CreateCustomerItem();
                    border.BackgroundColor = Color.FromRgb(255, 247, 221);
                    return border;
                });
            }
        }

        private RadBorder CreateCustomerItem()
        {
            RadHighlightLabel label = new RadHighlightLabel();
            // The path is read from each item's binding context, so each item must expose a
            // Customer property.
            label.SetBinding(RadHighlightLabel.UnformattedTextProperty, new Binding("Customer"));
            // The element named comboBox is looked up again for every item built, so its
            // SearchText drives the highlight. The matched part is drawn in the highlight colour
            // set below.
            label.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.TwoWay, source: this.FindByName("comboBox")));
            label.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
            label.SetValue(Label.TextColorProperty, Color.Black);
            label.SetValue(RadHighlightLabel.HighlightTextColorProperty, Color.FromRgb(66, 156, 227));
            // The label is at least 30 units high, with 10 units of left padding and 6 units above
            // and below the text.
            label.SetValue(VisualElement.MinimumHeightRequestProperty, 30d);
            label.SetValue(Label.PaddingProperty, new Thickness(10, 6, 0, 6));

            // The border is transparent with zero thickness. It adds no visible frame and only
            // provides a background that the selected template can colour.
            RadBorder border = new RadBorder
            {
                BorderColor = Color.Transparent,
                BorderThickness = new Thickness(0),
                Content = label
            };
            return border;
        }
    }
}
