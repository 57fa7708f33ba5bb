/*
 * Builds a control template's visual tree: a Grid that holds one Telerik numeric entry, wired to
 * its templated parent's Value and IsReadOnly properties. The entry's styling comes from a class
 * style kept in the Grid's own resources, while the Grid's height values come from resource
 * lookups through FindStaticResource.
 */
using System.Collections.Generic;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Input.NumericInput;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace GalreNix {
    
    
    public partial class NewOrderTemp3 {
        
        private object CreateNumericInputTemplate() {
            var templateRoot = new Grid();
            var nameScope = new NameScope();
            // The entry is registered as PART_Entry in this scope, so it can be found by that name
            // from the template root.
            NameScope.SetNameScope(templateRoot, nameScope);
            
            var numericEntry = new NumericInputEntry();
            ((INameScope)nameScope).RegisterName("PART_Entry", numericEntry);
            if (numericEntry.StyleId == null) {
                numericEntry.StyleId = "PART_Entry";
            }
            
            var borderThickness = new OnPlatform<Thickness> { Default = new Thickness(2) };
            borderThickness.Platforms.Add(new On { Platform = new List<string> { Device.Android }, Value = new Thickness(0, 0, 0, 0) });
            borderThickness.Platforms.Add(new On { Platform = new List<string> { Device.iOS }, Value = new Thickness(0) });
            borderThickness.Platforms.Add(new On { Platform = new List<string> { Device.UWP }, Value = new Thickness(0) });
            
            var borderStyle = new BorderStyle();
            borderStyle.SetValue(BorderStyle.BorderThicknessProperty, (Thickness)borderThickness);
            
            var entryStyle = new Style(typeof(NumericInputEntry)) { Class = "DefaultNumericInputEntryStyle" };
            entryStyle.Setters.Add(new Setter { Property = RadEntry.HorizontalTextAlignmentProperty, Value = TextAlignment.Center });
            entryStyle.Setters.Add(new Setter { Property = RadEntry.VerticalTextAlignmentProperty, Value = TextAlignment.Center });
            entryStyle.Setters.Add(new Setter { Property = RadEntry.PaddingProperty, Value = new Thickness(0, 0, 0, 0) });
            entryStyle.Setters.Add(new Setter { Property = RadEntry.KeyboardProperty, Value = Keyboard.Numeric });
            entryStyle.Setters.Add(new Setter { Property = RadEntry.TextColorProperty, Value = Color.Black });
            entryStyle.Setters.Add(new Setter { Property = RadEntry.BorderStyleProperty, Value = borderStyle });
            
            var resources = new ResourceDictionary();
            resources.Add(entryStyle);
            templateRoot.Resources = resources;
            
            // A missing key or a non-double value throws here.
            templateRoot.HeightRequest = (double)FindStaticResource("Height");
            templateRoot.MinimumHeightRequest = (double)FindStaticResource("MinimumHeight");
            
            // Local values take precedence over style setters, so the text aligns to End rather
            // than Center.
            numericEntry.SetValue(RadEntry.HorizontalTextAlignmentProperty, TextAlignment.End);
            numericEntry.SetValue(VisualElement.WidthRequestProperty, 100d);
            numericEntry.StyleClass = new List<string>(1) { "DefaultNumericInputEntryStyle" };
            numericEntry.SetBinding(RadEntry.TextProperty, new TemplateBinding("Value", BindingMode.Default));
            numericEntry.SetBinding(VisualElement.InputTransparentProperty, new TemplateBinding("IsReadOnly"));
            numericEntry.SetValue(Element.AutomationIdProperty, "NumericEntry");
            
            templateRoot.Children.Add(numericEntry);
            return templateRoot;
        }
        
        /// <summary>
        /// Looks in the page's resources first, then falls back to the application's resources.
        /// </summary>
        private object FindStaticResource(string key) {
            if (Resources != null && Resources.TryGetValue(key, out var value)) {
                return value;
            }
            return Application.Current.Resources[key];
        }
    }
}
