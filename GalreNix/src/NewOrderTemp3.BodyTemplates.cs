/*
 * Replaces the content factories of three page-level data templates so that each cell they create
 * is a Label built in code and bound to one field of its row item. Price and AvailableQty are
 * right-aligned with two decimals, and PrefVendorRefFullName is left-aligned as plain text. Each
 * method takes its template from this page's Resources by key, so the templates must already be
 * loaded there.
 */
using GalreNix.Services;
using Telerik.XamarinForms.DataGrid.Commands;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Telerik.XamarinForms.Input.NumericInput;
using static GalreNix.HelperClasses.CustomFields.CustomFieldContainerView;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Essentials;

namespace GalreNix
{
    public partial class NewOrderTemp3 : ContentPage
    {
        void LoadDataTemplate()
        {
            // The lookup throws if the key is missing from the page's own resources, and the cast
            // throws if the resource is not a DataTemplate.
            DataTemplate bodyTemplate = (DataTemplate)this.Resources["BodyTemplate"];
            // The factory runs once for each piece of content created, so each cell gets its own
            // Label.
            bodyTemplate.LoadTemplate = () =>
            {
                Label controlInstance = new Label()
                {
                    HorizontalTextAlignment = (TextAlignment)(new TextAlignmentConverter().ConvertFromInvariantString("End")),
                    VerticalTextAlignment = (TextAlignment)(new TextAlignmentConverter().ConvertFromInvariantString("Center")),
                };
                // The format keeps a leading space, so 12.5 shows as " 12.50".
                controlInstance.SetBinding(Label.TextProperty, new Binding("Price", stringFormat: " {0:F2}"));
                return controlInstance;
            };
        }
        void LoadDataTemplate1()
        {
            DataTemplate bodyTemplate = (DataTemplate)this.Resources["BodyTemplate1"];
            bodyTemplate.LoadTemplate = () =>
            {
                // The margin is looked up on every call: first in the page resources, then in the
                // application resources, which throws if neither defines textMargin.
                Label controlInstance = new Label()
                {
                    HorizontalTextAlignment = (TextAlignment)(new TextAlignmentConverter().ConvertFromInvariantString("End")),
                    VerticalTextAlignment = (TextAlignment)(new TextAlignmentConverter().ConvertFromInvariantString("Center")),
                    Margin = (Thickness)(this.Resources.TryGetValue("textMargin", out var margin) ? margin : Application.Current.Resources["textMargin"])
                };
                // 3 shows as "3.00", with no leading space.
                controlInstance.SetBinding(Label.TextProperty, new Binding("AvailableQty", stringFormat: "{0:F2}"));
                return controlInstance;
            };
        }
        void LoadDataTemplate2()
        {
            DataTemplate bodyTemplate = (DataTemplate)this.Resources["BodyTemplate2"];
            bodyTemplate.LoadTemplate = () =>
            {
                Label controlInstance = new Label()
                {
                    HorizontalTextAlignment = (TextAlignment)(new TextAlignmentConverter().ConvertFromInvariantString("Start")),
                    VerticalTextAlignment = (TextAlignment)(new TextAlignmentConverter().ConvertFromInvariantString("Center")),
                };
                // No format is given, so the value's string form is shown unchanged.
                controlInstance.SetBinding(Label.TextProperty, new Binding("PrefVendorRefFullName"));
                return controlInstance;
            };
        }

    }
}
