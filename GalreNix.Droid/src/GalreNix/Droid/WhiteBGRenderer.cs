/*
 * Gives WhiteBGEntry fields a lavender background with 6-pixel rounded corners, 14 dip text and
 * 5-pixel padding on every side.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using GalreNix;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using static Android.Widget.TextView;

using Android.Widget;
using Android.Text;

[assembly: ExportRenderer(typeof(WhiteBGEntry), typeof(GalreNix.Droid.WhiteBGRenderer))] 
namespace GalreNix.Droid
{
    [Preserve(AllMembers = true)]
    public class WhiteBGRenderer : EntryRenderer
    {
        public WhiteBGRenderer(Context context): base(context)
        {  
        }
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            // Styling runs only when there is no old element, so a later element swap does not
            // restyle the native control.
            if (e.OldElement == null)
            {
                var gradientDrawable = new GradientDrawable();
                gradientDrawable.SetCornerRadius(6f);
                // SetColor takes a packed ARGB int, hence the ToArgb conversion.
                gradientDrawable.SetColor(Android.Graphics.Color.Lavender.ToArgb());

                Control.SetTextSize(Android.Util.ComplexUnitType.Dip, 14);
                Control.SetBackground(gradientDrawable);
                Control.SetPadding(5, 5, 5, 5);
            }
        }
    }
}
