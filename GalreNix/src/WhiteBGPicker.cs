using System;
using System.Collections.Generic;


using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// Picker with styling properties, a price list source and drop-down control through static
    /// messages to platform handlers.
    /// </summary>
    public class WhiteBGPicker : Picker 
    {
        public WhiteBGPicker()
        {

        }

        /// <summary>
        /// border drop down to any direction
        /// </summary>
        public static readonly BindableProperty DropDownDirectionAnyProperty =
            BindableProperty.Create("DropDownDirectionAny", typeof(bool), typeof(WhiteBGPicker), false, BindingMode.TwoWay, null, null);
        public bool DropDownDirectionAny
        {
            get { return (bool)GetValue(DropDownDirectionAnyProperty); }
            set { SetValue(DropDownDirectionAnyProperty, value); }
        }

        /// <summary>
        /// Message sent to shut down the picker on the view on iOS
        /// </summary>
        public const string RemoveTapMessage = "RemoveEvents";
        /// <summary>
        /// string: Message sent to force selection on the Java Front end..
        /// </summary>
        public const string ForceSelectionMessage = "ForceSelectionEvent";

        /// <summary>
        /// Message sent to allow the picker to watch for shutdown on iOS.
        /// </summary>
        public const string AddTapMessage = "AddT";

        /// <summary>
        /// close the drop down if dragged always.
        /// </summary>
        public const string CloseDropMessage = "CloseD";
        /// <summary>
        /// Do the Message send event.
        /// </summary>
        public static event EventHandler<string> OnMessageTo;

        /// <summary>
        /// Do the tap event.
        /// </summary>
        public static event EventHandler<CustomTapArgs> OnTapFrom;

        /// <summary>
        /// Do the tap event.
        /// </summary>
        public event EventHandler<string> OnSelected;

        /// <summary>
        /// Do the tap event.
        /// </summary>
        public event EventHandler<object> OnDropDownClosed;

        /// <summary>
        /// Message sent to shut down the DropDown On Tap.
        /// </summary>
        public static void RemoveEvents()
        {
            // The static event is copied to a local so a subscriber that unsubscribes during the
            // call cannot make the invoked delegate null.
            EventHandler<string> handler = OnMessageTo;
            if (handler != null)
            {
                // Sender is null because this message is static and belongs to no one picker;
                // handlers get only the message string.
                handler(null, RemoveTapMessage);
            }
        }

        /// <summary>
        /// Message sent to watch all taps on the iOS native app.
        /// </summary>
        public static void AddTapEvents()
        {
            EventHandler<string> handler = OnMessageTo;
            if (handler != null)
            {
                handler(null, AddTapMessage);
            }
        }

        /// <summary>
        /// Send a tap message from the tap being watched on iOS
        /// </summary>
        /// <param name="args"></param>
        public static void SendTapMessage(CustomTapArgs args)
        {
            // Tap coordinates go to every picker subscribed to OnTapFrom, and each one checks
            // whether the tap fell inside its own frame.
            EventHandler<CustomTapArgs> handler = OnTapFrom;
            if (handler != null)
            {
                handler(null, args);
            }
        }

        /// <summary>
        /// Picker calls this when its managing taps on the iOS native app
        /// </summary>
        /// <param name="args"></param>
        public void DoHideDropDownOnTap(CustomTapArgs args)
        {
            // Only on iOS, and only while the drop-down shows, does a tap outside NativeFrame
            // close it.
            if (Device.RuntimePlatform == "iOS")
            {
                if (this.IsShowing)
                {
                    // NativeFrame stays at its default until it is set, so a tap outside that
                    // empty frame closes the list.
                    if (!NativeFrame.Contains(new Point((double)args.X, (double)args.Y)))
                    {
                        CloseDropDown();
                    }
                }
            }
        }

        /// <summary>
        /// This is used by the renderer when the control has been removed and
        /// added to a new page.
        /// </summary>
        public void CloseDropDown()
        {
            EventHandler<string> handler = OnMessageTo;
            if (handler != null)
            {
                // Unlike the static messages this one passes the picker as sender, so a handler
                // can tell which drop-down to close.
                handler(this, CloseDropMessage);
            }
        }

        /// <summary>
        /// this is used when the selection change is done not on the 
        /// NS Picker
        /// </summary>
        public void FireSelectedChange()
        {
            EventHandler<string> handler = OnSelected;
            if (handler != null)
            {
                // Passes the current SelectedText, which may still be the empty default.
                handler(this, SelectedText);
            }
        }

        /// <summary>
        /// Cause the Selection Text to be recalcualted and reloded at first selection.
        /// </summary>
        public void ForceSelectionChange()
        {
            EventHandler<string> handler = OnMessageTo;
            if (handler != null)
            {
                // Sent with this picker as sender, so only the matching handler needs to recompute
                // its selection.
                handler(this, ForceSelectionMessage);
            }

        }

        /// <summary>
        /// Dropdown close relay.
        /// </summary>
        /// <param name="sender"></param>
        public void NotifyDropDownClosed(object sender)
        {
            // The argument is handed on as the event payload, and this picker becomes the sender.
            if (OnDropDownClosed != null)
            {
                OnDropDownClosed(this, sender);
            }
        }

        /// <summary>
        /// color of the drop down when showing
        /// </summary>
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create("BorderColor", typeof(Color), typeof(WhiteBGPicker), Color.Black, BindingMode.TwoWay, null, null);
        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }

        /// <summary>
        /// color of the down arrow of the picker
        /// </summary>
        public static readonly BindableProperty ArrowColorProperty =
            BindableProperty.Create("ArrowColor", typeof(Color), typeof(WhiteBGPicker), Color.Black, BindingMode.TwoWay, null, null);
        public Color ArrowColor
        {
            get { return (Color)GetValue(ArrowColorProperty); }
            set { SetValue(ArrowColorProperty, value); }
        }

        /// <summary>
        /// Xamarin.Forms.Picker passes-thru just a list of strings
        /// </summary>
        public static readonly BindableProperty SourceProperty = BindableProperty.Create("Source", typeof(System.Collections.Generic.IList<string>), typeof(WhiteBGPicker), null, BindingMode.TwoWay, null, OnItemsSourceChanged);
        /// <summary>
        /// Setting Source rebuilds Items from scratch. A null list leaves the picker empty.
        /// </summary>
        public System.Collections.Generic.IList<string> Source
        {
            get { return (System.Collections.Generic.IList<string>)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        /// <summary>
        /// add prices line, the picker class user needs to creat a price list for each drop down picker
        /// this class allows us to add it to the source display.
        /// </summary>
        public static readonly BindableProperty PriceSourceProperty = BindableProperty.Create("PriceSource", typeof(System.Collections.Generic.IList<APriceList>), typeof(WhiteBGPicker), null, BindingMode.TwoWay, null, OnItemsPriceSourceChanged);
        /// <summary>
        /// Setting PriceSource also rebuilds Items, so Source and PriceSource replace each other's
        /// entries, and the last one set wins.
        /// </summary>
        public System.Collections.Generic.IList<APriceList> PriceSource
        {
            get { return (System.Collections.Generic.IList<APriceList>)GetValue(PriceSourceProperty); }
            set { SetValue(PriceSourceProperty, value); }
        }

        /// <summary>
        /// frame of the control that owns the picker emulation, will only be available after it is on a page.
        /// this way we know where to put the picker name list.
        /// </summary>
        /// <value>The native frame.</value>
        public Rectangle NativeFrame { get; set; }

        /// <summary>
        /// boolean property if drop down showing or not, helpful to have this readable.
        /// </summary>
        public static readonly BindableProperty IsShowingProperty = BindableProperty.Create("IsShowing", typeof(bool), typeof(WhiteBGPicker), false, BindingMode.TwoWay, null, null);
        public bool IsShowing
        {
            get { return (bool)GetValue(IsShowingProperty); }
            set { SetValue(IsShowingProperty, value); }
        }

        static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            try
            {
                System.Collections.Generic.IList<string> constlistString = newValue as System.Collections.Generic.IList<string>;
                WhiteBGPicker whiteBGPicker = bindable as WhiteBGPicker;
                // If the bindable is not a WhiteBGPicker this throws NullReferenceException, and
                // the catch below ignores it without changing anything.
                whiteBGPicker.Items.Clear();
                if (constlistString != null)
                {
                    foreach (var item in constlistString)
                    {
                        // A null entry in the list throws on ToString and is caught below, leaving
                        // the items added before it in place.
                        whiteBGPicker.Items.Add(item.ToString());
                    }
                }
            }
            catch (NullReferenceException)
            {
            }
        }

        /// <summary>
        /// Gives "Name: $price" with the name trimmed and the price to two decimals, for example
        /// Coffee at 2.5 gives "Coffee: $2.50". A name of exactly Override is returned alone with
        /// no price, and a null item gives an empty string.
        /// </summary>
        public static string FormatAPriceListString(APriceList apl)
        {
            string sRet = "";
            if (apl != null)
            {
                // A null sName throws here; when called from the price list callback, that error
                // is caught and the remaining items are skipped.
                sRet = apl.sName.Trim();
                    if (sRet.CompareTo("Override") != 0)
                    {
                        // A blank name still adds an empty row in the list, so row positions stay
                        // aligned with PriceSource positions.
                        if (sRet.Length == 0)
                        {
                            //if the name is blank, return an empty entry
                            return "";
                        }
                        sRet += ": $";
                        sRet += apl.dbPrice.ToString("F2");
                    }
            }
            return sRet;
        }
        static void OnItemsPriceSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {

            try
            {
                System.Collections.Generic.IList<APriceList> prices = newValue as System.Collections.Generic.IList<APriceList>;
                WhiteBGPicker whiteBGPicker = bindable as WhiteBGPicker;
                whiteBGPicker.Items.Clear();
                if (prices != null)
                {
                    foreach (var item in prices)
                    {
                        string bURI = FormatAPriceListString(item);
                        // The formatted text is what is shown. To find the chosen price, the
                        // selected index must map back into PriceSource.
                        whiteBGPicker.Items.Add(bURI);
                    }
                }
            }
            catch (NullReferenceException)
            {
            }

        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // On Android, Frame.Y becomes the control's Y plus the Y of every enclosing Layout.
            // For example, 10 inside layouts at 50 and 100 gives 160. X is not summed, so it stays
            // relative to the direct parent.
            if (Xamarin.Forms.Device.RuntimePlatform == "Android")
            {
                Layout parent = this.Parent as Layout;
                double pYpos = this.Y;
                while (parent != null)
                {
                    pYpos += parent.Y;
                    // The walk stops at the first parent that is not a Layout, such as a page, so
                    // that parent's offset is left out.
                    parent = parent.Parent as Layout;
                }

                this.Frame = new Xamarin.Forms.Rectangle(this.X, pYpos, this.Width, this.Height);
            }
        }


        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            var size = base.OnMeasure(widthConstraint, heightConstraint);
            return size;
        }

        /// <summary>
        /// color of the current drop down selected item.
        /// </summary>
        public static readonly BindableProperty SelectedBackgroundColorProperty =
            BindableProperty.Create("SelectedBackgroundColor", typeof(Color), typeof(WhiteBGPicker), Color.Transparent, BindingMode.TwoWay, null, null);
        public Color SelectedBackgroundColor
        {
            get { return (Color)GetValue(SelectedBackgroundColorProperty); }
            set { SetValue(SelectedBackgroundColorProperty, value); }
        }

        /// <summary>
        /// color of the current drop down selected item.
        /// </summary>
        public static readonly BindableProperty SelectedTextColorProperty =
            BindableProperty.Create("SelectedTextColor", typeof(Color), typeof(WhiteBGPicker), Color.Transparent, BindingMode.TwoWay, null, null);
        public Color SelectedTextColor
        {
            get { return (Color)GetValue(SelectedTextColorProperty); }
            set { SetValue(SelectedTextColorProperty, value); }
        }

        /// <summary>
        /// color of the drop down when showing
        /// </summary>
        public static readonly BindableProperty PickerCellBackgroundColorProperty =
            BindableProperty.Create("PickerCellBackgroundColor", typeof(Color), typeof(WhiteBGPicker), Color.Transparent, BindingMode.TwoWay, null, null);
        public Color PickerCellBackgroundColor
        {
            get { return (Color)GetValue(PickerCellBackgroundColorProperty); }
            set { SetValue(PickerCellBackgroundColorProperty, value); }
        }

        /// <summary>
        /// color of the drop down when showing
        /// </summary>
        public static readonly BindableProperty PickerCellTextColorProperty =
            BindableProperty.Create("PickerCellTextColor", typeof(Color), typeof(WhiteBGPicker), Color.Transparent, BindingMode.TwoWay, null, null);
        public Color PickerCellTextColor
        {
            get { return (Color)GetValue(PickerCellTextColorProperty); }
            set { SetValue(PickerCellTextColorProperty, value); }
        }

        /// <summary>
        /// Height of the drop down cells
        /// </summary>
        public static readonly BindableProperty CellHeightProperty =
            BindableProperty.Create("CellHeight", typeof(int), typeof(WhiteBGPicker), 40, BindingMode.TwoWay, null, null);
        /// <summary>
        /// Cell height in platform units; its default is 40.
        /// </summary>
        public int CellHeight
        {
            get { return (int)GetValue(CellHeightProperty); }
            set { SetValue(CellHeightProperty, value); }
        }

        /// <summary>
        /// text of the guy that is selected. Selected by tapping an item on the drop down list.
        /// Changes to field and triggers control name reselection
        /// </summary>
        public static readonly BindableProperty SelectedTextProperty =
            BindableProperty.Create("SelectedText", typeof(string), typeof(WhiteBGPicker), "", BindingMode.TwoWay, null, null);
        /// <summary>
        /// Starts as an empty string, not null, so readers can use it before any pick.
        /// </summary>
        public string SelectedText
        {
            get { return (string)GetValue(SelectedTextProperty); }
            set { SetValue(SelectedTextProperty, value); }
        }

        /// <summary>
        /// align text left not center
        /// </summary>
        public static readonly BindableProperty LeftAlignProperty =
            BindableProperty.Create("LeftAlign", typeof(bool), typeof(WhiteBGPicker), false, BindingMode.TwoWay, null, null);
        public bool LeftAlign
        {
            get { return (bool)GetValue(LeftAlignProperty); }
            set { SetValue(LeftAlignProperty, value); }
        }

        /// <summary>
        /// frame of the control before it is transformed into the drop down list.
        /// </summary>
        public static readonly BindableProperty FrameProperty =
            BindableProperty.Create("Frame", typeof(Rectangle), typeof(WhiteBGPicker), new Rectangle(0,0,0,0), BindingMode.TwoWay, null, null);
        /// <summary>
        /// Written by OnSizeAllocated on Android; elsewhere it stays at the empty default unless it
        /// is set from outside.
        /// </summary>
        public Rectangle Frame
        {
            get { return (Rectangle)GetValue(FrameProperty); }
            set { SetValue(FrameProperty, value); }
        }

        /// <summary>
        /// placeholder text.
        /// </summary>
        public static readonly BindableProperty PlaceHolderTextProperty =
            BindableProperty.Create("PlaceHolderText", typeof(string), typeof(WhiteBGPicker), "", BindingMode.TwoWay, null, null);
        public string PlaceHolderText
        {
            get { return (string)GetValue(PlaceHolderTextProperty); }
            set { SetValue(PlaceHolderTextProperty, value); }
        }

        /// <summary>
        /// height of the drop down list part. This is required because the native ios picker will
        /// auto center the value in the drop down list and we need to have some amount of it appear
        /// below the control so its evident that there is a drop down.
        /// </summary>
        public static readonly BindableProperty DropDownHeightProperty =
            BindableProperty.Create("DropDownHeight", typeof(int), typeof(WhiteBGPicker), 100, BindingMode.TwoWay, null, null);
        /// <summary>
        /// Defaults to 100. It is separate from the portrait and landscape heights below, which are
        /// plain properties that start at 0 and do not notify bindings.
        /// </summary>
        public int DropDownHeight
        {
            get { return (int)GetValue(DropDownHeightProperty); }
            set { SetValue(DropDownHeightProperty, value); }
        }
        /// <summary>
        /// height of the drop down list part. This is required because the native ios picker will
        /// auto center the value in the drop down list and we need to have some amount of it appear
        /// below the control so its evident that there is a drop down.
        /// </summary>
        public int DropDownHeightPortait { get; set; }
        public int DropDownHeightLandscape { get; set; }

        /// <summary>
        /// apple ios only, display text via the header, (limited) control caption
        /// </summary>
        /// <value>The i O s header text.</value>
        public string iOSHeaderText { get; set; }

        /// <summary>
        /// apple ios only, header control caption font size.
        /// </summary>
        /// <value>The size of the i O s header font.</value>
        public int iOSHeaderFontSize { get; set; }

        /// <summary>
        /// apple ios only control caption height.
        /// </summary>
        /// <value>The height of the i O s header.</value>
        public int iOSHeaderHeight { get; set; }

    }
}
