/*
 * Builds the row template for the delivery list, one set of controls per row item. The row's
 * background color comes from the item's TruckQtyStatus through a converter. Each row has two
 * equal columns: a searchable combo box listing the item's PriceNoteList by its Note property, and
 * a text entry two-way bound to DeliveryPriceNotes. Both controls report to page-level handlers,
 * and the combo box reuses the item templates of the page's comboBoxPriceNote.
 */
using System;
using System.Linq;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class DeliveryListView : ContentPage
    {
        DataTemplate CreatePriceNoteTemplate()
        {
            // The factory lambda runs once for each row the list creates, so every row gets its
            // own controls.
            return new DataTemplate(() =>
            {
                var rowGrid = new Grid();
                // The converter is created as a markup extension and ProvideValue is called with a
                // null service provider to get the converter instance.
                var statusConverter = (IValueConverter)((IMarkupExtension)new TruckQtyStatusToColorConverter()).ProvideValue(null);
                rowGrid.SetBinding(VisualElement.BackgroundColorProperty, new Binding("TruckQtyStatus", converter: statusConverter));

                var contentGrid = new Grid
                {
                    Margin = new Thickness(2),
                    HeightRequest = 35,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                // The fixed 35-unit row matches the grid's HeightRequest.
                contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(35) });
                contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var priceNoteComboBox = new RadComboBox { StyleId = "comboBoxPriceNote" };
                Grid.SetRow(priceNoteComboBox, 0);
                Grid.SetColumn(priceNoteComboBox, 0);
                priceNoteComboBox.SetBinding(RadComboBox.ItemsSourceProperty, new Binding("PriceNoteList"));
                // Searching and display both use the Note property of the PriceNoteList items.
                priceNoteComboBox.SetValue(RadComboBox.SearchTextPathProperty, "Note");
                priceNoteComboBox.SetValue(RadComboBox.SearchModeProperty, SearchMode.Contains);
                priceNoteComboBox.VerticalOptions = LayoutOptions.Center;
                priceNoteComboBox.SetValue(RadComboBox.DisplayMemberPathProperty, "Note");
                priceNoteComboBox.SetValue(RadComboBox.HighlightTextColorProperty, Color.Black);
                priceNoteComboBox.WidthRequest = 100;
                priceNoteComboBox.SetValue(RadComboBox.DropDownBorderColorProperty, Color.DarkBlue);
                priceNoteComboBox.SetValue(RadComboBox.DropDownBorderThicknessProperty, new Thickness(1));
                priceNoteComboBox.SetValue(RadComboBox.DropDownCornerRadiusProperty, new Thickness(5));
                priceNoteComboBox.SetValue(RadComboBox.DropDownBackgroundColorProperty, Color.White);
                // Every row's combo box subscribes to the same page method, so the sender
                // identifies which row fired the event.
                priceNoteComboBox.SelectionChanged += comboBoxPriceNote_SelectionChanged;

                object dropDownButtonStyle;
                // Page resources are searched first and then application resources. If neither
                // holds the key, the button keeps its default look. The cast throws if the
                // resource is not a Style.
                if (Resources.TryGetValue("DropDownButtonStyle", out dropDownButtonStyle)
                    || (Application.Current != null && Application.Current.Resources.TryGetValue("DropDownButtonStyle", out dropDownButtonStyle)))
                {
                    priceNoteComboBox.SetValue(RadComboBox.DropDownButtonStyleProperty, (Style)dropDownButtonStyle);
                }

                // The templates are read from comboBoxPriceNote each time a row is built.
                priceNoteComboBox.SetValue(RadComboBox.ItemTemplateProperty, comboBoxPriceNote.ItemTemplate);
                priceNoteComboBox.SetValue(RadComboBox.SelectedItemTemplateProperty, comboBoxPriceNote.SelectedItemTemplate);
                contentGrid.Children.Add(priceNoteComboBox);

                var noteLayout = new StackLayout();
                Grid.SetRow(noteLayout, 0);
                Grid.SetColumn(noteLayout, 1);

                var noteEntry = new RadEntry
                {
                    WatermarkText = "Note",
                    Margin = new Thickness(0),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 35
                };
                // TwoWay writes the typed text back to the row item.
                noteEntry.SetBinding(RadEntry.TextProperty, new Binding("DeliveryPriceNotes", BindingMode.TwoWay));
                // The handler runs when focus leaves the entry, not on each keystroke.
                noteEntry.Unfocused += EntryRquestPrice_TextChanged;
                noteEntry.SetValue(RadEntry.FontSizeProperty, 14d);
                noteEntry.SetValue(RadEntry.TextColorProperty, Color.Black);
                noteLayout.Children.Add(noteEntry);

                contentGrid.Children.Add(noteLayout);
                rowGrid.Children.Add(contentGrid);
                return rowGrid;
            });
        }
    }
}
