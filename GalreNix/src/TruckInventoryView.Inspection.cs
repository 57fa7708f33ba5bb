/*
 * Lets a user pick a process note and type free-text notes for one truck inventory item during an
 * inspection, and saves each choice to SecureStorage. The host hands in the item list with
 * SetTruckInventoryList and the current item with SetTruckInventory. That order matters, because
 * SetTruckInventory reads the stored list to decide which cached notes get their SearchText reset.
 * Selection changes from comboBoxProcessNote, and from every combo box built by the row template,
 * go through one handler that writes the note for the current truckInventory.
 * BindableTruckInventory is a bindable record whose setters each raise PropertyChanged with their
 * own property name.
 */
using GalreNix.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using System.ComponentModel;
using Telerik.XamarinForms.ImageEditor;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Primitives;

namespace GalreNix
{
	public partial class TruckInventoryView : ContentView
	{
        TruckInventory truckInventory = null;
        /// <summary>
        /// Points to the most recently constructed view, since each constructor overwrites it, so
        /// other code can reach the live instance without a reference.
        /// </summary>
        public static TruckInventoryView ChargePageTruckInventoryViewInstance = null;
        List<TruckInventory> truckInventoryList = null;
        ProcessNote TruckInventoryNote = null;
        public TruckInventoryView()
        {
            InitializeComponent();

            ChargePageTruckInventoryViewInstance = this;
        }

