// Stand-in for Telerik.XamarinForms.Input (namespace Telerik.XamarinForms.Input): RadButton, RadEntry, BorderStyle, RadComboBox, RadCalendar.
using System;
using System.Collections.Generic;
using Telerik.XamarinForms.Input.Calendar;
using Xamarin.Forms;

namespace Telerik.XamarinForms.Input
{
    public class RadButton : Button
    {
        public static readonly BindableProperty BorderThicknessProperty =
            BindableProperty.Create(nameof(BorderThickness), typeof(Thickness), typeof(RadButton), default(Thickness));

        public static readonly BindableProperty HorizontalContentAlignmentProperty =
            BindableProperty.Create(nameof(HorizontalContentAlignment), typeof(TextAlignment), typeof(RadButton), TextAlignment.Center);

        public static readonly BindableProperty VerticalContentAlignmentProperty =
            BindableProperty.Create(nameof(VerticalContentAlignment), typeof(TextAlignment), typeof(RadButton), TextAlignment.Center);

        public Thickness BorderThickness
        {
            get => (Thickness)GetValue(BorderThicknessProperty);
            set => SetValue(BorderThicknessProperty, value);
        }

        public TextAlignment HorizontalContentAlignment
        {
            get => (TextAlignment)GetValue(HorizontalContentAlignmentProperty);
            set => SetValue(HorizontalContentAlignmentProperty, value);
        }

        public TextAlignment VerticalContentAlignment
        {
            get => (TextAlignment)GetValue(VerticalContentAlignmentProperty);
            set => SetValue(VerticalContentAlignmentProperty, value);
        }
    }

    /// <summary>The border of a RadEntry.</summary>
    public class BorderStyle : BindableObject
    {
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(BorderStyle), Color.Default);

