/*
 * A Spinner that raises its item-selected listener even when the chosen position equals the
 * current one; the stock Spinner stays silent in that case. It also tracks whether its dropdown is
 * showing. A click sets IsShowing to true. The flag goes back to false when the spinner's window
 * regains focus after that click.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace GalreNix.Droid
{
    /// <summary>
    /// Spinner that notifies its item selected listener again when the current position is selected.
    /// </summary>
    public class CompatOGSpinner : Spinner
    {
        /// <summary>
        /// Set by the first click and never cleared, so after that every regained window focus
        /// resets IsShowing.
        /// </summary>
        private bool m_bOpenInitiated;
        private bool m_bIsShowing;
        public bool IsShowing
        {
            get { return m_bIsShowing; }
            set { m_bIsShowing = value; }
        }

        /// <summary>
        /// The Forms picker that the spinner shows; WhiteBGPlatPickerRenderer leaves it null.
        /// </summary>
        public WhiteBGPlatPicker FormsElement { get; set; }

        public CompatOGSpinner(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
            IsShowing = false;
        }

        public CompatOGSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            IsShowing = false;
        }

        public CompatOGSpinner(Context context) : base(context)
        {
            IsShowing = false;
        }

        public override bool PerformClick()
        {
            IsShowing = true;
            m_bOpenInitiated = true;
            return base.PerformClick();
        }

        public override void SetSelection(int position, bool animate)
        {
            // The comparison must run before the base call, because afterwards
            // SelectedItemPosition always equals position. Example: item 2 is selected and
            // SetSelection(2) is called, so bSamePosition is true and the listener is called by
            // hand.
            bool bSamePosition = (position == SelectedItemPosition);
            base.SetSelection(position, animate);

            if (bSamePosition && OnItemSelectedListener != null)
            {
                OnItemSelectedListener.OnItemSelected(this, SelectedView, position, SelectedItemId);
            }
        }
        public override void SetSelection(int position)
        {
            bool bSamePosition = (position == SelectedItemPosition);
            base.SetSelection(position);

            if (bSamePosition && OnItemSelectedListener != null)
            {
                OnItemSelectedListener.OnItemSelected(this, SelectedView, position, SelectedItemId);
            }
        }

        public override void OnWindowFocusChanged(bool hasWindowFocus)
        {
            base.OnWindowFocusChanged(hasWindowFocus);

            // A focus change before any click leaves IsShowing unchanged.
            if (m_bOpenInitiated && HasWindowFocus)
            {
                IsShowing = false;
            }
        }
    }
}
