#pragma warning disable 1591

namespace GalreNix {

    public partial class NewOrderTemp2 : Xamarin.Forms.ContentPage {
        
        private System.Object LoadDataTemplate1() {
            Telerik.XamarinForms.Primitives.RadHighlightLabel ed = new Telerik.XamarinForms.Primitives.RadHighlightLabel();
            Telerik.XamarinForms.Primitives.RadBorder h = new Telerik.XamarinForms.Primitives.RadBorder();
            h.SetValue(Telerik.XamarinForms.Primitives.RadBorder.BorderColorProperty, Xamarin.Forms.Color.Transparent);
            h.SetValue(Telerik.XamarinForms.Primitives.RadBorder.BorderThicknessProperty, new Xamarin.Forms.Thickness(0D));

            ed.SetBinding(Telerik.XamarinForms.Primitives.RadHighlightLabel.UnformattedTextProperty, new Xamarin.Forms.Binding("FilterColumnName"));
            ed.SetBinding(Telerik.XamarinForms.Primitives.RadHighlightLabel.HighlightTextProperty, new Xamarin.Forms.Binding("SearchText", Xamarin.Forms.BindingMode.TwoWay, source: comboBox));
            ed.SetValue(Xamarin.Forms.Label.VerticalTextAlignmentProperty, Xamarin.Forms.TextAlignment.Center);
            ed.SetValue(Xamarin.Forms.Label.TextColorProperty, Xamarin.Forms.Color.Black);
            ed.SetValue(Telerik.XamarinForms.Primitives.RadHighlightLabel.HighlightTextColorProperty, Xamarin.Forms.Color.FromRgb(66, 156, 227));
            ed.SetValue(Xamarin.Forms.VisualElement.MinimumHeightRequestProperty, 30D);
            ed.SetValue(Xamarin.Forms.Label.PaddingProperty, new Xamarin.Forms.Thickness(10, 6, 0, 6));

            h.SetValue(Xamarin.Forms.ContentView.ContentProperty, ed);

            return h;
        }
        
        private System.Object LoadDataTemplate2() {
            Telerik.XamarinForms.Primitives.RadHighlightLabel ed1 = new Telerik.XamarinForms.Primitives.RadHighlightLabel();
            Telerik.XamarinForms.Primitives.RadBorder h1 = new Telerik.XamarinForms.Primitives.RadBorder();
            h1.SetValue(Telerik.XamarinForms.Primitives.RadBorder.BorderColorProperty, Xamarin.Forms.Color.Transparent);
            h1.SetValue(Telerik.XamarinForms.Primitives.RadBorder.BorderThicknessProperty, new Xamarin.Forms.Thickness(0D));
            h1.SetValue(Xamarin.Forms.VisualElement.BackgroundColorProperty, Xamarin.Forms.Color.FromRgb(255, 247, 221));

            ed1.SetBinding(Telerik.XamarinForms.Primitives.RadHighlightLabel.UnformattedTextProperty, new Xamarin.Forms.Binding("FilterColumnName"));
            ed1.SetBinding(Telerik.XamarinForms.Primitives.RadHighlightLabel.HighlightTextProperty, new Xamarin.Forms.Binding("SearchText", Xamarin.Forms.BindingMode.TwoWay, source: comboBox));
            ed1.SetValue(Xamarin.Forms.Label.VerticalTextAlignmentProperty, Xamarin.Forms.TextAlignment.Center);
            ed1.SetValue(Xamarin.Forms.Label.TextColorProperty, Xamarin.Forms.Color.Black);
            ed1.SetValue(Telerik.XamarinForms.Primitives.RadHighlightLabel.HighlightTextColorProperty, Xamarin.Forms.Color.FromRgb(66, 156, 227));
            ed1.SetValue(Xamarin.Forms.VisualElement.MinimumHeightRequestProperty, 30D);
            ed1.SetValue(Xamarin.Forms.Label.PaddingProperty, new Xamarin.Forms.Thickness(10, 6, 0, 6));

            h1.SetValue(Xamarin.Forms.ContentView.ContentProperty, ed1);

            return h1;
        }
        
        private System.Object LoadDataTemplate3() {
            Telerik.XamarinForms.Primitives.RadHighlightLabel ed2 = new Telerik.XamarinForms.Primitives.RadHighlightLabel();
            Telerik.XamarinForms.Primitives.RadBorder h2 = new Telerik.XamarinForms.Primitives.RadBorder();
            h2.SetValue(Telerik.XamarinForms.Primitives.RadBorder.BorderColorProperty, Xamarin.Forms.Color.Transparent);
            h2.SetValue(Telerik.XamarinForms.Primitives.RadBorder.BorderThicknessProperty, new Xamarin.Forms.Thickness(0D));

            ed2.SetBinding(Telerik.XamarinForms.Primitives.RadHighlightLabel.UnformattedTextProperty, new Xamarin.Forms.Binding("FilterColumnName"));
            ed2.SetBinding(Telerik.XamarinForms.Primitives.RadHighlightLabel.HighlightTextProperty, new Xamarin.Forms.Binding("SearchText", Xamarin.Forms.BindingMode.TwoWay, source: comboBox));
            ed2.SetValue(Xamarin.Forms.Label.VerticalTextAlignmentProperty, Xamarin.Forms.TextAlignment.Center);
            ed2.SetValue(Xamarin.Forms.Label.TextColorProperty, Xamarin.Forms.Color.Black);
            ed2.SetValue(Telerik.XamarinForms.Primitives.RadHighlightLabel.HighlightTextColorProperty, Xamarin.Forms.Color.FromRgb(66, 156, 227));
            ed2.SetValue(Xamarin.Forms.VisualElement.MinimumHeightRequestProperty, 30D);
            ed2.SetValue(Xamarin.Forms.Label.PaddingProperty, new Xamarin.Forms.Thickness(10, 6, 0, 6));

            h2.SetValue(Xamarin.Forms.ContentView.ContentProperty, ed2);

            return h2;
        }
    }
}

#pragma warning restore 1591