        public static readonly BindableProperty BorderThicknessProperty =
            BindableProperty.Create(nameof(BorderThickness), typeof(Thickness), typeof(BorderStyle), default(Thickness));

        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(Thickness), typeof(BorderStyle), default(Thickness));

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public Thickness BorderThickness
        {
            get => (Thickness)GetValue(BorderThicknessProperty);
            set => SetValue(BorderThicknessProperty, value);
        }

        public Thickness CornerRadius
        {
            get => (Thickness)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }
    }

    /// <summary>An Entry whose watermark is its Placeholder.</summary>
    public class RadEntry : Entry
    {
        public static readonly BindableProperty WatermarkTextProperty =
            BindableProperty.Create(nameof(WatermarkText), typeof(string), typeof(RadEntry), null,
                propertyChanged: (b, o, n) => ((Entry)b).Placeholder = (string)n);

        public static readonly BindableProperty WatermarkTextColorProperty =
            BindableProperty.Create(nameof(WatermarkTextColor), typeof(Color), typeof(RadEntry), Color.Default,
                propertyChanged: (b, o, n) => ((Entry)b).PlaceholderColor = (Color)n);

        public static readonly BindableProperty BorderStyleProperty =
            BindableProperty.Create(nameof(BorderStyle), typeof(BorderStyle), typeof(RadEntry), null);

        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(RadEntry), default(Thickness));

        public string WatermarkText
        {
            get => (string)GetValue(WatermarkTextProperty);
            set => SetValue(WatermarkTextProperty, value);
        }

        public Color WatermarkTextColor
        {
            get => (Color)GetValue(WatermarkTextColorProperty);
            set => SetValue(WatermarkTextColorProperty, value);
        }

        public BorderStyle BorderStyle
        {
            get => (BorderStyle)GetValue(BorderStyleProperty);
            set => SetValue(BorderStyleProperty, value);
        }

        public Thickness Padding
        {
            get => (Thickness)GetValue(PaddingProperty);
            set => SetValue(PaddingProperty, value);
        }
    }

    public enum SearchMode
    {
        StartsWith,
        Contains
    }

    public class ComboBoxSelectionChangedEventArgs : EventArgs
    {
        public ComboBoxSelectionChangedEventArgs(object newValue)
        {
            NewValue = newValue;
            AddedItems = newValue == null ? new object[0] : new[] { newValue };
        }

        public object NewValue { get; }
        public IList<object> AddedItems { get; }
    }

    /// <summary>
    /// A Picker with the combo box's properties. DisplayMemberPath becomes the Picker's
    /// ItemDisplayBinding, Placeholder its Title; every change of SelectedItem raises SelectionChanged.
    /// </summary>
    public class RadComboBox : Picker
    {
        public static readonly BindableProperty DisplayMemberPathProperty =
            BindableProperty.Create(nameof(DisplayMemberPath), typeof(string), typeof(RadComboBox), null,
                propertyChanged: (b, o, n) => ((Picker)b).ItemDisplayBinding = n == null ? null : new Binding((string)n));

        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(RadComboBox), null,
                propertyChanged: (b, o, n) => ((Picker)b).Title = (string)n);

        public static readonly BindableProperty PlaceholderColorProperty =
            BindableProperty.Create(nameof(PlaceholderColor), typeof(Color), typeof(RadComboBox), Color.Default,
                propertyChanged: (b, o, n) => ((Picker)b).TitleColor = (Color)n);

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(RadComboBox), null, BindingMode.TwoWay);

        public static readonly BindableProperty SearchTextProperty =
            BindableProperty.Create(nameof(SearchText), typeof(string), typeof(RadComboBox), null, BindingMode.TwoWay);

        public static readonly BindableProperty SearchTextPathProperty =
            BindableProperty.Create(nameof(SearchTextPath), typeof(string), typeof(RadComboBox), null);

        public static readonly BindableProperty SearchModeProperty =
            BindableProperty.Create(nameof(SearchMode), typeof(SearchMode), typeof(RadComboBox), SearchMode.StartsWith);

        public static readonly BindableProperty IsEditableProperty =
            BindableProperty.Create(nameof(IsEditable), typeof(bool), typeof(RadComboBox), false);

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(RadComboBox), null);

        public static readonly BindableProperty SelectedItemTemplateProperty =
            BindableProperty.Create(nameof(SelectedItemTemplate), typeof(DataTemplate), typeof(RadComboBox), null);

        public static readonly BindableProperty HighlightTextColorProperty =
            BindableProperty.Create(nameof(HighlightTextColor), typeof(Color), typeof(RadComboBox), Color.Default);

        public static readonly BindableProperty DropDownButtonStyleProperty =
            BindableProperty.Create(nameof(DropDownButtonStyle), typeof(Style), typeof(RadComboBox), null);

        public static readonly BindableProperty DropDownBorderColorProperty =
            BindableProperty.Create(nameof(DropDownBorderColor), typeof(Color), typeof(RadComboBox), Color.Default);

        public static readonly BindableProperty DropDownBorderThicknessProperty =
            BindableProperty.Create(nameof(DropDownBorderThickness), typeof(Thickness), typeof(RadComboBox), default(Thickness));

        public static readonly BindableProperty DropDownCornerRadiusProperty =
            BindableProperty.Create(nameof(DropDownCornerRadius), typeof(Thickness), typeof(RadComboBox), default(Thickness));

        public static readonly BindableProperty DropDownBackgroundColorProperty =
            BindableProperty.Create(nameof(DropDownBackgroundColor), typeof(Color), typeof(RadComboBox), Color.Default);

        public event EventHandler<ComboBoxSelectionChangedEventArgs> SelectionChanged;

        public string DisplayMemberPath
        {
            get => (string)GetValue(DisplayMemberPathProperty);
            set => SetValue(DisplayMemberPathProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public Color PlaceholderColor
        {
            get => (Color)GetValue(PlaceholderColorProperty);
            set => SetValue(PlaceholderColorProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string SearchText
        {
            get => (string)GetValue(SearchTextProperty);
            set => SetValue(SearchTextProperty, value);
        }

        public string SearchTextPath
        {
            get => (string)GetValue(SearchTextPathProperty);
            set => SetValue(SearchTextPathProperty, value);
        }

        public SearchMode SearchMode
        {
            get => (SearchMode)GetValue(SearchModeProperty);
            set => SetValue(SearchModeProperty, value);
        }

        public bool IsEditable
        {
            get => (bool)GetValue(IsEditableProperty);
            set => SetValue(IsEditableProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public DataTemplate SelectedItemTemplate
        {
            get => (DataTemplate)GetValue(SelectedItemTemplateProperty);
            set => SetValue(SelectedItemTemplateProperty, value);
        }

        public Color HighlightTextColor
        {
            get => (Color)GetValue(HighlightTextColorProperty);
            set => SetValue(HighlightTextColorProperty, value);
        }

        public Style DropDownButtonStyle
        {
            get => (Style)GetValue(DropDownButtonStyleProperty);
            set => SetValue(DropDownButtonStyleProperty, value);
        }

        public Color DropDownBorderColor
        {
            get => (Color)GetValue(DropDownBorderColorProperty);
            set => SetValue(DropDownBorderColorProperty, value);
        }

        public Thickness DropDownBorderThickness
        {
            get => (Thickness)GetValue(DropDownBorderThicknessProperty);
            set => SetValue(DropDownBorderThicknessProperty, value);
        }

        public Thickness DropDownCornerRadius
        {
            get => (Thickness)GetValue(DropDownCornerRadiusProperty);
            set => SetValue(DropDownCornerRadiusProperty, value);
        }

        public Color DropDownBackgroundColor
        {
            get => (Color)GetValue(DropDownBackgroundColorProperty);
            set => SetValue(DropDownBackgroundColorProperty, value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == SelectedItemProperty.PropertyName)
            {
                // The box shows the chosen item's display member.
                object item = SelectedItem;
                Text = item == null ? null
                    : (string.IsNullOrEmpty(DisplayMemberPath) ? item : item.GetType().GetProperty(DisplayMemberPath)?.GetValue(item))?.ToString();
                SelectionChanged?.Invoke(this, new ComboBoxSelectionChangedEventArgs(SelectedItem));
            }
        }
    }

    /// <summary>
    /// A calendar: a DatePicker whose Date follows SelectedDate (and back). A change of SelectedDate
    /// raises SelectionChanged with the new date as the added item.
    /// </summary>
    public class RadCalendar : DatePicker
    {
        public static readonly BindableProperty SelectedDateProperty =
            BindableProperty.Create(nameof(SelectedDate), typeof(DateTime?), typeof(RadCalendar), null, BindingMode.TwoWay,
                propertyChanged: OnSelectedDateChanged);

        public static readonly BindableProperty MinDateProperty =
            BindableProperty.Create(nameof(MinDate), typeof(DateTime), typeof(RadCalendar), DateTime.MinValue);

        public static readonly BindableProperty MaxDateProperty =
            BindableProperty.Create(nameof(MaxDate), typeof(DateTime), typeof(RadCalendar), DateTime.MaxValue);

        public event EventHandler<CalendarSelectionChangedEventArgs<object>> SelectionChanged;

        public DateTime? SelectedDate
        {
            get => (DateTime?)GetValue(SelectedDateProperty);
            set => SetValue(SelectedDateProperty, value);
        }

        public DateTime MinDate
        {
            get => (DateTime)GetValue(MinDateProperty);
            set => SetValue(MinDateProperty, value);
        }

        public DateTime MaxDate
        {
            get => (DateTime)GetValue(MaxDateProperty);
            set => SetValue(MaxDateProperty, value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == DateProperty.PropertyName)
                SelectedDate = Date;
        }

        static void OnSelectedDateChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var calendar = (RadCalendar)bindable;
            var added = new List<object>();
            if (newValue != null)
            {
                calendar.Date = (DateTime)newValue;
                added.Add(newValue);
            }
            calendar.SelectionChanged?.Invoke(calendar, new CalendarSelectionChangedEventArgs<object>(added));
        }
    }
}

namespace Telerik.XamarinForms.Input.Calendar
{
    public class CalendarSelectionChangedEventArgs<T> : EventArgs
    {
        public CalendarSelectionChangedEventArgs(IList<T> addedItems)
        {
            AddedItems = addedItems;
        }

        public IList<T> AddedItems { get; }
    }
}

namespace Telerik.XamarinForms.Input.NumericInput
{
    /// <summary>The minus and plus buttons of a numeric input.</summary>
    public class NumericInputButton : RadButton
    {
    }

    /// <summary>The entry of a numeric input.</summary>
    public class NumericInputEntry : RadEntry
    {
    }
}

namespace Telerik.XamarinForms.Input.AutoCompleteView
{
    // Named only in using directives.
    internal static class NamespacePlaceholder { }
}

namespace Telerik.XamarinForms.Input.Behaviors
{
    // Named only in using directives.
    internal static class NamespacePlaceholder { }
}

namespace Telerik.XamarinForms.Input.CollectionPickers
{
    // Named only in using directives.
    internal static class NamespacePlaceholder { }
}

namespace Telerik.XamarinForms.Input.AutoComplete
{
    public class SuggestionItemSelectedEventArgs : EventArgs
    {
        public SuggestionItemSelectedEventArgs(object dataItem)
        {
            DataItem = dataItem;
        }

        public object DataItem { get; }
    }
}