        /// <summary>
        /// A null argument keeps the previously set item. The combo box is only updated when an
        /// item is present and its SystemInventoryTypeID has a value.
        /// </summary>
        public void SetTruckInventory(TruckInventory _truckInventory)
        {
            try
            {
                if (_truckInventory != null)
                {
                    truckInventory = new TruckInventory();
                    truckInventory = _truckInventory;
                }

                if (truckInventory != null && truckInventory.SystemInventoryTypeID != null)
                {
                    // Passed to the cache lookup as the data type, together with the item's
                    // SystemInventoryID.
                    string dataType = "SystemInventoryTypeId";
                    // Copies Note into SearchText for every cached note except those whose
                    // ObjectID matches the SystemInventoryID of an entry in truckInventoryList.
                    // With an empty or unset list, no note is skipped. For example, if the list
                    // holds IDs 5 and 9, notes with ObjectID 5 or 9 keep their current SearchText.
                    foreach (ProcessNote p in ProcessNoteCachedData.ProcessNoteList)
                    {
                        if (truckInventoryList != null && truckInventoryList.Count > 0 && truckInventoryList.Any(x => x.SystemInventoryID == p.ObjectID))
                        {
                            continue;
                        }
                        p.SearchText = p.Note;
                    }

                    // A miss returns null. In that case the code below falls back to the first
                    // entry of the picker.
                    TruckInventoryNote = ProcessNoteCachedData.GetCachedProcessNote(truckInventory.SystemInventoryID, dataType);
                    comboBoxProcessNote.SelectedItem = TruckInventoryNote;
                    // Selecting index 0 raises the selection handler with that entry, so storage
                    // reflects the fallback note and not an empty value.
                    if (TruckInventoryNote == null)
                        comboBoxProcessNote.SelectedIndex = 0;
                    // A null result from the cache lookup leaves the picker text empty.
                    comboBoxProcessNote.Text = TruckInventoryNote?.SearchText ?? string.Empty;

                    string _search_text = TruckInventoryNote?.SearchText;
                    string _search_query = string.IsNullOrEmpty(_search_text) ? string.Empty : _search_text.Substring(0, 1);
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading is logged and shown to the user as a dismissable
                // alert. It is not rethrown, so the caller continues with whatever state was set
                // before the failure.
                string Title = GlobalStrings.TelerikComboBox_AlertMessageTitle;
                string Message = ex.Message;
                string strButtonText = GlobalStrings.TelerikComboBox_DismissMessageButtonText;
                App.WriteError(Title + " : " + Message);
                App.ShowMessage(Title, Message, strButtonText);
            }
        }
        /// <summary>
        /// Runs for comboBoxProcessNote and for each template-built combo box. It always writes
        /// against the single current truckInventory, not the row's own item. If no item has been
        /// set, nothing is stored.
        /// </summary>
        async void comboBoxProcessNote_SelectionChanged(object sender, Telerik.XamarinForms.Input.ComboBoxSelectionChangedEventArgs e)
        {
            try
            {
                TruckInventoryNote = (ProcessNote)e.NewValue;

                if (TruckInventoryNote != null && truckInventory != null)
                {
                    // All three keys are written for the same item ID, so a reader sees a matching
                    // note and photo text for that ID. Note and photo values are trimmed, and a
                    // null or empty value becomes an empty string.
                    await SecureStorage.SetAsync("InspectionTruckInventoryId", truckInventory.SystemInventoryID.ToString());
                    await SecureStorage.SetAsync("InspectionTruckInventoryNote", (TruckInventoryNote != null && !string.IsNullOrEmpty(TruckInventoryNote.Note)) ? TruckInventoryNote.Note.Trim() : string.Empty);
                    // The photo key stores the note's SearchText, which SetTruckInventory may have
                    // set equal to Note.
                    await SecureStorage.SetAsync("InspectionTruckInventoryPhoto", (TruckInventoryNote != null && !string.IsNullOrEmpty(TruckInventoryNote.SearchText)) ? TruckInventoryNote.SearchText.Trim() : string.Empty);
                }
                else if (TruckInventoryNote == null && truckInventory != null)
                {
                    await SecureStorage.SetAsync("InspectionTruckInventoryId", truckInventory.SystemInventoryID.ToString());
                    await SecureStorage.SetAsync("InspectionTruckInventoryNote", string.Empty);
                    await SecureStorage.SetAsync("InspectionTruckInventoryPhoto", string.Empty);
                }
            }
            catch (Exception ex)
            {
                // The error is reported the same way as in SetTruckInventory. Because the method
                // is async void, handling it here keeps storage failures from escaping the UI
                // event.
                string Title = GlobalStrings.TelerikComboBox_AlertMessageTitle;
                string Message = ex.Message;
                string strButtonText = GlobalStrings.TelerikComboBox_DismissMessageButtonText;
                App.WriteError(Title + " : " + Message);
                App.ShowMessage(Title, Message, strButtonText);
            }
        }
        /// <summary>
        /// Every keystroke rewrites the trimmed entry text under one key, so only the latest text
        /// is kept and it is not tied to an inventory ID.
        /// </summary>
        async void TruckInventoryNotes_TextChanged(object sender, TextChangedEventArgs e)
        {
            await SecureStorage.SetAsync("TruckInventoryNotes", TruckInventoryNotes.Text.Trim());
        }

        /// <summary>
        /// A null list is ignored and the previous list is kept. A list passed here is stored by
        /// reference, so later changes to it are visible to SetTruckInventory.
        /// </summary>
        public void SetTruckInventoryList(List<TruckInventory> _truckInventoryList)
        {
            try
            {
                if (_truckInventoryList != null)
                {
                    truckInventoryList = _truckInventoryList;
                }
            }
            catch (Exception ex)
            {
                string Title = GlobalStrings.TelerikComboBox_AlertMessageTitle;
                string Message = ex.Message;
                string strButtonText = GlobalStrings.TelerikComboBox_DismissMessageButtonText;
                App.WriteError(Title + " : " + Message);
                App.ShowMessage(Title, Message, strButtonText);
            }
        }

        /// <summary>
        /// Each item realized from this template calls LoadTruckInventoryNoteRow, so every row gets
        /// its own combo box and entry.
        /// </summary>
        DataTemplate CreateTruckInventoryNoteTemplate()
        {
            return new DataTemplate(LoadTruckInventoryNoteRow);
        }

        /// <summary>
        /// Builds a row 35 units high with two equal star columns: a note picker in column 0 and a
        /// free-text entry in column 1. Both bind to the row's binding context.
        /// </summary>
        object LoadTruckInventoryNoteRow()
        {
            Grid rowGrid = new Grid
            {
                Padding = new Thickness(0),
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 35
            };
            rowGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(35) });
            rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            RadComboBox processNoteComboBox = new RadComboBox
            {
                StyleId = "comboBoxProcessNote",
                IsEditable = false,
                SearchTextPath = "Note",
                SearchMode = SearchMode.Contains,
                VerticalOptions = LayoutOptions.Center,
                DisplayMemberPath = "Note",
                HighlightTextColor = Color.Black,
                DropDownBorderColor = Color.DarkBlue,
                DropDownBorderThickness = new Thickness(1),
                DropDownCornerRadius = new Thickness(5),
                DropDownBackgroundColor = Color.White
            };
            Grid.SetRow(processNoteComboBox, 0);
            Grid.SetColumn(processNoteComboBox, 0);
            // Items come from a ProcessNoteList property on the row's binding context, not from
            // ProcessNoteCachedData directly.
            processNoteComboBox.SetBinding(RadComboBox.ItemsSourceProperty, "ProcessNoteList");
            // This shares the view's handler, so a choice in any row updates TruckInventoryNote
            // and the stored keys for the current truckInventory.
            processNoteComboBox.SelectionChanged += comboBoxProcessNote_SelectionChanged;

