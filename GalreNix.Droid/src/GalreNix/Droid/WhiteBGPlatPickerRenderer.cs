/*
 * Renders a WhiteBGPlatPicker as a vertical LinearLayout that holds one CompatOGSpinner, which is
 * fed by a SpinnerAdapter built from the element's Items. The spinner is created once, when
 * Control is still null, and the renderer registers itself as the spinner's item listener. A pick
 * is turned into text from Source or PriceSource and written back to the element with
 * SetValueFromRenderer, then announced with FireSelectedChange. When Source changes, the adapter
 * is rebuilt and reattached, and the element's current SelectedText is copied into it each time.
 */
using GalreNix;
using Android.Content;
using Android.Widget;
using Android.Graphics;
using Android.Content.Res;
using Android.Graphics.Drawables.Shapes;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Xaml;
using Android.App;
using Android.Views;
using Android.Graphics.Drawables;
using Color = Android.Graphics.Color;
using View = Android.Views.View;

[assembly: ExportRenderer(typeof(WhiteBGPlatPicker), typeof(GalreNix.Droid.WhiteBGPlatPickerRenderer))]
namespace GalreNix.Droid
{
    /// <summary>
    /// Like WhiteBGPickerRenderer, but it reacts only to selections made while the popup is
    /// showing, and it handles a platform-specific blank entry.
    /// </summary>
    public class WhiteBGPlatPickerRenderer : ViewRenderer<WhiteBGPlatPicker, LinearLayout>, AdapterView.IOnItemSelectedListener
    {
        /// <summary>
        /// Set in OnElementChanged and read by every later callback, including Dispose.
        /// </summary>
        private CompatOGSpinner _SpinnerControl;
        /// <summary>
        /// Owned by this renderer: disposed when it is replaced in SetAdapter and in Dispose.
        /// </summary>
        protected SpinnerAdapter _Adapter { get; private set; }

        /// <summary>
        /// Copied from PlatformXamType once, when the control is created, so later changes to that
        /// property are not seen.
        /// </summary>
        int m_nPlatform;

        public WhiteBGPlatPickerRenderer(Context context) : base(context)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The adapter is disposed and the layout handler detached before the base dispose
            // runs.
            if (_Adapter != null)
            {
                _Adapter.Dispose();
            }

            _SpinnerControl.LayoutChange -= SpinnerLayoutChange;

            base.Dispose(disposing);
        }

        public void OnItemSelected(AdapterView parent, View view, int position, long id)
        {
            // Callbacks from layout or programmatic SetSelection are ignored, because only the
            // popup sets IsShowing; the flag is cleared so a single pick is handled once.
            if (_SpinnerControl.IsShowing == true)
            {
                _SpinnerControl.IsShowing = false;

                string sSelOld = this.Element.SelectedText;
                // The new text comes from Source when it is set, otherwise from PriceSource.
                string sNewSel = this.Element.Source != null ? this.Element.Source[position]
                    : (this.Element.PriceSource != null && this.Element.PriceSource.Count > position
                        ? WhiteBGPlatPicker.FormatAPriceListString(this.Element.PriceSource[position]) : null);

                // On platform 4 a blank entry counts as the item at index 1 when the old and new
                // text are compared.
                if (m_nPlatform == 4 && sNewSel == "" && this.Element.Source != null)
                    sNewSel = this.Element.Source[1];

                // This branch handles a pick at a new index other than 0. For example, with
                // SelectedIndex 1 and a pick at 2, the text at index 2 is set. A repick of index 1
                // whose text equals SelectedText falls through every branch and fires nothing.
                if (this.Element.SelectedIndex != position && position != 0)
                {
                    // Source wins when set; otherwise PriceSource items are turned into text by
                    // FormatAPriceListString.
                    if (this.Element.Source == null)
                    {
                        if (this.Element.PriceSource != null)
                        {
                            // A position beyond the list is ignored and no change event fires.
                            if (this.Element.PriceSource.Count > position)
                            {
                                string sSel = WhiteBGPlatPicker.FormatAPriceListString(this.Element.PriceSource[position]);

                                ((IElementController)this.Element).SetValueFromRenderer(WhiteBGPlatPicker.SelectedTextProperty, sSel);
                                // The adapter's SelectedText is kept equal to the element's value,
                                // so both agree on what the closed spinner shows.
                                this._Adapter.SelectedText = sSel;

                                // Fired only after the new text is stored, so handlers read the
                                // new value.
                                this.Element.FireSelectedChange();
                            }
                        }
                    }
                    else
                    {
                        if (this.Element.Source.Count > position)
                        {
                            string sSel = this.Element.Source[position];

                            ((IElementController)this.Element).SetValueFromRenderer(WhiteBGPlatPicker.SelectedTextProperty, sSel);
                            this._Adapter.SelectedText = sSel;

                            this.Element.FireSelectedChange();
                        }
                    }
                }
                else if (sSelOld != sNewSel && position != 0)
                {
                    if (this.Element.Source == null)
                    {
                        if (this.Element.PriceSource != null)
                        {
                            if (this.Element.PriceSource.Count > position)
                            {
                                string sSel = WhiteBGPlatPicker.FormatAPriceListString(this.Element.PriceSource[position]);

                                ((IElementController)this.Element).SetValueFromRenderer(WhiteBGPlatPicker.SelectedTextProperty, sSel);
                                this._Adapter.SelectedText = sSel;

                                this.Element.FireSelectedChange();
                            }
                        }
                    }
                    else
                    {
                        if (this.Element.Source.Count > position)
                        {
                            string sSel = this.Element.Source[position];

                            ((IElementController)this.Element).SetValueFromRenderer(WhiteBGPlatPicker.SelectedTextProperty, sSel);
                            this._Adapter.SelectedText = sSel;

                            this.Element.FireSelectedChange();
                        }
                    }

                }
                else if (position == 0)
                {
                    string sSel = "";

                    // With no Title, index 0 is a real item whose text becomes the selection; with
                    // a Title, the selection and the adapter's text become empty. With neither
                    // Source nor PriceSource the empty text is still stored.
                    if (string.IsNullOrEmpty(this.Element.Title))
                    {
                        if (this.Element.Source == null)
                        {
                            if (this.Element.PriceSource != null)
                            {
                                if (this.Element.PriceSource.Count > 0)
                                {
                                    sSel = WhiteBGPlatPicker.FormatAPriceListString(this.Element.PriceSource[0]);
                                    this._Adapter.SelectedText = sSel;
                                }
                            }
                        }
                        else
                        {
                            sSel = this.Element.Source[0];
                            this._Adapter.SelectedText = sSel;
                        }
                    }
                    else
                    {
                        this._Adapter.SelectedText = "";
                    }

                    ((IElementController)this.Element).SetValueFromRenderer(WhiteBGPlatPicker.SelectedTextProperty, sSel);
                    this.Element.FireSelectedChange();
                }
            }
        }

