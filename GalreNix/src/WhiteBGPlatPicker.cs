/*
 * A Picker that keeps its dropdown styling and state in bindable properties and talks to other
 * code through events. The static OnMessageTo event sends string commands (remove or add tap
 * handling, close, force selection) to every subscriber. Static helpers send them with a null
 * sender and instance methods send them with the picker itself. The static OnTapFrom event relays
 * tap coordinates so that, on iOS, each picker can close an open dropdown when the tap lands
 * outside it. Setting Source or PriceSource rebuilds Items, and on Android OnSizeAllocated works
 * out a page-relative Frame from the ancestor offsets.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using System;
using System.Collections.Generic;

namespace GalreNix
{
    public class WhiteBGPlatPicker : Picker
    {
        /// <summary>
        /// Subscribers compare message strings against these constants, so any change must be
        /// mirrored wherever they are tested.
        /// </summary>
        public const string RemoveTapMessage = "RemoveEvents";
        public const string ForceSelectionMessage = "ForceSelectionEvent";
        public const string AddTapMessage = "AddT";
        public const string CloseDropMessage = "CloseD";
        /// <summary>
        /// Static, so one subscription receives messages from every picker instance; subscribers
        /// must use the sender to tell broadcasts (null) from messages aimed at one picker.
        /// </summary>
        public static event EventHandler<string> OnMessageTo;
        public static event EventHandler<CustomTapArgs> OnTapFrom;

        public WhiteBGPlatPicker() : base()
        {
        }

        public bool DropDownDirectionAny
        {
            get
            {
                return (bool)GetValue(DropDownDirectionAnyProperty);
            }
            set
            {
                SetValue(DropDownDirectionAnyProperty, value);
            }
        }

        /// <summary>
        /// OnSelected is raised only by FireSelectedChange, carrying the current SelectedText;
        /// OnDropDownClosed forwards whatever sender was given to NotifyDropDownClosed.
        /// </summary>
        public event EventHandler<string> OnSelected;
        public event EventHandler<object> OnDropDownClosed;

       
        /// <summary>
        /// Plain CLR properties, not bindable, so they cannot be binding targets and changing them
        /// raises no notification.
        /// </summary>
        public int DropDownHeightPortait { get; set; }
        public int DropDownHeightLandscape { get; set; }

        public string iOSHeaderText { get; set; }

        public int iOSHeaderFontSize { get; set; }

        public int iOSHeaderHeight { get; set; }




        /// <summary>
        /// Sent with a null sender, so every subscriber of any picker receives it.
        /// </summary>
        public static void RemoveEvents()
        {
            OnMessageTo?.Invoke(null, RemoveTapMessage);
        }

        public static void AddTapEvents()
        {
            OnMessageTo?.Invoke(null, AddTapMessage);
        }

        /// <summary>
        /// Raises OnTapFrom with the coordinates unchanged; each picker wired to
        /// DoHideDropDownOnTap then decides for itself whether to close.
        /// </summary>
        public static void SendTapMessage(CustomTapArgs args)
        {
            OnTapFrom?.Invoke(null, args);
        }


        /// <summary>
        /// Acts only on iOS and only while IsShowing. Tap coordinates are compared directly with
        /// NativeFrame, so both must be in the same coordinate space. For a NativeFrame of
        /// (10,100,200,40), a tap at (50,300) lies outside and closes the dropdown, while a tap at
        /// (50,120) lies inside and leaves it open.
        /// </summary>
        public void DoHideDropDownOnTap(CustomTapArgs args)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                if (IsShowing)
                {
                    var xx = NativeFrame.Contains(new Point(args.X, args.Y));
                    if (!xx)
                    {
                        CloseDropDown();
                    }
                }
            }

        }

        /// <summary>
        /// Sends the close command with this picker as sender, so subscribers can act on this
        /// instance alone.
        /// </summary>
        public void CloseDropDown()
        {
            OnMessageTo?.Invoke(this, CloseDropMessage);
        }

        public void FireSelectedChange()
        {
            OnSelected?.Invoke(this, SelectedText);
        }

        public void ForceSelectionChange()
        {
            OnMessageTo?.Invoke(this, ForceSelectionMessage);
        }

        public void NotifyDropDownClosed(object sender)
        {
            OnDropDownClosed?.Invoke(this, sender);
        }

        public static readonly BindableProperty DropDownDirectionAnyProperty = BindableProperty.Create(nameof(DropDownDirectionAny), typeof(bool), typeof(WhiteBGPlatPicker), false, BindingMode.TwoWay);
     

        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }

        public Color ArrowColor
        {
            get { return (Color)GetValue(ArrowColorProperty); }
            set { SetValue(ArrowColorProperty, value); }
        }

        /// <summary>
        /// Defaults to an empty rectangle; on Android, OnSizeAllocated overwrites it after each
        /// layout pass.
        /// </summary>
        public static readonly BindableProperty FrameProperty = BindableProperty.Create(nameof(Frame), typeof(Rectangle),
        typeof(WhiteBGPlatPicker), defaultValue: new Rectangle(), defaultBindingMode: BindingMode.TwoWay);

        public Rectangle Frame
        {
            get { return (Rectangle)GetValue(FrameProperty); }
            set { SetValue(FrameProperty, value); }
        }

        public IList<string> Source
        {
            get
            {
                return (IList<string>)GetValue(SourceProperty);
            }
            set
            {
                SetValue(SourceProperty, value);
            }
        }

        public IList<APriceList> PriceSource
        {
            get
            {
                return (IList<APriceList>)GetValue(PriceSourceProperty);
            }
            set
            {
                SetValue(PriceSourceProperty, value);
            }
        }

      
        /// <summary>
        /// Plain property used by DoHideDropDownOnTap as the hit area for taps.
        /// </summary>
        public Rectangle NativeFrame { get; set; }

        public bool IsShowing
        {

            get
            {
                return (bool)GetValue(IsShowingProperty);
            }
            set
            {
                SetValue(IsShowingProperty, value);
            }
        }

        public int PlatformXamType
        {
            get { return (int)GetValue(PlatformXamTypeProperty); }
            set { SetValue(PlatformXamTypeProperty, value); }
        }

        /// <summary>
        /// Property-changed callback for Source. Items is cleared first, so old entries never mix
        /// with new ones, and a null or non-list value leaves Items empty. A null element makes
        /// ToString throw; the catch then stops the loop, so only the entries before it remain.
        /// </summary>
        private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            try
            {
                var fin = (newValue as IList<string>);
                var pickerx = bindable as WhiteBGPlatPicker;
                pickerx.Items.Clear();
                if (fin != null)
                {
                    foreach (var line in (newValue as IList<string>))
                    {
                        pickerx.Items.Add(line.ToString());
                    }
                }
            }
            catch (NullReferenceException exx)
            {
            }
        }

        /// <summary>
        /// Returns "" for a null entry or an sName that is empty after trimming, returns "Override"
        /// alone without a price (a case-sensitive match), and otherwise returns the name followed
        /// by ": $" and the price to two decimals. For example, sName " Retail " with dbPrice 12.5
        /// gives "Retail: $12.50". "F2" uses the current culture, so the decimal separator can
        /// differ.
        /// </summary>
        public static string FormatAPriceListString(APriceList apl)
        {
            string target = "";
            if (apl != null)
            {
                target = apl.sName.Trim();
                if (target.CompareTo("Override") != 0)
                {
                    var xx = target.Length;
                    if (xx == 0)
                    {
                        return "";
                    }
                    else
                    {
                        target += ": $";
                        target += apl.dbPrice.ToString("F2");
                    }
                }
            }
            return target;
        }

        /// <summary>
        /// Every entry is added, including empty strings, so item positions stay aligned with
        /// PriceSource indices. Source and PriceSource both write into the same Items, so whichever
        /// was set last decides the list.
        /// </summary>
        private static void OnItemsPriceSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            try
            {
                var locallist = (newValue as IList<APriceList>);
                var pickerx = bindable as WhiteBGPlatPicker;
                pickerx.Items.Clear();
                if (locallist != null)
                {
                    foreach (var line in locallist)
                    {
                        var strx = FormatAPriceListString(line);
                        pickerx.Items.Add(strx);
                    }
                }
            }
            catch (NullReferenceException exx)
            {
            }
        }


        /// <summary>
        /// On Android, only Y is accumulated. Each ancestor that is a Layout adds its Y, and the
        /// walk stops at the first parent that is not a Layout. For a picker at Y=10 inside a
        /// StackLayout at Y=50 inside a Grid at Y=20, Frame.Y becomes 80, while X stays the
        /// picker's own X.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            if (Device.RuntimePlatform == Device.Android)
            {
                var parentX = this.Parent as Layout;
                var myY = this.Y;
                while (parentX != null)
                {
                    myY += parentX.Y;
                    parentX = parentX.Parent as Layout;
                }
                // Frame is two-way bindable, so anything bound to it receives the new rectangle on
                // every size allocation.
                this.Frame = new Rectangle(this.X, myY, this.Width, this.Height);
            }
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            var res = base.OnMeasure(widthConstraint, heightConstraint);
            return res;
        }

        public Color SelectedBackgroundColor
        {
            get { return (Color)GetValue(SelectedBackgroundColorProperty); }
            set { SetValue(SelectedBackgroundColorProperty, value); }

        }

        public Color SelectedTextColor
        {
            get { return (Color)GetValue(SelectedTextColorProperty); }
            set { SetValue(SelectedTextColorProperty, value); }

        }
        public Color PickerCellBackgroundColor
        {
            get { return (Color)GetValue(PickerCellBackgroundColorProperty); }
            set { SetValue(PickerCellBackgroundColorProperty, value); }

        }

        public Color PickerCellTextColor
        {
            get { return (Color)GetValue(PickerCellTextColorProperty); }
            set { SetValue(PickerCellTextColorProperty, value); }

        }

        public int CellHeight
        {
            get { return (int)GetValue(CellHeightProperty); }
            set { SetValue(CellHeightProperty, value); }

        }


        /// <summary>
        /// Defaults to string.Empty; FireSelectedChange reads this value when it raises OnSelected.
        /// </summary>
        public string SelectedText
        {
            get { return (string)GetValue(SelectedTextProperty); }
            set { SetValue(SelectedTextProperty, value); }
        }

        public bool LeftAlign
        {
            get { return (bool)GetValue(LeftAlignProperty); }
            set { SetValue(LeftAlignProperty, value); }
        }

        public string PlaceHolderText
        {
            get { return (string)GetValue(PlaceHolderTextProperty); }
            set { SetValue(PlaceHolderTextProperty, value); }
        }

        public static readonly BindableProperty SelectedTextProperty = BindableProperty.Create(nameof(SelectedText), typeof(string), typeof(WhiteBGPlatPicker)  , string.Empty, BindingMode.TwoWay);
        public static readonly BindableProperty LeftAlignProperty = BindableProperty.Create(nameof(LeftAlign), typeof(bool), typeof(WhiteBGPlatPicker)  , false, BindingMode.TwoWay);
        public static readonly BindableProperty PlaceHolderTextProperty = BindableProperty.Create(nameof(PlaceHolderText), typeof(string), typeof(WhiteBGPlatPicker)  , string.Empty, BindingMode.TwoWay);
        /// <summary>
        /// Defaults: CellHeight 40, DropDownHeight 100, PlatformXamType 1, the four cell and
        /// selection colors transparent, BorderColor and ArrowColor black.
        /// </summary>
        public static readonly BindableProperty CellHeightProperty = BindableProperty.Create(nameof(CellHeight), typeof(int), typeof(WhiteBGPlatPicker), 40, BindingMode.TwoWay);
        public static readonly BindableProperty IsShowingProperty = BindableProperty.Create(nameof(IsShowing), typeof(bool), typeof(WhiteBGPlatPicker), false, BindingMode.TwoWay);
        public static readonly BindableProperty SelectedBackgroundColorProperty = BindableProperty.Create(nameof(SelectedBackgroundColor), typeof(Color), typeof(WhiteBGPlatPicker), Color.Transparent, BindingMode.TwoWay);
        public static readonly BindableProperty SelectedTextColorProperty = BindableProperty.Create(nameof(SelectedTextColor), typeof(Color), typeof(WhiteBGPlatPicker), Color.Transparent, BindingMode.TwoWay);
        public static readonly BindableProperty PickerCellBackgroundColorProperty = BindableProperty.Create(nameof(PickerCellBackgroundColor), typeof(Color), typeof(WhiteBGPlatPicker), Color.Transparent, BindingMode.TwoWay);
        public static readonly BindableProperty PickerCellTextColorProperty = BindableProperty.Create(nameof(PickerCellTextColor), typeof(Color), typeof(WhiteBGPlatPicker), Color.Transparent, BindingMode.TwoWay);
        public static readonly BindableProperty DropDownHeightProperty = BindableProperty.Create(nameof(DropDownHeight), typeof(int),
        typeof(WhiteBGPlatPicker), 100, BindingMode.TwoWay);
        /// <summary>
        /// The null argument is the validateValue slot; the last argument registers
        /// OnItemsSourceChanged as the propertyChanged callback that rebuilds Items.
        /// </summary>
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(IList<string>),
        typeof(WhiteBGPlatPicker), null, BindingMode.TwoWay, null, OnItemsSourceChanged);
        public static readonly BindableProperty PriceSourceProperty = BindableProperty.Create(nameof(PriceSource), typeof(IList<APriceList>),
       typeof(WhiteBGPlatPicker), null, BindingMode.TwoWay, null,  OnItemsPriceSourceChanged);

        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color),
typeof(WhiteBGPlatPicker), Color.Black, BindingMode.TwoWay);
        public static readonly BindableProperty ArrowColorProperty = BindableProperty.Create(nameof(ArrowColor), typeof(Color),
typeof(WhiteBGPlatPicker), Color.Black, BindingMode.TwoWay);
        /// <summary>
        /// Bindable, unlike the portrait and landscape height properties, so only this height can
        /// be set through a binding.
        /// </summary>
        public int DropDownHeight
        {
            get { return (int)GetValue(DropDownHeightProperty); }
            set { SetValue(DropDownHeightProperty, value); }
        }

        public static readonly BindableProperty PlatformXamTypeProperty = BindableProperty.Create(nameof(PlatformXamType), typeof(int), typeof(WhiteBGPlatPicker), 1, BindingMode.TwoWay);

    }
}