            object dropDownButtonStyle;
            // The style is looked up first in this view's resources, then in the application's. If
            // neither has the key, the combo box keeps its default drop-down button style.
            if ((Resources != null && Resources.TryGetValue("DropDownButtonStyle", out dropDownButtonStyle))
                || (Application.Current != null && Application.Current.Resources.TryGetValue("DropDownButtonStyle", out dropDownButtonStyle)))
            {
                processNoteComboBox.DropDownButtonStyle = (Style)dropDownButtonStyle;
            }

            // Each drop-down item shows its Note. The combo box is the binding source, so the text
            // the user typed to search is highlighted inside each note.
            processNoteComboBox.ItemTemplate = new DataTemplate(() =>
            {
                RadHighlightLabel noteLabel = new RadHighlightLabel
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = Color.Black,
                    HighlightTextColor = Color.FromRgb(66, 156, 227),
                    MinimumHeightRequest = 30,
                    Padding = new Thickness(10, 6, 0, 6)
                };
                // SearchTextPath is also Note with SearchMode.Contains, so the highlighted
                // fragment matches the text the filter used.
                noteLabel.SetBinding(RadHighlightLabel.UnformattedTextProperty, "Note");
                noteLabel.SetBinding(RadHighlightLabel.HighlightTextProperty, new Binding("SearchText", BindingMode.OneWay, source: processNoteComboBox));

                return new RadBorder
                {
                    BorderColor = Color.Transparent,
                    BorderThickness = new Thickness(0),
                    Content = noteLabel
                };
            });
            processNoteComboBox.SelectedItemTemplate = new DataTemplate(LoadSelectedProcessNoteTemplate);
            rowGrid.Children.Add(processNoteComboBox);

            StackLayout notesLayout = new StackLayout();
            Grid.SetRow(notesLayout, 0);
            Grid.SetColumn(notesLayout, 1);

            RadEntry notesEntry = new RadEntry
            {
                WatermarkText = "Note",
                Margin = new Thickness(0),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Fill,
                HeightRequest = 35,
                FontSize = 14,
                TextColor = Color.Black
            };
            // A two-way binding, so edits are written back to the row object's TruckQuantityNotes
            // and not to SecureStorage.
            notesEntry.SetBinding(RadEntry.TextProperty, "TruckQuantityNotes", BindingMode.TwoWay);
            notesLayout.Children.Add(notesEntry);
            rowGrid.Children.Add(notesLayout);

