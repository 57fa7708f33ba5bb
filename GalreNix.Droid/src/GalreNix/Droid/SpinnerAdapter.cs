/*
 * Adapter that renders spinner rows from either a string list or an APriceList list, building each
 * row in code as a LinearLayout holding one TextView. Each constructor fills exactly one source
 * and leaves the other null. Count, the indexer and GetView check the string list first. GetView
 * reuses rows through a SpinnerHolder kept in the view's Tag and always shows the title at
 * position 0 instead of the first item. Price entries are turned into text by
 * WhiteBGPicker.FormatAPriceListString.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Widget;

namespace GalreNix.Droid
{
    /// <summary>
    /// Per-row cache of the row's views, stored in the row's Tag so recycled rows skip the
    /// FindViewById lookups.
    /// </summary>
    public class SpinnerHolder : Java.Lang.Object
    {
        public LinearLayout Layout { get; set; }
        public TextView Text { get; set; }
    }

    public class SpinnerAdapter : BaseAdapter<string>
    {
        private IList<string> _Items;
        private IList<APriceList> _PriceItems;
        private Context _Context;
        private string _Title;
        private float _FontSize;
        private bool _LeftAlign;
        private Color _BackColor;
        private Color _TextColor;
        private double _cellHeightRequest;
        /// <summary>
        /// Static, so they hold the ids generated for the most recently built row of any adapter
        /// instance; GetView reads them right after building a row, which keeps the lookup matched
        /// to that row.
        /// </summary>
        private static int mg_nSpinnerLayoutId;
        private static int mg_nSpinnerTextViewId;

        public SpinnerAdapter(Context context, IList<string> items, string Title, float FSize, bool bLeftAlign, Color backcolor, Color textColor, double cellHeightRequest) : base()
        {
            _Items = items;
            _PriceItems = null;
            _Context = context;
            _Title = Title;
            _FontSize = FSize;
            _LeftAlign = bLeftAlign;
            _BackColor = backcolor;
            _TextColor = textColor;
            _cellHeightRequest = cellHeightRequest;
        }
        /// <summary>
        /// The text is black on the default transparent back colour, and cell height stays 0, so
        /// rows get a 6 px minimum height and a 4 px text height.
        /// </summary>
        public SpinnerAdapter(Context context, IList<string> items, string Title, float FSize, bool bLeftAlign) : base()
        {
            _Items = items;
            _PriceItems = null;
            _Context = context;
            _Title = Title;
            _FontSize = FSize;
            _LeftAlign = bLeftAlign;
            _TextColor = Color.Black;
        }

        public SpinnerAdapter(Context context, IList<APriceList> items, string Title, float FSize, bool bLeftAlign, Color backcolor, Color textColor, double cellHeightRequest) : base()
        {
            _Items = null;
            _PriceItems = items;
            _Context = context;
            _Title = Title;
            _FontSize = FSize;
            _LeftAlign = bLeftAlign;
            _BackColor = backcolor;
            _TextColor = textColor;
            _cellHeightRequest = cellHeightRequest;
        }
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// An index at or past the count of the active list returns an empty string rather than
        /// throwing.
        /// </summary>
        public override string this[int index]
        {
            get
            {
                if (_Items != null && _Items.Count > index)
                {
                    return _Items[index];
                }
                if (_PriceItems != null && _PriceItems.Count > index)
                {
                    return WhiteBGPicker.FormatAPriceListString(_PriceItems[index]);
                }
                return "";
            }
        }

        /// <summary>
        /// Counts the string list if present, else the price list, else 0; the title shown at
        /// position 0 takes one of these slots rather than adding one.
        /// </summary>
        public override int Count
        {
            get
            {
                if (_Items != null)
                {
                    return _Items.Count;
                }
                if (_PriceItems != null)
                {
                    return _PriceItems.Count;
                }
                return 0;
            }
        }

        public IList<string> GetItemsListed()
        {
            return _Items;
        }

        public IList<APriceList> GetPriceItemsListed()
        {
            return _PriceItems;
        }

        public string SelectedText { get; set; }

        private View getSpinnerItemLayout()
        {
            LinearLayout ll = new LinearLayout(_Context);

            TextView tv = new TextView(_Context);
            AbsListView.LayoutParams tvlp = new AbsListView.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
            AbsListView.LayoutParams llp = new AbsListView.LayoutParams(AbsListView.LayoutParams.MatchParent, AbsListView.LayoutParams.MatchParent);

            // Row heights are the requested cell height plus fixed pads: a request of 30 gives a
            // 36 px minimum row and a 34 px text view.
            double llHeight = _cellHeightRequest + 6;
            double tvHeight = _cellHeightRequest + 4;

            ll.Orientation = Orientation.Vertical;
            ll.LayoutParameters = llp;
            ll.SetPadding(5, 1, 1, 1);
            ll.SetMinimumHeight(System.Convert.ToInt32(llHeight));
            ll.ShowDividers = ShowDividers.Beginning;
            ll.SetBackgroundColor(Android.Graphics.Color.Transparent);
            // Fresh ids are generated for every row built, so each row has its own pair and the
            // static fields are overwritten each time.
            ll.Id = View.GenerateViewId();
            mg_nSpinnerLayoutId = ll.Id;

            tv.LayoutParameters = tvlp;
            tv.Text = "Text";
            tv.SetTextColor(_TextColor);
            tv.SetBackgroundColor(_BackColor);
            tv.SetHeight(System.Convert.ToInt32(tvHeight));
            // Left sets only the horizontal alignment, while Center centers the text both ways.
            if (_LeftAlign)
            {
                tv.Gravity = GravityFlags.Left;
            }
            else
            {
                tv.Gravity = GravityFlags.Center;
            }
            tv.Id = View.GenerateViewId();
            mg_nSpinnerTextViewId = tv.Id;

            ll.AddView(tv);

            return ll;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            SpinnerHolder holder = null;

            var view = convertView;
            // A recycled view without a SpinnerHolder tag is discarded and a new row is built.
            if (view != null)
            {
                holder = view.Tag as SpinnerHolder;
            }

            if (holder == null)
            {
                holder = new SpinnerHolder();
                view = getSpinnerItemLayout();
                holder.Layout = view.FindViewById<LinearLayout>(mg_nSpinnerLayoutId);
                holder.Text = view.FindViewById<TextView>(mg_nSpinnerTextViewId);
                // The font size is applied only when a row is built; recycled rows keep it.
                holder.Text.TextSize = _FontSize;
                view.Tag = holder;
            }


            // Position 0 always shows the title, so the list's first entry is never shown at its
            // own position.
            if (position == 0)
            {
                holder.Text.Text = _Title;
            }
            else
            {
                if (_Items != null)
                {
                    // A position past the list end falls back to the first entry, so with 3 items
                    // position 5 shows item 0. An empty list leaves the row's previous text in
                    // place, which is the placeholder "Text" on a new row.
                    if (_Items.Count > position)
                    {
                        holder.Text.Text = _Items[position];
                    }
                    else if (_Items.Count > 0)
                    {
                        holder.Text.Text = _Items[0];
                    }
                }
                // Checked separately from the string list; the constructors make only one list
                // non-null, so only one branch writes text.
                if (_PriceItems != null)
                {
                    if (_PriceItems.Count > position)
                    {
                        holder.Text.Text = WhiteBGPicker.FormatAPriceListString(_PriceItems[position]);
                    }
                    else if (_PriceItems.Count > 0)
                    {
                        holder.Text.Text = WhiteBGPicker.FormatAPriceListString(_PriceItems[0]);
                    }
                }
            }

            return view;
        }
    }
}
