/*
 * Builds the discount grid's data-template views in code. Each nested template class creates a
 * fresh element tree per call and resolves resources and named references through the two static
 * helpers. The helpers search the template's parentValues in order, and resource lookup falls back
 * to application resources. The save-button template wires a tap on its image to a command found
 * on a named grid element. The quantity template renders a bold, right-aligned number.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;


namespace GalreNix
{
    public partial class AfterSubmitView4 : ContentPage
    {
        /// <summary>
        /// Returns the value from the first VisualElement in parents whose Resources holds the key,
        /// so nearer entries win when several parents hold it. If none match it tries
        /// Application.Current.Resources, then throws; a null parents array goes straight to the
        /// application fallback.
        /// </summary>
        private static object LookupTemplateResource(object[] parents, string key)
        {
            if (parents != null)
            {
                foreach (var parent in parents)
                {
                    if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                        return value;
                }
            }
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                return appValue;
            throw new KeyNotFoundException("StaticResource not found for key " + key);
        }

        /// <summary>
        /// Searches each BindableObject parent's name scope in order and returns the first non-null
        /// match; a parent without a scope yields null and is skipped. Throws when no parent
        /// resolves the name.
        /// </summary>
        private static object FindTemplateReference(object[] parents, string name)
        {
            if (parents != null)
            {
                foreach (var parent in parents)
                {
                    if (parent is BindableObject bindable)
                    {
                        var found = NameScope.GetNameScope(bindable)?.FindByName(name);
                        if (found != null)
                            return found;
                    }
                }
            }
            throw new KeyNotFoundException("Can not find the object referenced by " + name);
        }

        private sealed partial class DiscountGridSaveButtonTemplate
        {
            /// <summary>
            /// Runs once per realized item, so every row gets its own layout, image, name scope and
            /// gesture recognizer.
            /// </summary>
            internal object LoadDataTemplate() {
                var saveImage = new SoundImageA19();
                var layout = new StackLayout();
                // The new scope rooted at the layout lets "SaveOrderGuideItem2" resolve within
                // this one row without clashing with other rows.
                var nameScope = new NameScope();
                NameScope.SetNameScope(layout, nameScope);
                ((INameScope)nameScope).RegisterName("SaveOrderGuideItem2", saveImage);
                // An existing StyleId is kept; the name is only a default.
                if (saveImage.StyleId == null)
                    saveImage.StyleId = "SaveOrderGuideItem2";
                layout.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);
                layout.SetValue(Xamarin.Forms.View.HorizontalOptionsProperty, LayoutOptions.CenterAndExpand);
                layout.SetValue(VisualElement.WidthRequestProperty, 30.0);
                layout.SetValue(StackLayout.SpacingProperty,0.0);
                saveImage.SetValue(Xamarin.Forms.View.HorizontalOptionsProperty, LayoutOptions.Fill);
                saveImage.SetValue(Xamarin.Forms.View.VerticalOptionsProperty, LayoutOptions.Fill);
                saveImage.SetValue(VisualElement.WidthRequestProperty, 30.0);
                saveImage.SetValue(VisualElement.HeightRequestProperty, 30.0);
                saveImage.SetValue(Xamarin.Forms.View.MarginProperty, new Thickness(0.0));
                // The cast throws InvalidCastException if the "save" resource is not an
                // ImageSource.
                saveImage.Source = (ImageSource)LookupTemplateResource(parentValues, "save");
                saveImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSave"));
                var tap = new TapGestureRecognizer();
                // The command is read from the binding context of the element named
                // "TOrderGridNew2", not from the row's own context. That is why the path goes
                // through BindingContext.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SaveCommand", source: FindTemplateReference(parentValues, "TOrderGridNew2")));
                // The "." path with the image as source passes the tapped image element itself as
                // the command parameter.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", source: saveImage));
                saveImage.GestureRecognizers.Add(tap);
                layout.Children.Add(saveImage);
                return layout;
            }
        }
        private sealed class DiscountGridAvailableQtyTemplate
        {
            /// <summary>
            /// Searched by LookupTemplateResource; if left null, only application resources are
            /// consulted.
            /// </summary>
            internal object[] parentValues;
            internal AfterSubmitView4 root;
        public DiscountGridAvailableQtyTemplate() {}
            internal object LoadDataTemplate() {
                var label = new Label();
                var nameScope = new NameScope();
                NameScope.SetNameScope(label, nameScope);
                label.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("End"));
                // N2 gives two decimals with culture group separators, so 1234.5 shows as "
                // 1,234.50" under en-US, keeping the leading space.
                label.SetBinding(Label.TextProperty, new Binding("AvailableQty", stringFormat: " {0:N2}"));
                label.SetValue(Label.FontSizeProperty, 12.0);
                label.SetValue(Label.FontAttributesProperty, new FontAttributesConverter().ConvertFromInvariantString("Bold"));
                label.SetValue(Label.VerticalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
                // Unboxing cast: a "textMargin" resource of any type other than Thickness throws.
                label.Margin = (Thickness)LookupTemplateResource(parentValues, "textMargin");
                return label;
            }
        }
        private sealed partial class DiscountGridCellTemplate
        {
            internal object[] parentValues;
            internal AfterSubmitView4 root;
        public DiscountGridCellTemplate() {}
        }
    }
}
