/*
 * Builds the visual tree of a numeric input control template in code: a three-column grid holding
 * a decrease button, a text entry and an increase button. One style for the buttons and one for
 * the entry are built with per-platform values and stored in the grid's resources. Each child opts
 * into its style through a matching style class. The entry is registered under a part name in a
 * name scope attached to the grid. Every child takes its text, value and commands from the
 * templated parent through template bindings, so the grid is inert until applied as a control
 * template.
 */
using System.Collections.Generic;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Input.NumericInput;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DeliveryListView : ContentPage
	{
		private sealed partial class NumericInputTemplate
		{
			/// <summary>
			/// Creates fresh styles, children and a name scope on every call, so each control the
			/// template is applied to owns its own instances.
			/// </summary>
			internal object LoadDataTemplate()
			{
				OnPlatform<int> borderRadius = new OnPlatform<int>();
				borderRadius.Platforms.Add(new On { Platform = new List<string> { "iOS" }, Value = 10 });
				borderRadius.Platforms.Add(new On { Platform = new List<string> { "UWP" }, Value = 0 });

				Style buttonStyle = new Style(typeof(NumericInputButton));
				buttonStyle.Class = "DefaultNumericInputButtonStyle";
				buttonStyle.Setters.Add(new Setter { Property = Button.BorderRadiusProperty, Value = (int)borderRadius });
				buttonStyle.Setters.Add(new Setter { Property = Button.BorderColorProperty, Value = Color.Accent });
				buttonStyle.Setters.Add(new Setter { Property = RadButton.BorderThicknessProperty, Value = new Thickness(1) });
				buttonStyle.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = Color.Accent });
				buttonStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent });
				buttonStyle.Setters.Add(new Setter { Property = RadButton.VerticalContentAlignmentProperty, Value = TextAlignment.Start });
				buttonStyle.Setters.Add(new Setter { Property = RadButton.HorizontalContentAlignmentProperty, Value = TextAlignment.Center });
				buttonStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Start });
				buttonStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
				buttonStyle.Setters.Add(new Setter { Property = Button.PaddingProperty, Value = new Thickness(0, 0, 0, 0) });
				buttonStyle.Setters.Add(new Setter { Property = Button.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Medium, typeof(NumericInputButton)) });
				buttonStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 40d });
				buttonStyle.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 25d });

				// Thickness(left, top, right, bottom): Android keeps only a 2-unit top line, iOS
				// and UWP get no border, and any other platform falls back to 2 on every side.
				OnPlatform<Thickness> entryBorderThickness = new OnPlatform<Thickness>();
				entryBorderThickness.Default = new Thickness(2);
				entryBorderThickness.Platforms.Add(new On { Platform = new List<string> { "Android" }, Value = new Thickness(0, 2, 0, 0) });
				entryBorderThickness.Platforms.Add(new On { Platform = new List<string> { "iOS" }, Value = new Thickness(0, 0, 0, 0) });
				entryBorderThickness.Platforms.Add(new On { Platform = new List<string> { "UWP" }, Value = new Thickness(0, 0, 0, 0) });

				BorderStyle entryBorderStyle = new BorderStyle();
				entryBorderStyle.BorderThickness = (Thickness)entryBorderThickness;

				Style entryStyle = new Style(typeof(NumericInputEntry));
				entryStyle.Class = "DefaultNumericInputEntryStyle";
				entryStyle.Setters.Add(new Setter { Property = RadEntry.HorizontalTextAlignmentProperty, Value = TextAlignment.Center });
				entryStyle.Setters.Add(new Setter { Property = RadEntry.VerticalTextAlignmentProperty, Value = TextAlignment.Center });
				entryStyle.Setters.Add(new Setter { Property = RadEntry.PaddingProperty, Value = new Thickness(0, 0, 0, 0) });
				entryStyle.Setters.Add(new Setter { Property = RadEntry.KeyboardProperty, Value = Keyboard.Numeric });
				entryStyle.Setters.Add(new Setter { Property = RadEntry.TextColorProperty, Value = Color.Black });
				entryStyle.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 100d });
				entryStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent });
				entryStyle.Setters.Add(new Setter { Property = RadEntry.BorderStyleProperty, Value = entryBorderStyle });

				// Storing both styles in the grid's own resources keeps them from styling anything
				// outside this template.
				ResourceDictionary resources = new ResourceDictionary();
				resources.Add(buttonStyle);
				resources.Add(entryStyle);

				Grid grid = new Grid();
				NameScope nameScope = new NameScope();
				// A separate name scope per grid lets every instance register the same part name
				// without collisions.
				NameScope.SetNameScope(grid, nameScope);

				NumericInputEntry entry = new NumericInputEntry();
				((INameScope)nameScope).RegisterName("PART_Entry", entry);
				if (entry.StyleId == null)
				{
					entry.StyleId = "PART_Entry";
				}

				grid.Resources = resources;
				// These values are looked up by key up the resource tree and track later changes;
				// without a matching key the properties keep their defaults.
				grid.SetDynamicResource(Grid.ColumnSpacingProperty, "Spacing");
				grid.SetDynamicResource(VisualElement.HeightRequestProperty, "Height");
				grid.SetDynamicResource(VisualElement.MinimumHeightRequestProperty, "MinimumHeight");
				// The fixed widths total 130 units plus spacing. The entry's 100-unit width
				// request and FillAndExpand are still confined to the 70-unit middle column.
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 30 });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 70 });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 30 });

				NumericInputButton decreaseButton = new NumericInputButton();
				decreaseButton.FontAttributes = FontAttributes.Bold;
				// No column is set, so this button stays in column 0.
				decreaseButton.SetBinding(Button.TextProperty, new TemplateBinding("DecreaseButtonText"));
				decreaseButton.SetBinding(Button.CommandProperty, new TemplateBinding("DecreaseCommand"));
				decreaseButton.StyleClass = new List<string> { "DefaultNumericInputButtonStyle" };
				decreaseButton.AutomationId = "NumericDecreaseButton";
				grid.Children.Add(decreaseButton);

				Grid.SetColumn(entry, 1);
				entry.StyleClass = new List<string> { "DefaultNumericInputEntryStyle" };
				// The entry's text shows the parent's Value. IsReadOnly maps to InputTransparent,
				// which blocks touch on the entry only; neither button is tied to IsReadOnly here.
				entry.SetBinding(RadEntry.TextProperty, new TemplateBinding("Value"));
				entry.SetBinding(VisualElement.InputTransparentProperty, new TemplateBinding("IsReadOnly"));
				entry.AutomationId = "NumericEntry";
				entry.HorizontalOptions = LayoutOptions.FillAndExpand;
				grid.Children.Add(entry);

				NumericInputButton increaseButton = new NumericInputButton();
				increaseButton.FontAttributes = FontAttributes.Bold;
				Grid.SetColumn(increaseButton, 2);
				increaseButton.SetBinding(Button.TextProperty, new TemplateBinding("IncreaseButtonText"));
				increaseButton.SetBinding(Button.CommandProperty, new TemplateBinding("IncreaseCommand"));
				increaseButton.StyleClass = new List<string> { "DefaultNumericInputButtonStyle" };
				increaseButton.AutomationId = "NumericIncreaseButton";
				grid.Children.Add(increaseButton);

				return grid;
			}
		}
	}
}
