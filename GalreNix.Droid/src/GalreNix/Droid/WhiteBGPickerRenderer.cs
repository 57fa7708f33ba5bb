/*
 * Renders a WhiteBGPicker as a vertical LinearLayout holding one spinner, fed by a SpinnerAdapter
 * built from the element's Items. Spinner selections are copied back to the element's SelectedText
 * and announced with FireSelectedChange. The text comes from Source, or from formatted PriceSource
 * entries when Source is null. Every renderer subscribes to the static WhiteBGPicker.OnMessageTo
 * event and acts only on messages whose sender has its element's Id. Changing the Source property
 * rebuilds the adapter.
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
using static Android.Widget.TextView;
using System.Drawing;
using Color = Android.Graphics.Color;
using View = Android.Views.View;

[assembly: ExportRenderer(typeof(WhiteBGPicker), typeof(GalreNix.Droid.WhiteBGPickerRenderer))]
namespace GalreNix.Droid
{
    public class WhiteBGPickerRenderer : ViewRenderer<WhiteBGPicker, LinearLayout>, AdapterView.IOnItemSelectedListener
    {
        private CompatSpinner _SpinnerControl;
        protected SpinnerAdapter _Adapter { get; private set; }
        /// <summary>
        /// Static, so shared by all instances; it holds the id of the spinner just created by
        /// getSpinnerLayout, which OnElementChanged reads back at once.
        /// </summary>
        static int mg_nspinner2Id;
        /// <summary>
        /// False until the spinner's first position-0 selection, which is ignored; later position-0
        /// selections are published to the element.
        /// </summary>
        bool _SkipFirstMessage;

        public WhiteBGPickerRenderer(Context context) : base(context)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (_Adapter != null)
            {
                _Adapter.Dispose();
            }

            // The event is static, so without this removal it would keep the disposed renderer
            // reachable and still route messages to it.
            WhiteBGPicker.OnMessageTo -= AddMessageTO;

            _SpinnerControl.LayoutChange -= SpinnerLayoutChange;

            base.Dispose(disposing);
        }

        public void OnItemSelected(AdapterView parent, View view, int position, long id)
        {
            // Index 0 has its own branch below; other positions act only when they differ from the
            // element's current index. Example: with Source ["A","B","C"] and position 2,
            // SelectedText becomes "C".
            if (this.Element.SelectedIndex != position && position != 0)
            {
                if (this.Element.Source == null)
                {
                    if (this.Element.PriceSource != null)
                    {
                        // The bounds check drops positions past the end of the list instead of
                        // throwing.
                        if (this.Element.PriceSource.Count > position)
                        {
                            string sSel = WhiteBGPicker.FormatAPriceListString(this.Element.PriceSource[position]);

                            ((IElementController)this.Element).SetValueFromRenderer(WhiteBGPicker.SelectedTextProperty, sSel);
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

                        ((IElementController)this.Element).SetValueFromRenderer(WhiteBGPicker.SelectedTextProperty, sSel);
                        this._Adapter.SelectedText = sSel;

                        this.Element.FireSelectedChange();
                    }
                }
            }
            else if (position == 0)
            {
                if (this._SkipFirstMessage)
                {
                    string sSel = "";

                    // With an empty Title, the text of entry 0 is taken. With a Title set, the
                    // adapter text is cleared and SelectedText is set to the empty string.
                    if (string.IsNullOrEmpty(this.Element.Title))
                    {
                        if (this.Element.Source == null)
                        {
                            if (this.Element.PriceSource != null)
                            {
                                if (this.Element.PriceSource.Count > 0)
                                {
                                    sSel = WhiteBGPicker.FormatAPriceListString(this.Element.PriceSource[0]);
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

                    ((IElementController)this.Element).SetValueFromRenderer(WhiteBGPicker.SelectedTextProperty, sSel);
                    this.Element.FireSelectedChange();
                }

                this._SkipFirstMessage = true;
            }
        }

        /// <summary>
        /// "CloseD" performs a click on the native control, and "ForceSelectionEvent" moves the
        /// spinner to the element's SelectedIndex; any other message is ignored.
        /// </summary>
        private void AddMessageTO(object sender, string msg)
        {
            if (msg == "CloseD")
            {
                WhiteBGPicker picker = sender as WhiteBGPicker;

                if (this.Control != null && picker != null && this.Element != null)
                {
                    // Every picker renderer receives each message, so the Id comparison lets only
                    // the renderer of that element act.
                    if (picker.Id == this.Element.Id)
                    {
                        this.Control.PerformClick();
                    }
                }
            }
            else if (msg == "ForceSelectionEvent")
            {
                WhiteBGPicker picker = sender as WhiteBGPicker;

                if (this.Control != null && picker != null && this.Element != null)
                {
                    if (picker.Id == this.Element.Id)
                    {
                        int nSelection = picker.SelectedIndex;
                        // Setting the selection moves the spinner; a non-zero index is pushed back to
                        // the element here, since OnItemSelected skips the element's current index.
                        this._SpinnerControl.SetSelection(nSelection);

                        // Index 0 and indexes at or past Items.Count are not pushed back; with
                        // three items, only 1 and 2 are.
                        if (nSelection > 0 && nSelection < this.Element.Items.Count)
                        {
                            string sSel = this.Element.Items[nSelection];

                            ((IElementController)this.Element).SetValueFromRenderer(WhiteBGPicker.SelectedTextProperty, sSel);
                            this._Adapter.SelectedText = sSel;
                            this.Element.FireSelectedChange();
                        }
                    }
                }
            }
        }

        public void OnNothingSelected(AdapterView parent)
        {

        }

        /// <summary>
        /// Builds the layout with a full-width spinner and a fresh view id. It also resets
        /// _SkipFirstMessage so the new spinner's first position-0 callback is skipped.
        /// </summary>
        LinearLayout getSpinnerLayout()
        {
            this._SkipFirstMessage = false;

            LinearLayout layout = new LinearLayout(this.Context);
            LinearLayout.LayoutParams layoutP = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);

            CompatSpinner spinner = new CompatSpinner(this.Context);
            LinearLayout.LayoutParams spinnerP = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);

            layout.Orientation = Orientation.Vertical;
            layout.LayoutParameters = layoutP;
            spinner.LayoutParameters = spinnerP;

            spinner.Id = View.GenerateViewId();
            mg_nspinner2Id = spinner.Id;
            
            layout.AddView(spinner);

            return layout;
            
        }

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<WhiteBGPicker> e)
        {
            base.OnElementChanged(e);

            // Building only while Control is null means the layout, adapter and event subscription
            // are created once per renderer.
            if (this.Control == null)
            {
                LinearLayout layout = getSpinnerLayout();
                _SpinnerControl = layout.FindViewById<CompatSpinner>(mg_nspinner2Id);
                _SpinnerControl.FormsElement = this.Element;

                _SpinnerControl.LayoutChange += SpinnerLayoutChange;
                _SpinnerControl.SetBackgroundResource(Resource.Drawable.spinner_background);
                _SpinnerControl.SetPopupBackgroundResource(Resource.Drawable.retangular_border_spinner);
                _SpinnerControl.SetPadding(8, 5, 0, 5);

                // SetAdapter creates _Adapter, so it must run before the next line uses it.
                SetAdapter();
                _Adapter.SelectedText = this.Element.SelectedText;

                _SpinnerControl.Adapter = _Adapter;
                _SpinnerControl.Clickable = true;
                _SpinnerControl.OnItemSelectedListener = this;

                // The layout, not the spinner, becomes Control, so PerformClick in AddMessageTO
                // clicks the layout.
                SetNativeControl(layout);

                WhiteBGPicker.OnMessageTo += AddMessageTO;

            }
        }

        /// <summary>
        /// Returns a rectangle shape that draws only its outline, in the given color and stroke
        /// width.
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

        /// <summary>
        /// Disposes any previous adapter before creating one from the element's Items,
        /// SelectedText, alignment, cell text color and HeightRequest, on a transparent background.
        /// </summary>
        void SetAdapter()
        {
            if (_Adapter != null)
            {
                _Adapter.Dispose();
            }

            _Adapter = new SpinnerAdapter(this.Context as Activity, this.Element.Items, 
                this.Element.SelectedText, 18, 
                this.Element.LeftAlign,
                Color.Transparent,
                this.Element.PickerCellTextColor.ToAndroid(),
                this.Element.HeightRequest);
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Only a Source change rebuilds the adapter. The new one reads Items, and the current
            // SelectedText is reapplied before it is attached to the spinner.
            if (e.PropertyName == WhiteBGPicker.SourceProperty.PropertyName)
            {
                SetAdapter();
                _Adapter.SelectedText = this.Element.SelectedText;
                _SpinnerControl.Adapter = _Adapter;
            }

        }

    }
}
