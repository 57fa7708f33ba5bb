/*
 * Builds the data templates for the page's back-order cells: two currency labels, a quantity
 * stepper and a reason editor. Each is bound by property name to the item it displays. The labels
 * share a margin looked up by GetTextMargin, while the stepper and editor use a fixed margin of 4.
 */
using Newtonsoft.Json;
using GalreNix.CustomControls;
using System;
using System.Net.Http;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class AfterSubmitView4 : ContentPage
    {        
        private Thickness GetTextMargin()
        {
            object value;
            // Page resources are checked before application resources, so a page-level textMargin
            // overrides an app-wide one; the cast assumes the stored value is a Thickness.
            if (Resources != null && Resources.TryGetValue("textMargin", out value))
                return (Thickness)value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue("textMargin", out value))
                return (Thickness)value;
            // With no textMargin found anywhere, the default Thickness is all zeros, so the labels
            // get no margin.
            return default(Thickness);
        }

        private DataTemplate CreateDiscountedRateTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    FontSize = 12,
                    HorizontalTextAlignment = TextAlignment.End,
                    VerticalTextAlignment = TextAlignment.Center
                };
                // C2 shows two decimals with the current culture's currency symbol after a leading
                // space; for example, 12.5 becomes " $12.50" under a US culture.
                label.SetBinding(Label.TextProperty, new Binding("DiscountedRate", stringFormat: " {0:C2}"));
                Grid.SetRow(label, 0);
                Grid.SetColumn(label, 0);
                // This runs inside the factory, so the margin is looked up again for every created
                // cell.
                label.Margin = GetTextMargin();
                return label;
            });
        }

        private DataTemplate CreateTotalPriceCaseTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new Label();
                label.SetBinding(Label.TextProperty, new Binding("TotalPriceCase", stringFormat: " {0:C2}"));
                label.FontSize = 12;
                label.FontAttributes = FontAttributes.Bold;
                label.VerticalTextAlignment = TextAlignment.Center;
                label.HorizontalTextAlignment = TextAlignment.End;
                label.Margin = GetTextMargin();
                return label;
            });
        }

        private DataTemplate CreateBackOrderQtyTemplate()
        {
            return new DataTemplate(() =>
            {
                var txtBackOrderQty = new StepperBackOrderQty();
                txtBackOrderQty.StyleId = "txtBackOrderQty";
                txtBackOrderQty.VerticalOptions = LayoutOptions.Center;
                // F2 pads to two decimals, so a quantity of 3 shows as " 3.00".
                txtBackOrderQty.SetBinding(StepperBackOrderQty.TextProperty, new Binding("BackOrderQty", stringFormat: " {0:F2}"));
                txtBackOrderQty.Margin = new Thickness(4);
                return txtBackOrderQty;
            });
        }

        private DataTemplate CreateBackQtyReasonTemplate()
        {
            return new DataTemplate(() =>
            {
                var editor = new Editor { VerticalOptions = LayoutOptions.Center };
                editor.SetBinding(Editor.TextProperty, new Binding("BackQtyRespose"));
                editor.WidthRequest = 120;
                // Every created editor attaches the page's Editor_Unfocused handler, which then
                // runs whenever focus leaves any reason box.
                editor.Unfocused += Editor_Unfocused;
                editor.Margin = new Thickness(4);
                editor.Placeholder = "Type Reason";
                return editor;
            });
        }
    }
}
