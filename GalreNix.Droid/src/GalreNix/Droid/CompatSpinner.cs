/*
 * Spinner subclass that tracks whether its dropdown is open and copies that state onto a weakly
 * held WhiteBGPicker. PerformClick raises the flag on both objects before the dropdown opens.
 * OnWindowFocusChanged lowers it once the spinner's window regains focus after such an open. Both
 * SetSelection overrides also pass a reselection of the already selected item on to the
 * item-selected listener.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using System;

namespace GalreNix.Droid
{
    public class CompatSpinner : Spinner
    {
        /// <summary>
        /// Set by PerformClick and cleared by the first later focus change that finds the window
        /// focused, so a close is detected only after an open started through this class.
        /// </summary>
        private bool m_bOpenInitiated = false;
        /// <summary>
        /// Held weakly so the spinner does not keep the picker alive; the getter yields null once
        /// the picker is collected, or if Target is not a WhiteBGPicker.
        /// </summary>
        private WeakReference m_FormsElement;

        private bool m_bIsShowing = false;
        public WhiteBGPicker FormsElement
        {
            get
            {
                return m_FormsElement.Target as WhiteBGPicker;
            }
            set
            {
                m_FormsElement = new WeakReference(value);
            }
        }

        public bool IsShowing
        {
            get
            {
                return m_bIsShowing;
            }
            set
            {
                m_bIsShowing = value;
            }
        }

        public CompatSpinner(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
            IsShowing = false;
        }

        public CompatSpinner(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            IsShowing = false;
        }

        public CompatSpinner(Context context)
            : base(context)
        {
            IsShowing = false;
        }

        public override bool PerformClick()
        {
            m_bOpenInitiated = true;
            if (FormsElement != null)
            {
                FormsElement.IsShowing = true;
            }
            IsShowing = true;
            // The flags are set before the base call opens the dropdown, so anything reading
            // IsShowing sees true while it is open.
            return base.PerformClick();
        }

        public override void SetSelection(int position, bool animate)
        {
            // With no picker attached, or one already collected, the call does nothing and the
            // selection stays as it was.
            if (FormsElement != null)
            {
                // Compared before the base call, which changes SelectedItemPosition. Example: item
                // 2 is selected and SetSelection(2) is called; the base stays silent, so the
                // listener is called here with position 2.
                bool sameSelected = position == SelectedItemPosition;
                base.SetSelection(position, animate);
                if (sameSelected)
                {
                    // Spinner does not call the OnItemSelectedListener if the same item is selected, so do it manually now
                    if (OnItemSelectedListener != null)
                        OnItemSelectedListener.OnItemSelected(this, SelectedView, position, SelectedItemId);
                }
            }
        }

        public override void SetSelection(int position)
        {
            if (FormsElement != null)
            {
                bool sameSelected = position == SelectedItemPosition;
                base.SetSelection(position);
                if (sameSelected)
                {
                    // Spinner does not call the OnItemSelectedListener if the same item is selected, so do it manually now
                    if (OnItemSelectedListener != null)
                        OnItemSelectedListener.OnItemSelected(this, SelectedView, position, SelectedItemId);
                }
            }
        }

        public override void OnWindowFocusChanged(bool hasWindowFocus)
        {
            base.OnWindowFocusChanged(hasWindowFocus);

            // Reads the view's HasWindowFocus property rather than the argument; once the open
            // dropdown has taken focus, focus coming back here marks it as closed.
            if (m_bOpenInitiated && HasWindowFocus)
            {
                m_bOpenInitiated = false;
                if (FormsElement != null)
                {
                    FormsElement.IsShowing = false;
                }
                IsShowing = false;
            }
        }
    }
}