            return rowGrid;
        }
    }

    public partial class BindableTruckInventory : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged implementation
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Each setter passes its own property name as a string literal. Renaming a property
        /// without updating its string would stop bound views from refreshing.
        /// </summary>
        void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        bool _incomplete;
        /// <summary>
        /// Setters raise PropertyChanged even when the new value equals the old one, so every
        /// assignment triggers a binding refresh.
        /// </summary>
        public bool Incomplete
        {
            get { return _incomplete; }
            set
            {
                _incomplete = value;
                OnPropertyChanged("Incomplete");
            }
        }

        bool _incompleteChecked;
        public bool IncompleteChecked
        {
            get { return _incompleteChecked; }
            set
            {
                _incompleteChecked = value;
                OnPropertyChanged("IncompleteChecked");
            }
        }

        int _objectInventoryID;
        public int ObjectInventoryID
        {
            get { return _objectInventoryID; }
            set
            {
                _objectInventoryID = value;
                OnPropertyChanged("ObjectInventoryID");
            }
        }

        /// <summary>
        /// Nullable IDs can be cleared to null, while plain int IDs such as ObjectInventoryID
        /// default to 0 when unset.
        /// </summary>
        int? _inspectionTemplateID;
        public int? InspectionTemplateID
        {
            get { return _inspectionTemplateID; }
            set
            {
                _inspectionTemplateID = value;
                OnPropertyChanged("InspectionTemplateID");
            }
        }
        int _objectInspectionProblemCheckListID;
        public int ObjectInspectionProblemCheckListID
        {
            get { return _objectInspectionProblemCheckListID; }
            set
            {
                _objectInspectionProblemCheckListID = value;
                OnPropertyChanged("ObjectInspectionProblemCheckListID");
            }
        }

        int? _baseLocationID;
        public int? BaseLocationID
        {
            get { return _baseLocationID; }
            set
            {
                _baseLocationID = value;
                OnPropertyChanged("BaseLocationID");
            }
        }

        int _objectInventoryTypeID;
        public int ObjectInventoryTypeID
        {
            get { return _objectInventoryTypeID; }
            set
            {
                _objectInventoryTypeID = value;
                OnPropertyChanged("ObjectInventoryTypeID");
            }
        }

        int? _coDeclineReasonCodeId;
        public int? CoDeclineReasonCodeId
        {
            get { return _coDeclineReasonCodeId; }
            set
            {
                _coDeclineReasonCodeId = value;
                OnPropertyChanged("CoDeclineReasonCodeId");
            }
        }

        int? parentRecordID;
        public int? ParentRecordID
        {
            get { return parentRecordID; }
            set
            {
                parentRecordID = value;
                OnPropertyChanged("ParentRecordID");
            }
        }

        int? parentRecordTypeID;
        public int? ParentRecordTypeID
        {
            get { return parentRecordTypeID; }
            set
            {
                parentRecordTypeID = value;
                OnPropertyChanged("ParentRecordTypeID");
            }
        }

        int? truckInspectionID;
        public int? TruckInspectionID
        {
            get { return truckInspectionID; }
            set
            {
                truckInspectionID = value;
                OnPropertyChanged("TruckInspectionID");
            }
        }


        /// <summary>
        /// Bound views see changes only through this setter. Writing _systemInventoryID directly
        /// would skip the notification.
        /// </summary>
        int _systemInventoryID;
        public int SystemInventoryID
        {
            get { return _systemInventoryID; }
            set
            {
                _systemInventoryID = value;
                OnPropertyChanged("SystemInventoryID");
            }
        }

        int? _systemInventoryTypeID;
        public int? SystemInventoryTypeID
        {
            get { return _systemInventoryTypeID; }
            set
            {
                _systemInventoryTypeID = value;
                OnPropertyChanged("SystemInventoryTypeID");
            }
        }

        string _systemInventoryName;
        public string SystemInventoryName
        {
            get { return _systemInventoryName; }
            set
            {
                _systemInventoryName = value;
                OnPropertyChanged("SystemInventoryName");
            }
        }

        string _systemInventoryDescription;
        public string SystemInventoryDescription
        {
            get { return _systemInventoryDescription; }
            set
            {
                _systemInventoryDescription = value;
                OnPropertyChanged("SystemInventoryDescription");
            }
        }

        /// <summary>
        /// PhotoName and Photo are separate strings that are stored and notified independently;
        /// setting one does not change the other.
        /// </summary>
        string _photoName;
        public string PhotoName
        {
            get { return _photoName; }
            set
            {
                _photoName = value;
                OnPropertyChanged("PhotoName");
            }
        }

        string _photo;
        public string Photo
        {
            get { return _photo; }
            set
            {
                _photo = value;
                OnPropertyChanged("Photo");
            }
        }

        string _BaseLocationName;
        public string BaseLocationName
        {
            get { return _BaseLocationName; }
            set
            {
                _BaseLocationName = value;
                OnPropertyChanged("BaseLocationName");
            }
        }

        /// <summary>
        /// Like every property here, it raises its notification after the field is assigned, so
        /// handlers reading the property see the new value.
        /// </summary>
        string _InspectionTruckNumber;
        public string InspectionTruckNumber
        {
            get { return _InspectionTruckNumber; }
            set
            {
                _InspectionTruckNumber = value;
                OnPropertyChanged("InspectionTruckNumber");
            }
        }

        string _InspectionLocationAddress;
        public string InspectionLocationAddress
        {
            get { return _InspectionLocationAddress; }
            set
            {
                _InspectionLocationAddress = value;
                OnPropertyChanged("InspectionLocationAddress");
            }
        }

    }
}
