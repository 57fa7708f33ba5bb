/*
 * Builds the visual tree for a numeric stepper template: a three-column grid holding a decrease
 * button, a numeric entry and an increase button. The grid carries its own resource dictionary
 * with two class styles, and each child opts into one through its StyleClass list. Button text,
 * commands, the entry's text and its read-only state come from template bindings to the templated
 * parent's properties. The entry is registered in a name scope attached to the grid under
 * "PART_Entry".
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Input.NumericInput;

namespace GalreNix {
	public partial class NewOrderTemp3 : ContentPage
    {
		private sealed partial class NumericStepperTemplate {
			/// <summary>
			/// Every call creates a new grid and new controls, so no two templated instances share
			/// elements.
			/// </summary>
			internal object LoadDataTemplate() {
				Grid grid = new Grid();
				NameScope nameScope = new NameScope();
				NameScope.SetNameScope(grid, nameScope);

				NumericInputButton decreaseButton = new NumericInputButton();
				NumericInputEntry numericInputEntry = new NumericInputEntry();
				NumericInputButton increaseButton = new NumericInputButton();

				((INameScope)nameScope).RegisterName("PART_Entry", numericInputEntry);
				// A StyleId set elsewhere is kept; only a null one takes the part name.
				if (numericInputEntry.StyleId == null) {
					numericInputEntry.StyleId = "PART_Entry";
				}

				ResourceDictionary resources = new ResourceDictionary();

				// The radius is 10 on iOS and 0 on UWP; no Default is set, so other platforms get
				// the type's default. The values are strings that are converted to int when the
				// radius is resolved.
				OnPlatform<int> borderRadius = new OnPlatform<int>();
				borderRadius.Platforms.Add(new On {
					Platform = new List<string>(1) { "iOS" },
					Value = "10"
				});
				borderRadius.Platforms.Add(new On {
					Platform = new List<string>(1) { "UWP" },
					Value = "0"
				});

				// A Style with a Class applies only to elements whose StyleClass lists that name,
				// as both buttons below do.
				Style buttonStyle = new Style(typeof(NumericInputButton)) {
					Class = "DefaultNumericInputButtonStyle"
				};
				buttonStyle.Setters.Add(new Setter { Property = Button.BorderRadiusProperty, Value = borderRadius });
				buttonStyle.Setters.Add(new Setter { Property = Button.BorderColorProperty, Value = Color.Accent });
				buttonStyle.Setters.Add(new Setter { Property = RadButton.BorderThicknessProperty, Value = new Thickness(0.0) });
				buttonStyle.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = Color.Accent });
				buttonStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent });
				buttonStyle.Setters.Add(new Setter { Property = RadButton.VerticalContentAlignmentProperty, Value = TextAlignment.Center });
				buttonStyle.Setters.Add(new Setter { Property = RadButton.HorizontalContentAlignmentProperty, Value = TextAlignment.Center });
				buttonStyle.Setters.Add(new Setter { Property = Button.PaddingProperty, Value = new Thickness(0.0, 0.0, 0.0, 0.0) });
				resources.Add(buttonStyle);

				// Thickness strings are left, top, right, bottom: Android gets a 2-unit top edge
				// only, iOS and UWP none, and any other platform 2 on every side.
				OnPlatform<Thickness> borderThickness = new OnPlatform<Thickness>();
				borderThickness.Default = new Thickness(2.0);
				borderThickness.Platforms.Add(new On {
					Platform = new List<string>(1) { "Android" },
					Value = "0,2,0,0"
				});
				borderThickness.Platforms.Add(new On {
					Platform = new List<string>(1) { "iOS" },
					Value = "0,0,0,0"
				});
				borderThickness.Platforms.Add(new On {
					Platform = new List<string>(1) { "UWP" },
					Value = "0,0,0,0"
				});
				BorderStyle borderStyle = new BorderStyle();
				// The cast resolves the OnPlatform for the running platform here, so the
				// BorderStyle holds one fixed Thickness.
				borderStyle.SetValue(BorderStyle.BorderThicknessProperty, (Thickness)borderThickness);

				Style entryStyle = new Style(typeof(NumericInputEntry)) {
					Class = "DefaultNumericInputEntryStyle"
				};
				entryStyle.Setters.Add(new Setter { Property = RadEntry.HorizontalTextAlignmentProperty, Value = TextAlignment.Center });
				entryStyle.Setters.Add(new Setter { Property = RadEntry.VerticalTextAlignmentProperty, Value = TextAlignment.Center });
				entryStyle.Setters.Add(new Setter { Property = RadEntry.PaddingProperty, Value = new Thickness(0.0, 0.0, 0.0, 0.0) });
				entryStyle.Setters.Add(new Setter { Property = RadEntry.KeyboardProperty, Value = Keyboard.Numeric });
				entryStyle.Setters.Add(new Setter { Property = RadEntry.TextColorProperty, Value = Color.Black });
				entryStyle.Setters.Add(new Setter { Property = RadEntry.BorderStyleProperty, Value = borderStyle });
				resources.Add(entryStyle);

				grid.Resources = resources;
				// These keys are looked up in the resource tree at runtime; if a key is absent,
				// the property keeps its default.
				grid.SetDynamicResource(Grid.ColumnSpacingProperty, "Spacing");
				grid.SetDynamicResource(VisualElement.HeightRequestProperty, "Height");
				grid.SetDynamicResource(VisualElement.MinimumHeightRequestProperty, "MinimumHeight");

				// The fixed widths are 30, 80 and 30 units, for 140 in all plus two column gaps.
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30) });

				// The decrease button gets no Grid.Column, so it stays in column 0.
				decreaseButton.SetBinding(Button.TextProperty, new TemplateBinding("DecreaseButtonText"));
				decreaseButton.SetBinding(Button.CommandProperty, new TemplateBinding("DecreaseCommand"));
				decreaseButton.StyleClass = new List<string>(1) {
					"DefaultNumericInputButtonStyle"
				};
				decreaseButton.SetValue(Element.AutomationIdProperty, "NumericDecreaseButton");
				grid.Children.Add(decreaseButton);

				numericInputEntry.SetValue(Grid.ColumnProperty, 1);
				numericInputEntry.StyleClass = new List<string>(1) {
					"DefaultNumericInputEntryStyle"
				};
				// The binding is two-way, so text typed into the entry is written back to the
				// parent's Value.
				numericInputEntry.SetBinding(RadEntry.TextProperty, new TemplateBinding("Value", BindingMode.TwoWay));
				// When IsReadOnly is true, the entry is input transparent and ignores touch input.
				numericInputEntry.SetBinding(VisualElement.InputTransparentProperty, new TemplateBinding("IsReadOnly"));
				numericInputEntry.SetValue(Element.AutomationIdProperty, "NumericEntry");
				grid.Children.Add(numericInputEntry);

				increaseButton.SetValue(Grid.ColumnProperty, 2);
				increaseButton.SetBinding(Button.TextProperty, new TemplateBinding("IncreaseButtonText"));
				increaseButton.SetBinding(Button.CommandProperty, new TemplateBinding("IncreaseCommand"));
				increaseButton.StyleClass = new List<string>(1) {
					"DefaultNumericInputButtonStyle"
				};
				increaseButton.SetValue(Element.AutomationIdProperty, "NumericIncreaseButton");
				grid.Children.Add(increaseButton);
				return grid;
			}
		}
	}
}
