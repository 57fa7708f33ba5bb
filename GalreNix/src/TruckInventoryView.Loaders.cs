/*
 * Builds, in code, the view trees for the templates that TruckInventoryView's data grid and lists
 * use for notes, approve buttons, check boxes and customer names. Each template's LoadDataTemplate
 * creates a fresh root container, gives it its own NameScope, sets up a child control with fixed
 * styling and bindings to the row's item, and returns the root. Where a template needs a named
 * control from outside itself, it calls FindTemplateReference with the parentValues held in that
 * template object. The name scope must be attached, and any names registered, before that lookup
 * runs.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

using Telerik.XamarinForms.Primitives;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Input;

namespace GalreNix
{
	public partial class TruckInventoryView : ContentView
    {
        /// <summary>
        /// Looks in the template's own scope first, then in each parent's scope in array order,
        /// returning the first match. For example, if parents are [a, b] and both scopes hold
        /// "listView", a's control is returned. Parents that are not BindableObjects, or that have
        /// no NameScope, are skipped. Returns null when no scope holds the name.
        /// </summary>
        private static object FindTemplateReference(INameScope templateScope, object[] parents, string name)
        {
            var found = templateScope.FindByName(name);
            if (found != null)
                return found;

            foreach (var parent in parents)
            {
                if (parent is BindableObject bindable && NameScope.GetNameScope(bindable) is INameScope scope)
                {
                    found = scope.FindByName(name);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }

        private sealed partial class ProcessNoteTemplate
        {
            internal sealed partial class ProcessNoteItemTemplate
            {
                /// <summary>
                /// Ancestor objects searched by FindTemplateReference when a name is not found in
                /// this template's own scope.
                /// </summary>
                internal object[] parentValues;

                internal object LoadDataTemplate()
                {
                    var noteLabel = new RadHighlightLabel();
                    var border = new RadBorder();
                    // No names are registered in this scope, so the lookup for
                    // "comboBoxProcessNote" below can only succeed through parentValues.
                    INameScope templateScope = new NameScope();
                    NameScope.SetNameScope(border, templateScope);
                    border.SetValue(RadBorder.BorderColorProperty, Color.Transparent);
                    border.SetValue(RadBorder.BorderThicknessProperty, new Thickness(0));
                    border.SetValue(VisualElement.BackgroundColorProperty, Color.FromHex("#FFF7DD"));

                    noteLabel.SetBinding(RadHighlightLabel.UnformattedTextProperty, new Binding("Note"));

                    var processNoteBox = FindTemplateReference(templateScope, parentValues, "comboBoxProcessNote");
                    // Highlights the parts of the note that match the text typed into the
                    // process-note combo box. OneWay means the label only reads the search text
                    // and never writes it back.
                    noteLabel.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.OneWay, source: processNoteBox));
                    noteLabel.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
                    noteLabel.SetValue(Label.TextColorProperty, Color.Black);
                    noteLabel.SetValue(RadHighlightLabel.HighlightTextColorProperty, Color.FromHex("#429CE3"));
                    noteLabel.SetValue(VisualElement.MinimumHeightRequestProperty, 30d);
                    // Padding is 10 on the left, 6 top and bottom, and none on the right.
                    noteLabel.SetValue(Label.PaddingProperty, new Thickness(10, 6, 0, 6));

                    // The label becomes the border's content, and the border is the root that the
                    // template returns.
                    border.SetValue(ContentView.ContentProperty, noteLabel);
                    return border;
                }
            }
        }

        private sealed class ApproveButtonTemplate
        {
            internal object[] parentValues;

            internal TruckInventoryView root;

            public ApproveButtonTemplate() { }

            internal object LoadDataTemplate()
            {
                var approveButton = new RadButton();
                var grid = new Grid();
                INameScope templateScope = new NameScope();
                NameScope.SetNameScope(grid, templateScope);
                // Registers the button before the lookup below, so that "btnApprove" can be found
                // inside this template's scope.
                templateScope.RegisterName("btnApprove", approveButton);
                // New elements have no StyleId, so this gives the button the same name as its
                // registration. A StyleId that is already set is kept.
                if (approveButton.StyleId == null)
                {
                    approveButton.StyleId = "btnApprove";
                }
                grid.SetValue(View.VerticalOptionsProperty, LayoutOptions.Fill);

                // Text comes from the row item, which the button gets through the inherited
                // binding context.
                approveButton.SetBinding(Button.TextProperty, new Binding("ApproveText"));
                approveButton.SetValue(VisualElement.WidthRequestProperty, 120d);
                approveButton.SetValue(VisualElement.HeightRequestProperty, 35d);
                approveButton.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                approveButton.SetValue(RadButton.VerticalContentAlignmentProperty, TextAlignment.Center);
                approveButton.SetValue(RadButton.HorizontalContentAlignmentProperty, TextAlignment.Center);
                approveButton.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                approveButton.SetValue(RadButton.BorderThicknessProperty, new Thickness(2));
                approveButton.SetValue(Button.CornerRadiusProperty, 6);
                approveButton.SetValue(VisualElement.BackgroundColorProperty, Color.DarkGreen);
                approveButton.SetValue(Button.TextColorProperty, Color.White);

                var listView = FindTemplateReference(templateScope, parentValues, "listView");
                // The command is read from the list view's binding context, not from the row. One
                // command on the page's view model therefore serves every row.
                approveButton.SetBinding(Button.CommandProperty, new Binding("BindingContext.ApproveCommand", source: listView));
                // The "." path with the button as source passes the button itself as the command
                // parameter. The command can then reach the row through the button's binding
                // context.
                approveButton.SetBinding(Button.CommandParameterProperty, new Binding(".", source: approveButton));

                grid.Children.Add(approveButton);
                return grid;
            }
        }

        private sealed class CheckBoxCellTemplate
        {
            internal object[] parentValues;

            internal TruckInventoryView root;

            public CheckBoxCellTemplate() { }

            internal object LoadDataTemplate()
            {
                var checkBox = new CheckBox();
                var layout = new StackLayout();
                // Gives each generated cell its own empty scope, so names in one cell cannot clash
                // with names in another.
                NameScope.SetNameScope(layout, new NameScope());
                layout.SetValue(View.VerticalOptionsProperty, LayoutOptions.FillAndExpand);
                layout.SetValue(StackLayout.SpacingProperty, 0d);
                // Padding of 0 horizontally and 2 vertically gives each cell a small gap above and
                // below.
                layout.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(0, 2));

                // TwoWay binding writes each tap on the check box back to the row item's
                // IsChecked.
                checkBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsChecked", BindingMode.TwoWay));
                checkBox.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                checkBox.SetValue(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand);
                checkBox.SetValue(CheckBox.ColorProperty, Color.DarkBlue);

                layout.Children.Add(checkBox);
                return layout;
            }
        }

        private sealed class CustomerNameCellTemplate
        {
            internal object[] parentValues;

            internal TruckInventoryView root;

            public CustomerNameCellTemplate() { }

            internal object LoadDataTemplate()
            {
                var customerLabel = new Label();
                var layout = new StackLayout();
                NameScope.SetNameScope(layout, new NameScope());
                layout.SetValue(View.VerticalOptionsProperty, LayoutOptions.FillAndExpand);
                layout.SetValue(StackLayout.SpacingProperty, 0d);
                layout.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(0, 2));

                customerLabel.SetValue(View.MarginProperty, new Thickness(5, 5, 10, 5));
                // With a fixed width of 150, long names wrap onto more lines (see LineBreakMode
                // below) and do not widen the column.
                customerLabel.SetValue(VisualElement.WidthRequestProperty, 150d);
                customerLabel.SetBinding(Label.TextProperty, new Binding("CustomerName", BindingMode.TwoWay));
                customerLabel.SetValue(Label.TextColorProperty, Color.FromHex("#848484"));
                customerLabel.SetValue(Label.LineBreakModeProperty, LineBreakMode.WordWrap);
                customerLabel.SetValue(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand);
                customerLabel.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
                customerLabel.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Start);

                layout.Children.Add(customerLabel);
                return layout;
            }
        }

        private sealed partial class DetailCellTemplate
        {
            /// <summary>
            /// Ancestor objects for name lookups. The same field appears in every template here.
            /// </summary>
            internal object[] parentValues;

            internal TruckInventoryView root;

            public DetailCellTemplate() { }
        }
    }
}
