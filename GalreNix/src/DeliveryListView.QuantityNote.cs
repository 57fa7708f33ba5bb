/*
 * Builds the view for one editable note cell. A searchable picker of process notes and a free-text
 * note box sit side by side in a two-column grid. That grid is wrapped in an outer grid whose
 * background follows the row's truck quantity status. Every binding path resolves against whatever
 * BindingContext the returned view is given, so that object must expose ProcessNoteList,
 * DeliveryQuantityNotes and TruckQtyStatus.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Input;
using Xamarin.Essentials;
using GalreNix.Models;
using Plugin.Media.Abstractions;
using Plugin.Media;
using Telerik.Windows.Documents.Spreadsheet.Formatting;
using Telerik.Windows.Documents.Spreadsheet.Model;
using Telerik.Windows.Documents.Spreadsheet.PropertySystem;
using SignaturePad.Forms;
using GalreNix.CustomControls;
using Color = Xamarin.Forms.Color;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using System.Dynamic;
using GalreNix.Models.FirebaseDataContracts;
using Telerik.XamarinForms.DataControls.ListView;

namespace GalreNix
{
    public partial class DeliveryListView : ContentPage
    {
        /// <summary>
        /// Returns object rather than View, and each call creates a fresh set of controls that no
        /// other cell shares.
        /// </summary>
        private object CreateProcessNoteCellContent()
        {
            // Search and display both read each item's Note property, and Contains mode matches
            // typed text anywhere in a note, not only at its start.
            var comboBoxProcessNote = new RadComboBox
            {
                StyleId = "comboBoxProcessNote",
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
            // These attached properties take effect once the combo box is added to innerGrid
            // below; column 0 is the left half.
            Grid.SetRow(comboBoxProcessNote, 0);
            Grid.SetColumn(comboBoxProcessNote, 0);
            comboBoxProcessNote.SetBinding(RadComboBox.ItemsSourceProperty, "ProcessNoteList");
            comboBoxProcessNote.SelectionChanged += comboBoxProcessNote_SelectionChanged;
            comboBoxProcessNote.SetDynamicResource(RadComboBox.DropDownButtonStyleProperty, "DropDownButtonStyle");
            // Each DataTemplate calls its load method to build a view, so list items and the
            // selected item can be laid out differently.
            comboBoxProcessNote.ItemTemplate = new DataTemplate(LoadProcessNoteItemTemplate);
            comboBoxProcessNote.SelectedItemTemplate = new DataTemplate(LoadProcessNoteSelectedItemTemplate);

            var entryNote = new RadEntry
            {
                WatermarkText = "Note",
                Margin = new Thickness(0),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 35,
                FontSize = 14,
                TextColor = Color.Black
            };
            // TwoWay mode writes typed text back to DeliveryQuantityNotes on the bound object.
            entryNote.SetBinding(RadEntry.TextProperty, new Binding("DeliveryQuantityNotes", BindingMode.TwoWay));
            // The handler runs only when focus leaves the entry, not on every keystroke.
            entryNote.Unfocused += EntryRquestQty_TextChanged;

            var noteLayout = new StackLayout();
            Grid.SetRow(noteLayout, 0);
            Grid.SetColumn(noteLayout, 1);
            noteLayout.Children.Add(entryNote);

            var innerGrid = new Grid
            {
                Margin = new Thickness(2),
                HeightRequest = 35,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // The fixed 35-unit row matches the entry's HeightRequest, so both controls fit one
            // line.
            innerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(35) });
            // Two equal star columns split the width evenly: a 200-unit cell gives each half 100.
            innerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            innerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            innerGrid.Children.Add(comboBoxProcessNote);
            innerGrid.Children.Add(noteLayout);

            var rootGrid = new Grid();
            // The converter maps TruckQtyStatus to the background colour of the whole cell.
            rootGrid.SetBinding(VisualElement.BackgroundColorProperty, new Binding("TruckQtyStatus", converter: new TruckQtyStatusToColorConverter()));
            rootGrid.Children.Add(innerGrid);
            return rootGrid;
        }
    }
}
