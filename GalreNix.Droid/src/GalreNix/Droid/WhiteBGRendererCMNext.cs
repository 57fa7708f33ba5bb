/*
 * Styles WhiteBGEntryCMNext fields as single-line text boxes with a Next key, and passes each Next
 * press to the element through NotifyKeyboardNextButtonClick(0).
 */
using Android.Content;
using Android.Widget;
using Android.Views;
using Android.Runtime;
using Android.Content.Res;
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using static Android.Widget.TextView;

using Android.Text;

using GalreNix.Droid;
using GalreNix;


[assembly: ExportRenderer(typeof(WhiteBGEntryCMNext), typeof(GalreNix.Droid.WhiteBGRendererCMNext))]
namespace GalreNix.Droid
{
    [Preserve(AllMembers = true)]
    public class WhiteBGRendererCMNext : EntryRenderer
    {
        public WhiteBGRendererCMNext(Context context) : base(context)
        {
        }

        /// <summary>
        /// Set from each new element; the Next handler checks it for null before notifying.
        /// </summary>
        WhiteBGEntryCMNext mView;

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                mView = (WhiteBGEntryCMNext)e.NewElement;
            }

            if (Control != null)
            {
                // Focusing the field selects its whole text, so typing replaces the old value.
                Control.SetSelectAllOnFocus(true);

                Control.SetBackgroundResource(Resource.Drawable.editbox_background);
                Control.SetTextColor(Android.Graphics.Color.Black);

                Control.InputType = InputTypes.ClassText;
                Control.ImeOptions = Android.Views.InputMethods.ImeAction.Next;

                Control.SetSingleLine(true);

                Control.EditorAction += entryTextNextPressed;
            }

        }

        private void entryTextNextPressed(object sender, EditorActionEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            // Other actions are not passed on, but are still marked handled below.
            if ((e.ActionId == Android.Views.InputMethods.ImeAction.Next) && (mView != null))
            {
                mView.NotifyKeyboardNextButtonClick(0);
            }

            // Every editor action is marked handled, Next included, so Android's default action
            // for the key does not run.
            e.Handled = true;
        }
    }

}
