/*
 * Builds the cell views for the Case and Price columns of the Template2 order grid. Each method
 * returns a new view whose text is bound to a property of the row it sits in, and LoadOrderGrid
 * wraps each method in a DataTemplate.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Telerik.XamarinForms.Input;
using GalreNix.CustomControls;
using GalreNix;
using Telerik.XamarinForms.Common;
namespace GalreNix
{
    public partial class AfterSubmitView4 : ContentPage
    {
        /// <summary>
        /// Returns object, not View, so the method group fits the DataTemplate factory constructor.
        /// Each call builds a new stepper inside a centred stack layout, because every row needs a
        /// view of its own.
        /// </summary>
        object LoadCaseQtyCell()
        {
            var stackLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(4, 2, 4, 2)

            };
            var label = new CustomStepperNewOrderCase
            {
                VerticalOptions = LayoutOptions.Center
            };
            // " {0:F2}" adds a leading space and fixes two decimals, so a CaseQty of 3 shows as "
            // 3.00".
            label.SetBinding(CustomStepperNewOrderCase.TextProperty, new Binding("CaseQty", stringFormat: " {0:F2}"));
            stackLayout.Children.Add(label);
            return stackLayout;
        }

        /// <summary>
        /// Unlike the case cell, the price control goes straight into the cell with no wrapping
        /// layout, and its margin is set after the binding.
        /// </summary>
        object LoadPriceCell()
        {
            var customDecimalPrice = new CustomDecimalPrice
            {
                VerticalOptions = LayoutOptions.Center,
                StyleId = "txtCustomPrice"
            };
            // Price uses the same format, so 12.5 shows as " 12.50".
            customDecimalPrice.SetBinding(CustomDecimalPrice.TextProperty, new Binding("Price", stringFormat: " {0:F2}"));
            customDecimalPrice.Margin = new Thickness(4);
            return customDecimalPrice;
        }
    }
}
