/*
 * Builds the control tree for one truck-quantity row and returns it as an object. An outer grid
 * takes its background colour from the bound TruckQtyStatus. Inside it, a padded two-column grid
 * holds a process-note combo box on the left and a free-text note entry on the right. Both
 * controls resolve their bindings against the inherited BindingContext and hook into the page's
 * selection and unfocus handlers.
 */
using System;

using Xamarin.Forms;
using Telerik.XamarinForms.Input;

namespace GalreNix
{
    public partial class TodaysOrderDetailsView : ContentPage
    {
        /// <summary>
        /// Each call creates new controls, so no two rows share instances.
        /// </summary>
        object LoadTruckQuantityTemplate()
        {
            var truckGrid = new Grid();
            // The converter maps the TruckQtyStatus value to the row's background colour.
            truckGrid.SetBinding(VisualElement.BackgroundColorProperty,
                new Binding("TruckQtyStatus", converter: new TruckQtyStatusToColorConverter()));

            var contentGrid = new Grid
            {
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(5)
            };
            // There is one fixed 35-unit row, and two Star columns split the width evenly between
            // the combo box and the note.
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(35) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var comboBoxProcessNote = new RadComboBox
            {
                StyleId = "comboBoxProcessNote",
                IsEditable = false,
                SearchTextPath = "Note",
                SearchMode = SearchMode.Contains,
                VerticalOptions = LayoutOptions.Center,
                DisplayMemberPath = "Note",
                HighlightTextColor = Color.Black,
                WidthRequest = 100,
                DropDownBorderColor = Color.DarkBlue,
                DropDownBorderThickness = new Thickness(1),
                DropDownCornerRadius = new Thickness(5),
                DropDownBackgroundColor = Color.White
            };
            Grid.SetRow(comboBoxProcessNote, 0);
            Grid.SetColumn(comboBoxProcessNote, 0);
            comboBoxProcessNote.SetBinding(RadComboBox.ItemsSourceProperty, new Binding("ProcessNoteList"));
            // The combo's items come from ProcessNoteList, and the page handler reacts to
            // selection changes.
            comboBoxProcessNote.SelectionChanged += comboBoxProcessNote_SelectionChanged;

            object dropDownButtonStyle;
            // The page's own resources are checked first, then the application's resources when an
            // application exists. If neither holds the key, the cast below yields a null style.
            if (!Resources.TryGetValue("DropDownButtonStyle", out dropDownButtonStyle) && Application.Current != null)
                Application.Current.Resources.TryGetValue("DropDownButtonStyle", out dropDownButtonStyle);
            comboBoxProcessNote.DropDownButtonStyle = dropDownButtonStyle as Style;

            comboBoxProcessNote.ItemTemplate = CreateProcessNoteItemTemplate();
            comboBoxProcessNote.SelectedItemTemplate = CreateProcessNoteHighlightedItemTemplate();
            contentGrid.Children.Add(comboBoxProcessNote);

            var noteLayout = new StackLayout();
            Grid.SetRow(noteLayout, 0);
            Grid.SetColumn(noteLayout, 1);

            var noteEntry = new RadEntry
            {
                WatermarkText = "Note",
                Margin = new Thickness(0),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Fill,
                HeightRequest = 35,
                FontSize = 14,
                TextColor = Color.Black
            };
            // TwoWay binding writes typed text back to TruckQuantityNotes.
            noteEntry.SetBinding(RadEntry.TextProperty, new Binding("TruckQuantityNotes", BindingMode.TwoWay));
            noteEntry.Unfocused += RadEntry_Unfocused;
            noteLayout.Children.Add(noteEntry);
            contentGrid.Children.Add(noteLayout);

            // Nesting puts the coloured background behind the padded content.
            truckGrid.Children.Add(contentGrid);
            return truckGrid;
        }
    }
}
