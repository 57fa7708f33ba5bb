// Stand-in for Mono.Android's Android.Widget (no device): widgets keep their state in memory and draw nothing;
// a spinner's selection is changed through SetSelection (a new adapter's first item at the next layout) and reported to
// its listener.
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1,
    }

    [Flags]
    public enum ShowDividers
    {
        None = 0,
        Beginning = 1,
    }

    public interface ISpinnerAdapter : Runtime.IJavaObject
    {
        int Count { get; }
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter : Java.Lang.Object, ISpinnerAdapter
    {
        public abstract int Count { get; }
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }

    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context) { }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public interface IOnItemSelectedListener : Runtime.IJavaObject
        {
            void OnItemSelected(AdapterView parent, View view, int position, long id);
            void OnNothingSelected(AdapterView parent);
        }

        internal abstract ISpinnerAdapter RawAdapter { get; }

        public IOnItemSelectedListener OnItemSelectedListener { get; set; }

        public int SelectedItemPosition { get; private set; } = -1;

        public long SelectedItemId => SelectedItemPosition < 0 ? long.MinValue : RawAdapter.GetItemId(SelectedItemPosition);

        /// <summary>
        /// Asks the adapter for a new view on every read, with no view to reuse, where Android's
        /// Spinner returns the child view it already shows for the selection.
        /// </summary>
        public View SelectedView => SelectedItemPosition < 0 ? null : RawAdapter.GetView(SelectedItemPosition, null, this);

        public virtual void SetSelection(int position) => Select(position);

        int m_nReportedPosition = -1;

        internal void Select(int position)
        {
            if (RawAdapter == null || position < 0 || position >= RawAdapter.Count || position == SelectedItemPosition)
                return;
            SelectedItemPosition = position;
            ReportSelection();
        }

        void ReportSelection()
        {
            m_nReportedPosition = SelectedItemPosition;
            // The listener hears of the change at once, inside SetSelection; on Android a new
            // selection is reported only after the layout pass that follows it.
            OnItemSelectedListener?.OnItemSelected(this, SelectedView, SelectedItemPosition, SelectedItemId);
        }

        // A new adapter selects its first item, which Android's next layout pass reports to the listener.
        internal void ResetSelection(ISpinnerAdapter adapter)
        {
            SelectedItemPosition = adapter != null && adapter.Count > 0 ? 0 : -1;
            m_nReportedPosition = -1;
            new OS.Handler(OS.Looper.MainLooper).Post(() =>
            {
                if (SelectedItemPosition >= 0 && SelectedItemPosition != m_nReportedPosition)
                    ReportSelection();
            });
        }
    }

    public class Spinner : AdapterView
    {
        ISpinnerAdapter adapter;

        public Spinner(Context context) : base(context) { }

        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public Spinner(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public ISpinnerAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                ResetSelection(value);
            }
        }

        internal override ISpinnerAdapter RawAdapter => adapter;

        public virtual void SetSelection(int position, bool animate) => Select(position);

        /// <summary>
        /// Does nothing in this stub; Android sets the background of the spinner's drop-down popup
        /// from the resource.
        /// </summary>
        public void SetPopupBackgroundResource(int resId) { }
    }

    public class AbsListView : ViewGroup
    {
        AbsListView(Context context) : base(context) { }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }

        public Orientation Orientation { get; set; }
        public ShowDividers ShowDividers { get; set; }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }

        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        /// <summary>
        /// Both image setters keep nothing in this stub, where Android's ImageView takes the bitmap
        /// or resource as its drawable.
        /// </summary>
        public virtual void SetImageBitmap(Bitmap bm) { }

        public virtual void SetImageResource(int resId) { }
    }

    public class TextView : View
    {
        public TextView(Context context) : base(context) { }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId)
            {
                Handled = handled;
                ActionId = actionId;
            }

            public ImeAction ActionId { get; }
            public bool Handled { get; set; }
        }

#pragma warning disable CS0067 // raised by a soft keyboard, which the stand-in does not have
        public event EventHandler<EditorActionEventArgs> EditorAction;
#pragma warning restore CS0067

        public string Text { get; set; } = "";
        public float TextSize { get; set; } = 14;
        public GravityFlags Gravity { get; set; }
        public ImeAction ImeOptions { get; set; }
        public Text.InputTypes InputType { get; set; }

        public void SetHeight(int pixels) { }
        public void SetSelectAllOnFocus(bool selectAllOnFocus) { }
        public void SetSingleLine(bool singleLine) { }
        public void SetTextColor(Color color) { }

        /// <summary>
        /// The unit is ignored and the size is stored as given, whereas Android converts it to
        /// pixels, so TextSize reads back in pixels there and in the given unit here.
        /// </summary>
        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = size;

    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class CheckBox : Button
    {
        public CheckBox(Context context) : base(context) { }

        public bool Checked { get; set; }
    }
}
