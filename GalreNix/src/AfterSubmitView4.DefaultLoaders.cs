/*
 * Builds, in code, the views for three data grid cell templates of AfterSubmitView4 and finds the
 * resources they use. Each template class keeps a parentValues array that FindTemplateResource
 * searches for keyed resources. SaveButtonTemplate returns a horizontal stack holding a save
 * image, shown when the row's IsSave is true, whose tap runs a command on another named element.
 * AvailableQtyTemplate returns a right-aligned bold label with the row's AvailableQty.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Primitives;
using Telerik.Data.Core;

namespace GalreNix
{
    public partial class AfterSubmitView4 : ContentPage
    {
        /// <summary>
        /// Searches parentValues in array order and returns the first VisualElement resource whose
        /// key matches, skipping entries that are not VisualElements. If none matches, it tries the
        /// application resources, and if that also fails it throws KeyNotFoundException, so a
        /// missing key stops the template from loading.
        /// </summary>
        private static object FindTemplateResource(object[] parentValues, string key)
        {
            foreach (var parent in parentValues)
            {
                if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                    return value;
            }

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                return appValue;

            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }

        private sealed partial class SaveButtonTemplate
        {
            internal object LoadDataTemplate()
            {
                var layout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    WidthRequest = 30d,
                    Spacing = 0d
                };

                var saveImage = new SoundImageA19
                {
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill,
                    WidthRequest = 30d,
                    HeightRequest = 30d,
                    Margin = new Thickness(0d)
                };

                // Each call makes a new name scope, so the same name can be registered once in
                // every row's copy of the template without a clash.
                var nameScope = new NameScope();
                NameScope.SetNameScope(layout, nameScope);
                ((INameScope)nameScope).RegisterName("SaveOrderGuideItem1", saveImage);
                // StyleId is only filled in when it is still null, so a value that is already
                // there stays.
                if (saveImage.StyleId == null)
                    saveImage.StyleId = "SaveOrderGuideItem1";

                saveImage.Source = (ImageSource)FindTemplateResource(parentValues, "save");
                saveImage.SetBinding(VisualElement.IsVisibleProperty, "IsSave");

                var tap = new TapGestureRecognizer();
                // The command comes from the BindingContext of the element found under
                // "TOrderGridNew1", not from the row item. The parameter bound on the next line is
                // the tapped image itself.
                tap.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.SaveCommand", source: FindTemplateReference(parentValues, "TOrderGridNew1")));
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", source: saveImage));
                saveImage.GestureRecognizers.Add(tap);

                layout.Children.Add(saveImage);
                return layout;
            }
        }

        private sealed class AvailableQtyTemplate
        {
            internal object[] parentValues;
            internal AfterSubmitView4 root;

            internal object LoadDataTemplate()
            {
                var label = new Label
                {
                    HorizontalTextAlignment = TextAlignment.End,
                    VerticalTextAlignment = TextAlignment.Center
                };
                // A value of 1234.5 shows as " 1,234.50" under an English culture, with a leading
                // space and two decimals.
                label.SetBinding(Label.TextProperty, new Binding("AvailableQty", stringFormat: " {0:N2}"));
                // The cast throws if the "textMargin" resource is not a Thickness.
                label.Margin = (Thickness)FindTemplateResource(parentValues, "textMargin");
                label.FontSize = 12d;
                label.FontAttributes = FontAttributes.Bold;
                return label;
            }
        }

        private sealed partial class OrderGridCellTemplate
        {
            /// <summary>
            /// FindTemplateResource searches this array, so it must be set before the template
            /// loads.
            /// </summary>
            internal object[] parentValues;
            internal AfterSubmitView4 root;
        }
    }
}
