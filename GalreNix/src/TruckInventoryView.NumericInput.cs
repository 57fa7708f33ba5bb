/*
 * Builds in code a three-column numeric input template: a decrease button, a text entry and an
 * increase button inside a Grid. LoadDataTemplate creates the elements and registers the entry
 * under a name scope. It then adds class-based styles to the grid's own resources and sizes the
 * grid from resources that FindResource looks up. FindResource searches the grid first, then each
 * object in parentValues, then the application resources. parentValues must be assigned before
 * LoadDataTemplate runs if those size keys are not in the grid's own dictionary, because the loop
 * enumerates it without a null check.
 */
using System.Collections.Generic;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Input.NumericInput;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace GalreNix
{
    public partial class TruckInventoryView
    {
        private sealed partial class NumericInputTemplate
        {
            /// <summary>
            /// Ancestors searched by FindResource in array order; only VisualElement and
            /// ResourceDictionary entries are consulted, and other objects are skipped.
            /// </summary>
            internal object[] parentValues;

            /// <summary>
            /// Returns the finished Grid typed as object, with its children, styles and template
            /// bindings already attached.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var grid = new Grid();
                // A dedicated name scope on the grid lets the entry be found by the name
                // PART_Entry from within this template.
                var nameScope = new NameScope();
                NameScope.SetNameScope(grid, nameScope);

                var decreaseButton = new NumericInputButton();
                var entry = new NumericInputEntry();
                var increaseButton = new NumericInputButton();

                ((INameScope)nameScope).RegisterName("PART_Entry", entry);
                // An existing StyleId is kept; the part name is used only when none was set.
                if (entry.StyleId == null)
                    entry.StyleId = "PART_Entry";

                var resources = new ResourceDictionary();
                grid.Resources = resources;

                // A Class style applies only to elements whose StyleClass lists the same name,
                // which both buttons do further down.
                var buttonStyle = new Style(typeof(NumericInputButton)) { Class = "DefaultNumericInputButtonStyle" };
                var borderRadius = new OnPlatform<int>();
                borderRadius.Platforms.Add(new On { Platform = new List<string> { "iOS" }, Value = 10 });
                borderRadius.Platforms.Add(new On { Platform = new List<string> { "UWP" }, Value = 0 });
                buttonStyle.Setters.Add(new Setter { Property = Button.BorderRadiusProperty, Value = borderRadius });
                buttonStyle.Setters.Add(new Setter { Property = Button.BorderColorProperty, Value = Color.Accent });
                buttonStyle.Setters.Add(new Setter { Property = RadButton.BorderThicknessProperty, Value = new Thickness(1d) });
                buttonStyle.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = Color.Accent });
                buttonStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent });
                buttonStyle.Setters.Add(new Setter { Property = RadButton.VerticalContentAlignmentProperty, Value = TextAlignment.Center });
                buttonStyle.Setters.Add(new Setter { Property = RadButton.HorizontalContentAlignmentProperty, Value = TextAlignment.Center });
                buttonStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
                buttonStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
                buttonStyle.Setters.Add(new Setter { Property = Button.PaddingProperty, Value = new Thickness(0d, 0d, 0d, 0d) });
                // The medium font size is resolved once, for the current device, when the template
                // is built.
                buttonStyle.Setters.Add(new Setter { Property = Button.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Medium, typeof(NumericInputButton)) });
                buttonStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 40d });
                buttonStyle.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 25d });
                resources.Add(buttonStyle);

                var entryStyle = new Style(typeof(NumericInputEntry)) { Class = "DefaultNumericInputEntryStyle" };
                entryStyle.Setters.Add(new Setter { Property = RadEntry.HorizontalTextAlignmentProperty, Value = TextAlignment.Center });
                entryStyle.Setters.Add(new Setter { Property = RadEntry.VerticalTextAlignmentProperty, Value = TextAlignment.Center });
                entryStyle.Setters.Add(new Setter { Property = RadEntry.PaddingProperty, Value = new Thickness(0d, 0d, 0d, 0d) });
                entryStyle.Setters.Add(new Setter { Property = RadEntry.KeyboardProperty, Value = Keyboard.Numeric });
                entryStyle.Setters.Add(new Setter { Property = RadEntry.TextColorProperty, Value = Color.Black });
                entryStyle.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 100d });
                // With Default set to 2, any platform not listed gets a border of 2 on every side.
                var borderThickness = new OnPlatform<Thickness> { Default = new Thickness(2d) };
                borderThickness.Platforms.Add(new On { Platform = new List<string> { "Android" }, Value = new Thickness(0d, 2d, 0d, 0d) });
                borderThickness.Platforms.Add(new On { Platform = new List<string> { "iOS" }, Value = new Thickness(0d, 0d, 0d, 0d) });
                borderThickness.Platforms.Add(new On { Platform = new List<string> { "UWP" }, Value = new Thickness(0d, 0d, 0d, 0d) });
                var borderStyle = new BorderStyle();
                // The explicit cast picks the current platform's value: on Android only the top
                // edge is 2 thick, on iOS and UWP there is no border, and elsewhere all four edges
                // are 2.
                borderStyle.SetValue(BorderStyle.BorderThicknessProperty, (Thickness)borderThickness);
                entryStyle.Setters.Add(new Setter { Property = RadEntry.BorderStyleProperty, Value = borderStyle });
                resources.Add(entryStyle);

                // Each value must be stored as a double: a missing key throws
                // KeyNotFoundException, and a value of any other type throws InvalidCastException.
                grid.ColumnSpacing = (double)FindResource(grid, "Spacing");
                grid.HeightRequest = (double)FindResource(grid, "Height");
                grid.MinimumHeightRequest = (double)FindResource(grid, "MinimumHeight");
                grid.HorizontalOptions = LayoutOptions.End;

                // Fixed widths give a total of 35 + 50 + 35 = 120, plus two column gaps of the
                // Spacing resource.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35) });

                decreaseButton.FontAttributes = FontAttributes.Bold;
                Grid.SetColumn(decreaseButton, 0);
                // TemplateBinding reads from the control that uses this template, so button text
                // and commands come from its properties.
                decreaseButton.SetBinding(Button.TextProperty, new TemplateBinding("DecreaseButtonText"));
                decreaseButton.SetBinding(Button.CommandProperty, new TemplateBinding("DecreaseCommand"));
                decreaseButton.StyleClass = new List<string> { "DefaultNumericInputButtonStyle" };
                decreaseButton.AutomationId = "NumericDecreaseButton";
                grid.Children.Add(decreaseButton);

                Grid.SetColumn(entry, 1);
                entry.StyleClass = new List<string> { "DefaultNumericInputEntryStyle" };
                // TwoWay mode lets text typed in the entry flow back into the templated control's
                // Value.
                entry.SetBinding(RadEntry.TextProperty, new TemplateBinding("Value", BindingMode.TwoWay));
                // When IsReadOnly is true the entry ignores touch input, while the buttons keep
                // their commands.
                entry.SetBinding(VisualElement.InputTransparentProperty, new TemplateBinding("IsReadOnly"));
                entry.AutomationId = "NumericEntry";
                entry.HorizontalOptions = LayoutOptions.Fill;
                grid.Children.Add(entry);

                increaseButton.FontAttributes = FontAttributes.Bold;
                Grid.SetColumn(increaseButton, 2);
                increaseButton.SetBinding(Button.TextProperty, new TemplateBinding("IncreaseButtonText"));
                increaseButton.SetBinding(Button.CommandProperty, new TemplateBinding("IncreaseCommand"));
                increaseButton.StyleClass = new List<string> { "DefaultNumericInputButtonStyle" };
                increaseButton.AutomationId = "NumericIncreaseButton";
                grid.Children.Add(increaseButton);

                return grid;
            }

            /// <summary>
            /// The first match wins, so a key in the grid's own resources hides the same key
            /// further up the chain.
            /// </summary>
            object FindResource(Grid grid, string key)
            {
                object value;
                if (grid.Resources.TryGetValue(key, out value))
                    return value;
                foreach (var parent in parentValues)
                {
                    // Resources can be null on a VisualElement, so it is checked before the
                    // lookup.
                    if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out value))
                        return value;
                    if (parent is ResourceDictionary dictionary && dictionary.TryGetValue(key, out value))
                        return value;
                }
                // The application is checked last, and only if one is running.
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                    return value;
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}