        /// <summary>
        /// Nothing is done, so the element keeps its last value.
        /// </summary>
        public void OnNothingSelected(AdapterView parent)
        {

        }

        /// <summary>
        /// Returns the spinner's generated id through the ref parameter, so each instance looks up
        /// its own spinner.
        /// </summary>
        LinearLayout getSpinnerLayout(ref int nSpinnerId)
        {
            LinearLayout layout = new LinearLayout(this.Context);
            LinearLayout.LayoutParams layoutP = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);

            CompatOGSpinner spinner = new CompatOGSpinner(this.Context);
            LinearLayout.LayoutParams spinnerP = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);

            layout.Orientation = Orientation.Vertical;
            layout.LayoutParameters = layoutP;
            spinner.LayoutParameters = spinnerP;

            // GenerateViewId gives an id not in use, so FindViewById in OnElementChanged finds
            // this spinner and no other.
            spinner.Id = View.GenerateViewId();
            nSpinnerId = spinner.Id;

            layout.AddView(spinner);

            return layout;
            
        }

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<WhiteBGPlatPicker> e)
        {
            base.OnElementChanged(e);

            // Control is null only on the first element, so a later element change keeps the first
            // spinner, its adapter and the platform number taken here.
            if (this.Control == null)
            {
                int nSpinnerId = 0;
                LinearLayout layout = getSpinnerLayout(ref nSpinnerId);
                _SpinnerControl = layout.FindViewById<CompatOGSpinner>(nSpinnerId);
                // This variant gives the spinner no Forms element.
                _SpinnerControl.FormsElement = null;

                m_nPlatform = this.Element.PlatformXamType;

                _SpinnerControl.LayoutChange += SpinnerLayoutChange;
                _SpinnerControl.SetBackgroundResource(Resource.Drawable.spinner_background);
                _SpinnerControl.SetPopupBackgroundResource(Resource.Drawable.retangular_border_spinner);
                // SetPadding takes pixels: 8 left, 5 top, 0 right, 5 bottom.
                _SpinnerControl.SetPadding(8, 5, 0, 5);

                SetAdapter();
                // The adapter gets the element's text before it is attached, so the first draw
                // shows the current selection.
                _Adapter.SelectedText = this.Element.SelectedText;

                _SpinnerControl.Adapter = _Adapter;
                _SpinnerControl.Clickable = true;
                // The listener is attached last, after the adapter is set.
                _SpinnerControl.OnItemSelectedListener = this;

                SetNativeControl(layout);
            }
        }

        /// <summary>
        /// Returns an outline-only rectangle (stroke, no fill) in the given colour; borderWidth is
        /// in pixels.
        /// </summary>
        public ShapeDrawable RectBorder(Color borderColor, float borderWidth)
        {
            ShapeDrawable rectangle = new ShapeDrawable(new RectShape());
            rectangle.Paint.Color = borderColor;
            rectangle.Paint.SetStyle(Paint.Style.Stroke);
            rectangle.Paint.StrokeWidth = borderWidth;
            return rectangle;

        }

        void SpinnerLayoutChange(object sender, View.LayoutChangeEventArgs e2)
        {
        }

        
        void SetAdapter()
        {
            // The old adapter is disposed before a new one is built, so only one is alive at a
            // time.
            if (_Adapter != null)
            {
                _Adapter.Dispose();
            }

            // Built from the element's Items, SelectedText, LeftAlign, PickerCellTextColor and
            // HeightRequest, with a transparent colour.
            _Adapter = new SpinnerAdapter(this.Context as Activity, 
                this.Element.Items, 
                this.Element.SelectedText,
                18, 
                this.Element.LeftAlign,
                Color.Transparent,
                this.Element.PickerCellTextColor.ToAndroid(),
                this.Element.HeightRequest);
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // Only a change of Source rebuilds the adapter; other property changes reach the
            // spinner only through the base class.
            if (e.PropertyName == WhiteBGPlatPicker.SourceProperty.PropertyName)
            {
                SetAdapter();
                _Adapter.SelectedText = this.Element.SelectedText;
                _SpinnerControl.Adapter = _Adapter;
            }
        }

    }
}
