/*
 * Styles WhiteBGEntryCMX fields as single-line text boxes with a Done key, masking input when the
 * element's IsPassword is true. Pressing Done hides the soft keyboard.
 */
using Android.Content;
using Android.Runtime;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using static Android.Widget.TextView;

using Android.Widget;
using Android.Text;
using Android.Graphics;
using Android.Views.InputMethods;

using GalreNix.Droid;
using GalreNix;

[assembly: ExportRenderer(typeof(WhiteBGEntryCMX), typeof(GalreNix.Droid.WhiteBGRendererCMX))]
namespace GalreNix.Droid
{
    [Preserve(AllMembers = true)]
    public class WhiteBGRendererCMX : EntryRenderer
    {
        public WhiteBGRendererCMX(Context context) : base(context)
        {  
        }
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);


            if (Control != null)
            {
                // Focusing the field selects all its text, so typing replaces it.
                Control.SetSelectAllOnFocus(true);
                Control.SetBackgroundResource(Resource.Drawable.editbox_background);
                Control.SetTextColor(Android.Graphics.Color.Black);

                if(e.NewElement.IsPassword == true)
                {
                    // Combining the text class with the password variation masks the characters
                    // while keeping plain text input.
                    Control.InputType = Android.Text.InputTypes.TextVariationPassword | Android.Text.InputTypes.ClassText;
                }
                else
                {
                    Control.InputType = InputTypes.ClassText;
                }

                Control.ImeOptions = Android.Views.InputMethods.ImeAction.Done;

                Control.SetSingleLine(true);

                // dismiss the keyboard when the Done key is clicked
                Control.EditorAction += entryTextDonePressed;
            }
           
        }

        private void entryTextDonePressed(object sender, EditorActionEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            if (e.ActionId == Android.Views.InputMethods.ImeAction.Done)
            {
                // The sender is the native EditText; its window token names the window the
                // keyboard is attached to.
                EditText text = (EditText)sender;
                if(text != null)
                {
                    InputMethodManager imm = (InputMethodManager)Context.GetSystemService(Context.InputMethodService);
                    // Flags of 0 hide the keyboard with no HideImplicitOnly or HideNotAlways
                    // restriction.
                    imm.HideSoftInputFromWindow(text.WindowToken, 0);
                }
            }

            // All actions are marked handled, so Android's default action for Done does not run
            // after the keyboard is hidden.
            e.Handled = true;
        }
    }
}
